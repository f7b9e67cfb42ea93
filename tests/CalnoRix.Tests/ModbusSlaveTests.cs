/*
 * Runs SmartModbusSlave against a master written by hand over a socat pty pair. The constructor
 * sets the port, baud rate and slave address 7 before any Start. Each test then picks the
 * protocol, starts the slave, waits for IsOpen and writes request bytes from COM6, polling event
 * counters with Wait. Dispose ends and disposes the slave before closing the master and the pty
 * pair.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>SmartModbusSlave on a socat pty pair: the slave on COM5, a master on COM6.</summary>
    public class ModbusSlaveTests : IDisposable
    {
        private readonly PtyPair m_Pty = new PtyPair("COM5", "COM6");
        /// <summary>
        /// ReadTimeout makes response reads fail after 2 s instead of hanging.
        /// </summary>
        private readonly SerialPort m_Master = new SerialPort("COM6", 9600) { Handshake = Handshake.RequestToSend, ReadTimeout = 2000 };
        private readonly SmartModbusSlave m_Slave = new SmartModbusSlave();

        public ModbusSlaveTests()
        {
            m_Master.Open();
            m_Slave.PortNo = PortNumber.COM5;
            m_Slave.Buad_Rate = BaudRate.BAUD_9600;
            m_Slave.SlaveAddress = 7;
        }

        public void Dispose()
        {
            m_Slave.End();
            m_Slave.Dispose();
            m_Master.Close();
            m_Pty.Dispose();
        }

        private static void Wait(Func<bool> condition)
        {
            // Polls up to 150 times at 20 ms, about 3 s, and returns quietly; callers assert
            // afterwards.
            for (int i = 0; i < 150 && !condition(); i++) Thread.Sleep(20);
        }

        [Fact]
        public void RtuRequestForThisSlaveRaisesItsEventAndAnExceptionResponseGoesOut()
        {
            int holding = 0, errors = 0;
            bool ended = false;
            m_Slave.OnReadHoldingRegisters += info => holding++;
            m_Slave.OnErrorHandler += (error, shortCode, longCode) => errors++;
            m_Slave.OnEnding += () => ended = true;
            m_Slave.ProtocolType = SLAVEPROTOCOLTYPE.ModbusRTU;
            m_Slave.Start();
            Wait(() => m_Slave.IsOpen);
            Assert.True(m_Slave.IsStart);

            // RTU read-holding-registers request: address 7, function 0x03, start 0, count 1, then
            // the two CRC bytes.
            byte[] request = { 0x07, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x6C };
            m_Master.Write(request, 0, request.Length);
            Wait(() => holding > 0);
            Assert.Equal(1, holding);

            // Address 8 belongs to another slave and is ignored; address 7 with a spoiled CRC byte
            // then raises one error and no holding event.
            request[0] = 0x08;
            m_Master.Write(request, 0, request.Length);
            Thread.Sleep(300);
            request[0] = 0x07;
            request[7] = 0x00;
            m_Master.Write(request, 0, request.Length);
            Wait(() => errors > 0);
            Assert.Equal(1, holding);
            Assert.Equal(1, errors);

            // The reply is slave address 7, function 0x03 + 0x80 = 0x83, exception 0x02, then the
            // given CRC bytes as they are.
            m_Slave.SendExceptionResponse(new SmartModbusSlave.EXCEPTIONRESPONSEINFO { FunctionCode = 0x03, ExceptionCode = 0x02, CrcHi = 0xAB, CrcLo = 0xCD });
            byte[] response = new byte[5];
            for (int read = 0; read < 5; ) read += m_Master.Read(response, read, 5 - read);
            Assert.Equal(new byte[] { 0x07, 0x83, 0x02, 0xAB, 0xCD }, response);
            // A function code the slave has no case for goes out as its own code plus 0x80.
            m_Slave.SendExceptionResponse(new SmartModbusSlave.EXCEPTIONRESPONSEINFO { FunctionCode = 0x2B, ExceptionCode = 0x01, CrcHi = 0xAB, CrcLo = 0xCD });
            for (int read = 0; read < 5; ) read += m_Master.Read(response, read, 5 - read);
            Assert.Equal(new byte[] { 0x07, 0xAB, 0x01, 0xAB, 0xCD }, response);

            m_Slave.End();
            Assert.False(m_Slave.IsStart);
            // End clears IsStart at once, while OnEnding may come later, so it is waited for.
            Wait(() => ended);
            Assert.True(ended);
        }

        [Fact]
        public void AsciiRequestIsCheckedByItsHexAndLrc()
        {
            int coils = 0;
            m_Slave.OnForceSingleCoil += info => coils++;
            m_Slave.ProtocolType = SLAVEPROTOCOLTYPE.ModbusASCII;
            m_Slave.Start();
            Wait(() => m_Slave.IsOpen);
            // Four ASCII frames, of which only the third is valid. Its LRC:
            // 0x07+0x05+0x00+0xAC+0xFF+0x00 = 0x1B7, low byte 0xB7, negated 0x49. The fourth
            // differs only in its LRC, 0x48; the second has non-hex GG; and the first holds just
            // an address and a check.
            byte[] request = System.Text.Encoding.ASCII.GetBytes(":07F9\r\n:07GG0000000290\r\n:070500ACFF0049\r\n:070500ACFF0048\r\n");
            m_Master.Write(request, 0, request.Length);
            Wait(() => coils > 0);
            // The extra pause gives a wrongly accepted later frame time to raise a second event.
            Thread.Sleep(200);
            Assert.Equal(1, coils);
        }
    }
}
