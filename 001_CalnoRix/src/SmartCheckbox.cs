/*
 * Draws a checkbox made of a separate inner check panel, held in innerCheck, with a text caption
 * that this control draws beside it. Appearance setters either store a value here or forward it to
 * innerCheck. They repaint only when the control has a width, a touch panel client exists and the
 * parent, read as an IInnerForm, reports its smart panel active; painting uses the same client and
 * parent test. A paint fills the background, clips to the check-plus-text area, frames the inner
 * check if IsBorder is set and draws the caption. A mouse press goes to PressAt, and Dispose
 * detaches handlers and removes the inner check from the parent's panel manager before disposing
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MultiTouch.Packets;
using Microsoft.CompactFramework.Design;

namespace CalnoRix
{
    [DesktopCompatible(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartCheckBox)")]
    public partial class SmartCheckBox : Control
    {
        /// <summary>
        /// Only true is applied; false leaves Visible as it was, so this setter can show the
        /// control but never hide it.
        /// </summary>
        public bool InitVisible { set { if (value) base.Visible = value; } }

        public TextAlignBaseLine TextVAlign
        {
            set
            {
                // Assigning the current value does nothing. Because of the nested test, Parent is
                // cast to IInnerForm only when Width is positive and a client exists, so by then
                // the parent must implement IInnerForm.
                if (textVAlign != value)
                {
                    textVAlign = value;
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
                // All three BackPictureBox setters share innerPictureBox_, so the last one
                // assigned wins. The old box's Paint handler is removed before the field is
                // replaced, so only one box drives InnerPictureBox_Paint. Removing through a new
                // delegate works because delegates to the same instance method compare equal.
                // Assigning null just detaches.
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
                // Same detach-then-attach sequence, replacing whatever box any of the three
                // setters stored.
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

        public int CheckLineWidth
        {
            set
            {
                // The width is scaled by the client's Scale as a percentage: value 2 with Scale
                // 150 gives 2 * 150 / 100 = 3. Without a client the value is used as given, and no
                // repaint is requested either way.
                if (commonIN.TouchPanelClient != null)
                    innerCheck.LineWidth = value * commonIN.TouchPanelClient.Scale / 100;
                else
                    innerCheck.LineWidth = value;
            }
        }

        public override string Text
        {
            get { return text ?? ""; }
            set
            {
                // Empty or whitespace-only text is stored as null, so replacing null with "  "
                // needs no repaint. The getter turns null back into "", and OnPaint measures null
                // text as a zero size.
                if (value != null && value.Trim() == "") value = null;
                if (text != value)
                {
                    text = value;
                    if ((this.Width > 0 &&
                        commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived))
                        Invalidate();
                }
            }
        }

        public override Color BackColor
        {
            set
            {
                // Comparing with the current color skips the base setter and the repaint when
                // nothing changes.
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

        public Color CheckBoxBackColor
        {
            set
            {
                // Unlike Text and the colors above, the CheckBox setters forward to innerCheck
                // without comparing, so every assignment can repaint.
                innerCheck.BackColor = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }

        public Color CheckBoxForeColor
        {
            set
            {
                innerCheck.ForeColor = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }

        public Color CheckBoxCheckColor
        {
            set
            {
                innerCheck.CheckColor = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }

        public int CheckBoxSymbolSize
        {
            set
            {
                innerCheck.SymbolSize = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }

        public bool Checked
        {
            set
            {
                // Only a setter exists here; the checked state itself is kept by innerCheck.
                innerCheck.Checked = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }
        public Image ImageCheckBox
        {
            set
            {
                innerCheck.ImageCheckBox = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }
        public Image ImageUnCheckBox
        {
            set
            {
                innerCheck.ImageUnCheckBox = value;
                if (this.Width > 0 &&
                    commonIN.TouchPanelClient != null && ((IInnerForm)Parent).SmartPanelActived)
                    Invalidate();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // isDispose makes any later call return at once, so handlers are not removed twice and
            // innerCheck is not used after it is set to null.
            if (isDispose) return;
            isDispose = true;

            if (innerPictureBox_ != null)
            {
                innerPictureBox_.Paint -= new PaintEventHandler(InnerPictureBox_Paint);
                innerPictureBox_ = null;
            }

            if (innerCheck != null)
            {
                innerCheck.OnClicked -= new EventHandler(InnerCheck_OnClicked);
                // The check panel is unregistered from the parent's manager while panelID is still
                // readable, before innerCheck is disposed. Without a parent (a disposing parent
                // detaches its children first) there is no manager to unregister from.
                if (this.Parent is IInnerForm && ((IInnerForm)this.Parent).innerPanelManager != null &&
                    !((IInnerForm)this.Parent).innerPanelManager.IsDisposed)
                    ((IInnerForm)this.Parent).innerPanelManager.Delete(innerCheck.panelID);
                innerCheck.Dispose();
                innerCheck = null;
            }
            base.Dispose(disposing);
        }
        public void UserNotSupported_SetImage(Image image)
        {
            return;
        }
        /// <summary>
        /// Returning without calling base keeps Control.OnClick from raising this control's Click
        /// event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            return;
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            return;
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // background is draw by brush(o.Graphics, this.ClientRectangle) in this.Paint event
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Image != null)
                UserNotSupported_SetImage(null);
            // Unless a client exists and the parent panel is active, nothing is drawn, not even
            // the background, since OnPaintBackground draws nothing either.
            if (commonIN.TouchPanelClient != null &&
                ((IInnerForm)Parent).SmartPanelActived)
            {
                Graphics g = e.Graphics;
                Brush br;
                Pen pen;
                Point Location = innerCheck.Location;

                SizeF textSize = (text != null) ? g.MeasureString(text, this.Font) : new Size(0, 0);

                // cw and ch both start at the smaller control side and grow to at least the inner
                // check's width and height. Example: a 200x40 control with a 30x30 check gives cw
                // = ch = 40; with a 50x50 check both become 50.
                int cw = ((Width < Height) ? Width : Height);
                if (cw < innerCheck.Width) cw = innerCheck.Width;
                int ch = ((Width < Height) ? Width : Height);
                if (ch < innerCheck.Height) ch = innerCheck.Height;

                // The clip width adds this value plus 10 px. For example, rw 60 with cw 30 gives a
                // 100x40 clip, so the border and text are not drawn beyond the check and text area.
                int rw = genTextLocation(textSize);

                // The whole client area is filled before the clip is set, so the part outside the
                // clip still gets the background color.
                br = new SolidBrush(BackgroundColor);
                g.FillRectangle(br, this.ClientRectangle);
                br.Dispose(); br = null;

                // create clipping region to optimize performance
                g.Clip = new Region(new Rectangle(0, 0, cw + rw + 10, ch + 10));

                if (IsBorder)
                {
                    pen = new Pen(BorderColor);

                    // The frame starts one pixel up and left of the check. Because DrawRectangle
                    // covers width plus one pixels, it ends one pixel past the check's right and
                    // bottom edges. Example: a 30x30 check at (10,5) is framed from (9,4) to
                    // (40,35).
                    g.DrawRectangle(pen, Location.X - 1, Location.Y - 1, innerCheck.Width + 1, innerCheck.Height + 1);
                    pen.Dispose(); pen = null;
                }
                br = new SolidBrush(ForeColor);
                // The caption goes on top of the border, in ForeColor at textLocation, and is
                // limited by the clip set above.
                g.DrawString(text, this.Font, br, textLocation);
                br.Dispose(); br = null;
            }
        }
        /// <summary>
        /// base runs first so MouseDown subscribers still get the event. Without a touch panel
        /// client a press acts as with the client's default effect.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (commonIN.TouchPanelClient == null || commonIN.TouchPanelClient.Effect)
            {
                PressAt(e.X, e.Y);
            }
        }
    }
}
