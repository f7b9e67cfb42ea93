using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MultiTouch.Packets;

namespace CalnoRix
{
    /// <summary>
    /// Container that the Smart controls sit on: they cast their Parent to it.
    /// </summary>
    public interface IInnerForm
    {
        /// <summary>True while the panel is shown, so that its Smart controls draw.</summary>
        bool SmartPanelActived { get; }
        /// <summary>The inner panels (such as a check box's check) registered on this panel.</summary>
        InnerPanelManager innerPanelManager { get; }
    }

    /// <summary>
    /// Inner panels drawn by Smart controls on their IInnerForm, by panel id.
    /// </summary>
    public class InnerPanelManager
    {
        private readonly Dictionary<int, Control> m_Panels = new Dictionary<int, Control>();
        private int m_NextID = 1;

        public bool IsDisposed { get; private set; }

        public int Add(Control panel)
        {
            m_Panels.Add(m_NextID, panel);
            return m_NextID++;
        }

        public void Delete(int panelID)
        {
            m_Panels.Remove(panelID);
        }

        public void Dispose()
        {
            m_Panels.Clear();
            IsDisposed = true;
        }
    }

    /// <summary>
    /// Panel of a SmartForm hosting Smart controls, drawn over its background image.
    /// </summary>
    public class SmartInnerForm : Control, IInnerForm
    {
        private readonly InnerPanelManager m_PanelManager = new InnerPanelManager();

        public Image BackImage
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public bool SmartPanelActived
        {
            get { return Visible && IsHandleCreated; }
        }

        public InnerPanelManager innerPanelManager
        {
            get { return m_PanelManager; }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            if (commonIN.TouchPanelClient == null)
                commonIN.TouchPanelClient = new TouchPanelClient();
            base.OnHandleCreated(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) m_PanelManager.Dispose();
        }
    }

    /// <summary>
    /// Framed group of Smart controls; its children keep GroupBorderSize pixels from the edge.
    /// </summary>
    public class SmartGroupBox : SmartInnerForm
    {
        public int GroupBorderSize { get; set; }
    }
}
