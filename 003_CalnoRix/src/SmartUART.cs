/*
 * Sends byte frames over a SerialPort and tracks a receive-start state for a component. The port
 * and baud setters, and the StartRead overloads that take them, close an open port and reconfigure
 * it without opening it again. FrameWriteBytes builds each outgoing frame from the framing and
 * check-code settings stored by the setters, so those settings must be assigned before writing.
 * The string-writing methods turn text into bytes and either pass them to FrameWriteBytes or write
 * them raw.
 */
using System;
using System.Threading;

using System.IO.Ports;
using System.Windows.Forms;

using System.ComponentModel;

using Microsoft.CompactFramework.Design;

namespace CalnoRix
{
	[ToolboxBitmap("typeof(SmartUART)")]
	[DesktopCompatible(true)]
	public partial class SmartUART
		: Component 
	{
		/// <summary>
		/// Raw通信の為のシリアル・インスタンス
		/// </summary>
		private SerialPort m_SerialPort;

		private PortNumber m_PortNo;
		private BaudRate m_Buad_Rate;

		private uint m_FrameBufferSize;

		private byte m_STXCode;
		private byte m_ETXCode;

		private byte[] m_ETXCodes;

		private ErrorCheckKind m_ErrorCheckMode;
		private ErrorCodeLocation m_ErrorCode_Location;

		private FrameSeparationKind m_FrameSeparationType;
		private int m_HeadErrorCodeOffset;
		private int m_TailErrorCodeOffset;
		
		private bool m_IsOpen;
		private bool m_ErrorOccured;

		private event EventHandler m_EvtReceiveFrameCompletion;

		public SerialPort RawSerialPort
		{
			set
			{
				if (m_IsOpen == true)
				{
					m_SerialPort.Close();
				}

				m_SerialPort = value;

				// PortName must match a PortNumber member name exactly, case included, or
				// Enum.Parse throws ArgumentException after the old port has already been
				// replaced.
				m_PortNo = (PortNumber)Enum.Parse(typeof(PortNumber), m_SerialPort.PortName, false);

				m_Buad_Rate = (BaudRate)Enum.Parse(typeof(BaudRate), m_SerialPort.BaudRate.ToString(), false);

				// The open state now comes from the new port, not the old one that may have just
				// been closed.
				m_IsOpen = m_SerialPort.IsOpen;
			}
		}

		public PortNumber PortNo
		{
			set
			{
				if (m_IsOpen == true)
				{
					m_SerialPort.Close();
				}

				m_PortNo = value;
				m_SerialPort.PortName = m_PortNo.ToString();

				// Close leaves IsOpen false, so changing the port of an open instance leaves
				// m_IsOpen false until the port is opened again.
				m_IsOpen = m_SerialPort.IsOpen;
			}
		}

		public BaudRate Buad_Rate
		{
			set
			{
				if (m_IsOpen == true)
				{
					m_SerialPort.Close();
				}

				m_Buad_Rate = value;
				// The BaudRate name is looked up again in BaudRate, whose underlying value is the
				// numeric rate.
				m_SerialPort.BaudRate = (int)Enum.Parse(typeof(BaudRate), m_Buad_Rate.ToString(), false);

				// As with PortNo, an open port is left closed after this change.
				m_IsOpen = m_SerialPort.IsOpen;
			}
		}

		public bool IsOpen
		{
			get
			{
				return m_IsOpen;
			}
		}

		public uint FrameBufferSize
		{
			set
			{
				m_FrameBufferSize = value;
			}
		}

		public byte STXCode
		{
			set
			{
				m_STXCode = value;
			}
		}

		public byte ETXCode
		{
			set
			{
				m_ETXCode = value;
			}
		}

		public byte[] ETXCodes
		{
			set
			{
				// The array is copied, so later changes to the caller's array do not alter the ETX
				// codes; a null value throws at value.Length.
				m_ETXCodes = new byte[value.Length];

				for(int iTmp = 0; iTmp < value.Length; iTmp ++)
				{
					m_ETXCodes[iTmp] = value[iTmp];
				}
			}
		}

		public ErrorCheckKind ErrorCheckMode
		{
			set
			{
				m_ErrorCheckMode = value;
			}
		}

		public ErrorCodeLocation ErrorCode_Location
		{
			set
			{
				m_ErrorCode_Location = value;
			}
		}

		public FrameSeparationKind FrameSeparationType
		{
			set
			{
				m_FrameSeparationType = value;
			}
		}

		public int HeadErrorCodeOffset
		{
			set
			{
				m_HeadErrorCodeOffset = value;
			}
		}

		public int TailErrorCodeOffset
		{
			set
			{
				m_TailErrorCodeOffset = value;
			}
		}

		public bool IsReadStart
		{
			get
			{
				return m_DC_FrameReceiveStart;
			}
		}

		public event EventHandler EvtReceiveFrameCompletion
		{
			add
			{
				m_EvtReceiveFrameCompletion += value;
			}

			remove
			{
				m_EvtReceiveFrameCompletion -= value;
			}
		}

		/// <summary>
		/// Objectクリーンアップ用関数
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{

			if( disposing )
			{
				if (m_SerialPort != null)
				{
					m_SerialPort.Close();
				}
			}

			if (m_DC_SerialLock != null)
			{
				// Taking and releasing the lock blocks until any thread holding m_DC_SerialLock
				// lets go, so disposal does not finish while that lock is held.
				Monitor.Enter(m_DC_SerialLock);
				Monitor.Exit(m_DC_SerialLock);
			}
			
			base.Dispose( disposing );
		}
		
		public void FrameWriteBytes(byte[] Data)
		{
			// Holds one leading slot, the data from index 1, and two trailing slots (the check code
			// and the ETX code); for example, 4 data bytes give a 7-byte buffer with the data at
			// indexes 1 to 4.
			byte[] byteBuffTmp = new byte[Data.Length + 3];
			// The ETX slot is sent only by the special symbol framings.
			int iSendBytes = byteBuffTmp.Length - 1;

			// Set for the byte-count framings, which put the data length into the leading slot
			// instead of an STX code.
			bool bAddByteCount = false;

			switch(m_FrameSeparationType)
			{
				// For None, the byte-count kinds and IEC870_5_101_FT_12_2, the ETX slot stays 0
				// and is left out of the send count.
				case FrameSeparationKind.None:
					break;
				case FrameSeparationKind.Special_Symbol_1:
					byteBuffTmp[ 0] = m_STXCode;
					byteBuffTmp[byteBuffTmp.Length - 1] = m_ETXCode;
					iSendBytes = byteBuffTmp.Length;
					break;
				case FrameSeparationKind.Special_Symbol_2:
					byteBuffTmp[ 0] = m_STXCode;
					byteBuffTmp[byteBuffTmp.Length - 1] = m_ETXCode;
					iSendBytes = byteBuffTmp.Length;
					break;
				case FrameSeparationKind.Byte_Count_ErrCode_Front:
					bAddByteCount = true;
					break; 
				case FrameSeparationKind.Byte_Count_ErrCode_Tail:
					bAddByteCount = true;
					break;
				case FrameSeparationKind.Byte_Count_ErrCode_None:
					bAddByteCount = true;
					break;
				case FrameSeparationKind.IEC870_5_101_FT_12_2:
					break;
			}

			// バイトデータのコピー
			for (int i = 0 ; i < Data.Length ; ++i)
			{
				byteBuffTmp[1 + i] = Data[i];
			}

			if (true == bAddByteCount)
			{
				// Only the low 8 bits of the length are kept: 300 data bytes give a count byte of
				// 44.
				byteBuffTmp[0] = (byte)((Data.Length & 0x00ff));
			}

			switch(m_ErrorCheckMode)
			{
				case ErrorCheckKind.None:
					// With no check code, the ETX code moves up into the check slot.
					byteBuffTmp[byteBuffTmp.Length - 2] = byteBuffTmp[byteBuffTmp.Length - 1];
					// Sends one byte less than iSendBytes: with a special symbol framing and 4
					// data bytes that is 6 bytes (STX, data, ETX); with other framings it is the
					// leading slot and the data.
					m_SerialPort.Write(byteBuffTmp, 0, iSendBytes - 1);
					break;
				case ErrorCheckKind.Sum_8Bit:
					byte ssum8Tmp = 0;

					// Number of trailing slots left out of the sum; the sum is written into the
					// first of them, which for 2 is the check slot.
					int NoneFrameBytes = 2;

					switch(m_FrameSeparationType)
					{
						case FrameSeparationKind.None:
							break;
						case FrameSeparationKind.Special_Symbol_1:
							NoneFrameBytes = 2;
							break;
						case FrameSeparationKind.Special_Symbol_2:
							NoneFrameBytes = 2;
							break;
						case FrameSeparationKind.Byte_Count_ErrCode_Front:
							break;
						case FrameSeparationKind.Byte_Count_ErrCode_Tail:
							break;
						case FrameSeparationKind.Byte_Count_ErrCode_None:
							break;
						case FrameSeparationKind.IEC870_5_101_FT_12_2:
							NoneFrameBytes = 4;
							break;
					}
					// Byte addition wraps modulo 256, and the leading STX or count byte is
					// included: bytes 0x02, 0xFF and 0x03 sum to 0x04.
					for (int i = 0; i < byteBuffTmp.Length - NoneFrameBytes; i ++)
					{
						ssum8Tmp += byteBuffTmp[i];
					}

					byteBuffTmp[byteBuffTmp.Length - NoneFrameBytes] = ssum8Tmp;
					m_SerialPort.Write(byteBuffTmp, 0, iSendBytes);
					break;
				case ErrorCheckKind.XOR_8Bit:
					byte sxor1Tmp = 0;
				
					for (int i = 0; i < byteBuffTmp.Length - 1;i ++)
					{
						// XOR of every byte before the ETX slot; the check slot still holds 0.
						sxor1Tmp = (byte)(sxor1Tmp ^ byteBuffTmp[i]);
					}

					byteBuffTmp[byteBuffTmp.Length - 2] = sxor1Tmp;
					m_SerialPort.Write(byteBuffTmp, 0, iSendBytes);
					break;
				case ErrorCheckKind.Cust_SumMod2_8Bit:
					byte sSumMod2_8bit = 0;
				
					for (int i = 0; i < byteBuffTmp.Length - 1;i ++)
					{
						sSumMod2_8bit = (byte)(sSumMod2_8bit + byteBuffTmp[i]);
					}

					// Only the lowest bit of the wrapped sum is kept, so the check byte is 0 or 1,
					// the parity of the sum.
					sSumMod2_8bit = (byte)(sSumMod2_8bit & 0x01);
				
					byteBuffTmp[byteBuffTmp.Length - 2] = sSumMod2_8bit;
					m_SerialPort.Write(byteBuffTmp, 0, iSendBytes);
					break;
			}
		}

		public void FrameWriteStrASCToChar(string sSnd)
		{
			byte[] bAryData = new byte[sSnd.Length];

			for (int i = 0 ; i < sSnd.Length ; ++i)
			{
				// Each char is masked to its low 8 bits, so a char above 0xFF loses its high byte:
				// U+0141 becomes 0x41.
				bAryData[i] = (byte)(sSnd[i] & (char)0x00ff);
			}

			FrameWriteBytes(bAryData);
		}

		public void RAWWriteStrASCToChar(string sSnd)
		{
			byte[] bAryData = new byte[sSnd.Length];

			for (int i = 0 ; i < sSnd.Length ; ++i)
			{
				bAryData[i] = (byte)(sSnd[i] & (char)0x00ff);
			}

			// Writes the converted bytes with no framing or check code.
			m_SerialPort.Write(bAryData, 0, bAryData.Length);
		}

		public void FrameWriteStrCharToChar(string sSnd)
		{
			byte[] bAryData = new byte[sSnd.Length];

			for (int i = 0 ; i < sSnd.Length ; ++i)
			{
				int itmp = (int)sSnd[i];
		
				// The cast to byte truncates the same way as the mask, in the default unchecked
				// context.
				bAryData[i] = (byte)itmp;
			}
			FrameWriteBytes(bAryData);
		}

		public void RAWWriteStrCharToChar(string sSnd)
		{
			byte[] bAryData = new byte[sSnd.Length];

			for (int i = 0 ; i < sSnd.Length ; ++i)
			{
				int itmp = (int)sSnd[i];
		
				bAryData[i] = (byte)itmp;
			}

			m_SerialPort.Write(bAryData, 0, bAryData.Length);
		}

		public void FrameWriteStrCharToASC(string sSnd)
		{
			byte[] bAryData = new byte[sSnd.Length];

			for (int i = 0 ; i < sSnd.Length ; ++i)
			{
				// Convert.ToByte throws OverflowException for any char above 0xFF instead of
				// truncating it.
				bAryData[i] = Convert.ToByte(sSnd[i]);
			}
			FrameWriteBytes(bAryData);
		}

		public void RAWWriteStrCharToASC(string sSnd)
		{
			byte[] bAryData = new byte[sSnd.Length];

			for (int i = 0 ; i < sSnd.Length ; ++i)
			{
				bAryData[i] = Convert.ToByte(sSnd[i]);
			}

			m_SerialPort.Write(bAryData, 0, bAryData.Length);
		}

		public void StartRead()
		{
			// Empties the receive buffer, marks reading as started (read back by IsReadStart) and
			// records the start time.
			m_SerialFrameBuffer.Clear();
			m_DC_FrameReceiveStart = true;
			m_dtStartTime = DateTime.Now;
		}

		public void StartRead(BaudRate BaudRate, PortNumber PortNo)
		{
			if (m_IsOpen == true)
			{
				m_SerialPort.Close();
			}

			m_SerialPort.PortName = PortNo.ToString();
			m_PortNo = PortNo;

			// The BaudRate member's underlying value is used as the numeric rate.
			m_SerialPort.BaudRate = (int)Enum.Parse(typeof(BaudRate), BaudRate.ToString(), false);
			m_Buad_Rate = BaudRate;

			// Close leaves the port shut and this method does not open it, so m_IsOpen is false
			// here if the port was open before.
			m_IsOpen = m_SerialPort.IsOpen;

			m_SerialFrameBuffer.Clear();
			m_DC_FrameReceiveStart = true;
			m_dtStartTime = DateTime.Now;
		}

		public void ReceiveFrameBufferAllClear()
		{
			m_SerialFrameBuffer.Clear();
		}

		public void StartReadNoneFrame()
		{
			m_SerialFrameBuffer.Clear();
			m_DC_FrameReceiveStart = true;
			m_dtStartTime = DateTime.Now;

			// Unlike StartRead, this also sets the tmrReceiveFrame interval to 5 and sets
			// m_NoneFrame.
			tmrReceiveFrame.Interval = 5;

			m_NoneFrame = true;

		}

		public void StartReadNoneFrame(BaudRate BaudRate, PortNumber PortNo)
		{
			if (m_IsOpen == true)
			{
				m_SerialPort.Close();
			}

			m_SerialPort.PortName = PortNo.ToString();
			m_PortNo = PortNo;

			m_SerialPort.BaudRate = (int)Enum.Parse(typeof(BaudRate), BaudRate.ToString(), false);
			m_Buad_Rate = BaudRate;

			m_IsOpen = m_SerialPort.IsOpen;

			m_SerialFrameBuffer.Clear();
			m_DC_FrameReceiveStart = true;
			m_dtStartTime = DateTime.Now;

			tmrReceiveFrame.Interval = 5;

			m_NoneFrame = true;

		}
	}
}
