/*
 * Switches the software keyboard by sending a layout command to the hosting object. The chosen
 * keyboard type picks one of three fixed GUIDs.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;

using System.Runtime.Hosting;

namespace CalnoRix
{
    public class InputPanelCon
    {
        [DllImport("aygapi.dll")]
        public static extern bool SipSetCurrentIM(byte[] pClsid);

        public InputPanelCon()
        {
        }

        public void NumLockKey()
        {
        }

        /// <summary>
        /// Write-only: the value picks a GUID, and the command is sent only for the three listed
        /// types. Any other value leaves g at Guid.Empty and sends nothing.
        /// </summary>
        public KeyBoardType Current_KeyBoard
        {
            set
            {
                Guid g = Guid.Empty;

                switch (value)
                {
                    case KeyBoardType.Normal_KeayBoard:
                        {
                            g = new Guid("{8AC26534-58F2-4ee6-8E53-ABA1F0279E30}");
                            break;
                        }
                    case KeyBoardType.NumPad_KeyBoard:
                        {
                            g = new Guid("{a80775d1-34f9-4c73-b68c-c0f564824181}");
                            break;
                        }
                    case KeyBoardType.Handwriting_KeyBoard:
                        {
                            g = new Guid("{69fa9eaf-12f3-4066-ba41-3723f4ecc2f0}");                            
                            break;
                        }
                }
                
                // Guid.ToString() uses the default D format, which is lower-case hex in hyphenated
                // groups without braces. It is appended directly after the command with no
                // separator.
                if(value==KeyBoardType.Normal_KeayBoard || value==KeyBoardType.NumPad_KeyBoard || value==KeyBoardType.Handwriting_KeyBoard)
                    ((IHostSys)Runtime.HostingObject).SendCommand("?SETKBDLAYOUT" + g.ToString()); //KeyBoard 상태를 설정함.
            }
        }

        public int XPosition
        {
            set
            {
            }
        }
        public int YPosition
        {
            set
            {
            }
        }
    }
}
