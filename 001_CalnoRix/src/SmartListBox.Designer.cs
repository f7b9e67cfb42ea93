using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>Order in which SmartListBox.AddItem places new items.</summary>
    public enum ItemAddOrderType
    {
        Ascending,
        Descending,
        Smart
    }

    /// <summary>SmartListBox.ColumnAlign</summary>
    public enum ColumnAlignType { }

    /// <summary>Lines between list rows: none, one line (colour 1) or two (colours 1 and 2).</summary>
    public enum SeparationLineStyle
    {
        None,
        Single,
        Double
    }

    partial class SmartListBox
    {
        private List<string> mItems = new List<string>();
        private ItemAddOrderType mItemAddOrder = ItemAddOrderType.Ascending;
        private SeparationLineStyle mSeparationLineStyle = SeparationLineStyle.Single;
        private Color mSelectFontColor = Color.White;
        private Color mFontColor = Color.Black;
        private Color mSelectColor = Color.SteelBlue;
        private bool mSelectFilled = true;
        private Color mSeparationlineColor1 = Color.Gray;
        private Color mSeparationlineColor2 = Color.White;
        private Color mOutLineColor = Color.DimGray;
        private bool mSeparationlineVisibleTop;
        private bool mSeparationlineVisibleBottom;
        private int mSelectItemIndex = -1;
        private char mColumnDelimiter = '\t';
        private ColumnAlignType mColumnAlign;
        private Image mImage;
        /// <summary>0: no outline, 2: outline (SetOutLine).</summary>
        private int mOptionState;
        private int mIndex = -1;
        /// <summary>Pointer position of the last touch, in list pixels.</summary>
        private int lab_Index;
        private int oldp;

        /// <summary>Outline of the control, rebuilt by SetupNewGraphicsPath on each paint.</summary>
        private GraphicsPath mOutlinePath = new GraphicsPath();
        private int mBorderSize;
        private Color mBackColor = Color.White;
        private Color mBorderColor = Color.DimGray;
        private int mBorderWidth = 1;
        /// <summary>Focus holder pinned to the bottom-right corner.</summary>
        private Button Button1;

        public SmartListBox()
        {
            ListBox = new PictureBox();
            Button1 = new Button { Size = new Size(1, 1), TabStop = false };
            Controls.Add(Button1);
            this.Size = new Size(200, 240);
        }

        private void SetupNewGraphicsPath(ref GraphicsPath path, int inset)
        {
            path.Reset();
            path.AddRectangle(new Rectangle(inset, inset, Math.Max(Width - 2 * inset - 1, 1), Math.Max(Height - 2 * inset - 1, 1)));
        }

        /// <summary>Selects the row under the last touch (lab_Index); a touch below the last item selects nothing new.</summary>
        private void SetListSelect(int x, int y)
        {
            int index = lab_Index / mItemOffsetGap;
            if (index >= 0 && index < mItems.Count)
            {
                mSelectItemIndex = index;
                mIndex = index;
            }
            Invalidate();
        }

        /// <summary>Draws the visible rows: selection, item columns and the separation lines.</summary>
        private void DrawLine(ref PaintEventArgs e, SeparationLineStyle style)
        {
            Graphics g = e.Graphics;
            if (mImage != null) g.DrawImage(mImage, 0, 0, Width, Height);

            using (Pen line1 = new Pen(mSeparationlineColor1))
            using (Pen line2 = new Pen(mSeparationlineColor2))
            {
                if (mSeparationlineVisibleTop) g.DrawLine(line1, 0, 0, Width, 0);
                int top = 0;
                for (int i = mViewStartItemIndex; i < mItems.Count && top < Height; i++, top += mItemOffsetGap)
                {
                    bool selected = i == mSelectItemIndex;
                    if (selected && mSelectFilled)
                        using (SolidBrush fill = new SolidBrush(mSelectColor)) g.FillRectangle(fill, 0, top, Width, mItemOffsetGap);

                    using (SolidBrush text = new SolidBrush(selected ? mSelectFontColor : mFontColor))
                    {
                        string[] columns = mItems[i].Split(mColumnDelimiter);
                        for (int c = 0; c < columns.Length && c < mColumnOffsets.Length; c++)
                            g.DrawString(columns[c], Font, text, mItemOffsetX + mColumnOffsets[c], top + mItemOffsetY);
                    }

                    bool last = i == mItems.Count - 1;
                    if (style != SeparationLineStyle.None && (!last || mSeparationlineVisibleBottom))
                    {
                        int bottom = top + mItemOffsetGap - (style == SeparationLineStyle.Double ? 2 : 1);
                        g.DrawLine(line1, 0, bottom, Width, bottom);
                        if (style == SeparationLineStyle.Double) g.DrawLine(line2, 0, bottom + 1, Width, bottom + 1);
                    }
                }
            }

            if (mOptionState == 2)
                using (Pen outline = new Pen(mOutLineColor)) g.DrawRectangle(outline, 0, 0, Width - 1, Height - 1);
        }
    }
}
