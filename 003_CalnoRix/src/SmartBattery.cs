/*
 * Presents a battery as a designer-compatible Compact Framework component that takes maximum,
 * minimum and offset voltages through write-only properties and offers a power-off call. No member
 * keeps a field, so nothing set here can be read back, and calls may come in any order.
 */
using System.Runtime;

namespace CalnoRix
{
    /// <summary>
    ///  Smart Battery
    /// </summary>
    [global::Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [global::Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartBattery)")]
    public class SmartBattery : System.ComponentModel.Component
    {
        /// <summary>
        /// Set Maximum Voltage.
        /// </summary>
        public double MaxVoltage
        {
            // NoInlining makes the JIT keep this setter as its own method call, never folding it
            // into the caller.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Set Minimum Voltage.
        /// </summary>
        public double MinVoltage
        {
            // Like MaxVoltage, this takes a double with no range check and has no getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Set Offset Voltage.
        /// </summary>
        public double OffsetVoltage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// This overrides Component disposal with an empty body that does not call base.Dispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// The function process of Power Off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PowerOFF()
        {
        }
    }
}
