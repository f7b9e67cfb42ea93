/*
 * Wraps a MouseFilter built around this instance. Start adds it to the application's message
 * filters and Stop removes it. Release also drops every OnMouseEvent subscriber, so a released
 * core notifies no one even if started again.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalnoRix
{
    public partial class CMouseHookCore
    {
        public delegate void MouseEventHandler(MouseEventInfo ei);

        public event MouseEventHandler OnMouseEvent;

        [DllImport("coredll.dll")]
        public static extern IntPtr GetModuleHandle(string lpModuleName);

        ///////////////////////////////////////////////////////////////////////////
        public CMouseHookCore()
        {
            // The filter is created once here, and the same instance is added and removed, which
            // lets RemoveMessageFilter find it.
            m_Filter = new MouseFilter(this);
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Start()
        {
            Application.AddMessageFilter(m_Filter);
        }

        public void Release()
        {
            Stop();
            OnMouseEvent = null;
        }

        public void Stop()
        {
            Application.RemoveMessageFilter(m_Filter);
        }
        ///////////////////////////////////////////////////////////////////////////
    }
}
