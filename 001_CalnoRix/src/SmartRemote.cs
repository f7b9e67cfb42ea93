/*
 * Declares a remote-access component with password, port, refresh and message-box settings, Start
 * and Stop methods and an OnErrorMessage event; all bodies are empty, so nothing listens, and
 * handlers passed to the empty add accessor are discarded and never invoked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;


namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartRemote)")]
    public class SmartRemote : System.ComponentModel.Component
    {
     public string AdminPassword { set { return; } }
        public string GuestPassword { set { return; } }
        public int TCPPortNo { set { return; } }
        public int RefreshIntervalTime { set { return; } }
        public bool ErrorMsgBoxShow { set { return; } }
        public void       Start()  {}
        public void       Stop()   {}

        public delegate void ErrorMessage(string message);
        public event ErrorMessage OnErrorMessage { add {} remove {} }
        protected override void Dispose(bool disposing) {}
    }
}
