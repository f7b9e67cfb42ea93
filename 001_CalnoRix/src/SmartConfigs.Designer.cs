using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace CalnoRix
{
    partial class SmartConfigs
    {
        private CIPSetting iPSettings;
        private CPower power;
        private CDisplay display;
        private CControlPanel controlPanel;
        private InputPanelCon inputPanelCon;
        private CWUSBIPSetting usbWirelessIpSetting;

        private Thread thread_storagecheck;
        private volatile bool runEvent;
        /// <summary>Milliseconds between two checks of the storage mount.</summary>
        private int StorageMountedCHECKCYCLE;
        /// <summary>Checks that may fail before the alarm shows.</summary>
        private int StorageMountedOVERCOUNT;
        private string StorageMountName;
        /// <summary>1 once the storage is mounted, 0 before.</summary>
        private int StorageMountState;
        /// <summary>Shown when the storage is still not mounted after StorageMountedOVERCOUNT checks.</summary>
        private Form StorageAlram;

        public SmartConfigs()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            iPSettings = new CIPSetting(0);
            power = new CPower();
            display = new CDisplay(0);
            display.ONTouch_MouseClick += (x, y, move) => { if (ONTouch_MouseClick != null) ONTouch_MouseClick(this, x, y); };
            controlPanel = new CControlPanel();
            inputPanelCon = new InputPanelCon();
            usbWirelessIpSetting = new CWUSBIPSetting();

            StorageAlram = new Form { Text = "Storage", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(240, 60), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false };
            StorageAlram.Controls.Add(new Label { Text = "Storage card is not mounted.", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            // The check thread shows the alarm through the thread that created it.
            IntPtr handle = StorageAlram.Handle;
        }

        /// <summary>The file the settings are saved to (RegistryAllSave).</summary>
        public string RegistryPath { get; set; }

        /// <summary>
        /// Checks every StorageMountedCHECKCYCLE ms whether StorageMountName exists: once it does,
        /// raises OnStorageMounted; after StorageMountedOVERCOUNT failed checks, raises
        /// OnStorageMountCheckOverCount and shows the alarm. Either ends the check.
        /// </summary>
        private void StorageTimerGo()
        {
            int count = 0;
            while (runEvent)
            {
                if (Directory.Exists(StorageMountName))
                {
                    StorageMountState = 1;
                    if (OnStorageMounted != null) OnStorageMounted(this, EventArgs.Empty);
                    return;
                }
                if (++count > StorageMountedOVERCOUNT)
                {
                    if (OnStorageMountCheckOverCount != null) OnStorageMountCheckOverCount(this, EventArgs.Empty);
                    StorageAlram.BeginInvoke((Action)(() => StorageAlram.Visible = true));
                    return;
                }
                Thread.Sleep(StorageMountedCHECKCYCLE);
            }
        }

        private void StorageTimerGoStop()
        {
            runEvent = false;
        }

        /// <summary>Opens a control panel applet.</summary>
        private void ControlPanelRun(string applet)
        {
            Process.Start("ctlpnl.exe", "cplmain.cpl," + applet);
        }
    }
}
