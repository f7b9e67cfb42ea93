/*
 * Wraps a native bus driver behind start, stop, byte-write and byte-read calls, plus an
 * acknowledge wait interval and a speed setting. The constructor loads the native driver and
 * records its status. Every later native call is skipped when that status is not Success, and the
 * wrappers then return 0, false or nothing. Initial calls the native Init and pushes a default
 * timeout and speed. The two properties cache their value and pass it on at once when the driver
 * is loaded.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NativeDriverLoader = Hardware.NativeDriverLoader;
using DriverStatus = Hardware.NativeDriverLoader.DriverStatus;

namespace CalnoRix
{
	public class SmartIIC : Component
	{
		public enum ACKSIG: byte
		{
			NOACK=0,
			ACK=1
		}
		

		/// <summary>
		/// Every entry point comes from one native library loaded by path on first use; a missing
		/// library or entry point shows up as an exception at the call site.
		/// </summary>
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Init")]
		private	extern static void Init();

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetACKWaitTimeOut")]
		private	extern static void SetACKWaitTimeOut (ulong uiAckWaitTime);

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetSpeed")]
		private	extern static void SetSpeed (long iSpeed);

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="StartSignal")]
		private extern static void StartSignal();

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="StopSignal")]
		private extern static void StopSignal();

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="ReadByte")]
		private extern static byte ReadByte(bool SIG);

		// write a byte to the bus
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="WriteByte")]
		private extern static bool WriteByte(byte uchData);

		#region Component 設計器產生的程式碼
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}
		#endregion
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		private DriverStatus IDKey;
		private ulong		uiAckWaitTime;
		private long 		iSpeed;
		public SmartIIC()
		{
			// 此行由 Windows.Forms Component 設計工具所需。
			InitializeComponent();
			
            try
            {
                IDKey = NativeDriverLoader.ExtractPowerDriver();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}

		// set ack wait time 
		public void Initial()
		{
			if (IDKey == DriverStatus.Success)
			{	
                try
                {
				Init();
				// These defaults are stored in the backing fields, so the property getters report
				// them after Initial.
				uiAckWaitTime=0xfffffff;
				iSpeed=0;
				// set ACK wait Timeout
				SetACKWaitTimeOut(uiAckWaitTime);
				// set speed
				SetSpeed(iSpeed);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}

		public ulong ACKWaitInterval
		{
			get
			{
				// ACKWaitInterval
				return uiAckWaitTime;
			}
			set
			{
				// The value is cached even when the driver is not loaded, so the getter returns
				// the last requested value, not one read back from the hardware.
				uiAckWaitTime = value;
                try
                {
				if (IDKey == DriverStatus.Success)					
					SetACKWaitTimeOut(uiAckWaitTime);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		public long Speed
		{
			get
			{
				// iSpeed
				return iSpeed;
			}
			set
			{
				iSpeed = value;
                try
                {
				if (IDKey == DriverStatus.Success)
					SetSpeed(iSpeed);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		/// <summary>
		/// ACK maps to true, and NOACK or any other cast value maps to false. When the driver is
		/// not loaded this returns 0, which cannot be told apart from a genuine zero byte.
		/// </summary>
		public byte Read_Byte(ACKSIG eACK)
		{
			if (IDKey == DriverStatus.Success)
			{
				if (eACK == ACKSIG.ACK)
					return ReadByte(true);
				else
					return ReadByte(false);
			}
			else
				return 0;
		}

		public bool Write_Byte(byte uchData)
		{
			if (IDKey == DriverStatus.Success)
				return WriteByte(uchData);
			else
				return false;
		}

		public void Stop_Signal()
		{
			if (IDKey == DriverStatus.Success) StopSignal();
		}

		public void Start_Signal()
		{
			if (IDKey == DriverStatus.Success) StartSignal();
		}
	}
}
