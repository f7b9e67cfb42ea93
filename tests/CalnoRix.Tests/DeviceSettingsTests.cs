/*
 * Tests device settings and dialogs against the host reached through Runtime.HostingObject and the
 * port functions in bf_dll. Modal dialogs are driven by UiHelper.WithModal with a callback that
 * receives the shown form. ClickButton presses a button by its caption. ShownButtons records the
 * visible buttons in control order. Host.SendCommand both sets host state before a dialog reads it
 * and, for a query, leaves the answer in ReturnValue.
 */
using System;
using System.IO;
using System.Runtime.Hosting;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>Part 001 device settings and dialogs, on the device host and OAL stand-ins.</summary>
    public class DeviceSettingsTests
    {
        /// <summary>
        /// The cast runs on each access, so every test assumes the runtime's hosting object
        /// implements IHostSys.
        /// </summary>
        private static IHostSys Host { get { return (IHostSys)Runtime.HostingObject; } }

        private static void ClickButton(Form dialog, string text)
        {
            // Only the dialog's direct children are searched, so a button nested inside a panel is
            // not found.
            foreach (Control control in dialog.Controls)
                if (control is Button && control.Text == text) { ((Button)control).PerformClick(); return; }
            // Closing the dialog when no button matches lets the modal call return instead of
            // blocking the test.
            dialog.Close();
        }

        private static string ShownButtons(Form dialog)
        {
            string shown = "";
            // Hidden buttons are left out, so a dialog whose other buttons are hidden yields just
            // "[OK]".
            foreach (Control control in dialog.Controls)
                if (control is Button && control.Visible) shown += "[" + control.Text + "]";
            return shown;
        }

        [Fact]
        public void MessageBoxButtonsGiveTheirDialogResult()
        {
            // The captions map in order to BUT1, BUT2 and BUT3, and each pass disposes its dialog
            // and builds a new one.
            foreach (string text in new[] { "OK", "Cancel", "Retry" })
            {
                using (SmartMessageBoxForm dialog = new SmartMessageBoxForm())
                {
                    dialog.SetCpationText("Caption");
                    dialog.SetMessageText("Message");
                    dialog.SetMsgBoxIcon(MessageBoxIcon.Information);
                    dialog.SetMsgBoxIcon_Ex(MessageBoxIcon.Error);
                    // The callback clicks the button while the dialog is modal; ShowDialog then
                    // returns and CtDialogResult holds the button's result.
                    UiHelper.WithModal(() => dialog.ShowDialog(), f => ClickButton(f, text));
                    Assert.Equal(text == "OK" ? CDialogResult.BUT1 : text == "Cancel" ? CDialogResult.BUT2 : CDialogResult.BUT3, dialog.CtDialogResult);
                }
            }
        }

        [Fact]
        public void BacklightDialogAsksByTheHostsAnswer()
        {
            CDisplay display = new CDisplay(0);
            string shown = null;
            // The host's backlight state is set before the dialog opens and reads it.
            Host.SendCommand("?DISPLAY_SETBACKLIGHTSTATUS ON");
            UiHelper.WithModal(display.BacklightControlDialogBox, f => { shown = ShownButtons(f); ClickButton(f, "Backlight OFF"); });
            // Both buttons are visible, listed in the dialog's control order.
            Assert.Equal("[Backlight ON][Backlight OFF]", shown);
            Assert.Equal(DisplayStatusType.ON, display.BacklightOnOffStatus);
            UiHelper.WithModal(display.BacklightControlDialogBox, f => ClickButton(f, "Backlight ON"));
            Assert.Equal(DisplayStatusType.OFF, display.BacklightOnOffStatus);

            // The host state is flipped to OFF so the dialog opens from the other answer.
            Host.SendCommand("?DISPLAY_SETBACKLIGHTSTATUS OFF");
            UiHelper.WithModal(display.BacklightControlDialogBox, f => ClickButton(f, "Backlight OFF"));
            Assert.Equal(DisplayStatusType.ON, display.BacklightOnOffStatus);
        }

        [Fact]
        public void LcdRotationWritesItsCodeToTheInformationPort()
        {
            CDisplay display = new CDisplay(0);
            byte[] port;
            foreach (LCDRotationType rotation in new[] { LCDRotationType.Normal_FLIP, LCDRotationType.Normal_MIRROR, LCDRotationType.Normal_X0 })
            {
                display.SetLCDRotation(rotation);
                // The rotation code is read back from the information port. Only its low three
                // bits carry the rotation, so the other bits are masked off and each (int)rotation
                // must fit in three bits.
                bf_dll.OAL_F_FPGA_InputPortRead((int)AddressList.ADDRESS_INFORMATION2, out port);
                Assert.Equal((int)rotation, port[0] & 0x07);
            }
            // The saving variant also records a value in CStruct_External.SetLCDRotationvalue,
            // which is expected to be 0x6 for Normal_MIRROR.
            display.SetLCDRotation_Save(LCDRotationType.Normal_MIRROR);
            Assert.Equal(0x6, CStruct_External.SetLCDRotationvalue);
            // Both cursor settings are only checked to be accepted without an exception.
            display.MouseCursor = DisplayStatusType.Hide;
            display.MouseCursor = DisplayStatusType.Arrow;
        }

        [Fact]
        public void KeyboardLayoutGoesToTheHostAsItsId()
        {
            // The layout is set on a new InputPanelCon, and the result is read back from the host,
            // not from the object.
            new InputPanelCon().Current_KeyBoard = KeyBoardType.NumPad_KeyBoard;
            Host.SendCommand("?GETKBDLAYOUT");
            // The ID is compared as an exact string, so case and hyphens matter.
            Assert.Equal("a80775d1-34f9-4c73-b68c-c0f564824181", Host.ReturnValue);
        }

        [Fact]
        public void StorageCheckReportsAMountOrGivesUp()
        {
            using (SmartConfigs configs = new SmartConfigs())
            {
                // Separate events let each wait tell which of the two outcomes was raised.
                ManualResetEvent mounted = new ManualResetEvent(false), overCount = new ManualResetEvent(false);
                configs.OnStorageMounted += (s, e) => mounted.Set();
                configs.OnStorageMountCheckOverCount += (s, e) => overCount.Set();
                // The temp directory exists, so the mount must be reported within the two-second
                // wait below.
                configs.StorageMountCheckStart(3, 10, Path.GetTempPath());
                Assert.True(mounted.WaitOne(2000));
                // The same instance checks a path that does not exist. That check is expected to
                // give up and raise OnStorageMountCheckOverCount, again within two seconds.
                configs.StorageMountCheckStart(3, 10, "/no/such/storage");
                Assert.True(overCount.WaitOne(2000));
                Assert.NotNull(configs.Display);
                Assert.NotNull(configs.USBWirelessIPSettings);
            }
        }

        [Fact]
        public void RegistryAllSaveWritesTheAddressSettings()
        {
            using (SmartConfigs configs = new SmartConfigs())
            {
                // RegistryPath is pointed at a temp file so that the XML RegistryAllSave writes
                // can be loaded back.
                configs.RegistryPath = Path.Combine(Path.GetTempPath(), "ipsetting.xml");
                configs.IPSettings.DeviceIP = "192.0.2.10";
                configs.IPSettings.DHCPEnable = 0;
                configs.RegistryAllSave();
                // DeviceIP and DHCPEnable are expected as direct children of the root. The string
                // cast gives null when one is missing, which fails the comparison.
                XElement saved = XElement.Load(configs.RegistryPath);
                Assert.Equal("192.0.2.10", (string)saved.Element("DeviceIP"));
                Assert.Equal("0", (string)saved.Element("DHCPEnable"));
            }
        }

        [Fact]
        public void ControlPanelNoticesShowTheirMessage()
        {
            string caption = null, message = null, shown = null;
            // DateTimeSet is the modal action. The callback reads the notice by child index, so
            // Controls[1] must stay the caption and Controls[2] the message.
            UiHelper.WithModal(new CControlPanel().DateTimeSet, f =>
            {
                caption = f.Controls[1].Text;
                message = f.Controls[2].Text;
                shown = ShownButtons(f);
                ClickButton(f, "OK");
            });
            Assert.Equal("Date & time", caption);
            Assert.Equal("[OK]", shown);
            // Only the start is compared, since the message continues past this sentence.
            Assert.StartsWith("You can not change the set time.", message);
        }
    }
}
