/*
 * A touch-style list control that keeps its strings in mItems and shows them from
 * mViewStartItemIndex onward, one row every mItemOffsetGap pixels. The user scrolls by dragging
 * and selects by tapping. The host hands in frame pieces through the BackPictureBox setters, which
 * add them as child controls. A SmartGroupBox frame also sets the item inset and shrinks the inner
 * ListBox on resize. Painting copies the parent's background, fills and strokes the outline path,
 * then draws separation lines. The mutating methods change mItems or the view index, and only some
 * of them repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartListBox)")]
    public partial class SmartListBox : System.Windows.Forms.Control
    {
        private PictureBox ListBox = null;
        private SmartGroupBox mGroupBox = null;

        /// <summary>
        /// Row height in pixels. Tap positions are mapped into content space with it, and Smart
        /// adding uses it to count visible rows: with Height 300, 300 / 60 gives 5 rows.
        /// </summary>
        System.Int32 mItemOffsetGap = 60;
        System.Int32 mItemOffsetX = 5;
        System.Int32 mItemOffsetY = 5;
        /// <summary>
        /// Default column offsets; the ColumnOffsets setter replaces the whole array with the
        /// caller's array reference.
        /// </summary>
        private int[] mColumnOffsets = { 1, 80 };
        /// <summary>
        /// Index of the first visible item. ScrollUp keeps it at 0 or above, ScrollDown lets it
        /// reach mItems.Count, and ClearAll resets it to 0.
        /// </summary>
        int mViewStartItemIndex = 0;
        System.Int32 mMouseMoveEventSpace = 0;
        Int32 mMouseMoveEndlessSpace = 20;
        public bool InitVisible { set { this.Visible = value; } }

        /// <summary>
        /// 右下角Resize控件。
        /// </summary>
        public PictureBox BackPictureBox { set { base.Controls.Add(value); } }
        /// <summary>
        /// 外框-SmartInnerForm。
        /// </summary>
        public SmartInnerForm BackPictureBox1 { set { base.Controls.Add(value); } }
        /// <summary>
        /// 外框-SmartGroupBox。
        /// </summary>
        public SmartGroupBox BackPictureBox2
        {
            set
            {
                base.Controls.Add(value);
                mGroupBox = value;
                // The group box border width becomes the item's left inset, so text starts inside
                // the frame.
                if (value != null) mItemOffsetX = value.GroupBorderSize;
            }
        }

        public int MouseMoveEventSpace
        {
            set
            {
                // Zero and negative values are both stored as 0, so the field is never negative.
                if (value > 0) mMouseMoveEventSpace = value;
                else mMouseMoveEventSpace = 0;
            }
        }
        public int MouseMoveSpace
        {
            set
            {
                // Same clamping as MouseMoveEventSpace: values of 0 or less become 0.
                if (value > 0) mMouseMoveEndlessSpace = value;
                else mMouseMoveEndlessSpace = 0;
            }
        }
        /// <summary>
        /// 新增Item时，是否增加到List的前或后。
        /// </summary>
        public ItemAddOrderType ItemAddOrder { set { if (value == ItemAddOrderType.Descending || value == ItemAddOrderType.Ascending) mItemAddOrder = value; } }
        /// <summary>
        /// 传回Items字串。
        /// </summary>
        public List<string> Items { get { return mItems; } }
        /// <summary>
        /// 传回Items总个数。
        /// </summary>
        public int ItemCount { get { return mItems.Count; } }

        /// <summary>
        /// These layout setters only store the value; nothing repaints until the next Invalidate.
        /// </summary>
        public Int32 ItemOffsetGap { set { mItemOffsetGap = value; } }
        public Int32 ItemOffsetX { set { mItemOffsetX = value; } }
        public Int32 ItemOffsetY { set { mItemOffsetY = value; } }

        /// <summary>
        /// The style and colour setters below also store without repainting.
        /// </summary>
        public SeparationLineStyle SeparationLineStyle { set { mSeparationLineStyle = value; } }
        public Color SelectFontColor { set { mSelectFontColor = value; } }
        public Color FontColor { set { mFontColor = value; } }
        public Color SelectColor { set { mSelectColor = value; } }
        public bool SelectFilled { set { mSelectFilled = value; } }
        public Color SeparationlineColor1 { set { mSeparationlineColor1 = value; } }
        public Color SeparationlineColor2 { set { mSeparationlineColor2 = value; } }
        public Color OutLineColor { set { mOutLineColor = value; } }
        /// <summary>
        /// LineStyle为Normal时固定显示。
        /// </summary>
        public bool SeparationlineVisibleTop { set { mSeparationlineVisibleTop = value; } }
        /// <summary>
        /// LineStyle为Normal时由程式控制。
        /// </summary>
        public bool SeparationlineVisibleBottom { set { mSeparationlineVisibleBottom = value; } }
        /// <summary>
        /// 设置Item索引。
        /// </summary>
        public Int32 SelectItemIndex { set { mSelectItemIndex = value; } }
        /// <summary>
        /// 传回目前显示开始的Index。
        /// </summary>
        public int ViewStartItemIndex { get { return mViewStartItemIndex; } }
        /// <summary>
        /// 传回目前显示剩余的Index数。
        /// </summary>
        public int ViewRemainCount { get { return mItems.Count - mViewStartItemIndex; } }

        public int[] ColumnOffsets { set { mColumnOffsets = value; } }
        public char ColumnDelimiter { set { mColumnDelimiter = value; } }
        public ColumnAlignType ColumnAlign { set { mColumnAlign = value; } }
        /// <summary>
        /// Event when List Item Changed by user.
        /// </summary>
        public event EventHandler OnUpdateEvent;
        /// <summary>
        /// Event when Item changed what index is (Mouse select).
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Release resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                // The outline path is rebuilt by SetupNewGraphicsPath on each background paint, so
                // only the latest instance is left to dispose here.
                if (mOutlinePath != null) mOutlinePath.Dispose();
            }
            base.Dispose(disposing);
            base.Focus();
        }

        public void UserNotSupported_SetImage(Image image) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);//预设同OnPaint，此方法里调用invalidate会递归调用OnPaint方法  -2010.9.16
            // Separation lines are drawn last, on top of the background and outline painted in
            // OnPaintBackground.
            DrawLine(ref e, mSeparationLineStyle);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent != null)
            {
                // Shifting the origin by -Left,-Top makes the parent paint its own background in
                // this control's coordinates, so the area around the rounded outline looks
                // transparent. Save and Restore undo the shift before the outline is drawn.
                GraphicsState gs = e.Graphics.Save();
                e.Graphics.TranslateTransform(-Left, -Top);
                InvokePaintBackground(Parent, e);
                e.Graphics.Restore(gs);
            }
            else
                base.OnPaintBackground(e);


            // The path is rebuilt on every background paint so it follows the current size; ref
            // lets the helper replace the instance.
            SetupNewGraphicsPath(ref mOutlinePath, mBorderSize);
            // Brush and pen are created and disposed on every paint.
            using (SolidBrush brush = new SolidBrush(mBackColor)) e.Graphics.FillPath(brush, mOutlinePath);
            using (Pen pen = new Pen(mBorderColor, mBorderWidth)) e.Graphics.DrawPath(pen, mOutlinePath);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Button1.Location = new Point(Right - Button1.Width - 1, Bottom - Button1.Height - 1);
            // The inner ListBox leaves a 1-pixel margin on each side plus the group border on each
            // side. With Width 200 and GroupBorderSize 4, the width is 200 - 2 - 8 = 190.
            ListBox.Size = new System.Drawing.Size(Width - 2 - (mGroupBox == null ? 0 : mGroupBox.GroupBorderSize * 2), Height - 2 - (mGroupBox == null ? 0 : mGroupBox.GroupBorderSize * 2));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // OnUpdateEvent fires before the selection changes and SelectedIndexChanged fires
            // after it; both pass null EventArgs.
            if (this.OnUpdateEvent != null) this.OnUpdateEvent(this, null);
            // Converts the tap to content-space Y. With the view starting at item 3, a 60-pixel
            // gap and a tap at Y 30, the result is 30 + 180 = 210.
            lab_Index = e.Y + ViewStartItemIndex * mItemOffsetGap;
            SetListSelect(e.X, e.Y);
            if (this.SelectedIndexChanged != null) this.SelectedIndexChanged(this, null);
            base.Focus();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // A double-click always selects at coordinates (0,0), the top of the visible area, and
            // raises no events.
            lab_Index = (int)0 + ViewStartItemIndex * mItemOffsetGap;
            SetListSelect(0, 0);
            base.Focus();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            base.Focus();
        }

        /// <summary>
        /// Minimum Y change in pixels between two move events before the list scrolls by one item.
        /// </summary>
        const int movePointCompensation = 5;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // lab_Index holds the previous Y here. With previous Y 100 and new Y 92, dec is 8,
            // which is above 5, so the view scrolls down one item. A move of 5 pixels or less only
            // repaints.
            oldp = lab_Index;
            lab_Index = e.Y;
            int dec = oldp - lab_Index;
            if (dec > movePointCompensation)
            {
                ScrollDown(1);
                oldp = e.Y;
            }
            else if (dec < -movePointCompensation)
            {
                ScrollUp(1);
                oldp = e.Y;
            }
            base.OnMouseMove(e);
            // Repaints on every move, even when no scroll happened.
            Invalidate();
        }

        public void AddItem(string item)
        {
            // There is no Smart case here, so in Smart mode this overload adds nothing. Neither
            // overload repaints.
            switch (mItemAddOrder)
            {
                case ItemAddOrderType.Ascending: mItems.Add(item); break;
                case ItemAddOrderType.Descending: mItems.Insert(0, item); break;
            }
        }

        public void AddItem(string item, bool shiftView)
        {
            int i;
            i = 0;
            switch (mItemAddOrder)
            {
                case ItemAddOrderType.Ascending: mItems.Add(item); break;
                case ItemAddOrderType.Descending: mItems.Insert(0, item); break;
                // With shiftView set, the loop drops ViewStartItemIndex items from the front and
                // appends as many empty strings, keeping Count unchanged. mViewStartItemIndex
                // itself is not changed.
                case ItemAddOrderType.Smart:
                    if (shiftView == true)
                        for (i = 0; i < ViewStartItemIndex; i++)
                        {
                            mItems.RemoveAt(0);
                            mItems.Add(String.Empty);
                        }
                    // The item overwrites the last visible row only if that row exists; otherwise
                    // it is dropped. With start 2, Height 300 and gap 60, Count must be at least
                    // 7, and index 6 is written.
                    if (ViewStartItemIndex + Height / mItemOffsetGap <= mItems.Count)
                    {
                        mItems[ViewStartItemIndex + Height / mItemOffsetGap - 1] = item;
                    }
                    break;
            }
        }

        public void ClearAll()
        {
            mItems.Clear();
            // Clears the selection to -1, returns the view to the top, and moves focus to the
            // inner ListBox.
            mSelectItemIndex = -1;
            mViewStartItemIndex = 0;
            ListBox.Focus();
            Invalidate();
        }

        public void RemoveItem(int index)
        {
            // An out-of-range index is ignored silently, but mIndex is reset to -1 either way. The
            // control repaints only when the list ends up empty.
            if (index > -1 && index < mItems.Count && mItems.Count > 0)
                mItems.RemoveAt(index);
            mIndex = -1;
            if (mItems.Count == 0)
            {
                mItems.Clear();
                ListBox.Focus();
                Invalidate();
            }
        }

        public void ModifyItem(int index, string text)
        {
            // An out-of-range index leaves the items unchanged, yet mIndex is still reset and the
            // control always repaints.
            if (index > -1 && index < mItems.Count && mItems.Count > 0)
                mItems[index] = text;
            mIndex = -1;
            Invalidate();
        }

        public void ScrollUp(int count)
        {
            if (mItems.Count > 0)
            {
                // Each step stops at 0. From start 3, ScrollUp(5) ends at 0. An empty list is left
                // as is but still repainted.
                for (int i = 0; i < count; i++)
                    if (mViewStartItemIndex > 0)
                        mViewStartItemIndex--;
            }
            Invalidate();
        }

        public void ScrollUp() { ScrollUp(1); }

        public void ScrollDown(int count)
        {
            if (mItems.Count > 0)
            {
                // The upper bound is Count, not Count - 1, so the view can start past the last
                // item, which makes ViewRemainCount 0.
                for (int i = 0; i < count; i++)
                    if (mViewStartItemIndex < mItems.Count)
                        mViewStartItemIndex++;
            }
            Invalidate();
        }

        public void ScrollDown() { ScrollDown(1); }

        public void SetLocationOffset(Point location)
        {
            base.Location = location;
            Invalidate();
        }


        /// <summary>
        /// True selects outline state 2 and false selects 0; nothing repaints.
        /// </summary>
        public void SetOutLine(bool outline) { mOptionState = outline ? 2 : 0; }
        public void SetBackImage(Image image) { mImage = image; }
    }
}
