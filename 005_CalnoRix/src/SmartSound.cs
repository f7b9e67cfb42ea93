/*
 * Controls playback of one file through native calls: a file-path property, volume get and set,
 * play, stop, pause and a playing query. The constructor loads the native driver and records its
 * status, and every native call is skipped when that status is not Success. Volume is read from
 * the native side on each get, so the step methods work from the current level and clamp the
 * result to 0 through 0xffff.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NativeDriverLoader = Hardware.NativeDriverLoader;
using DriverStatus = Hardware.NativeDriverLoader.DriverStatus;

namespace CalnoRix
{
	public class SmartSound : Component
	{
		public SmartSound()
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
			// These defaults stay in the fields; nothing reaches the native side until
			// PlayFilePath or Volume is set.
			j_PlayFilePath="";
			noVolume=0x7fff;
			uiUpDownVolumeStep=2500;
		}

		~SmartSound()
		{
		}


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

		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetPlayFilePath")]
		private	extern static void SetPlayFilePath (string sPath);
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="GetVolume")]
		private	extern static uint GetVolume();
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="SetVolume")]
		private	extern static void SetVolume(ulong uiVolume);
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Play_Sound")]
		private	extern static bool Play_Sound();
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Stop_Sound")]
		private	extern static bool Stop_Sound();
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Pause_Sound")]
		private	extern static void Pause_Sound();
		[DllImport(@"\Windows\IEC667HWCON.dll", EntryPoint="Is_Play")]
		private	extern static bool Is_Play();
		private DriverStatus IDKey;
		private string j_PlayFilePath;
		private ulong noVolume;
		private uint uiUpDownVolumeStep;

		public string PlayFilePath
		{
			get
			{
				return j_PlayFilePath;
			}
			set
			{
				j_PlayFilePath = value;
                try
                {
				if (IDKey == DriverStatus.Success)
					SetPlayFilePath(j_PlayFilePath);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		public uint UpDownVolumeStep
		{
			get
			{
				return uiUpDownVolumeStep;
			}
			set
			{
				// A step above 0xffff is dropped without error, and the previous step is kept.
				if (value > 0xffff) return;
				uiUpDownVolumeStep = value;
			}
		}
		
		public ulong Volume
		{
			get
			{
				// Each read calls GetVolume and caches the result; if that throws, the last cached
				// or set value is returned instead.
				if (IDKey == DriverStatus.Success)
				{
					try{   noVolume = GetVolume();}
					catch(Exception){}
				}
				return noVolume;
			}
			set
			{
				// Values above 0xffff are ignored silently, leaving both the stored and the native
				// volume unchanged.
				if (value > 0xffff) return;
				noVolume = value;
                try
                {
				if (IDKey == DriverStatus.Success)
					SetVolume(noVolume);
                }
                catch (Exception Ex)
                {
                    string Exstring = Ex.ToString();
                }
			}
		}
		// method Play 
		public bool Play()
		{
			// Unlike the other wrappers here, this one passes exceptions from the native call on
			// to the caller.
			if (IDKey == DriverStatus.Success)
				return Play_Sound(); 
			else
				return false;
		}
		// method Stop
		public bool Stop()
		{
            // Returns false both when the driver is not loaded and when the native call throws.
            try
            {
            if (IDKey == DriverStatus.Success)
				return Stop_Sound();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
                return false;
            }
			return false;
		}

		// method Pause
		public void Pause()
		{
            try
            {
			if (IDKey == DriverStatus.Success)
				Pause_Sound();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
		}
		
		// 提高音量
		public void UpStepVolume()
		{
			// Volume is read once for the test and again by +=, so two native reads happen. For
			// example, 64000 plus a step of 2500 is 66500, which is above 0xffff, so the volume is
			// clamped to 65535; 30000 becomes 32500.
			if (Volume + uiUpDownVolumeStep > 0xffff) 
			{
				Volume = 0xffff;
				return;
			}
			else
			{	
				Volume += uiUpDownVolumeStep;
			}
		}
		// 降低音量
		public void DownStepVolume()
		{
			// This check keeps the unsigned subtraction from wrapping: at 1000 with a step of 2500
			// the volume becomes 0, and at 10000 it becomes 7500.
			if (Volume < uiUpDownVolumeStep)
			{
				Volume = 0;
				return;
			}
			else
			{
				Volume -= uiUpDownVolumeStep;
			}
		}
		/// <summary>
		/// A false result can mean not playing, driver not loaded, or a native call that threw.
		/// </summary>
		public bool IsPlay()
		{
            try
            {
			if (IDKey == DriverStatus.Success)
				return Is_Play();
            }
            catch (Exception Ex)
            {
                string Exstring = Ex.ToString();
            }
			return false;
		}
	}
}
