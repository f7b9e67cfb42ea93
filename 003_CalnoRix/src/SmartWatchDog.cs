/*
 * Exposes watchdog settings and control as a component. Its setters and methods only forward to
 * ApplyRebootInterval, ApplyDebugMode, ApplyHardwareWatchEnable, StartWatch and StopWatch, and
 * Dispose disposes m_Watch when disposing is true.
 */
using System;
using System.ComponentModel;

using Microsoft.CompactFramework.Design;

namespace CalnoRix
{
	[DesktopCompatible(true)]
	[ToolboxBitmap("typeof(SmartWatchDog)")]
	public partial class SmartWatchDog
		: Component
	{
		public long RebootInterval{
			set{ ApplyRebootInterval(value); }
		}

		public bool DebugMode		{
			set{ ApplyDebugMode(value); }
		}

		public event EventHandler OnTimeOutEvent;

		public void SetHardwareWatchEnable(bool value)
		{ ApplyHardwareWatchEnable(value); }

		public void Start()
		{ StartWatch();}

		public void Stop()
		{ StopWatch();}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Watch.Dispose();
		}
	}
}
