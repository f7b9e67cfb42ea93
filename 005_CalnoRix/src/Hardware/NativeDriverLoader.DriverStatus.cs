namespace Hardware
{
	internal partial class NativeDriverLoader
	{
		/// <summary>
		/// Outcome of the driver extraction. The check-passed status is 0: the components test it as
		/// Success, AUTO or CALNORIX_ANSIAPI, and SmartWatchDog acts only on status 0.
		/// </summary>
		public enum DriverStatus
		{
			Success = 0,
			AUTO = Success,
			CALNORIX_ANSIAPI = Success,
			CALNORIX_API_ERROR,
			DllInstallError,
			PCM_3641_3643_3730
		}
	}
}
