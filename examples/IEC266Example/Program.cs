/*
 * Opens two serial ports and sets two SmartUART objects to the same byte-count framing with an
 * 8-bit sum. It sends a text from the first and waits up to about two seconds for the second to
 * report a whole frame.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using CalnoRix;

namespace IEC266Example
{
    /// <summary>
    /// Sends a framed message from COM1 and receives it on COM2 (a connected pair of ports, such as a null-modem
    /// cable or a socat pty pair), then prints the frame.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            SerialPort port1 = new SerialPort("COM1", 9600) { Handshake = Handshake.RequestToSend };
            SerialPort port2 = new SerialPort("COM2", 9600) { Handshake = Handshake.RequestToSend };
            port1.Open();
            port2.Open();

            SmartUART sender = new SmartUART();
            SmartUART receiver = new SmartUART();
            foreach (SmartUART uart in new[] { sender, receiver })
            {
                uart.FrameSeparationType = FrameSeparationKind.Byte_Count_ErrCode_Tail;
                uart.ErrorCheckMode = ErrorCheckKind.Sum_8Bit;
            }
            sender.RawSerialPort = port1;
            receiver.RawSerialPort = port2;

            byte[] received = null;
            // The frame bytes arrive as the event's sender.
            receiver.EvtReceiveFrameCompletion += (s, e) => received = (byte[])s;
            receiver.StartRead();
            sender.FrameWriteStrASCToChar("HELLO");
            Console.WriteLine("Sent \"HELLO\" on COM1 at {0} baud, framed with its byte count and 8-bit sum", port1.BaudRate);

            // DoEvents is needed because the receive timer is a form timer that ticks only while
            // messages are processed. 200 rounds of 10 ms give about 2 s.
            for (int i = 0; i < 200 && received == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Console.WriteLine(received == null ? "No frame received on COM2" : "Received on COM2: " + BitConverter.ToString(received));
            sender.Dispose();
            receiver.Dispose();
        }
    }
}
