/*
 * Component that hands out the IP, power, display, control-panel, input-panel and USB wireless IP
 * settings objects through read-only properties, and adds a few device tasks on top of them.
 * RegistryAllSave pushes this component's RegistryPath into the IP settings object before that
 * object saves. StorageMountCheckStart stores the cycle and over-count limits, resets the mount
 * state and runs StorageTimerGo on a worker thread, which StorageMountCheckStop and Dispose end
 * through StorageTimerGoStop. DevModeRun opens explorer and then the SYSTEM control panel entry.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [System.Drawing.ToolboxBitmap(typeof(SmartConfigs))]
    public partial class SmartConfigs : System.ComponentModel.Component
    {
        #region Definition : Event List Case I (Library Delegate Definition)

        public delegate void Touch_MouseClick(object ob, int MouseX, int MouseY);
        public event Touch_MouseClick ONTouch_MouseClick;


        //--------Storage CARD 마운트 관련
        public event EventHandler OnStorageMounted;
        public event EventHandler OnStorageMountCheckOverCount;
        #endregion

        #region PROPERTY LIST

        //--------IP 설정 관련 호출 함수
        public CIPSetting IPSettings { get { return iPSettings; } }

        //--------Power 설정 관련 호출 함수
        public CPower Powers { get { return power; } }

        //--------LCD 설정 관련 호출 함수
        public CDisplay Display { get { return display; } }

        //--------제어판 등록관련 호출 함수
        public CControlPanel ControlPanel { get { return controlPanel; } }

        //--------입력패널 관련 호출 함수
        public InputPanelCon InputPanelControl { get { return inputPanelCon; } }

        //--------WirelessIP 설정 관련 호출
        public CWUSBIPSetting USBWirelessIPSettings { get { return usbWirelessIpSetting; } }


        #endregion

        #region DESTRUCTOR
        protected override void Dispose(bool disposing)
        {
            // StorageTimerGoStop runs before Join, and the wait is capped at 100 ms. After that
            // the reference is dropped even if the thread is still running.
            if (disposing)
            {
                if (thread_storagecheck != null)
                {
                    StorageTimerGoStop();
                    thread_storagecheck.Join(100);
                }
                thread_storagecheck = null;

            }

            base.Dispose(disposing);
        }
        #endregion

        #region LIBRARY #DESKTOP ONLY# FUNCTIONS

        // Registry 구조에 갖은 값 일괄 저장, xml 형태로 저장
        public void RegistryAllSave()
        {
            // The path is copied on every call, so a RegistryPath changed on this component takes
            // effect at the next save.
            iPSettings.RegistryPath = this.RegistryPath;
            iPSettings.RegistryAllSave();
        }

        //--------Storage Card 마운트 체크 함수(TIME TICK)
        public void StorageMountCheckStart(int OverCount, int MountedCount, string MountName)
        {
            // Each call overwrites thread_storagecheck, so StorageMountCheckStop and Dispose reach
            // only the thread started last. Mount state goes back to 0 and the alarm is hidden
            // before the new thread starts.
            StorageMountedCHECKCYCLE = MountedCount;
            StorageMountedOVERCOUNT = OverCount;
            StorageMountName = MountName;
            StorageMountState = 0;

            StorageAlram.Visible = false;

            runEvent = true;
            thread_storagecheck = null;

            thread_storagecheck = new Thread(new ThreadStart(StorageTimerGo));
            thread_storagecheck.Start();
        }

        public void StorageMountCheckStop()
        {
            StorageTimerGoStop();
        }

        public void DevModeRun()
        {
            // Starts explorer with no arguments and blocks the calling thread for one second
            // before opening the SYSTEM control panel entry.
            Process.Start("explorer", "");
            Thread.Sleep(1000);
            ControlPanelRun("SYSTEM");
        }

        #endregion

        #region LIBRARY FUNCTIONS
        //--------기본 폰트 변경 작업
        public static void AddFont(string FontName)
        {
        }
        #endregion

    }
}
