/*
 * Declares a radio-button control with text alignment, shadow, a group number, colors, symbol
 * size, check images and an output-only flag, all set through write-only properties. Every setter
 * and override body is empty, so Checked, GroupID and OutputOnly hold nothing. A click therefore
 * neither checks this button nor clears others with the same GroupID, and painting draws no symbol
 * or text. The Text, BackColor and ForeColor overrides replace only the setters, so their getters
 * come from Control and return what Control stores, which these setters never change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>
    /// The desktop-compatible attribute lets the control be laid out in the desktop forms designer.
    /// </summary>
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartRadioButton)")]
    [Microsoft.CompactFramework.Design.DesktopCompatible(true)]
    public class SmartRadioButton : Control
    {
        /// <summary>
        /// InitVisible is discarded and does not touch Control.Visible.
        /// </summary>
        public bool InitVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public TextVAlignment TextVAlign
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The three BackPictureBox setters keep no reference to the PictureBox, SmartInnerForm or
        /// SmartGroupBox passed in.
        /// </summary>
        public PictureBox BackPictureBox
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public SmartInnerForm BackPictureBox1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public SmartGroupBox BackPictureBox2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public bool Shadow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Any int is accepted, including zero and negatives. With no stored value, buttons that
        /// share an ID are not linked.
        /// </summary>
        public int GroupID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Overriding only set keeps Control's getter. After button.Text = "A", reading Text still
        /// returns the earlier text, not "A".
        /// </summary>
        public override System.String Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The same pattern applies here and to ForeColor: reads return Control's stored color,
        /// which assignments through these setters leave unchanged.
        /// </summary>
        public override Color BackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public override Color ForeColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The three radio colors accept any Color, including Color.Empty, and are not stored.
        /// </summary>
        public Color RadioBackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public Color RadioForeColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color RadioCheckColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// There is no range check, so zero or negative sizes are accepted.
        /// </summary>
        public int RadioSymbolSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// OutputOnly is discarded, so it does not block clicks any more than the empty OnClick
        /// already does.
        /// </summary>
        public bool OutputOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Setting Checked to true neither unchecks other buttons in the group nor repaints.
        /// </summary>
        public bool Checked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Neither check image is stored, so the caller keeps ownership and may dispose it.
        /// </summary>
        public Image ImageCheckRadioButton
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public Image ImageUnCheckRadioButton
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UserNotSupported_SetImage(Image image) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e) { }

        /// <summary>
        /// base.OnClick is not called, so Click subscribers are not raised from here, and the
        /// checked state does not toggle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e) { }

        /// <summary>
        /// The background is neither filled nor passed to the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs e) { }

        /// <summary>
        /// Nothing is drawn, and Paint handlers are not raised from here because base.OnPaint is
        /// not called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e) { }

        /// <summary>
        /// Without base.OnMouseDown, MouseDown subscribers are not notified from here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e) { }

        /// <summary>
        /// Does no cleanup for either value of disposing. Images passed in were never kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) { }
    }
}
