/*
 * A progress bar control whose Value setter accepts a level only inside the current
 * Minimum..Maximum range and ignores anything outside it, so the range must be set before the
 * value. Painting copies the parent's background for transparency, and DrawProgressBar draws the
 * bar. TextDirectOutput draws centred text into the dcv surface, fills a strip on
 * contextForScreen, calls calculateAndDrawPercentage, and finally copies contextBackground onto
 * contextForScreen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartProgressBar)")]
    public partial class SmartProgressBar : System.Windows.Forms.Control
    {
        /// <summary>设置是否立即刷新ProgressBar</summary>
        public bool InitVisible { set { this.Visible = value; startProgress = value; } }
        /// <summary>设置ProgressBar当前Level</summary>
        public int Value { set { if (value >= progressBarMin && value <= progressBarMax) currentProgressBarLevel = value; } }
        /// <summary>设置ProgressBar最大Level</summary>
        public int Maximum { set { progressBarMax = value; } }
        /// <summary>设置ProgressBar最小Level</summary>
        public int Minimum { set { progressBarMin = value; } }
        /// <summary>设置ProgressBar扫描方向</summary>
        public ProgressDirectionType Direction { set { mDirection = value; } }
        /// <summary>
        /// Stores the style; no repaint is triggered by this or the colour setters.
        /// </summary>
        public BarStyleType BarStyle { set { mBarStyle = value; } }

        /// <summary>
        /// OutlineColor and BackColor write the same field, so whichever is set last wins.
        /// </summary>
        public Color OutlineColor { set { barBackground = value; } }
        /// <summary>
        /// Only the setter is overridden, so reading BackColor still returns the base Control value
        /// while the assigned colour goes to barBackground.
        /// </summary>
        public override Color BackColor { set { barBackground = value; } }
        /// <summary>
        /// BarColor1 and BarColor2 fill slots 0 and 1 of fillColor; the back colours fill slots 0
        /// and 1 of fillBackBackground.
        /// </summary>
        public Color BarColor1 { set { fillColor[0] = value; } }
        public Color BarColor2 { set { fillColor[1] = value; } }
        public Color BarBackColor1 { set { fillBackBackground[0] = value; } }
        public Color BarBackColor2 { set { fillBackBackground[1] = value; } }

        /// <summary>
        /// 设置ProgressBar是否使用四角圆滑过渡(Style为0时有效)
        /// </summary>
        public bool RoundedCorners { set { useRoundCorners = value; } }
        /// <summary>
        /// 设置ProgressBar是否显示百分比(Style为0时有效)
        /// <para>注意:此为在画ProgressBar的中央显示百分比,而非Level百分比，若要显示Level百分比，</para>
        /// <para>请自行应用。</para>
        /// </summary>
        public bool PercentageText { set { DrawPercentage = value; } }
        /// <summary>
        /// 设置ProgressBar颜色默认值，使用者不需要设置颜色属性时可设此属性。
        /// </summary>
        public bool AutoColorSet { set { AutoSlopAndRGBColor = value; } }
        public bool TextAutoRotation { set { mTextAutoRotation = value; } }



        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The paint arguments are passed by ref into DrawProgressBar.
            DrawProgressBar(ref e);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent != null)
            {
                // Same parent-background trick as the other controls: shift by -Left,-Top, let the
                // parent paint, then restore.
                GraphicsState gs = e.Graphics.Save();
                e.Graphics.TranslateTransform(-Left, -Top);
                InvokePaintBackground(Parent, e);
                e.Graphics.Restore(gs);
            }
            else
                base.OnPaintBackground(e);
        }

        /// <summary>无进度条显示数字</summary>
        public void TextDirectOutput(String text)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            // Prepares the foreground surfaces for the full client rectangle before dcv is
            // measured and drawn on.
            setupForegroundGraphics(ref rect);

            Font font; SizeF textSize;
            font = new Font("Arial", 10, FontStyle.Regular);
            textSize = dcv.MeasureString(text, font);
            // Centres the text. With Width 100 and a measured text width of 40, x is (100 - 40) /
            // 2 = 30.
            dcv.DrawString(Convert.ToString(text), font, Brushes.White, (Width - textSize.Width) / 2, (Height - textSize.Height) / 2);
            font.Dispose();

            // The beige strip sits at fixed pixel position (0,55), 40 by 9, whatever the control's
            // size.
            contextForScreen.FillRectangle(Brushes.Beige, 0, 55, 40, 9);
            calculateAndDrawPercentage(ref rect, ref size);
            // The final step copies contextBackground to the screen context at the origin.
            contextForScreen.DrawImage(contextBackground, 0, 0);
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
