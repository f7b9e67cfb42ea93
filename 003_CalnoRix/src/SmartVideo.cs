using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;


namespace CalnoRix
{
    /// <summary>
    /// Smart Video
    /// </summary>
    [global::Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartVideo)")]
    [global::Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    public class SmartVideo : System.ComponentModel.Component
    {
        /// <summary>
        /// Set Preview window handle.
        /// </summary>
        public IntPtr PreviewWindowHandle
        {
            // Write-only; IntPtr is used because a window handle is a native pointer, so its size
            // follows the platform.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Video source channel.
        /// </summary>
        public VideoSource SourceChannel
        {
            // As with any C# enum, an integer cast to VideoSource compiles even if it matches none
            // of the named members, and it reaches this setter unchanged.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Set brightness property.
        /// </summary>
        public int BrightnessControl
        {
            // The four picture settings are write-only ints, so current values cannot be read
            // back. SetDefaultControl is described as setting all four of them together.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Set Hue property.
        /// </summary>
        public int HueControl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Set Contrast property.
        /// </summary>
        public int ContrastControl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Set Color/Saturation property.
        /// </summary>
        public int ColorSaturationControl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The function process to set video default setting. (include Brightness, Contrast, Hue, Color/Saturation).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDefaultControl()
        {
        }

        /// <summary>
        /// Component.Dispose() calls this with disposing true, and a finalizer calls it with false;
        /// the same applies to the SmartBattery override.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// The function process to get preview resolution value.
        /// </summary>
        /// <param name="horizontal">Out horizontal size</param>
        /// <param name="vertical">Out vertical size</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetPreviewResolution(ref int horizontal, ref int vertical)
        {
        }

        /// <summary>
        /// The function process to get capture resulton value.
        /// </summary>
        /// <param name="horizontal">Out horizontal size</param>
        /// <param name="vertical">Out vertical size</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetCaptureResolution(ref int horizontal, ref int vertical)
        {
        }

        /// <summary>
        /// The function process to set Encode Parameter 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEncodingParameter1(string text, uint value1, uint value2)
        {
        }

        /// <summary>
        /// The function process to set Encode Parameter 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEncodingParameter2(uint value1, uint value2, uint value3, float value4)
        {
        }

    }
}
