/*
 * Presents a serial Modbus component with write-only settings for port, baud rate, parity, stop
 * bits, read timeout, slave address and protocol type. Its members all have empty bodies, so
 * nothing is configured, opened or sent. IsOpen returns false whatever order properties are set or
 * PortClose is called in.
 */
using System.ComponentModel;
using System.IO.Ports;

namespace CalnoRix
{
    /// <summary>
    /// Deriving from Component lets a forms designer place the object on a form's component tray.
    /// The CompactFramework design attributes mark it as usable by the desktop designer.
    /// </summary>
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartModbus)")]
    [Microsoft.CompactFramework.Design.DesktopCompatible(true)]
    public class SmartModbus : Component
    {
        #region write property
        /// <summary>
        /// Every setter in this region discards its value and none has a getter, so settings cannot
        /// be read back. Values such as a negative ReadTimeout or SlaveAddress are accepted without
        /// error.
        /// </summary>
        public PortNumber PortNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public BaudRate Buad_Rate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Parity and StopBits use the System.IO.Ports enums, so callers pass values such as
        /// Parity.None or StopBits.One.
        /// </summary>
        public Parity Parity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public StopBits StopBits
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int ReadTimeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int SlaveAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public SLAVEPROTOCOLTYPE ProtocolType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        #endregion

        #region read property
        /// <summary>
        /// Returns a constant false, so a check such as if (IsOpen) always skips its body.
        /// </summary>
        public bool IsOpen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return false; }
        }
        #endregion

        #region public method
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PortClose() { }

        /// <summary>
        /// The interval is neither validated nor stored, so zero and negative values are accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetResponseInterval(int interval) { }
        #endregion

        #region cleanup
        /// <summary>
        /// Does no work for either value of disposing, so calling PortClose before or after
        /// disposal makes no difference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) { }
        #endregion
    }
}
