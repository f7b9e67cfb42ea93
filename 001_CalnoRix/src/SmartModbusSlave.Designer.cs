using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace CalnoRix
{
    /// <summary>Modbus serial framing: ASCII (':' hex LRC CR LF) or RTU (binary with CRC-16).</summary>
    public enum SLAVEPROTOCOLTYPE
    {
        ModbusASCII,
        ModbusRTU
    }

    /// <summary>Errors the slave reports through OnErrorHandler.</summary>
    public enum SLAVEERRORNO
    {
        /// <summary>A frame's CRC (RTU) or LRC (ASCII) did not match.</summary>
        CHECKSUMERROR
    }

    // Modbus function codes.
    public enum READCOILSTATUSCODE { FUNCID = 0x01 }
    public enum READINPUTSTATUSCODE { FUNCID = 0x02 }
    public enum READHOLDINGREGISTERSCODE { FUNCID = 0x03 }
    public enum READINPUTREGISTERSCODE { FUNCID = 0x04 }
    public enum FORCESINGLECOILCODE { FUNCID = 0x05 }
    public enum PRESETSINGLEREGISTERCODE { FUNCID = 0x06 }
    public enum FORCEMULTIPLECOILSCODE { FUNCID = 0x0F }
    public enum PRESETMULTIPLEREGISTERSCODE { FUNCID = 0x10 }

    partial class SmartModbusSlave
    {
        /// <summary>The slave's line; PortNo names it.</summary>
        private readonly SerialPort ModbusSerialPort = new SerialPort();
        private int SerialSlaveID = 1;
        private SLAVEPROTOCOLTYPE ModbusProtocol = SLAVEPROTOCOLTYPE.ModbusRTU;
        /// <summary>True while the receive thread is not running (before Start and after End).</summary>
        private volatile bool _Opt_ExitCode = true;
        /// <summary>Milliseconds the slave waits after a request before raising its event.</summary>
        private int ResponseInterval_Proc;
        private Thread SignalThread;
        /// <summary>Milliseconds between two reads of the line.</summary>
        private int SignalThreadSleepTime = 50;
        private byte[] SendBytes;
        /// <summary>One access to the line at a time (receive thread and responses).</summary>
        private readonly SemaphoreSlim AccessRequestQueue = new SemaphoreSlim(1, 1);

        /// <summary>SendExceptionResponse writes to the slave's line.</summary>
        private SerialPort m_plcPort
        {
            get { return ModbusSerialPort; }
        }

        /// <summary>Names the line; a line that is open keeps its name until it is next opened.</summary>
        private PortNumber m_plcPortNo
        {
            set
            {
                m_PortName = value.ToString();
                if (!ModbusSerialPort.IsOpen) ModbusSerialPort.PortName = m_PortName;
            }
        }
        private string m_PortName;

        /// <summary>
        /// Receives requests for this slave until End: opens the line if it is closed, collects each frame
        /// (RTU: bytes until the line is quiet for a read cycle; ASCII: ':' to CR LF), checks it, and raises
        /// the event of its function code after the response interval. OnEnding follows the last cycle.
        /// </summary>
        private void SmartModbusSlave_Thread()
        {
            try
            {
                if (!ModbusSerialPort.IsOpen)
                {
                    if (m_PortName != null) ModbusSerialPort.PortName = m_PortName;
                    ModbusSerialPort.Open();
                }
                List<byte> received = new List<byte>();
                while (!_Opt_ExitCode)
                {
                    int count = 0;
                    AccessRequestQueue.Wait();
                    try
                    {
                        count = ModbusSerialPort.BytesToRead;
                        if (count > 0)
                        {
                            byte[] bytes = new byte[count];
                            count = ModbusSerialPort.Read(bytes, 0, count);
                            for (int i = 0; i < count; i++) received.Add(bytes[i]);
                        }
                    }
                    finally
                    {
                        AccessRequestQueue.Release();
                    }

                    byte[] frame = ModbusProtocol == SLAVEPROTOCOLTYPE.ModbusRTU ? TakeRtuFrame(received, count) : TakeAsciiFrame(received);
                    if (frame != null) Dispatch(frame);
                    Thread.Sleep(SignalThreadSleepTime);
                }
            }
            finally
            {
                if (OnEnding != null) OnEnding();
            }
        }

        /// <summary>An RTU frame (without its CRC) once the line is quiet, or null.</summary>
        private byte[] TakeRtuFrame(List<byte> received, int newBytes)
        {
            if (newBytes > 0 || received.Count == 0) return null;
            byte[] frame = received.ToArray();
            received.Clear();
            if (frame.Length < 4) return null;
            ushort crc = Crc16(frame, frame.Length - 2);
            if (frame[frame.Length - 2] != (byte)crc || frame[frame.Length - 1] != (byte)(crc >> 8))
            {
                if (OnErrorHandler != null) OnErrorHandler(SLAVEERRORNO.CHECKSUMERROR, frame[1], crc);
                return null;
            }
            Array.Resize(ref frame, frame.Length - 2);
            return frame;
        }

        /// <summary>An ASCII frame (decoded, without its LRC) once its CR LF has come, or null.</summary>
        private byte[] TakeAsciiFrame(List<byte> received)
        {
            int start = received.IndexOf((byte)':');
            if (start < 0) { received.Clear(); return null; }
            int end = received.IndexOf((byte)'\n', start);
            if (end < 0) return null;
            string hex = System.Text.Encoding.ASCII.GetString(received.GetRange(start + 1, end - start - 1).ToArray()).TrimEnd('\r');
            received.RemoveRange(0, end + 1);
            if (hex.Length < 6 || hex.Length % 2 != 0 || !Array.TrueForAll(hex.ToCharArray(), Uri.IsHexDigit)) return null;
            byte[] frame = new byte[hex.Length / 2];
            byte lrc = 0;
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                lrc += frame[i];
            }
            if (lrc != 0)
            {
                if (OnErrorHandler != null) OnErrorHandler(SLAVEERRORNO.CHECKSUMERROR, frame[1], lrc);
                return null;
            }
            Array.Resize(ref frame, frame.Length - 1);
            return frame;
        }

        /// <summary>Raises the event of the request's function code when it is addressed to this slave.</summary>
        private void Dispatch(byte[] frame)
        {
            if (frame[0] != (byte)SerialSlaveID) return;
            if (ResponseInterval_Proc > 0) Thread.Sleep(ResponseInterval_Proc);
            switch (frame[1])
            {
                case (int)READCOILSTATUSCODE.FUNCID: if (OnReadCoilStatus != null) OnReadCoilStatus(new READCOILSTATUS()); break;
                case (int)READINPUTSTATUSCODE.FUNCID: if (OnReadInputStatus != null) OnReadInputStatus(new READINPUTSTATUS()); break;
                case (int)READHOLDINGREGISTERSCODE.FUNCID: if (OnReadHoldingRegisters != null) OnReadHoldingRegisters(new READHOLDINGREGISTERS()); break;
                case (int)READINPUTREGISTERSCODE.FUNCID: if (OnReadInputRegisters != null) OnReadInputRegisters(new READINPUTREGISTERS()); break;
                case (int)FORCESINGLECOILCODE.FUNCID: if (OnForceSingleCoil != null) OnForceSingleCoil(new FORCESINGLECOIL()); break;
                case (int)PRESETSINGLEREGISTERCODE.FUNCID: if (OnPresetSingleRegister != null) OnPresetSingleRegister(new PRESETSINGLEREGISTER()); break;
                case (int)FORCEMULTIPLECOILSCODE.FUNCID: if (OnForceMultipleCoils != null) OnForceMultipleCoils(new FORCEMULTIPLECOILS()); break;
                case (int)PRESETMULTIPLEREGISTERSCODE.FUNCID: if (OnPresetMultipleRegisters != null) OnPresetMultipleRegisters(new PRESETMULTIPLEREGISTER()); break;
            }
        }

        /// <summary>Modbus CRC-16 (polynomial 0xA001, start 0xFFFF) of the first length bytes.</summary>
        private static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
