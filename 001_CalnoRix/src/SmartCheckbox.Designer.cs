using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    partial class SmartCheckBox
    {
        private TextAlignBaseLine textVAlign = TextAlignBaseLine.Middle;
        private string text;
        /// <summary>The panel or picture box behind the check box; the check box redraws when it does.</summary>
        private Control innerPictureBox_;
        private InnerCheck innerCheck;
        private bool isDispose;
        private Point textLocation;
        private bool IsBorder = true;
        private Color BorderColor = Color.Black;

        public SmartCheckBox()
        {
            innerCheck = new InnerCheck();
            innerCheck.OnClicked += new EventHandler(InnerCheck_OnClicked);
            this.Controls.Add(innerCheck);
        }

        /// <summary>The colour behind the text: BackColor, or the parent's where BackColor is transparent.</summary>
        private Color BackgroundColor
        {
            get { return (BackColor.A == 0 && Parent != null) ? Parent.BackColor : BackColor; }
        }

        /// <summary>A check box shows its check and text only; it has no image of its own.</summary>
        private Image Image
        {
            get { return null; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent is IInnerForm && ((IInnerForm)Parent).innerPanelManager != null)
                innerCheck.panelID = ((IInnerForm)Parent).innerPanelManager.Add(innerCheck);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The check is a square as high as the control, less the border, at its left edge.
            int side = Math.Max(Height - 2, 1);
            innerCheck.Bounds = new Rectangle(1, (Height - side) / 2, side, side);
        }

        private void InnerPictureBox_Paint(object sender, PaintEventArgs e)
        {
            Invalidate();
        }

        private void InnerCheck_OnClicked(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Places the text right of the check, aligned to it by TextVAlign, and returns its width.
        /// </summary>
        private int genTextLocation(SizeF textSize)
        {
            int x = innerCheck.Right + 4;
            int y = innerCheck.Top;
            if (textVAlign == TextAlignBaseLine.Middle) y = innerCheck.Top + (innerCheck.Height - (int)textSize.Height) / 2;
            else if (textVAlign == TextAlignBaseLine.Bottom) y = innerCheck.Bottom - (int)textSize.Height;
            textLocation = new Point(x, y);
            return (int)Math.Ceiling(textSize.Width) + 4;
        }

        /// <summary>A press on the check or its text toggles the check.</summary>
        private void PressAt(int x, int y)
        {
            if (y >= 0 && y < Height && x >= 0 && x < textLocation.X + Width)
                innerCheck.Toggle();
        }

        /// <summary>
        /// The check square: its frame, and a check mark (or the check/uncheck images) by Checked.
        /// </summary>
        private class InnerCheck : Control
        {
            private bool m_Checked;
            private int m_LineWidth = 1;
            public Color CheckColor = Color.Black;
            public int SymbolSize = 8;
            public Image ImageCheckBox;
            public Image ImageUnCheckBox;
            public int panelID;
            public event EventHandler OnClicked;

            public InnerCheck()
            {
                BackColor = Color.White;
                ForeColor = Color.Black;
            }

            public int LineWidth
            {
                get { return m_LineWidth; }
                set { m_LineWidth = Math.Max(value, 1); Invalidate(); }
            }

            public bool Checked
            {
                get { return m_Checked; }
                set { m_Checked = value; Invalidate(); }
            }

            public void Toggle()
            {
                Checked = !m_Checked;
                if (OnClicked != null) OnClicked(this, EventArgs.Empty);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Toggle();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                Image image = m_Checked ? ImageCheckBox : ImageUnCheckBox;
                if (image != null)
                {
                    g.DrawImage(image, ClientRectangle);
                    return;
                }
                g.Clear(BackColor);
                using (Pen frame = new Pen(ForeColor, m_LineWidth))
                    g.DrawRectangle(frame, m_LineWidth / 2, m_LineWidth / 2, Width - m_LineWidth, Height - m_LineWidth);
                if (m_Checked)
                {
                    int size = Math.Min(SymbolSize, Math.Min(Width, Height));
                    int left = (Width - size) / 2, top = (Height - size) / 2;
                    using (Pen mark = new Pen(CheckColor, m_LineWidth + 1))
                        g.DrawLines(mark, new[] { new Point(left, top + size / 2), new Point(left + size / 3, top + size), new Point(left + size, top) });
                }
            }
        }
    }
}
