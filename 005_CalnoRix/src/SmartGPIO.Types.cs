using System;

namespace CalnoRix
{
    /// <summary>
    /// Arguments of the polling-mode port change events (EvtPortADatasChange ... EvtPortHDatasChange).
    /// </summary>
    public class PORTDataEvtArgs : EventArgs
    {
        /// <summary>The port value read when the change was seen.</summary>
        public int iPortDatas;
    }

    public partial class SmartGPIO
    {
        /// <summary>
        /// Result of WaitForSingleObject on a port's message queue.
        /// </summary>
        private enum WaitResult
        {
            /// <summary>WAIT_OBJECT_0: a message is waiting.</summary>
            FILE_IO_WAIT_COMPLETE = 0,
            /// <summary>WAIT_FAILED: the queue handle is invalid.</summary>
            FILE_IO_WAIT_OVER_OR_INVALID_HANDLE = -1
        }
    }
}
