using System;
using System.Runtime.InteropServices;

namespace CalnoRix
{
    public partial class CMouseHookCore
    {
        /// <summary>
        /// One MouseEventInfo per event. SmartScreenSaver reads lpOverlapped as 0 for up, 1 for
        /// down and 2 for move.
        /// </summary>
        public delegate void MouseEventHandler(MouseEventInfo ei);

        public event MouseEventHandler OnMouseEvent;

        [DllImport("coredll.dll")]
        public static extern IntPtr GetModuleHandle(string lpModuleName);

        ///////////////////////////////////////////////////////////////////////////
        public CMouseHookCore()
        {
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Start()
        {
        }

        public void Release()
        {
        }

        public void Stop()
        {
        }
        ///////////////////////////////////////////////////////////////////////////
    }
}
