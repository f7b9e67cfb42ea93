extern alias IEC667;

using System;

namespace CalnoRix
{
	/// <summary>
	/// The watch itself is the IEC667 watchdog component (part 005); this class forwards to it.
	/// </summary>
	public partial class SmartWatchDog
	{
		private readonly IEC667::CalnoRix.SmartWatchDog m_Watch = new IEC667::CalnoRix.SmartWatchDog();

		public SmartWatchDog()
		{
			m_Watch.OnTimeOutEvent += delegate(object sender, EventArgs e)
			{
				if (OnTimeOutEvent != null)
					OnTimeOutEvent(this, e);
			};
		}

		private void ApplyRebootInterval(long value)
		{ m_Watch.RebootInterval = value; }

		private void ApplyDebugMode(bool value)
		{ m_Watch.DebugMode = value; }

		private void ApplyHardwareWatchEnable(bool value)
		{ m_Watch.SetHardwareWatchEnable(value); }

		private void StartWatch()
		{ m_Watch.Start(); }

		private void StopWatch()
		{ m_Watch.Stop(); }
	}
}
