using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CalnoRix
{
    /// <summary>SmartTrackBar orientation</summary>
    public enum OrientationType
    {
        Horizontal,
        Vertical
    }

    /// <summary>SmartTrackBar.MoveOnClick</summary>
    public enum MoveOnClickType { }

    partial class SmartTrackBar
    {
        /// <summary>Design width the mouse coordinates are scaled from (320 px).</summary>
        private const int mGBorderWidth = 320;

        private OrientationType mOrientation = OrientationType.Horizontal;
        private int mSmallChangeStep = 1;
        private int mLargeChangeStep = 10;
        private int mStep = 1;
        private short mButtonWidth = 20;
        private double mCurrentValue;
        private float mBarCoord = 10;
        private Color mBarOutLineColor = Color.DimGray;
        private Color mBarColor = Color.LightGray;
        private Color mBarFillColor = Color.SteelBlue;
        private Color mBarButtonColor = Color.WhiteSmoke;
        private Color mBarButtonLineColor = Color.DimGray;
        private MoveOnClickType mMoveOnClick;
        private Image mImage;
        private int mButtonPaddingH;
        private int mButtonPaddingV;
        private int mOptionState = 1;
        private Color mBackColor = Color.Transparent;
        private Color mBorderColor = Color.Transparent;
        private int mBorderWidth = 1;
        private int mBorderSize;
        private bool mIsButtonMoving;
        private int mInitialPoint;
        private int mInitialBarCoord;
        private int mInitialCoord;

        /// <summary>Outline of the control, rebuilt by SetupNewGraphicsPath on each paint.</summary>
        private GraphicsPath mOutlinePath = new GraphicsPath();
        private Pen mPen = new Pen(Color.DimGray, 1f);
        private Pen mCurrentPen;
        private Graphics mGraph;
        private SolidBrush Drawing_Brush;
        private Pen Drawing_Pen;

        public SmartTrackBar()
        {
            this.Size = new Size(200, 30);
        }

        /// <summary>Lowest value, at the left (or bottom) end.</summary>
        public int RangeMin { get; set; } = 0;
        /// <summary>Highest value, at the right (or top) end.</summary>
        public int RangeMax { get; set; } = 100;

        private int mGlobalWidth { get { return Width; } }
        private int mGlobalHeight { get { return Height; } }

        /// <summary>The value limited to the range.</summary>
        private static double SwitchCore(double value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>The rectangle inset by inset pixels, as the control's outline path.</summary>
        private void SetupNewGraphicsPath(ref GraphicsPath path, int inset)
        {
            path.Reset();
            path.AddRectangle(new Rectangle(inset, inset, Math.Max(Width - 2 * inset - 1, 1), Math.Max(Height - 2 * inset - 1, 1)));
        }

        /// <summary>The knob's square at the current bar coordinate.</summary>
        private Rectangle ButtonRectangle
        {
            get
            {
                int half = mButtonWidth / 2;
                return mOrientation == OrientationType.Horizontal
                    ? new Rectangle((int)mBarCoord - half, mButtonPaddingV, mButtonWidth, Height - 2 * mButtonPaddingV - 1)
                    : new Rectangle(mButtonPaddingH, (int)mBarCoord - half, Width - 2 * mButtonPaddingH - 1, mButtonWidth);
            }
        }

        /// <summary>Draws the bar, filled from its low end up to the knob.</summary>
        private void DrawRoundButton(ref System.Windows.Forms.PaintEventArgs e)
        {
            mGraph = e.Graphics;
            Rectangle bar, fill;
            if (mOrientation == OrientationType.Horizontal)
            {
                int top = Height / 2 - 3;
                bar = new Rectangle(mButtonWidth / 2, top, Math.Max(Width - mButtonWidth, 1), 6);
                fill = new Rectangle(bar.Left, top, Math.Max((int)mBarCoord - bar.Left, 0), 6);
            }
            else
            {
                int left = Width / 2 - 3;
                bar = new Rectangle(left, mButtonWidth / 2, 6, Math.Max(Height - mButtonWidth, 1));
                fill = new Rectangle(left, (int)mBarCoord, 6, Math.Max(bar.Bottom - (int)mBarCoord, 0));
            }
            using (SolidBrush brush = new SolidBrush(mBarColor)) mGraph.FillRectangle(brush, bar);
            using (SolidBrush brush = new SolidBrush(mBarFillColor)) mGraph.FillRectangle(brush, fill);
            SetPenStyle(mBarOutLineColor, 1, IntPtr.Zero);
            mGraph.DrawRectangle(mCurrentPen, bar);
        }

        /// <summary>Draws the knob's face: the button image, or the button colour.</summary>
        private void DrawRoundButton()
        {
            if (mImage != null)
                mGraph.DrawImage(mImage, ButtonRectangle);
            else
                using (SolidBrush brush = new SolidBrush(mBarButtonColor)) mGraph.FillRectangle(brush, ButtonRectangle);
        }

        /// <summary>Draws the knob's outline and its centre line.</summary>
        private void DrawButtonRoundButton()
        {
            Rectangle button = ButtonRectangle;
            SetPenStyle(mBarButtonLineColor, 1, IntPtr.Zero);
            mGraph.DrawRectangle(mCurrentPen, button);
            if (mOrientation == OrientationType.Horizontal)
                mGraph.DrawLine(mCurrentPen, (int)mBarCoord, button.Top + 3, (int)mBarCoord, button.Bottom - 3);
            else
                mGraph.DrawLine(mCurrentPen, button.Left + 3, (int)mBarCoord, button.Right - 3, (int)mBarCoord);
        }
    }
}
