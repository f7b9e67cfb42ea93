/*
 * Drives a two-channel output by sending three bytes per write through a SmartIIC instance: the
 * selected channel's enum value, then the high byte and then the low byte of the data. The
 * constructors create the SmartIIC, load the native driver, initialise the bus and then replace
 * its wait interval, leaving channel 1 selected. The selected channel is shared state, so the
 * two-argument overload changes it for every later single-argument call.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using NativeDriverLoader = Hardware.NativeDriverLoader;
using DriverStatus = Hardware.NativeDriverLoader.DriverStatus;

namespace CalnoRix
{
	public class SmartDAC : Component
	{
		public enum DACOUTCHANNEL:int
		{
			DAC_CHANNEL1=0x98,
			DAC_CHANNEL2=0x9A,
		}

		public SmartDAC()
		{
			InitializeComponent();
            // If driver extraction throws, the exception is dropped and IDKey keeps its default;
            // DAC_OutPut sends nothing unless IDKey equals Success.
            try
            {
                IDKey = NativeDriverLoader.ExtractPowerDriver();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }

			// Initial sets its own wait timeout, and the 0xffff assignment below replaces it, so
			// this order decides the final value.
			iicS.Initial();
            try
            {
			iicS.ACKWaitInterval = 0xffff;
			iicS.Speed = 0;
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
			DAC_Channel = DACOUTCHANNEL.DAC_CHANNEL1;
		}
	
		/// <summary>
		/// Registers with the container first, then runs the same setup sequence as the
		/// parameterless constructor.
		/// </summary>
		public SmartDAC(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
            try
            {
                IDKey = NativeDriverLoader.ExtractPowerDriver();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
			iicS.Initial();
            try
            {
			iicS.ACKWaitInterval = 0xffff;
			iicS.Speed = 0;
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
			DAC_Channel = DACOUTCHANNEL.DAC_CHANNEL1; 
		}
        private DriverStatus IDKey;
		private DACOUTCHANNEL DAC_Channel;
		
		// property ChannelSelect
		public DACOUTCHANNEL ChannelSelect 
		{
			get
			{
				return DAC_Channel;
			}
			set
			{
				DAC_Channel = value;
			}
		}
		
        #region DAC
        /// <summary>
        /// 送2D的DA資料
        /// </summary>
        /// <param name="iOutData">0~65535,0-Vref</param>
        public void DAC_OutPut(int iOutData)
        {
            // Sleep(0) gives up the rest of the current time slice to other ready threads before
            // the transfer starts.
            System.Threading.Thread.Sleep(0);
            if (IDKey == DriverStatus.Success)
            {
                // Convert.ToByte yields the enum's numeric value; a value outside 0 to 255 cast
                // into the enum would throw OverflowException here.
                byte bAddress = Convert.ToByte(DAC_Channel);
                // Only the low 16 bits are sent: 0x1234 gives 0x12 then 0x34, 0x12345 gives 0x23
                // and 0x45, and -1 gives 0xFF twice.
                byte FirData = (byte)((iOutData & 0xff00) >> 8);
                byte SecData = (byte)(iOutData & 0x00ff);

                // The Write_Byte results are ignored, so the stop signal is sent even if a byte
                // write returns false.
                iicS.Start_Signal();
                iicS.Write_Byte(bAddress);
                iicS.Write_Byte(FirData);
                iicS.Write_Byte(SecData);
                iicS.Stop_Signal();
            }
        }
        /// <summary>
        /// 送2D的DA資料
        /// </summary>
        /// <param name="outSelectCh">所選擇的通道</param>
        /// <param name="iOutData">0~65535,0-Vref</param>
        public void DAC_OutPut(DACOUTCHANNEL outSelectCh, int iOutData)
        {
            // The channel stays selected after this call returns.
            DAC_Channel = outSelectCh;
            DAC_OutPut(iOutData);
        }
        /// <summary>
        /// 送2D的DA資料-通道1&amp;2
        /// </summary>
        /// <param name="iOutData_Ch1"> 0~65535,0-Vref</param>
        /// <param name="iOutData_Ch2"> 0~65535,0-Vref</param>
        public void DAC_OutPut(int iOutData_Ch1, int iOutData_Ch2)
        {
            // Channel 2 is left selected afterwards.
            DAC_OutPut(DACOUTCHANNEL.DAC_CHANNEL1, iOutData_Ch1);
            DAC_OutPut(DACOUTCHANNEL.DAC_CHANNEL2, iOutData_Ch2);
        }

        #endregion

		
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
		
		SmartIIC iicS;
		/// <summary>
		/// The SmartIIC constructor has already loaded the driver, so these zero assignments can
		/// reach the native side before Initial calls Init.
		/// </summary>
		private void InitializeComponent()
		{
			iicS = new SmartIIC();
			iicS.ACKWaitInterval = 0;  // Default = 0
			iicS.Speed = 0;            // Default = 0
		}
	}
}
