using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    partial class SmartLabel
    {
        private TextAlignVertical textVAlign = TextAlignVertical.Top;
        private TextAlignHorizontal textHAlign = TextAlignHorizontal.Left;
        private string text;
        /// <summary>The panel or picture box behind the label; the label redraws when it does.</summary>
        private Control innerPictureBox_;
        private bool isDispose;
        private BorderStyle borderStyle = BorderStyle.None;
        private Color borderColor = Color.Black;
        private bool wordwrap;
        private float lineSpacing = 1;
        private bool doubleClickEnable;
        private Point textLocation;

        private bool IsBorder
        {
            get { return borderStyle != BorderStyle.None; }
        }

        /// <summary>The colour the text is drawn on: BackColor, or the parent's where BackColor is transparent.</summary>
        private Color BackgroundColor
        {
            get { return (BackColor.A == 0 && Parent != null) ? Parent.BackColor : BackColor; }
        }

        /// <summary>A label shows text only; it has no image of its own.</summary>
        private Image Image
        {
            get { return null; }
        }

        private void InnerPictureBox_Paint(object sender, PaintEventArgs e)
        {
            Invalidate();
        }

        /// <summary>Places the text of the given size by TextVAlign and TextHAlign.</summary>
        private void genTextLocation(Graphics g, SizeF textSize)
        {
            int x = 0, y = 0;
            if (textHAlign == TextAlignHorizontal.Center) x = (int)(this.Width - textSize.Width) / 2;
            else if (textHAlign == TextAlignHorizontal.Right) x = (int)(this.Width - textSize.Width);
            if (textVAlign == TextAlignVertical.Middle) y = (int)(this.Height - textSize.Height) / 2;
            else if (textVAlign == TextAlignVertical.Bottom) y = (int)(this.Height - textSize.Height);
            textLocation = new Point(x, y);
        }
    }
}
