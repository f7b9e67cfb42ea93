/*
 * Draws a text label through an off-screen bitmap, backImage, which is created at the control's
 * size on the first paint and dropped on every resize. Property setters store alignment, colors,
 * border, wrapping and line spacing, and repaint under the same width, touch panel client and
 * active-parent test used for drawing. Each paint clears the bitmap to BackgroundColor, measures
 * the text and lets genTextLocation place it. It then draws the text wrapped or line by line
 * through StringDrawingEx, copies the bitmap to the screen and draws any border on top. Dispose
 * detaches from the back picture box and frees the bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MultiTouch.Packets;
using Microsoft.CompactFramework.Design;

namespace CalnoRix
{
    [DesktopCompatible(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartLabel)")]
    public partial class SmartLabel : Control
    {
        /// <summary>
        /// Only true is applied; false leaves Visible unchanged.
        /// </summary>
        public bool InitVisible { set { if (value) base.Visible = value; } }

        public TextAlignVertical TextVAlign
        {
            set
            {
                // Setting the current value does nothing. A change repaints only when Width is
                // positive, a touch panel client exists and the parent, cast to IInnerForm, has
                // its smart panel active.
                if (textVAlign != value)
                {
                    textVAlign = value;
                    if (this.Width > 0)
                        if (commonIN.TouchPanelClient != null && ((IInnerForm)this.Parent).SmartPanelActived)
                            Invalidate();
                }
            }
        }

        public TextAlignHorizontal TextHAlign
        {
            set
            {
                if (textHAlign != value)
                {
                    textHAlign = value;
                    if (this.Width > 0)
                        if (commonIN.TouchPanelClient != null && ((IInnerForm)this.Parent).SmartPanelActived)
                            Invalidate();
                }
            }
        }

        public PictureBox BackPictureBox
        {
            set
            {
                // The three BackPictureBox setters share innerPictureBox_. The old box's Paint
                // handler is removed before the field is replaced, so only one box drives
                // InnerPictureBox_Paint, and null simply detaches.
                if (innerPictureBox_ != null)
                {
                    innerPictureBox_.Paint -= new PaintEventHandler(InnerPictureBox_Paint);
                }

                innerPictureBox_ = value;

                if (innerPictureBox_ != null)
                {
                    innerPictureBox_.Paint += new PaintEventHandler(InnerPictureBox_Paint);
                }
            }
        }

        public SmartInnerForm BackPictureBox1
        {
            set
            {
                if (innerPictureBox_ != null)
                {
                    innerPictureBox_.Paint -= new PaintEventHandler(InnerPictureBox_Paint);
                }

                innerPictureBox_ = value;

                if (innerPictureBox_ != null)
                {
                    innerPictureBox_.Paint += new PaintEventHandler(InnerPictureBox_Paint);
                }
            }
        }

        public SmartGroupBox BackPictureBox2
        {
            set
            {
                if (innerPictureBox_ != null)
                {
                    innerPictureBox_.Paint -= new PaintEventHandler(InnerPictureBox_Paint);
                }

                innerPictureBox_ = value;

                if (innerPictureBox_ != null)
                {
                    innerPictureBox_.Paint += new PaintEventHandler(InnerPictureBox_Paint);
                }
            }
        }

        public override string Text
        {
            set
            {
                // Empty or whitespace-only text is stored as null, so it measures as a zero size
                // in OnPaint, and replacing null with "  " needs no repaint.
                if (value != null && value.Trim() == "") value = null;
                if (text != value)
                {
                    text = value;
                    if (this.Width > 0 &&
                        commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                        Invalidate();
                }
            }
        }

        public override Color BackColor
        {
            set
            {
                if (BackColor != value)
                {
                    base.BackColor = value;
                    if (this.Width > 0 &&
                        commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                        Invalidate();
                }
            }
        }

        public override Color ForeColor
        {
            set
            {
                if (ForeColor != value)
                {
                    base.ForeColor = value;
                    if (this.Width > 0 &&
                        commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                        Invalidate();
                }
            }
        }

        public BorderStyle BorderStyle
        {
            set
            {
                if (borderStyle != value)
                {
                    borderStyle = value;
                    if (this.Width > 0 &&
                        commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                        Invalidate();
                }
            }
        }
        public Color BorderColor
        {
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    if (this.Width > 0 &&
                        commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                        Invalidate();
                }
            }
        }

        public bool Wordwrap
        {
            set
            {
                if (wordwrap != value)
                {
                    wordwrap = value;
                    if (this.Width > 0)
                        if (commonIN.TouchPanelClient != null && ((IInnerForm)this.Parent).SmartPanelActived)
                            Invalidate();
                }
            }
        }

        public float LineSpacing
        {
            set
            {
                // Values of 1 or less are ignored and keep the previous spacing: 1.5 is stored,
                // 0.8 is dropped. An accepted value repaints even when it equals the current one.
                if (value > 1)
                {
                    lineSpacing = value;
                    if (this.Width > 0)
                        if (commonIN.TouchPanelClient != null && ((IInnerForm)this.Parent).SmartPanelActived)
                            Invalidate();
                }
            }
        }

        public void UserNotSupported_SetImage(Image image)
        {
            return;
        }

        /// <summary>
        /// Returning without calling base keeps Control.OnClick from raising this label's Click
        /// event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            return;
        }

        protected override void OnResize(EventArgs e)
        {
            base.Size = base.Size;
            base.Height = base.Height;
            // The buffer was sized for the old dimensions, so it is freed here and OnPaint creates
            // a new one at the current size.
            if (backImage != null)
            {
                backImage.Dispose();
                backImage = null;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // background is draw by brush(o.Graphics, this.ClientRectangle) in this.Paint event
        }

        /// <summary>
        /// Null until the first paint with a positive size, and again after each resize. It is
        /// owned by this control and freed in OnResize and Dispose.
        /// </summary>
        Bitmap backImage;
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Image != null)
                UserNotSupported_SetImage(null);
            if (commonIN.TouchPanelClient != null &&
                ((IInnerForm)Parent).SmartPanelActived)
            {
                Graphics g = e.Graphics;

                // A zero width or height leaves backImage null, and then nothing is drawn, border
                // included.
                if (backImage == null && this.Width > 0 && this.Height > 0)
                    backImage = new Bitmap(this.Width, this.Height);
                if (backImage != null)
                {
                    Graphics gImage = Graphics.FromImage(backImage);
                    // The whole buffer is cleared on each paint, so text from an earlier paint
                    // does not remain in it.
                    gImage.Clear(BackgroundColor);
                    gImage.Save();

                    SizeF textSize = (text != null) ? gImage.MeasureString(text, this.Font) : new Size(0, 0);

                    genTextLocation(g, textSize);
                    // Wrapping is bounded by Width - 1 and Height - 1, the last pixel column and
                    // row. The unwrapped call takes no bounds, so text past the bitmap edge is cut
                    // off.
                    if (wordwrap)
                        StringDrawingEx.WordwrapString(gImage, ForeColor, this.Font, text, textLocation.X, textLocation.Y, this.Width - 1, this.Height - 1, lineSpacing);
                    else
                        StringDrawingEx.DrawLinesString(gImage, ForeColor, this.Font, text, textLocation.X, textLocation.Y, lineSpacing);

                    // The finished buffer is copied in one call, so the screen never shows the
                    // clear and the text as separate steps.
                    g.DrawImage(backImage, 0, 0);

                    gImage.Dispose();
                    gImage = null;


                    // The border is drawn on the screen after the copy, so it is never stored in
                    // the buffer. DrawRectangle covers width plus one pixels, so Width - 1 puts
                    // the right edge on the last column: a 100x20 label gets a frame spanning
                    // pixels 0 to 99 and 0 to 19.
                    if (IsBorder)
                    {
                        Pen pen = new Pen(borderColor);

                        g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                        pen.Dispose(); pen = null;
                    }
                }
            }
        }

        public void ReDraw()
        {
            // A temporary Graphics, disposed by using, lets genTextLocation run outside of paint
            // with a zero size. When OnPaint next draws, it places the text again using the
            // measured size.
            using (Graphics g = this.CreateGraphics()) genTextLocation(g, new SizeF());
            base.Invalidate();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Returning without base keeps the KeyPress event from being raised.
            return;
        }

        public void SetDoubleClickEnable(bool enable)
        {
            this.doubleClickEnable = enable;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            return;
        }

        /// <summary>
        /// This is guarded by isDispose so repeated calls return early. The paint subscription and
        /// the cached buffer are released before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDispose) return;
            isDispose = true;

            if (innerPictureBox_ != null)
            {
                innerPictureBox_.Paint -= new PaintEventHandler(InnerPictureBox_Paint);
                innerPictureBox_ = null;
            }
            // The bitmap is freed only on the disposing path, not when called from a finalizer.
            if (disposing && backImage != null) backImage.Dispose();
            base.Dispose(disposing);
        }
    }
}
