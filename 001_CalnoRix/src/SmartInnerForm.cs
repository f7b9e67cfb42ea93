using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>
    /// Container that the Smart controls sit on: they cast their Parent to it.
    /// </summary>
    public interface IInnerForm
    {
        /// <summary>True while the panel is shown, so that its Smart controls draw.</summary>
        bool SmartPanelActived { get; }
    }

    /// <summary>
    /// Panel of a SmartForm hosting Smart controls, drawn over its background image.
    /// </summary>
    public class SmartInnerForm : Control, IInnerForm
    {
        public Image BackImage
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public bool SmartPanelActived
        {
            get { return Visible && IsHandleCreated; }
        }
    }

    /// <summary>
    /// Framed group of Smart controls; its children keep GroupBorderSize pixels from the edge.
    /// </summary>
    public class SmartGroupBox : Control, IInnerForm
    {
        public int GroupBorderSize { get; set; }

        public Image BackImage
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public bool SmartPanelActived
        {
            get { return Visible && IsHandleCreated; }
        }
    }
}
