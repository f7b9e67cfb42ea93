using System.Diagnostics;
using System.Windows.Forms;

namespace CalnoRix
{
    partial class CMouseHookCore
    {
        /// <summary>A mouse event seen by the hook; lpOverlapped is 0 for up, 1 for down, 2 for move.</summary>
        public class MouseEventInfo
        {
            public int lpOverlapped;
        }

        private readonly MouseFilter m_Filter;
        /// <summary>Time since the last mouse input.</summary>
        private readonly Stopwatch m_Idle = Stopwatch.StartNew();
        /// <summary>While set, mouse input is reported but kept from the application.</summary>
        private volatile bool m_Prohibition;

        /// <summary>Restarts the idle time from now.</summary>
        public void CoreReset()
        {
            m_Idle.Restart();
        }

        /// <summary>Whole seconds without mouse input.</summary>
        public long GetTimerSec()
        {
            return m_Idle.ElapsedMilliseconds / 1000;
        }

        public void SetProhibition(bool prohibition)
        {
            m_Prohibition = prohibition;
        }

        /// <summary>Sees the mouse messages of the application's message loop.</summary>
        private class MouseFilter : IMessageFilter
        {
            private const int WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;
            private readonly CMouseHookCore m_Core;
            private System.Drawing.Point m_LastPosition = Control.MousePosition;

            public MouseFilter(CMouseHookCore core)
            {
                m_Core = core;
            }

            public bool PreFilterMessage(ref Message m)
            {
                int code = m.Msg == WM_LBUTTONUP ? 0 : m.Msg == WM_LBUTTONDOWN ? 1 : m.Msg == WM_MOUSEMOVE ? 2 : -1;
                if (code < 0) return false;
                if (code == 2)
                {
                    // A window appearing under a still pointer also reports a move; only a moved pointer is input.
                    System.Drawing.Point position = Control.MousePosition;
                    if (position == m_LastPosition) return false;
                    m_LastPosition = position;
                }
                m_Core.CoreReset();
                bool prohibited = m_Core.m_Prohibition;
                MouseEventHandler handler = m_Core.OnMouseEvent;
                if (handler != null) handler(new MouseEventInfo { lpOverlapped = code });
                return prohibited;
            }
        }
    }
}
