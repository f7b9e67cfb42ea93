/*
 * Wraps battery and external-power functions exported by a native DLL as a component. Each
 * constructor calls ExtractPowerDriver and keeps its status in eFileResult. The voltage and
 * percent getters call native code only when that status is CALNORIX_ANSIAPI, and return 0
 * otherwise. The limit and offset properties store their value in a field and push it to the
 * native side on every set, ignoring any exception from the call.
 */
using System;
using System.Runtime.InteropServices;
using Hardware;

namespace CalnoRix
{
	public class SmartBattery : System.ComponentModel.Component
	{
		public SmartBattery()
		{
			// Starts as the failure status, so the native getters stay disabled if
			// ExtractPowerDriver throws.
			eFileResult = NativeDriverLoader.DriverStatus.CALNORIX_API_ERROR;
			InitializeComponent();

			// These defaults are only stored here. They reach the native DLL only when a property
			// setter is used later.
			dMaxVoltage = 8.3;
			dMinVoltage = 6.3;
			dOffsetVoltage = 0.35;

			try
			{
				eFileResult = NativeDriverLoader.ExtractPowerDriver();
			}
			catch ( Exception except )
			{
				except.ToString();
			}
		}

		/// <summary>
		/// Same as the parameterless constructor, but first registers this component with the given
		/// container.
		/// </summary>
		public SmartBattery( System.ComponentModel.IContainer container )
		{
			eFileResult = NativeDriverLoader.DriverStatus.CALNORIX_API_ERROR;
			container.Add( this );
			InitializeComponent();

			dMaxVoltage = 8.3;
			dMinVoltage = 6.3;
			dOffsetVoltage = 0.35;

			try
			{
				eFileResult = NativeDriverLoader.ExtractPowerDriver();
			}
			catch ( Exception except )
			{
				except.ToString();
			}
		}
		//-------------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private System.ComponentModel.IContainer components;
		private NativeDriverLoader.DriverStatus eFileResult;
		private double dMaxVoltage;
		private double dMinVoltage;
		private double dOffsetVoltage;

		[DllImport("\\Windows\\IEC667HWCON.dll")]
		private static extern void SetBatteryVoltageLimit( double doubleMaxValue, double doubleMinValue );
		[DllImport("\\Windows\\IEC667HWCON.dll")]
		private static extern void SetExtDCPowerInOffsetVoltage( double doubleOffsetValue );

		[DllImport("\\Windows\\IEC667HWCON.dll", EntryPoint = "IsExtDCPowerIN")]
		private static extern bool NativeIsExtDCPowerIN();
		[DllImport("\\Windows\\IEC667HWCON.dll")]
		private static extern void GetBatteryVoltage1( ref double doubleVoltage );
		[DllImport("\\Windows\\IEC667HWCON.dll", EntryPoint = "GetBatteryPercent")]
		private static extern int NativeGetBatteryPercent();
		[DllImport("\\Windows\\IEC667HWCON.dll", EntryPoint = "PowerOFF")]
		private static extern void NativePowerOFF();

		/// <summary>
		/// The setter sends both limits together, so changing one limit resends the other limit's
		/// current field value. If the native call throws, the new value stays in the field even
		/// though the device may not have it.
		/// </summary>
		public double MaxVoltage
		{
			set
			{
				dMaxVoltage = value;
				try
				{
					SetBatteryVoltageLimit( MaxVoltage, MinVoltage );
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return dMaxVoltage;
			}
		}

		/// <summary>
		/// Works like MaxVoltage. For example, setting 6.0 calls SetBatteryVoltageLimit(8.3, 6.0)
		/// when MaxVoltage is still at its default.
		/// </summary>
		public double MinVoltage
		{
			set
			{
				dMinVoltage = value;
				try
				{
					SetBatteryVoltageLimit( MaxVoltage, MinVoltage );
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return dMinVoltage;
			}
		}

		/// <summary>
		/// Not checked against eFileResult, so it calls the DLL even when driver extraction failed.
		/// Any exception is swallowed.
		/// </summary>
		public double OffsetVoltage
		{
			set
			{
				dOffsetVoltage = value;
				try
				{
					SetExtDCPowerInOffsetVoltage( dOffsetVoltage );
				}
				catch ( Exception except )
				{
					except.ToString();
					return;
				}
			}
			get
			{
				return dOffsetVoltage;
			}
		}

		//-------------------------------------------------------------------

		public bool IsExtDCPowerIN()
		{
			return NativeIsExtDCPowerIN();
		}

		/// <summary>
		/// Calls the native DLL directly with no status check.
		/// </summary>
		public void PowerOFF()
		{
			NativePowerOFF();
		}

		/// <summary>
		/// Returns 0 when the driver status is not CALNORIX_ANSIAPI, so 0 can mean no reading as
		/// well as a real value.
		/// </summary>
		public double GetBatteryVoltage()
		{
			double BatteryVoltage = 0;
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
			{
				GetBatteryVoltage1( ref BatteryVoltage );
				return BatteryVoltage;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Like GetBatteryVoltage, returns 0 when the driver status is not CALNORIX_ANSIAPI.
		/// </summary>
		public int GetBatteryPercent()
		{
			if( eFileResult == NativeDriverLoader.DriverStatus.CALNORIX_ANSIAPI )
				return NativeGetBatteryPercent();
			else
				return 0;
		}
	}
}
