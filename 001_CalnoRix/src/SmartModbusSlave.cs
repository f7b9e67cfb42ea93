/*
 * Modbus serial slave component: properties set the port name, line settings, slave address and
 * protocol type, and Start runs SmartModbusSlave_Thread on a worker thread until End sets the exit
 * flag. Events are declared per supported function code, each with its own data class.
 * SendExceptionResponse lets the application answer with a five-byte exception frame built from
 * the slave address. _Opt_ExitCode is shared by Start, End and IsStart. Dispose closes the port,
 * stops the thread and disposes AccessRequestQueue, in that order.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;



namespace CalnoRix
{
    [System.Drawing.ToolboxBitmap(typeof(SmartModbusSlave))]
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    public partial class SmartModbusSlave : System.ComponentModel.Component
    {
        #region PROPERTY
        /// <summary> Property III PortNo :포트번호를 지정한다  </summary>
        public PortNumber PortNo
        {
            // A closed port takes the new name at once; an open port is not reopened and takes it
            // when it is next opened.
            set
            {
                m_plcPortNo = value;
            }
        }
        /// <summary> Property III Buad_Rate :통신 속도를 지정한다  </summary>
        public BaudRate Buad_Rate
        {
            // Line settings go to ModbusSerialPort, the port SendExceptionResponse writes to
            // (m_plcPort).
            set
            {
                ModbusSerialPort.BaudRate = (int)value;
            }
        }
        /// <summary> Property III Parity :패리티를 지정한다  </summary>
        public Parity Parity
        {
            set
            {
                ModbusSerialPort.Parity = value;
            }
        }
        /// <summary> Property III StopBits :스톱비트를 지정한다  </summary>
        public StopBits StopBits
        {
            set
            {
                ModbusSerialPort.StopBits = value;
            }
        }
        /// <summary> ModBus에서 슬레이브의 번호를 설정한다 </summary>
        public int SlaveAddress
        {
            // Stored in SerialSlaveID and written as the first byte of each exception response.
            // The byte cast keeps only the low 8 bits, so 256 would be sent as 0.
            set
            {
                SerialSlaveID = value;
            }
        }
        /// <summary> Property III ProtocolType : 프로토콜 타입을 지정합니다. (ModbusASCII or ModbusRTU) </summary>
        public SLAVEPROTOCOLTYPE ProtocolType
        {
            set
            {
                ModbusProtocol = value;
            }
        }
        /// <summary> Property III IsOpen :슬레이브 포트 열기 여부를 읽기 전용으로 제공한다  </summary>
        public bool IsOpen
        {
            // Reads ModbusSerialPort directly, so it reflects the port that Start closes and
            // reopens.
            get
            {
                return ModbusSerialPort.IsOpen;
            }
        }
        /// <summary> Property III IsStart :슬레이브 수신 여유부를 읽기 전용으로 제공한다  </summary>
        public bool IsStart
        {
            // True after Start and false after End: the exit flag, inverted.
            get
            {
                return !_Opt_ExitCode;
            }
        }
        #endregion
        #region DELEGATE EVENT

        public delegate void ErrorCodeHandler(SLAVEERRORNO SlaveErrorCode, int ShortErrorCode, int LongErrorCode);
        public event ErrorCodeHandler OnErrorHandler;

        public delegate void ReadCoilStatusHandler(READCOILSTATUS ReadCoilStatusInfo);
        public event ReadCoilStatusHandler OnReadCoilStatus;

        public delegate void ReadInputStatusHandler(READINPUTSTATUS ReadInputStatusInfo);
        public event ReadInputStatusHandler OnReadInputStatus;

        public delegate void ReadHoldingRegisterHandler(READHOLDINGREGISTERS ReadHoldingRegistersInfo);
        public event ReadHoldingRegisterHandler OnReadHoldingRegisters;

        public delegate void ReadInputRegisterHandler(READINPUTREGISTERS ReadInputRegistersInfo);
        public event ReadInputRegisterHandler OnReadInputRegisters;

        public delegate void ForceSingleCoilHandler(FORCESINGLECOIL ForceSingleCoilInfo);
        public event ForceSingleCoilHandler OnForceSingleCoil;

        public delegate void PresetSingleRegisterHandler(PRESETSINGLEREGISTER PresetSingleRegistersInfo);
        public event PresetSingleRegisterHandler OnPresetSingleRegister;

        public delegate void ForceMultipleCoilsHandler(FORCEMULTIPLECOILS ForceMultipeCoilsInfo);
        public event ForceMultipleCoilsHandler OnForceMultipleCoils;

        public delegate void PresetMultipleRegisterHandler(PRESETMULTIPLEREGISTER PresetMultipleRegistersInfo);
        public event PresetMultipleRegisterHandler OnPresetMultipleRegisters;

        public delegate void EndingHandler();
        public event EndingHandler OnEnding;

        #endregion
        #region DATA CLASS

        public class READCOILSTATUS
        {
            public READCOILSTATUS()
            {
            }
        }

        public class READINPUTSTATUS
        {
            public READINPUTSTATUS()
            {
            }
        }

        public class READHOLDINGREGISTERS
        {
            public READHOLDINGREGISTERS()
            {
            }
        }

        public class READINPUTREGISTERS
        {
            public READINPUTREGISTERS()
            {
            }
        }

        public class FORCESINGLECOIL
        {
            public FORCESINGLECOIL()
            {
            }
        }

        public class PRESETSINGLEREGISTER
        {
            public PRESETSINGLEREGISTER()
            {
            }
        }

        public class FORCEMULTIPLECOILS
        {
            public FORCEMULTIPLECOILS()
            {
            }
        }

        public class PRESETMULTIPLEREGISTER
        {
            public PRESETMULTIPLEREGISTER()
            {
            }
        }

        /// <summary>
        /// Filled by the caller. SendExceptionResponse copies FunctionCode plus 0x80,
        /// ExceptionCode, CrcHi and CrcLo into the frame as given. No CRC is computed there, and
        /// the two CRC bytes go out high byte first.
        /// </summary>
        public class EXCEPTIONRESPONSEINFO
        {
            public int FunctionCode;
            public int ExceptionCode;
            public int CrcHi;
            public int CrcLo;

            public EXCEPTIONRESPONSEINFO()
            {
            }
        }

        public class MODBUSREQUESTDATAS_FC01
        {
            public MODBUSREQUESTDATAS_FC01()
            {
            }
        }

        public class MODBUSRESPONSEDATAS_FC01
        {
            public MODBUSRESPONSEDATAS_FC01()
            {
            }
        }

        public class MODBUSREQUESTDATAS_FC03
        {
            public MODBUSREQUESTDATAS_FC03()
            {
            }
        }

        public class MODBUSREQUESTDATAS_FC05
        {
            public MODBUSREQUESTDATAS_FC05()
            {
            }
        }

        public class MODBUSRESPONSEDATAS_FC05
        {
            public MODBUSRESPONSEDATAS_FC05()
            {
            }
        }

        public class MODBUSREQUESTDATAS_FC15
        {
            public MODBUSREQUESTDATAS_FC15()
            {
            }
        }

        public class MODBUSRESPONSEDATAS_FC15
        {
            public MODBUSRESPONSEDATAS_FC15()
            {
            }
        }

        #endregion
        #region Deletage : Custom(User Custom)


        /// <summary> SetResponseInterval : ResponseInterval(us)을 지정한다 </summary>
        public void SetResponseInterval(int ResponseInterval)
        {
            // The value is kept without any range check, so zero or negative values are stored as
            // given.
            ResponseInterval_Proc = ResponseInterval;
        }

        /// <summary> Start : 수신 스레드 시작 </summary>
        public void Start()
        {
            // The port is closed while the receive thread starts and reopened only if it was open
            // before, so a closed port stays closed. Calling Start again without End does nothing.
            if (!_Opt_ExitCode) return;
            bool DLLStatus = ModbusSerialPort.IsOpen;
            ModbusSerialPort.Close();

            // The flag is cleared before the thread is created, so IsStart already reads true when
            // Start returns.
            _Opt_ExitCode = false;
            SignalThread = new Thread(new ThreadStart(SmartModbusSlave_Thread));
            SignalThread.Start();

            if (DLLStatus == true) ModbusSerialPort.Open();
        }

        /// <summary> End : 수신 스레드 중지 </summary>
        public void End()
        {
            // The flag is set first. Join then waits at most SignalThreadSleepTime + 100 ms, and
            // End returns even if the thread is still running. Calling End before any Start only
            // sets the flag.
            _Opt_ExitCode = true;
            if (SignalThread != null) SignalThread.Join(SignalThreadSleepTime + 100);
        }

        /// <summary>SendExceptionResponse : 오류 응답코드를 전송함 </summary>
        public void SendExceptionResponse(EXCEPTIONRESPONSEINFO ExceptionResponseInfo)
        {
            // Every branch builds the same five bytes, because a matched case's FUNCID equals
            // FunctionCode: slave address, FunctionCode + 0x80, exception code, CrcHi, CrcLo.
            // Example: address 1, FunctionCode 3, exception code 2, CrcHi 0x12 and CrcLo 0x34 give
            // 01 83 02 12 34.
            switch (ExceptionResponseInfo.FunctionCode)
            {
                case (int)READCOILSTATUSCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)READCOILSTATUSCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)READINPUTSTATUSCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)READINPUTSTATUSCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)READHOLDINGREGISTERSCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)READHOLDINGREGISTERSCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)READINPUTREGISTERSCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)READINPUTREGISTERSCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)FORCESINGLECOILCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)FORCESINGLECOILCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)PRESETSINGLEREGISTERCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)PRESETSINGLEREGISTERCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)FORCEMULTIPLECOILSCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)FORCEMULTIPLECOILSCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                case (int)PRESETMULTIPLEREGISTERSCODE.FUNCID:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)((int)PRESETMULTIPLEREGISTERSCODE.FUNCID + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
                // Codes with no named case are sent the same way. Values past 0x7F wrap in the
                // byte cast, so FunctionCode 0x90 gives 0x110, sent as 0x10.
                default:
                    SendBytes = new byte[5];
                    SendBytes[0] = (byte)SerialSlaveID;
                    SendBytes[1] = (byte)(ExceptionResponseInfo.FunctionCode + 0x80);
                    SendBytes[2] = (byte)ExceptionResponseInfo.ExceptionCode;
                    SendBytes[3] = (byte)ExceptionResponseInfo.CrcHi;
                    SendBytes[4] = (byte)ExceptionResponseInfo.CrcLo;
                    break;
            }

            // The frame goes to m_plcPort in a single Write. SendBytes is a field and is replaced
            // on each call.
            m_plcPort.Write(SendBytes, 0, SendBytes.Length);
        }
        #endregion
        #region Deletage : Dispose

        /// <summary> 사용 중인 모든 리소스를 정리합니다. </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The port is closed before End, so the receive thread is stopped after its port
                // is already closed.
                if ((m_plcPort != null) && (m_plcPort.IsOpen == true)) m_plcPort.Close();
                // Only End() is governed by the if, so SignalThread = null runs on every dispose.
                if (SignalThread != null) End(); SignalThread = null;

                // AccessRequestQueue is disposed last, after the thread has been told to stop and
                // joined.
                AccessRequestQueue.Dispose();

            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
