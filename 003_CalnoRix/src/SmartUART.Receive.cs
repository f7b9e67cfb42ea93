/*
 * Gathers serial bytes on a 10 ms form timer, cuts the first complete frame out of a shared buffer
 * and, if its check byte matches, hands it to the receive-completion handler. Each tick reads
 * every waiting byte under m_DC_SerialLock. FrameLength then finds where the frame ends, by a
 * silence gap, a leading byte count or STX/ETX markers, and IsCheckCodeValid recomputes the sum or
 * XOR. A good frame clears the receiving flag, so later ticks do nothing until reading is started
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace CalnoRix
{
	public partial class SmartUART
	{
		/// <summary>
		/// 受信中フラグ (StartRead で立ち、フレーム受信完了で落ちる)
		/// </summary>
		private bool m_DC_FrameReceiveStart;
		private object m_DC_SerialLock;
		private List<byte> m_SerialFrameBuffer;
		/// <summary>
		/// 最後にバイトを受信した時刻 (フレームなし受信の区切り判定用)
		/// </summary>
		private DateTime m_dtStartTime;
		private bool m_NoneFrame;

		private IContainer components;
		private System.Windows.Forms.Timer tmrReceiveFrame;

		public SmartUART()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.tmrReceiveFrame = new System.Windows.Forms.Timer(this.components);
			this.tmrReceiveFrame.Interval = 10;
			this.tmrReceiveFrame.Tick += new EventHandler(this.tmrReceiveFrame_Tick);
			this.tmrReceiveFrame.Enabled = true;

			m_DC_SerialLock = new object();
			m_SerialFrameBuffer = new List<byte>();
		}

		/// <summary>
		/// 受信タイマー: ポートにあるバイトをバッファへ取り込み、フレームが揃えば
		/// EvtReceiveFrameCompletion を発行する (sender は受信フレームのバイト配列)。
		/// </summary>
		private void tmrReceiveFrame_Tick(object sender, EventArgs e)
		{
			if (m_DC_FrameReceiveStart == false || m_SerialPort == null || m_SerialPort.IsOpen == false)
			{
				return;
			}

			byte[] frame = null;

			lock (m_DC_SerialLock)
			{
				int iCount = m_SerialPort.BytesToRead;
				if (iCount > 0)
				{
					byte[] byteRead = new byte[iCount];
					// Read can return fewer bytes than asked for, so only the returned count is
					// copied into the buffer.
					iCount = m_SerialPort.Read(byteRead, 0, iCount);
					for (int i = 0; i < iCount; i++)
					{
						m_SerialFrameBuffer.Add(byteRead[i]);
					}
					m_dtStartTime = DateTime.Now;
				}

				// A limit of 0 or less means no limit. On overflow the whole buffer, partial frame
				// included, is dropped and no event is raised.
				if (m_FrameBufferSize > 0 && m_SerialFrameBuffer.Count > m_FrameBufferSize)
				{
					// バッファあふれ
					m_ErrorOccured = true;
					m_SerialFrameBuffer.Clear();
					return;
				}

				int iFrameLength = FrameLength();
				if (iFrameLength == 0)
				{
					return;
				}

				frame = m_SerialFrameBuffer.GetRange(0, iFrameLength).ToArray();
				m_SerialFrameBuffer.RemoveRange(0, iFrameLength);

				// A bad frame is still removed but not delivered, and the flag stays set so the
				// bytes that follow are still read.
				m_ErrorOccured = !IsCheckCodeValid(frame);
				if (m_ErrorOccured == false)
				{
					m_DC_FrameReceiveStart = false;
				}
			}

			if (m_ErrorOccured == false && m_EvtReceiveFrameCompletion != null)
			{
				// Raised after the lock is released, with the frame array as sender.
				m_EvtReceiveFrameCompletion(frame, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 受信バッファ先頭のフレーム長。まだ揃っていなければ 0。
		/// </summary>
		private int FrameLength()
		{
			int iCount = m_SerialFrameBuffer.Count;
			if (iCount == 0)
			{
				return 0;
			}

			if (m_NoneFrame == true || m_FrameSeparationType == FrameSeparationKind.None)
			{
				// 区切りなし: 受信間隔が途切れたところまでを 1 フレームとする
				return (DateTime.Now - m_dtStartTime).TotalMilliseconds >= tmrReceiveFrame.Interval ? iCount : 0;
			}

			switch (m_FrameSeparationType)
			{
				case FrameSeparationKind.Byte_Count_ErrCode_Front:
				case FrameSeparationKind.Byte_Count_ErrCode_Tail:
				case FrameSeparationKind.Byte_Count_ErrCode_None:
					// 先頭がデータのバイト数、その後にデータとチェックコード
					int iLength = 1 + m_SerialFrameBuffer[0];
					if (m_ErrorCheckMode != ErrorCheckKind.None && m_FrameSeparationType != FrameSeparationKind.Byte_Count_ErrCode_None)
					{
						iLength++;
					}
					return iCount >= iLength ? iLength : 0;

				default:
					// STX で始まり ETX (Special_Symbol_2 は ETXCodes の並び) で終わる
					int iStart = m_SerialFrameBuffer.IndexOf(m_STXCode);
					// Without an STX everything is discarded. Otherwise the bytes before it are
					// dropped, so the frame starts at index 0.
					if (iStart < 0)
					{
						m_SerialFrameBuffer.Clear();
						return 0;
					}
					m_SerialFrameBuffer.RemoveRange(0, iStart);

					byte[] etx = (m_FrameSeparationType == FrameSeparationKind.Special_Symbol_2 && m_ETXCodes != null) ? m_ETXCodes : new byte[] { m_ETXCode };
					// The search starts at 1 so the STX itself is not taken as the end. With STX
					// at 0, an ETX at index 4 gives length 5.
					for (int iEnd = 1; iEnd + etx.Length <= m_SerialFrameBuffer.Count; iEnd++)
					{
						int i = 0;
						while (i < etx.Length && m_SerialFrameBuffer[iEnd + i] == etx[i])
						{
							i++;
						}
						if (i == etx.Length)
						{
							return iEnd + etx.Length;
						}
					}
					return 0;
			}
		}

		/// <summary>
		/// チェックコードの確認 (フレームなし受信は確認しない)。チェックコードの位置は ErrorCode_Location とオフセットで決まり、
		/// それより前のバイトが計算対象となる。
		/// </summary>
		private bool IsCheckCodeValid(byte[] frame)
		{
			if (m_NoneFrame == true || m_ErrorCheckMode == ErrorCheckKind.None || m_FrameSeparationType == FrameSeparationKind.Byte_Count_ErrCode_None)
			{
				return true;
			}

			int iPos = (m_ErrorCode_Location == ErrorCodeLocation.Head) ? m_HeadErrorCodeOffset : frame.Length - 1 - m_TailErrorCodeOffset;
			if (iPos < 0 || iPos >= frame.Length)
			{
				return false;
			}

			byte check = 0;
			for (int i = 0; i < iPos; i++)
			{
				// The sum runs over every byte before the check byte, count byte included, and
				// wraps at 256. For the frame above with tail offset 0, 05+48+45+4C+4C+4F is 377,
				// stored as 0x79.
				check = (m_ErrorCheckMode == ErrorCheckKind.XOR_8Bit) ? (byte)(check ^ frame[i]) : (byte)(check + frame[i]);
			}
			if (m_ErrorCheckMode == ErrorCheckKind.Cust_SumMod2_8Bit)
			{
				// Cust_SumMod2_8Bit keeps only the lowest bit of the sum, so its check byte is 0
				// or 1.
				check = (byte)(check & 0x01);
			}

			return frame[iPos] == check;
		}
	}
}
