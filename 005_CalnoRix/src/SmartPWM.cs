/*
 * Controls two output channels through native calls. Each channel has its own clock divider,
 * counter, polarity and duty rate, and both channels share one prescaler and one dead-time
 * setting. Each property setter stores its value in a field and, when the driver loaded in the
 * constructor reported Success, passes it straight to the matching native function; getters only
 * return the stored field. SetCarryFrequency1 and SetCarryFrequency2 update prescaler, divider and
 * counter together in one native call. The constructor's defaults stay in fields until set again,
 * and disposal or finalisation calls the native restore.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NativeDriverLoader = Hardware.NativeDriverLoader;
using DriverStatus = Hardware.NativeDriverLoader.DriverStatus;

namespace CalnoRix
{
	public class SmartPWM : System.ComponentModel.Component
	{
		/// <summary>
		/// These numeric values are what the native divider calls receive through Convert.ToByte;
		/// for example, DIVIDE8 sends 3.
		/// </summary>
		public enum CLOCKDIVIDER: byte
		{
			DIVIDE1 = 0,
			DIVIDE2 = 1, 
			DIVIDE4 = 2, 
			DIVIDE8 = 3, 
			DIVIDE16 = 4, 
		}
		/// <summary>
		/// HIGHACTIVE is the enum default, so both polarity fields start there without being
		/// assigned.
		/// </summary>
		public enum POLARITY: byte
		{
			HIGHACTIVE = 0,
			LOWACTIVE = 1,
		}	        
#region Dll Function Import

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMPrescaler")]
		private extern static void SetPWMPrescaler (byte paramBYTE);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMClkDivider1")]
		private extern static void SetPWMClkDivider1 (byte paramBYTE);

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMClkDivider2")]
		private extern static void SetPWMClkDivider2 (byte paramBYTE);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMCounter1")]
		private extern static void SetPWMCounter1 (uint iCounter);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMCounter2")]
		private extern static void SetPWMCounter2 (uint iCounter);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMDeadTime")]
		private extern static void SetPWMDeadTime (byte bytDeadTime);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMPolarity1")]
		private extern static void SetPWMPolarity1 (bool bitPolarity);

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMPolarity2")]
		private extern static void SetPWMPolarity2 (bool bitPolarity);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMCarryFreq1")]
		private extern static void SetPWMCarryFreq1 (byte paramBYTE,byte paramBYTE1,uint paramUINT);

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMCarryFreq2")]
		private extern static void SetPWMCarryFreq2 (byte paramBYTE,byte paramBYTE1,uint paramUINT);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMDutyRate1")]
		private extern static void SetPWMDutyRate1 (double paramFLOAT);

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPWMDutyRate2")]
		private extern static void SetPWMDutyRate2 (double paramFLOAT);
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Start_PWM1")]
		private extern static void Start_PWM1 ();

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Start_PWM2")]
		private extern static void Start_PWM2 ();
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Stop_PWM1")]
		private extern static void Stop_PWM1 ();

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Stop_PWM2")]
		private extern static void Stop_PWM2 ();
		
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="PWMRestore")]
		private extern static void PWMRestore ();

#endregion
		
		public SmartPWM() 
		{
			// None of these defaults are sent to the native side here. A new instance reports
			// them, while the hardware keeps its own state until a setter or SetCarryFrequency
			// call runs.
			b_PreScaler = 33;
			m_ClockDivider1 = CLOCKDIVIDER.DIVIDE2;
			m_ClockDivider2 = CLOCKDIVIDER.DIVIDE2;

			noCounter1=100;
			noCounter2=100;
		
			m_DutyRate1 = 50;
			m_DutyRate2 = 50;

			InitializeComponent();
            // If extraction throws, the exception is dropped and j_IDKey keeps its default; every
            // native call below runs only when it equals Success.
            try
            {
                j_IDKey = NativeDriverLoader.ExtractPowerDriver(); 
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}


		// property PreScaler
		public byte PreScaler
		{
			get
			{
				return b_PreScaler;
			}
			set
			{
				// One prescaler field backs both channels, so either SetCarryFrequency call also
				// overwrites this value.
				b_PreScaler = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMPrescaler(b_PreScaler);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		
		// property ClockDivider1 
		public CLOCKDIVIDER ClockDivider1 
		{
			get
			{
				return m_ClockDivider1;
			}
			set
			{
				// The field is updated before the native call, so it keeps the new value even if
				// that call throws.
				m_ClockDivider1 = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMClkDivider1(Convert.ToByte(m_ClockDivider1));
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		
		// property ClockDivider2 
		public CLOCKDIVIDER ClockDivider2 
		{
			get
			{
				return m_ClockDivider2;
			}
			set
			{
				m_ClockDivider2 = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMClkDivider2(Convert.ToByte(m_ClockDivider2));
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}

		// PWMCounter1
		public uint PWMCounter1
		{
			get
			{
				return noCounter1;
			}
			set
			{
				noCounter1 = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMCounter1(noCounter1);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		
		// PWMCounter2
		public uint PWMCounter2
		{
			get
			{
				return noCounter2;
			}
			set
			{
				noCounter2 = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMCounter2(noCounter2);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		
		public byte DeadTime
		{
			get
			{
				return b_DeadTime;
			}
			set
			{
				// Dead time has no per-channel variant; the field starts at 0 and nothing is sent
				// until this setter runs.
				b_DeadTime = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMDeadTime(b_DeadTime);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		
		// Polarity1
		public POLARITY Polarity1 
		{
			get
			{
				return m_Polarity1;
			}
			set
			{
				m_Polarity1 = value;
                try
                {
				// HIGHACTIVE sends false and LOWACTIVE sends true; any other value cast into the
				// enum also sends true.
				if (m_Polarity1 == POLARITY.HIGHACTIVE)
				{
					if (j_IDKey == DriverStatus.Success)
						SetPWMPolarity1(false);
				}
				else
				{
					if (j_IDKey == DriverStatus.Success)
						SetPWMPolarity1(true);
				}
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}

		// Polarity2
		public POLARITY Polarity2 
		{
			get
			{
				return m_Polarity2;
			}
			set
			{
				m_Polarity2 = value;
                try
                {
				// Same mapping as Polarity1, applied to the second channel.
				if (m_Polarity2 == POLARITY.HIGHACTIVE)
				{
					if (j_IDKey == DriverStatus.Success)
						SetPWMPolarity2(false);
				}	
				else
				{
					if (j_IDKey == DriverStatus.Success)
						SetPWMPolarity2(true);
				}
			    }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }		    
			}
		}
		
		// DutyRate1
		public double DutyRate1 
		{
			get
			{
				return m_DutyRate1;
			}
			set
			{
				// The double is passed to the native call unchanged, with no range check here; the
				// field starts at 50.
				m_DutyRate1 = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMDutyRate1(m_DutyRate1);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		// DutyRate2 
		public double DutyRate2 
		{
			get
			{
				return m_DutyRate2;
			}
			set
			{
				m_DutyRate2 = value;
                try
                {
				if (j_IDKey == DriverStatus.Success)
					SetPWMDutyRate2(m_DutyRate2);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		// method Rate
		public void SetCarryFrequency1(CLOCKDIVIDER ClkDiv, byte btPrescaler, uint uiCounter)
		{
            try
            {
			b_PreScaler = btPrescaler;
			m_ClockDivider1 = ClkDiv;
			noCounter1=uiCounter;
			if (j_IDKey == DriverStatus.Success)
				SetPWMCarryFreq1(b_PreScaler, Convert.ToByte(m_ClockDivider1), noCounter1);
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
		// method Rate2
		public void SetCarryFrequency2(CLOCKDIVIDER ClkDiv, byte btPrescaler, uint uiCounter)
		{
            try
            {
			b_PreScaler = btPrescaler;
			m_ClockDivider2 = ClkDiv;
            noCounter2 = uiCounter;
			if (j_IDKey == DriverStatus.Success)
				SetPWMCarryFreq2(b_PreScaler, Convert.ToByte(m_ClockDivider2), noCounter2);
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
		// method StartPWM1
		public void StartPWM1()
		{
            try
            {
			if (j_IDKey == DriverStatus.Success)
				Start_PWM1();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
		// method StartPWM2 
		public void StartPWM2()
		{
            try
            {
			if (j_IDKey == DriverStatus.Success)
				Start_PWM2();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
		// method StopPWM1
		public void StopPWM1()
		{
            try
            {
			if (j_IDKey == DriverStatus.Success)
				Stop_PWM1();	
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }	
		}
		// method StopPWM2 
		public void StopPWM2()
		{
            try
            {
			if (j_IDKey == DriverStatus.Success)
				Stop_PWM2();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}

		/// <summary>
		/// Dispose calls this method as well, and the finalizer calls PWMRestore.
		/// </summary>
		public void ReleasePWM()
		{
            try
            {
			if (j_IDKey == DriverStatus.Success)
				PWMRestore();
            }	
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
		/// <summary>
		/// Component.Dispose() calls GC.SuppressFinalize, so this runs, on the finalizer thread,
		/// only for instances that were never disposed, and the restore is not repeated after
		/// Dispose.
		/// </summary>
		~SmartPWM() 
		{
            try
            {
			if (j_IDKey == DriverStatus.Success)
				PWMRestore();	
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
        /// <summary>
        /// Assigned only in the constructor, so a failed driver load turns off every native call
        /// for the life of the instance.
        /// </summary>
        private DriverStatus j_IDKey;
		
		private byte b_PreScaler;
		private CLOCKDIVIDER m_ClockDivider1;
		private CLOCKDIVIDER m_ClockDivider2;
		/// <summary>
		/// Both counters start at 100 and are replaced by the PWMCounter setters and by the
		/// SetCarryFrequency calls.
		/// </summary>
		private uint noCounter1;
		private uint noCounter2;
		private byte b_DeadTime;
		
		private POLARITY m_Polarity1; 
		private POLARITY m_Polarity2;
		
		private double m_DutyRate1; 
		private double m_DutyRate2;
		
		#region Component 設計器產生的程式碼
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// ReleasePWM runs only on explicit disposal; the finalizer path makes its own
				// PWMRestore call.
				ReleasePWM();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
				
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
