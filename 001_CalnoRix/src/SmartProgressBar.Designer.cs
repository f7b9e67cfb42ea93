using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>SmartProgressBar.Direction: the end the bar grows from.</summary>
    public enum ProgressDirectionType
    {
        LeftToRight,
        BottomToTop
    }

    /// <summary>SmartProgressBar.BarStyle</summary>
    public enum BarStyleType { }

    partial class SmartProgressBar
    {
        private bool startProgress;
        private int currentProgressBarLevel;
        private int progressBarMin = 0;
        private int progressBarMax = 100;
        private ProgressDirectionType mDirection = ProgressDirectionType.LeftToRight;
        private BarStyleType mBarStyle;
        private Color barBackground = Color.DimGray;
        private Color[] fillColor = { Color.SteelBlue, Color.LightSkyBlue };
        private Color[] fillBackBackground = { Color.Gainsboro, Color.WhiteSmoke };
        private bool useRoundCorners;
        private bool DrawPercentage;
        private bool AutoSlopAndRGBColor;
        private bool mTextAutoRotation;

        /// <summary>The bar is drawn into contextBackground through dcv, then copied to the screen.</summary>
        private Bitmap contextBackground;
        private Graphics dcv;
        private Graphics contextForScreen;
        /// <summary>Size of the last percentage text.</summary>
        private SizeF size;
        /// <summary>Outline of the bar (rounded when RoundedCorners is set).</summary>
        private GraphicsPath mOutlinePath;

        public SmartProgressBar()
        {
            this.Size = new Size(200, 24);
        }

        /// <summary>Prepares the off-screen image of the control's size and the screen graphics.</summary>
        private void setupForegroundGraphics(ref Rectangle rect)
        {
            if (contextBackground == null || contextBackground.Size != rect.Size)
            {
                if (contextBackground != null) contextBackground.Dispose();
                contextBackground = new Bitmap(Math.Max(rect.Width, 1), Math.Max(rect.Height, 1));
            }
            if (dcv != null) dcv.Dispose();
            dcv = Graphics.FromImage(contextBackground);
            if (contextForScreen != null) contextForScreen.Dispose();
            contextForScreen = this.CreateGraphics();

            if (mOutlinePath != null) mOutlinePath.Dispose();
            mOutlinePath = new GraphicsPath();
            int r = useRoundCorners ? Math.Min(rect.Height, rect.Width) / 3 : 0;
            Rectangle box = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            if (r > 1)
            {
                mOutlinePath.AddArc(box.Left, box.Top, r, r, 180, 90);
                mOutlinePath.AddArc(box.Right - r, box.Top, r, r, 270, 90);
                mOutlinePath.AddArc(box.Right - r, box.Bottom - r, r, r, 0, 90);
                mOutlinePath.AddArc(box.Left, box.Bottom - r, r, r, 90, 90);
                mOutlinePath.CloseFigure();
            }
            else
            {
                mOutlinePath.AddRectangle(box);
            }
        }

        /// <summary>The part of rect the current level fills.</summary>
        private Rectangle LevelRectangle(Rectangle rect)
        {
            int range = progressBarMax - progressBarMin;
            double ratio = range <= 0 ? 0 : (double)(currentProgressBarLevel - progressBarMin) / range;
            if (mDirection == ProgressDirectionType.BottomToTop)
            {
                int h = (int)(rect.Height * ratio);
                return new Rectangle(rect.X, rect.Bottom - h, rect.Width, h);
            }
            return new Rectangle(rect.X, rect.Y, (int)(rect.Width * ratio), rect.Height);
        }

        private void DrawProgressBar(ref PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            if (rect.Width <= 0 || rect.Height <= 0) return;
            setupForegroundGraphics(ref rect);

            Color[] back = AutoSlopAndRGBColor ? new[] { Color.Gainsboro, Color.WhiteSmoke } : fillBackBackground;
            Color[] fore = AutoSlopAndRGBColor ? new[] { Color.SteelBlue, Color.LightSkyBlue } : fillColor;
            LinearGradientMode mode = mDirection == ProgressDirectionType.BottomToTop ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;

            dcv.Clear(Color.Transparent);
            dcv.SetClip(mOutlinePath);
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, back[0], back[1], mode))
                dcv.FillRectangle(brush, rect);
            Rectangle level = LevelRectangle(rect);
            if (level.Width > 0 && level.Height > 0)
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, fore[0], fore[1], mode))
                    dcv.FillRectangle(brush, level);
            dcv.ResetClip();
            using (Pen pen = new Pen(barBackground))
                dcv.DrawPath(pen, mOutlinePath);

            if (DrawPercentage)
                calculateAndDrawPercentage(ref rect, ref size);

            e.Graphics.DrawImage(contextBackground, 0, 0);
        }

        /// <summary>Draws the level's percentage of the range at the centre of rect.</summary>
        private void calculateAndDrawPercentage(ref Rectangle rect, ref SizeF textSize)
        {
            int range = progressBarMax - progressBarMin;
            int percent = range <= 0 ? 0 : (currentProgressBarLevel - progressBarMin) * 100 / range;
            string text = percent + "%";
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                textSize = dcv.MeasureString(text, font);
                dcv.DrawString(text, font, Brushes.Black, rect.X + (rect.Width - textSize.Width) / 2, rect.Y + (rect.Height - textSize.Height) / 2);
            }
        }
    }
}
