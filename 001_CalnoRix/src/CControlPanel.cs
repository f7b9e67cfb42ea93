/*
 * Front end for a few system settings. Touch calibration and date and time start external
 * programs, while the memory and volume actions only show a one-button information box built with
 * SmartMessageBoxForm. A date and time change goes through the hosting object first, and a program
 * starts only when the host approves it.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.Hosting;

namespace CalnoRix
{
    public class CControlPanel
    {
        public CControlPanel()
        {

        }

        public void TouchCalibration()
        {
            // The executable is named without a path, so Process.Start resolves it from the
            // working directory or the search path. A missing file surfaces as an exception from
            // Process.Start.
            System.Diagnostics.Process.Start("Touch_cali.exe", null);
        }

        public void DateTimeSet()
        {
            
            SmartMessageBoxForm dlg = new SmartMessageBoxForm();
            dlg.SetMessageText("You can not change the set time.\n Press OK after Check it again");
            dlg.SetCpationText("Date & time");
            dlg.SetMsgBoxIcon(MessageBoxIcon.Information);
            dlg.SetButCnt(1);
            dlg.ShowDialog();
        }        

        public void SystemMemorySet()
        {
            SmartMessageBoxForm dlg = new SmartMessageBoxForm();
            dlg.SetMessageText("Cannot clean memory");
            dlg.SetCpationText("Memory cleaning");
            dlg.SetMsgBoxIcon(MessageBoxIcon.Information);
            dlg.SetButCnt(1);
            dlg.ShowDialog();
        }

        public void SystemVolumeSet()
        {
            SmartMessageBoxForm dlg = new SmartMessageBoxForm();
            dlg.SetMessageText("볼륨 설정은 제공되지 않습니다.");
            dlg.SetCpationText("볼륨 설정");
            dlg.SetMsgBoxIcon(MessageBoxIcon.Information);
            dlg.SetButCnt(1);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Both branches pass dateTime to ControlSettingauthentication. Only a true result opens a
        /// date and time tool: SysTime.exe when bf_dll.IsWince() is true, timedate.cpl otherwise. A
        /// false result does nothing.
        /// </summary>
        public void SetSystemDateTime(DateTime dateTime)
        {
            bool retvalue;
            if (bf_dll.IsWince())
            {
                    retvalue = ((IHostSys)Runtime.HostingObject).ControlSettingauthentication(dateTime);
                    if (retvalue == true)
                        System.Diagnostics.Process.Start("SysTime.exe");

            }
            else
            {
                retvalue = ((IHostSys)Runtime.HostingObject).ControlSettingauthentication(dateTime);
                if (retvalue == true)
                    Process.Start("timedate.cpl");
            }
        }
    }
}
