/*
 * Declares a combo-box user control with settings for a drop-down SmartButton, a SmartListBox item
 * list, scroll-up and scroll-down SmartButtons and backing picture boxes, each with location,
 * size, image and text options. Every property setter returns without storing anything, so
 * assignments made in designer code or at run time have no effect on layout or appearance.
 * SelectedIndexChanged has empty add and remove accessors, so handlers are dropped and never run.
 * OnPaint, OnResize and Dispose have empty bodies and skip their base implementations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartComboBox)")]
    public class SmartComboBox	: System.Windows.Forms.UserControl
    {
        public bool InitVisible { set { return; } }
        public  int DropDownHeight { set { return; } }   
        public  int TextLeftOffset { set { return; } }   
        /// <summary>
        /// BackColor and ForeColor override only the setter, so reads return the UserControl
        /// values, which these assignments leave unchanged.
        /// </summary>
        public override Color BackColor { set { return; } }  
        public override Color ForeColor { set { return; } }  

        public override Font  Font      { set { return; } }  
        public override string  Text    { set { return; } }

        public CalnoRix.BorderStyleType BorderStyle { set { return; } }
        public Color   BorderColor  { set { return; } }
        /// <summary>
        /// Location is declared without override, so it hides Control.Location: setting it through
        /// a SmartComboBox reference does nothing, while setting it through a Control reference
        /// still moves the control.
        /// </summary>
        public Point Location      { set { return; } }
        public Point DropDownButtonLocation { set { return; } }
        public Size  DropDownButtonSize { set { return; } }
        /// <summary>
        /// The assigned SmartButton is neither added to Controls nor kept, so the caller still owns
        /// it and is responsible for disposing it.
        /// </summary>
        public SmartButton DropDownButton                       { set { return; } }
        public Image DropDownButtonUpImage                    { set { return; } }
        public Image DropDownButtonDownImage                  { set { return; } }
        public string  DropDownButtonText                     { set { return; } }        
        public SmartListBox ItemList                        { set { return; } }
        public Point ItemListLocation                     { set { return; } }
        public Size  ItemListSize                         { set { return; } } 
public bool  ItemListBackPictureBoxApply { set { return; } } 
        public CalnoRix.SeparationLineStyle ItemListSeparationLineStyle     { set { return; } }
        public Color ItemListFontColor                    { set { return; } }
        public int   ItemListItemOffsetGap                { set { return; } }
        public int   ItemListItemOffsetX                  { set { return; } }
        public int   ItemListItemOffsetY                  { set { return; } }
        public Color ItemListSelectColor                  { set { return; } }
        public bool  ItemListSelectFilled                 { set { return; } }
        public Color ItemListSelectFontColor              { set { return; } }
        public Color ItemListSeparationlineColor1         { set { return; } }
        public Color ItemListSeparationlineColor2         { set { return; } }
        public bool  ItemListSeparationlineVisibleBottom  { set { return; } }
        public bool  ItemListSeparationlineVisibleTop     { set { return; } }
        /// <summary>
        /// Any int is accepted here, including negative or out-of-range indexes, because nothing is
        /// checked or stored.
        /// </summary>
        public int   ItemListSelectItemIndex              { set { return; } }
        public Image ItemListBackImage                    { set { return; } }
        public SmartButton ScrollUpButton                       { set { return; } }
        public Point ScrollUpButtonLocation                   { set { return; } }
        public Size  ScrollUpButtonSize                       { set { return; } } 
        public Image ScrollUpButtonUpImage                    { set { return; } }
        public Image ScrollUpButtonDownImage                  { set { return; } }
        public string  ScrollUpButtonText                     { set { return; } }
        public SmartButton ScrollDownButton                       { set { return; } }
        public Point ScrollDownButtonLocation                   { set { return; } }
        public Size  ScrollDownButtonSize                       { set { return; } } 
        public Image ScrollDownButtonUpImage                    { set { return; } }
        public Image ScrollDownButtonDownImage                  { set { return; } }
        public string  ScrollDownButtonText                     { set { return; } }        
        public PictureBox BackPictureBox                          { set { return; } }
        public SmartInnerForm BackPictureBox1                           { set { return; } }
        public SmartGroupBox BackPictureBox2                           { set { return; } }
        public bool ItemListviewDesigntime                        { set { return; } }
        public bool AutoResize                            { set { return; } }

        public void UserNotSupported_SetImage(System.Drawing.Image img) {}

        /// <summary>
        /// Subscribing with += compiles and succeeds, but the handler is not kept, so it never
        /// runs.
        /// </summary>
        public event System.EventHandler SelectedIndexChanged        { add {} remove {} }

        /// <summary>
        /// With base.OnPaint not called, Paint event handlers attached to this control are not
        /// raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) {}

        /// <summary>
        /// Skipping base.OnResize means Resize event handlers do not run.
        /// </summary>
        protected override void OnResize(System.EventArgs e) {}
        
        protected override void Dispose(bool disposing) {}
    }
}
