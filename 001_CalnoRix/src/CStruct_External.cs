using System.Threading;

namespace CalnoRix
{
    /// <summary>
    /// State shared between the display, screen saver and input controls.
    /// </summary>
    public class CStruct_External
    {
        /// <summary>Register value of the LCD rotation last set by CDisplay.</summary>
        public static int SetLCDRotationvalue;
        /// <summary>True while the screen saver is showing.</summary>
        public static bool CStructflagScreenSaverAct;

        /// <summary>
        /// A flag that turns on and off every interval on a timer thread, for blinking a value while it
        /// is being changed; Release stops it.
        /// </summary>
        public class CBlinkFlagThreadClass
        {
            private readonly Timer m_Timer;
            private volatile bool m_Flag;

            public CBlinkFlagThreadClass(int interval)
            {
                m_Timer = new Timer(state => m_Flag = !m_Flag, null, interval, interval);
            }

            public bool Flag
            {
                get { return m_Flag; }
            }

            public void Release()
            {
                m_Timer.Dispose();
                m_Flag = false;
            }
        }
    }
}
