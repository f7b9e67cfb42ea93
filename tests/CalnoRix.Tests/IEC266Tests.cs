/*
 * Checks SmartUART's framing, check bytes and receive rules over a socat pseudo-terminal pair:
 * SmartUART owns COM3 through RawSerialPort while the test reads and writes the other end, COM4,
 * directly. xUnit builds a new instance for each test, so every test gets its own pty pair, open
 * ports and SmartUART, all torn down in Dispose. PeerRead collects an exact byte count from the
 * peer and fails on any extra byte. Receive subscribes to EvtReceiveFrameCompletion, writes from
 * the peer and pumps the message loop until a frame arrives or about a second passes. The last
 * test checks SmartWatchDog's timeout event and shutdown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>SmartUART on a pseudo-terminal pair (socat) linked as COM3 and COM4 in the working directory.</summary>
    public class IEC266Tests : IDisposable
    {
        /// <summary>
        /// Field initializers run in order before the constructor, so the pty links exist by the
        /// time the ports are opened.
        /// </summary>
        private readonly PtyPair m_Pty = new PtyPair("COM3", "COM4");
        // RTS handshake: Mono sets the RTS line otherwise, and a pseudo-terminal has no modem lines.
        private readonly SerialPort m_Port = new SerialPort("COM3", 9600) { Handshake = Handshake.RequestToSend };
        private readonly SerialPort m_Peer = new SerialPort("COM4", 9600) { Handshake = Handshake.RequestToSend };
        private readonly SmartUART m_Uart = new SmartUART();

        public IEC266Tests()
        {
            m_Port.Open();
            m_Peer.Open();
            // A Read that gets no data within 2 s throws a TimeoutException instead of blocking
            // PeerRead forever.
            m_Peer.ReadTimeout = 2000;
            // The port is already open when handed over; the first test expects SmartUART.IsOpen
            // to report it.
            m_Uart.RawSerialPort = m_Port;
        }

        public void Dispose()
        {
            m_Uart.Dispose();
            m_Peer.Close();
            m_Pty.Dispose();
        }

        private byte[] PeerRead(int count)
        {
            byte[] data = new byte[count];
            // Read may return fewer bytes than asked, so it loops until count bytes are in.
            for (int read = 0; read < count; ) read += m_Peer.Read(data, read, count - read);
            // After a 50 ms pause nothing more may be waiting, so a frame with a stray extra byte
            // fails the check.
            Thread.Sleep(50);
            Assert.Equal(0, m_Peer.BytesToRead);
            return data;
        }

        private byte[] Receive(byte[] sent)
        {
            byte[] frame = null;
            // The completed frame arrives as the event's sender. Each call adds a handler that is
            // never removed, so in a second call the first handler fires too, writing only its own
            // local.
            m_Uart.EvtReceiveFrameCompletion += (s, e) => frame = (byte[])s;
            m_Peer.Write(sent, 0, sent.Length);
            // Up to 100 rounds of DoEvents plus 10 ms, about one second; null means no frame was
            // completed.
            for (int i = 0; i < 100 && frame == null; i++) { Application.DoEvents(); Thread.Sleep(10); }
            return frame;
        }

        [Fact]
        public void FramedSendCarriesTheCheckBytePerKind()
        {
            Assert.True(m_Uart.IsOpen);
            m_Uart.FrameSeparationType = FrameSeparationKind.Special_Symbol_1;
            m_Uart.STXCode = 0x02;
            m_Uart.ETXCode = 0x03;
            var sent = new List<byte[]>();
            // Same payload for each kind; the check byte sits between the data and ETX and covers
            // the STX too.
            foreach (ErrorCheckKind kind in new[] { ErrorCheckKind.None, ErrorCheckKind.Sum_8Bit, ErrorCheckKind.XOR_8Bit, ErrorCheckKind.Cust_SumMod2_8Bit })
            {
                m_Uart.ErrorCheckMode = kind;
                m_Uart.FrameWriteStrASCToChar("AB");
                sent.Add(PeerRead(kind == ErrorCheckKind.None ? 4 : 5));
            }
            Assert.Equal(new byte[] { 0x02, 0x41, 0x42, 0x03 }, sent[0]);
            // Worked numbers: 0x02 + 0x41 + 0x42 = 0x85 for the 8-bit sum; 0x02 ^ 0x41 ^ 0x42 =
            // 0x01 for XOR, and Cust_SumMod2 gives the same byte for this data.
            Assert.Equal(new byte[] { 0x02, 0x41, 0x42, 0x85, 0x03 }, sent[1]);
            Assert.Equal(new byte[] { 0x02, 0x41, 0x42, 0x01, 0x03 }, sent[2]);
            Assert.Equal(new byte[] { 0x02, 0x41, 0x42, 0x01, 0x03 }, sent[3]);
        }

        [Fact]
        public void ByteCountFrameWithSumCarriesCountDataAndSum()
        {
            m_Uart.FrameSeparationType = FrameSeparationKind.Byte_Count_ErrCode_Tail;
            m_Uart.ErrorCheckMode = ErrorCheckKind.Sum_8Bit;
            m_Uart.FrameWriteBytes(new byte[] { 0xF0, 0x20 });
            // Count byte first, then the data, then the sum over count and data kept to 8 bits:
            // 0x02 + 0xF0 + 0x20 = 0x112, sent as 0x12.
            Assert.Equal(new byte[] { 0x02, 0xF0, 0x20, 0x12 }, PeerRead(4));
            // The raw write ignores the framing settings and sends one byte per char, its low
            // byte: U+3042 becomes 0x42 and Z becomes 0x5A.
            m_Uart.RAWWriteStrCharToChar("\u3042Z");
            Assert.Equal(new byte[] { 0x42, 0x5A }, PeerRead(2));
        }

        [Fact]
        public void FramedReadRaisesTheEventForAFrameWithAValidCheck()
        {
            m_Uart.FrameSeparationType = FrameSeparationKind.Special_Symbol_1;
            m_Uart.STXCode = 0x02;
            m_Uart.ETXCode = 0x03;
            m_Uart.ErrorCheckMode = ErrorCheckKind.Sum_8Bit;
            // The check byte is read one position before the tail, here just ahead of ETX.
            m_Uart.TailErrorCodeOffset = 1;
            m_Uart.StartRead();
            Assert.True(m_Uart.IsReadStart);
            // 0x86 is wrong for this data (the sum is 0x85), so no event is raised, but reading
            // goes on for the next frame.
            Assert.Null(Receive(new byte[] { 0x02, 0x41, 0x42, 0x86, 0x03 }));
            // The leading 0xFF before STX is dropped and the frame is returned from STX through
            // ETX; after one good frame, reading has stopped.
            Assert.Equal(new byte[] { 0x02, 0x41, 0x42, 0x85, 0x03 }, Receive(new byte[] { 0xFF, 0x02, 0x41, 0x42, 0x85, 0x03 }));
            Assert.False(m_Uart.IsReadStart);
        }

        [Fact]
        public void ByteCountAndUnframedReadsEndWhereTheirRulesSay()
        {
            m_Uart.FrameSeparationType = FrameSeparationKind.Byte_Count_ErrCode_Front;
            m_Uart.ErrorCheckMode = ErrorCheckKind.XOR_8Bit;
            m_Uart.ErrorCode_Location = ErrorCodeLocation.Head;
            m_Uart.HeadErrorCodeOffset = 2;
            m_Uart.StartRead();
            // Count 0x01 gives one data byte 0x07; the XOR check at head offset 2 is 0x01 ^ 0x07 =
            // 0x06, and the trailing 0x09 is not part of the frame.
            Assert.Equal(new byte[] { 0x01, 0x07, 0x06 }, Receive(new byte[] { 0x01, 0x07, 0x06, 0x09 }));

            m_Uart.ReceiveFrameBufferAllClear();
            // The unframed read returns exactly the two bytes sent, with nothing left over from
            // the framed read.
            m_Uart.StartReadNoneFrame();
            Assert.Equal(new byte[] { 0x11, 0x22 }, Receive(new byte[] { 0x11, 0x22 }));
        }

        [Fact]
        public void EtxCodesAreCopiedAndPortNamesMustBeEnumMembers()
        {
            byte[] etx = { 0x0D, 0x0A };
            m_Uart.FrameSeparationType = FrameSeparationKind.Special_Symbol_2;
            m_Uart.STXCode = 0x3A;
            m_Uart.ETXCodes = etx;
            // Changing the caller's array after assignment has no effect: the frame still ends on
            // 0x0D 0x0A, so the setter kept its own copy.
            etx[0] = 0x00;
            m_Uart.StartRead();
            Assert.Equal(new byte[] { 0x3A, 0x31, 0x0D, 0x0A }, Receive(new byte[] { 0x3A, 0x31, 0x0D, 0x0A }));

            // The setter rejects a port whose name isn't a member of the port enum, while COM2 is
            // accepted without being opened.
            Assert.Throws<ArgumentException>(() => new SmartUART().RawSerialPort = new SerialPort("ttyS0", 9600));
            using (SerialPort odd = new SerialPort("COM2", 9600))
            {
                SmartUART uart = new SmartUART();
                uart.RawSerialPort = odd;
                uart.Buad_Rate = BaudRate.BAUD_57600;
                // Setting Buad_Rate after the port is attached writes through to
                // SerialPort.BaudRate.
                Assert.Equal(57600, odd.BaudRate);
            }
        }

        [Fact]
        public void WatchDogRaisesItsTimeoutWithItselfAsSenderAndEndsOnStopOrDispose()
        {
            SmartWatchDog dog = new SmartWatchDog();
            object sender = null;
            ManualResetEvent timedOut = new ManualResetEvent(false);
            dog.OnTimeOutEvent += (s, e) => { sender = s; timedOut.Set(); };
            // Interval 0 with DebugMode off lets the timeout fire with nothing resetting the dog.
            dog.RebootInterval = 0;
            dog.DebugMode = false;
            dog.Start();
            Assert.True(timedOut.WaitOne(5000));
            Assert.Same(dog, sender);
            // Stop after the loop has ended on its timeout, or before any Start, returns.
            Assert.True(System.Threading.Tasks.Task.Run(() => dog.Stop()).Wait(3000));
            Assert.True(System.Threading.Tasks.Task.Run(() => new SmartWatchDog().Stop()).Wait(3000));

            SmartWatchDog disposed = new SmartWatchDog();
            disposed.RebootInterval = 100;
            disposed.Start();
            disposed.Dispose();
            // Dispose of a started dog must end its watch thread, which is reached through the
            // private m_Watch and watchThread fields.
            Assert.True(UiHelper.Field<Thread>(UiHelper.Field<object>(disposed, "m_Watch"), "watchThread").Join(3000));
        }
    }
}
