/*
 * Declares a button control for the forms designer, with settings for colors, images, text
 * placement, repeat timing, grouping and backing picture boxes. Every property setter returns at
 * once without storing the value, and ButtonStatus always reports BUTTON_UP. The overridden
 * background, enabled, click, double-click and dispose handlers have empty bodies and do not call
 * the Control base, so that base behavior does not run. The public methods also do nothing, so
 * calls to them may come in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;


namespace CalnoRix
{
    /// <summary>
    /// DesktopCompatible(true) lets the Compact Framework designer host this control on the
    /// desktop; the toolbox bitmap attribute receives the literal string shown, not a typeof
    /// expression.
    /// </summary>
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartButton)")]
    public class SmartButton : System.Windows.Forms.Control
    {        
        public bool InitVisible     { set { return; } }

        public   Color ButtonColor { set { return; } }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        public override string Text { set { return; } }

        public Color TextColor { set { return; } }

        public Color TextDownColor     { set { return; } }

        
        public Point TextLocation   { set { return; } }

        
        public CalnoRix.TextVAlignType TextVAlign     { set { return; } }
        
        public CalnoRix.TextHAlignType TextHAlign     { set { return; } }
        

        public Image  DownImage { set { return; } }
        public Image  UpImage   { set { return; } }
        public Image  DisableImage   { set { return; } }

        public CalnoRix.ButtonMode Mode { set { return; } }
        
        public bool NestedClickEventPrevent { set { return; } }
        
        /// <summary>
        /// Code that polls this to detect a pressed state always sees BUTTON_UP.
        /// </summary>
        public CalnoRix.ButtonStatusType ButtonStatus { get { return CalnoRix.ButtonStatusType.BUTTON_UP; } }
        public CalnoRix.SpecialFunctionType SpecialFunction { set { return; } }
        
        public int SafeInterval       { set { return; } }

        public int RepeatInterval       { set { return; } }
        /// <summary>
        /// RepeatAccelerate has no fields, so an array of it carries nothing but its length.
        /// </summary>
        public struct RepeatAccelerate
        {
        }
        public RepeatAccelerate[] RepeatIntervalAccelerate { set { return; } }

        public int GroupID        { set { return; } }

        
        public Point ColorKeySamplePosition { set { return; } }

        
        public bool ButtonImageAutoSize { set { return; } }
        
        public int OutlinePixel { set { return; } }
        
        
        public PictureBox BackPictureBox { set { return; } }        
        public SmartInnerForm BackPictureBox1 { set { return; } }        
        public SmartGroupBox BackPictureBox2 { set { return; } }        

        public override Font Font { set { return; } }

        protected override void OnPaintBackground(PaintEventArgs pe)  {}
        protected override void OnEnabledChanged(EventArgs e)  {}


        public void ButtonUp () {}
        public void ButtonDown () {}
        public void SetPosXY(int x, int y) {}
        public void UserNotSupported_SetImage(System.Drawing.Image img) {}
        public void UserNotSupported_SetXYOffset(int x, int y) {}

        /// <summary>
        /// Without a call to base.OnClick, Click handlers attached to this control are not invoked;
        /// OnDoubleClick below behaves the same way for DoubleClick.
        /// </summary>
        protected override void OnClick(System.EventArgs e) {}
        
        protected override void OnDoubleClick(System.EventArgs e) {}

        protected override void Dispose(bool disposing){}
    }
}
