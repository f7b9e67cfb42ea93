/*
 * A slider control whose Value setter maps a value to mBarCoord, the pixel centre of the button
 * along the track, and repaints. Pressing on the button starts a drag, and pressing elsewhere
 * jumps straight to a value. While dragging, mouse moves turn the pointer offset into a value
 * through SwitchCore. ValueChanged fires only after these mouse-driven changes, never when code
 * sets Value. Vertical orientation inverts the scale so RangeMax sits at the top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartTrackBar)")]
    public partial class SmartTrackBar : System.Windows.Forms.Control
    {
        public OrientationType Orientation { set { mOrientation = value; } }
        public bool InitVisible { set { Visible = value; } }
        /// <summary>
        /// 设置小步改变值，键盘控制
        /// </summary>
        public int SmallChangeStep { set { mSmallChangeStep = value; } }
        /// <summary>
        /// 设置大步改变值，键盘控制
        /// </summary>
        public int LargeChangeStep { set { mLargeChangeStep = value; } }
        /// <summary>
        /// 设置拖动件拖动改变值，触摸屏控制
        /// </summary>
        public int Step { set { mStep = value; } }
        /// <summary>
        /// 按钮直径。
        /// </summary>
        public int ButWidth { set { if (value >= RangeMin && value <= RangeMax) mButtonWidth = (short)value; } }

        /// <summary>
        /// 设置当前Value值。
        /// </summary>
        public double Value
        {
            set
            {
                {
                    // Horizontal example: mGlobalWidth 200, button 20, range 0..100 and value 50
                    // give 180 * 50 / 100 + 10 = 100. Vertical, the value is measured from
                    // RangeMax, so RangeMax maps to the top at 10.
                    mCurrentValue = value;
                    if (mOrientation == OrientationType.Horizontal)
                        mBarCoord = (float)((mGlobalWidth - mButtonWidth) * (value - RangeMin) / (RangeMax - RangeMin) + (mButtonWidth / 2));
                    else
                        mBarCoord = (float)((mGlobalHeight - mButtonWidth) * (value - RangeMax) / (RangeMin - RangeMax) + (mButtonWidth / 2));
                    this.Invalidate();
                }
            }
        }

        public Color BarOutLineColor { set { mBarOutLineColor = value; } }
        public Color BarColor { set { mBarColor = value; } }
        public Color BarFillColor { set { mBarFillColor = value; } }
        public Color BarButtonColor { set { mBarButtonColor = value; } }
        public Color BarButtonLineColor { set { mBarButtonLineColor = value; } }
        public MoveOnClickType MoveOnClick { set { mMoveOnClick = value; } }
        public Image ButtonImage { set { mImage = value; } }

        /// <summary>
        /// GUI：用Control.BackPictureBox接口接受外框——PictureBox传入控件显示。
        /// </summary>
        public PictureBox BackPictureBox { set { Controls.Add(value); } }
        /// <summary>
        /// GUI：外框——SmartInnerForm传入控件显示。
        /// </summary>
        public SmartInnerForm BackPictureBox1 { set { Controls.Add(value); } }
        /// <summary>
        /// GUI：外框——SmartGroupBox传入控件显示。
        /// </summary>
        public SmartGroupBox BackPictureBox2
        {
            // The group box border becomes both the horizontal and vertical button padding, which
            // narrows the drag limits in OnMouseMove.
            set { Controls.Add(value); if (value != null) { mButtonPaddingH = value.GroupBorderSize; mButtonPaddingV = mButtonPaddingH; } }
        }

        /// <summary>
        /// Value改变事件
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// State 1 builds a fresh path, while other states reset and reuse mOutlinePath. The old
        /// path is disposed only when it was replaced. The path gets a plain rectangle from x, y,
        /// width and height.
        /// </summary>
        protected void RoundRects(IntPtr hdc, int x, int y, int arcWidth, int width, int height, int arcHeight) { GraphicsPath path = this.mOptionState == 1 ? new GraphicsPath() : this.mOutlinePath; path.Reset(); path.AddRectangle(new Rectangle(x, y, width, height)); if (this.mOutlinePath != null && this.mOutlinePath != path) this.mOutlinePath.Dispose(); this.mOutlinePath = path; }
        protected void RoundRects_Designed(IntPtr hdc, int x, int y, int arcWidth, int width, int height, int arcHeight) { }
        /// <summary>
        /// mCurrentPen is set to the same object as mPen, so this restyles the shared pen.
        /// </summary>
        protected void SetPenStyle(Color color, int width, IntPtr hdc) { this.mCurrentPen = this.mPen; this.mCurrentPen.Color = color; this.mCurrentPen.Width = width; this.mCurrentPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; }
        protected void SetPenStyle_Designed(Color color, int width, IntPtr hdc) { }
        protected void SetBrushStyle(Color color, IntPtr hdc) { }
        protected void SetBrushStyle_Designed(Color color, IntPtr hdc) { }
        /// <summary>
        /// Colours mPen with the outline colour, then draws on mGraph with mCurrentPen; after
        /// SetPenStyle the two are the same pen.
        /// </summary>
        protected void Line(int x1, int y1, int x2, int y2, IntPtr hdc) { mPen.Color = mBarOutLineColor; mPen.Width = 1f; mPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; mGraph.DrawLine(this.mCurrentPen, x1, y1, x2, y2); }
        protected void Line_Designed(int x1, int y1, int x2, int y2, IntPtr hdc) { }
        public void BarOutLineColor1(Color color) { mBarOutLineColor = color; }

        public void UserNotSupported_SetImage(Image image) { }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repaints on resize; nothing else is recalculated here.
            this.Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Three draw passes run in this order; only the first gets the paint arguments.
            DrawRoundButton(ref e);
            DrawRoundButton();
            DrawButtonRoundButton();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent != null)
            {
                GraphicsState gs = e.Graphics.Save();
                e.Graphics.TranslateTransform(-Left, -Top);
                InvokePaintBackground(Parent, e);
                e.Graphics.Restore(gs);
            }
            else
                base.OnPaintBackground(e);


            // The path is rebuilt each time, and the brush and pen are created and disposed on
            // every background paint.
            SetupNewGraphicsPath(ref mOutlinePath, mBorderSize);

            Drawing_Brush = new SolidBrush(mBackColor);
            Drawing_Pen = new Pen(mBorderColor, mBorderWidth);
            e.Graphics.FillPath(Drawing_Brush, mOutlinePath);
            e.Graphics.DrawPath(Drawing_Pen, mOutlinePath);
            Drawing_Brush.Dispose();
            Drawing_Pen.Dispose();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (mOrientation == OrientationType.Horizontal)
            {
                // Hit test against the button. With mBarCoord 100 and button 20, X from 90 to 110
                // starts a drag, recording the pointer and bar positions.
                if (e.X >= mBarCoord - mButtonWidth / 2 && e.X <= mBarCoord + mButtonWidth / 2)
                {
                    mIsButtonMoving = true;
                    mInitialPoint = e.X; mInitialBarCoord = (int)mBarCoord;
                }
                else
                {
                    // The jump scales X by 320 / mGBorderWidth, then maps it into the range. With
                    // mGBorderWidth 320, X 100, range 0..100, width 200 and button 20, the value
                    // is about 100 * 100 / 180, roughly 55.
                    Value = (double)SwitchCore((320 * e.X / mGBorderWidth) * (RangeMax - RangeMin) / (mGlobalWidth - mButtonWidth) + (float)RangeMin, RangeMin, RangeMax);
                    if (ValueChanged != null) ValueChanged(this, null);
                }
            }
            else
            {
                if (e.Y >= mBarCoord - mButtonWidth / 2 && e.Y <= mBarCoord + mButtonWidth / 2)
                {
                    mIsButtonMoving = true;
                    mInitialPoint = e.Y; mInitialBarCoord = (int)mBarCoord;
                }
                else
                {
                    // The vertical jump counts down from RangeMax, so a press near the top gives
                    // values near RangeMax.
                    Value = (double)SwitchCore(RangeMax - (320 * e.Y / mGBorderWidth) * (RangeMax - RangeMin) / (mGlobalHeight - mButtonWidth), RangeMin, RangeMax);
                    if (ValueChanged != null) ValueChanged(this, null);
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing ends any drag and repaints.
            mIsButtonMoving = false; Invalidate();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            double H1, H2, H3;
            if (mOrientation == OrientationType.Horizontal)
            {
                // New centre = starting bar coordinate + pointer displacement. Starting at 100
                // with the pointer moved from 95 to 120 gives 125. This is computed on every move,
                // but it is only applied while dragging.
                mInitialCoord = mInitialBarCoord + (e.X - mInitialPoint);
                H1 = (320 * mInitialCoord / mGBorderWidth) * (RangeMax - RangeMin) / (mGlobalWidth - mButtonWidth) + (double)RangeMin;
                // The centre must stay strictly between H2 and H3. With width 200, button 20 and
                // padding 4, that is 6 to 186.
                H2 = (mButtonWidth / 2 - (float)mButtonPaddingH);
                H3 = (mGlobalWidth - (float)mButtonPaddingH - (mButtonWidth / 2));
            }
            else
            {
                mInitialCoord = mInitialBarCoord + (e.Y - mInitialPoint);
                H1 = RangeMax - (320 * mInitialCoord / mGBorderWidth) * (RangeMax - RangeMin) / (mGlobalHeight - mButtonWidth);
                H2 = (mButtonWidth / 2 - (float)mButtonPaddingV);
                H3 = (mGlobalHeight - (float)mButtonPaddingV - (mButtonWidth / 2));
            }

            if (mIsButtonMoving)
            {
                if (mInitialCoord > H2 && mInitialCoord < H3)
                {
                    // Going through the Value setter recalculates mBarCoord and repaints before
                    // the event fires.
                    Value = (float)SwitchCore((double)H1, RangeMin, RangeMax);
                    if (ValueChanged != null) ValueChanged(this, null);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                // Disposes the outline path on the managed dispose path.
                if (mOutlinePath != null) mOutlinePath.Dispose();
            }
            base.Dispose(disposing);
            base.Focus();
        }
    }
}
