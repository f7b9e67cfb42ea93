/*
 * A component that exposes program memory, storage memory and external drive figures as read-only
 * properties. mHelper.AllMemtryInformation refreshes them. MemoryStatusInfomationShow formats the
 * figures into the helper's info label, and the Show and Close methods move the helper's info
 * panel. The alarm and storage-detection methods only start or stop timers owned by the helper.
 * Every public method except Dispose and Release dereferences mHelper without a null check, so the
 * helper must exist first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartMemory)")]
    public partial class SmartMemory : System.ComponentModel.Component
    {
        public ulong SD_Drive_FreeBytes { get; private set; }
        public ulong SD_Drive_UseBytes { get; private set; }
        public ulong FD_Drive_FreeBytes { get; private set; }
        public ulong FD_Drive_UseBytes { get; private set; }

        public uint ProgramMemorySize { get; private set; }
        public double ProgramMemoryPercent { get; private set; }
        public uint UseProgramMemorySize { get; private set; }
        public double UseProgramMemoryPercent { get; private set; }
        public uint FreeProgramMemorySize { get; private set; }
        public double FreeProgramMemoryPercent { get; private set; }

        public uint StorageMemorySize { get; private set; }
        public double StorageMemoryPercent { get; private set; }
        public uint UseStorageMemorySize { get; private set; }
        public double UseStorageMemoryPercent { get; private set; }
        public uint FreeStorageMemorySize { get; private set; }
        public double FreeStorageMemoryPercent { get; private set; }
        public Form ParentWindow { set { mParentWindow = value; } }



        protected override void Dispose(bool disposing)
        {
            // The helper is released only when present; Release() comes here through Dispose().
            if (mHelper != null)
                mHelper.Release();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Windows CE API in coredll.dll that fills the StoreInformation structure passed by
        /// reference and returns whether it succeeded.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool GetStoreInformation(ref SmartMemory.StoreInformation storeInfo);
        public Double AutoFreeProMemoryAlarmPercent { set { mAutoFreeProMemoryAlarm = value; } }


        public event EventHandler OnProgramMemoryAlarmEvent;
        private void MemoryStatusInfomationUpdate_Tick()
        {
            // Acts only when a parent window is set. It paints the window black, then updates
            // before showing, so the label gets fresh values.
            if (mParentWindow != null)
            {
                mParentWindow.BackColor = Color.Black;
                MemoryStatusInformationUpdate();
                MemoryStatusInfomationShow();
            }
        }

        private void CheckForProgramMemoryAlarm()
        {
            // Raises the alarm with null sender and arguments whenever it is called; no threshold
            // is checked here.
            if (OnProgramMemoryAlarmEvent != null) OnProgramMemoryAlarmEvent(null, null);
        }

        public delegate void DeviceAttachedEventHandler(bool attached, string path);
        public event DeviceAttachedEventHandler EvtExternalStorageAttached;


        public void Release() { Dispose(); }
        public void MemoryStatusInformationUpdate() { mHelper.AllMemtryInformation(); }

        public void MemoryStatusInfomationShow()
        {
            String text = "Total Physical \n" + "   Program Memory: " + Convert.ToString(ProgramMemorySize) + " bytes\n"
            + "   Storage Memory: " + Convert.ToString(StorageMemorySize) + " bytes\n\n"
            + "Available Physical\n" + "   Program Memory: " + Convert.ToString(FreeProgramMemorySize) + " bytes\n"
            + "   Storage Memory: " + Convert.ToString(FreeStorageMemorySize) + " bytes\n\n";

            // The external drive section is appended only when ExtStorageInformation is non-null.
            if (ExtStorageInformation != null)
                text += "Available External\n" + "   SD_Card: " + Convert.ToString(SD_Drive_FreeBytes) + " bytes\n"
                    + "   Flash Disk: " + Convert.ToString(FD_Drive_FreeBytes) + " bytes";

            mHelper.GetInfoLabel().Text = text;
        }

        /// <summary>
        /// Moves the panel first, then refreshes its text.
        /// </summary>
        public void MemoryStatusInfomationShow(ScreenPosition position) { mHelper.GetInfoPanel().Location = position; MemoryStatusInfomationShow(); }

        public void MemoryStatusInfomationClose_Internel()
        {
            if (mParentWindow != null)
            {
                // Restores the parent window to a fixed colour instead of the colour it had before
                // the tick.
                mParentWindow.BackColor = System.Drawing.Color.FromArgb(245, 231, 231);
            }
        }

        /// <summary>
        /// Closing parks the panel at (-100,-100) rather than hiding it.
        /// </summary>
        public void MemoryStatusInfomationClose() { mHelper.GetInfoPanel().Location = new Point(-100, -100); }
        public void StartProMemoryAlarm() { mHelper.GetAlarmTimer().Start(); }
        public void StopProMemoryAlarm() { mHelper.GetAlarmTimer().Stop(); }
        public void ExtStorageDetectionStart() { mHelper.GetStorageTimer().Start(); }
        public void ExtStorageDetectionStop() { mHelper.GetStorageTimer().Stop(); }

    }
}
