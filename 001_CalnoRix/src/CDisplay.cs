/*
 * Display control for the device. A background thread polls touch pressure and coordinates and
 * raises ONTouch_MouseClick. The MouseCursor setter swaps the cursor through coredll's SetCursor
 * and CreateCursor. The LCD rotation methods read a port byte, program two FPGA registers and
 * write the byte back. The backlight members only record the status passed to BacklightControl,
 * and BacklightControlDialogBox asks the host for the current state, shows a two-button dialog and
 * passes the choice to BacklightControl. Both rotation methods reset
 * CStruct_External.SetLCDRotationvalue to zero and then publish the chosen rotation code there.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Hosting;

namespace CalnoRix
{
    public partial class CDisplay
    {
        /// <summary>
        /// Receives the raw x, y and move values from one poll of bf_dll.OAL_F_TOUCH_Get_Pressure.
        /// </summary>
        public delegate void Touch_MouseClick(int x, int y, int move);

        /// <summary>
        /// Raised every 100 ms from the polling thread, not the UI thread, so handlers that touch
        /// controls must marshal through Control.Invoke.
        /// </summary>
        public event Touch_MouseClick ONTouch_MouseClick;

        /// <summary>
        /// Bound from coredll. The returned value is the previous cursor handle, and the callers
        /// below discard it.
        /// </summary>
        [DllImport("coredll.Dll", SetLastError = true)]
        private static extern IntPtr SetCursor(IntPtr hCursor); //SetCursor 함수는 마우스의 커서 모양을 바꾸어준다.

        /// <summary>
        /// Builds a monochrome cursor from an AND mask and an XOR plane. The callers below always
        /// pass a 32 by 32 size with the hot spot at the top-left corner.
        /// </summary>
        [DllImport("coredll.Dll", SetLastError = true)]
        private static extern IntPtr CreateCursor(
          IntPtr hInst,  // app. instance handle

          int nXHotSpot,            // horizontal position of cursor hot spot

          int nYHotSpot,            // vertical position of cursor hot spot, nWidth;
          int nWidth,
          int nHeight,          //not size of cursor
          byte[] pvANDPlane,       // mask bits
          byte[] pvXORPlane      // color bits
        );

        /// <summary>
        /// Each instance starts its own polling thread, and the int argument is not used. The loop
        /// below has no exit condition; the thread is a background one, so it ends with the program.
        /// </summary>
        public CDisplay(int i)
        {
            (new System.Threading.Thread(start_touchmouseevent) { IsBackground = true }).Start();
        }

        /// <summary>
        /// Loops for the life of the process. Each pass fills a fresh struct through an out
        /// parameter and fires the event with its x, y and move fields whether or not the screen
        /// was touched. The thread then sleeps 100 ms, so there are at most ten events per second.
        /// </summary>
        void start_touchmouseevent()
        {
            while (true)
            {
                CStruct.GetTouch_Pressure_Coordinate_Struct TempPressure = new CStruct.GetTouch_Pressure_Coordinate_Struct();

                bf_dll.OAL_F_TOUCH_Get_Pressure(out TempPressure);

                if (ONTouch_MouseClick != null)
                    ONTouch_MouseClick(TempPressure.x, TempPressure.y, TempPressure.move);


                System.Threading.Thread.Sleep(100);
            }
        }

        #region TouchMouseClear

        /// <summary>
        /// Static, so every CDisplay instance shares this one flag.
        /// </summary>
        static public bool TouchMouseEventFlag = false;

        #endregion

        /////////////////////////////////////////////////////////////////////////////
        private DisplayStatusType _BacklightOnOffStatus;

        /// <summary>
        /// Reports only what the last BacklightControl call stored. It is never read back from the
        /// hardware, and it holds the default enum value until the first call.
        /// </summary>
        public DisplayStatusType BacklightOnOffStatus
        {
            get { return _BacklightOnOffStatus; }
        }

        public bool SystemFontClearType
        {
            set
            {
            }
        }

        public void BacklightControl(DisplayStatusType status)
        {
            _BacklightOnOffStatus = status;
        }

        public void BacklightControlSetTime(int sec)
        {
        }

        /////////////////////////////////////////////////////////////////////////////
        public void MouseClick(int x, int y)
        {
        }

        public void Touch_MouseClickStop()
        {
        }

        #region Cursor



        /// <summary>
        /// Arrow is the initial value, and only the MouseCursor setter writes this field.
        /// </summary>
        private DisplayStatusType _MouseCursor = DisplayStatusType.Arrow;

        /// <summary>
        /// Write-only: each assignment records the value and applies it at once. Every Arrow or
        /// Hide assignment builds a new cursor from the cursorRect, cursurBlack and cursorWhite bit
        /// arrays.
        /// </summary>
        public DisplayStatusType MouseCursor
        {
            set
            {
                _MouseCursor = value;

                switch (value)
                {
                    case DisplayStatusType.System:
                        {
                            // Passes a zero handle, which removes the cursor image from the
                            // screen.
                            SetCursor(IntPtr.Zero);
                        } break;
                    case DisplayStatusType.Arrow:
                        {
                            SetCursor(CreateCursor(IntPtr.Zero, 0, 0, 32, 32, cursorRect, cursorWhite));
                        } break;
                    case DisplayStatusType.Hide:
                        {
                            // Differs from Arrow only in the AND mask, which is cursurBlack
                            // instead of cursorRect.
                            SetCursor(CreateCursor(IntPtr.Zero, 0, 0, 32, 32, cursurBlack, cursorWhite));
                        } break;

                    // Records MarkerCustom in _MouseCursor but leaves the current cursor
                    // unchanged.
                    case DisplayStatusType.MarkerCustom:
                        break;

                }
            }
        }
        #endregion

        ///////////////////////////////////////////////////////////////////////////////////
        public void BacklightControlDialogBox()
        {
            ((IHostSys)Runtime.HostingObject).SendCommand("?DISPLAY_GETBACKLIGHTSTATUS"); //Backlight 상태를 읽어온다.

            // ReturnValue holds the reply to the command sent just before it, so the send must
            // come first. The reply is matched as a case-insensitive substring, ON before OFF, and
            // a reply containing neither opens no dialog.
            string result = ((IHostSys)Runtime.HostingObject).ReturnValue;
            if (result.IndexOf("ON", StringComparison.CurrentCultureIgnoreCase) >= 0) //Backlight off
            {
                SmartMessageBoxForm dlg = new SmartMessageBoxForm();
                // Shows two buttons. The result is read from CtDialogResult after ShowDialog
                // returns, and a result that is neither BUT1 nor BUT2 leaves the backlight status
                // as it was.
                dlg.SetButCnt(2);
                //Backlight를 켜시겠습니까?
                dlg.SetMessageText("Turn on Backlight?");
                //Backlight On
                dlg.SetBut1Text("Backlight ON");
                //Backlight Off
                dlg.SetBut2Text("Backlight OFF");

                dlg.ShowDialog();

                if (CDialogResult.BUT1 == dlg.CtDialogResult) //Yes
                    BacklightControl(DisplayStatusType.OFF); //Backlight On
                else if (CDialogResult.BUT2 == dlg.CtDialogResult)//No
                    BacklightControl(DisplayStatusType.ON); //Backlight Off
            }
            else if (result.IndexOf("OFF", StringComparison.CurrentCultureIgnoreCase) >= 0) //Backlight On
            {
                SmartMessageBoxForm dlg = new SmartMessageBoxForm();
                dlg.SetButCnt(2);
                //Backlight를 켜시겠습니까?
                dlg.SetMessageText("Turn off Backlight?");
                //Backlight Off
                dlg.SetBut1Text("Backlight ON");
                //Backlight On
                dlg.SetBut2Text("Backlight OFF");

                dlg.ShowDialog();

                if (CDialogResult.BUT2 == dlg.CtDialogResult) //Yes
                    BacklightControl(DisplayStatusType.ON); //Backlight Off
                else if (CDialogResult.BUT1 == dlg.CtDialogResult)//No
                    BacklightControl(DisplayStatusType.OFF); //Backlight On
            }
        }

        /// <summary>
        /// Applies a rotation without the persist flag. It reads the port byte at
        /// ADDRESS_INFORMATION2, writes the rotation code to the FPGA registers at 0x40000010 and
        /// 0x40000130, and writes the byte back with its low three bits replaced by the enum value.
        /// A rotation outside the four cases leaves SetLCDRotationvalue at zero and writes nothing.
        /// </summary>
        public void SetLCDRotation(LCDRotationType rotation)
        {
            byte[] outdata;
            CStruct_External.SetLCDRotationvalue = 0x0;
            // outdata[0] is changed and written back below, and the 0xF8 mask keeps the upper five
            // bits of the port byte as read.
            bf_dll.OAL_F_FPGA_InputPortRead((int)AddressList.ADDRESS_INFORMATION2, out outdata);

            switch (rotation)
            {
                //정상방향
                case LCDRotationType.Normal_X0:
                    {
                        CStruct_External.SetLCDRotationvalue = 0xA;
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0xA);
                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0xA);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_X0));
                        // Passing false here is the only difference from SetLCDRotation_Save,
                        // which passes true to the same call.
                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], false);
                        break;
                    }
                //180도 방향, x-axis, y-axis반대 방향
                case LCDRotationType.Normal_X180:
                    {
                        CStruct_External.SetLCDRotationvalue = 0x5;
                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0x5);
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0x5);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_X180));//0x01
                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], false);
                        break;
                    }
                //x-axis 반대방향
                case LCDRotationType.Normal_FLIP:
                    {
                        CStruct_External.SetLCDRotationvalue = 0x9;
                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0x9);//X0(안돼)
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0x9);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_FLIP));//0x02
                        // Example: a read byte of 0x2D masked with 0xF8 gives 0x28, and OR-ing in
                        // the FLIP value 0x02 noted above gives 0x2A, which is written back.
                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], false);
                        break;
                    }
                //y-axis 반대방향
                case LCDRotationType.Normal_MIRROR:
                    {
                        CStruct_External.SetLCDRotationvalue = 0x6;

                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0x6);//X180(안돼)
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0x6);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_MIRROR));//0x03
                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], false);

                        break;
                    }
            }
        }
        /// <summary>
        /// Makes the same register and port writes as SetLCDRotation, case for case, except that
        /// each port write passes true as the last argument.
        /// </summary>
        public void SetLCDRotation_Save(LCDRotationType rotation)
        {
            byte[] outdata;
            CStruct_External.SetLCDRotationvalue = 0x0;
            bf_dll.OAL_F_FPGA_InputPortRead((int)AddressList.ADDRESS_INFORMATION2, out outdata);

            switch (rotation)
            {
                //정상방향
                case LCDRotationType.Normal_X0:
                    {
                        CStruct_External.SetLCDRotationvalue = 0xA;
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0xA);
                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0xA);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_X0));
                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], true);
                        break;
                    }
                //180도 방향, x-axis, y-axis반대 방향
                case LCDRotationType.Normal_X180:
                    {
                        CStruct_External.SetLCDRotationvalue = 0x5;
                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0x5);
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0x5);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_X180));//0x01

                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], true);

                        break;
                    }
                //x-axis 반대방향
                case LCDRotationType.Normal_FLIP:
                    {
                        CStruct_External.SetLCDRotationvalue = 0x9;
                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0x9);//X0(안돼)
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0x9);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_FLIP));//0x02

                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], true);

                        break;
                    }
                //y-axis 반대방향
                case LCDRotationType.Normal_MIRROR:
                    {
                        CStruct_External.SetLCDRotationvalue = 0x6;

                        bf_dll.FPGA_L_WriteDWORD(0x40000130, 0x6);//X180(안돼)
                        bf_dll.FPGA_L_WriteDWORD(0x40000010, 0x6);
                        //setting
                        outdata[0] = (byte)((outdata[0] & 0xf8) | ((int)LCDRotationType.Normal_MIRROR));//0x03

                        bf_dll.OAL_F_FPGA_OutputPortWrite((int)AddressList.ADDRESS_INFORMATION2, outdata[0], true);

                        break;
                    }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////
    }
}
