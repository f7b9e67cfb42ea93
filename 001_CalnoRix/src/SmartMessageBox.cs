/*
 * Declares a static message-box API for fonts, theme color, size, icon image, top-most state,
 * owner window and a non-blocking dialog with up to three buttons. Every accessor, method and
 * constructor body here is empty, so each call accepts its arguments and returns without effect.
 * No static state is kept, so the order of configuration calls, Show_NoneBlocking and
 * Close_NoneBlocking does not matter. The close event delivers nothing because subscribed handlers
 * are discarded. Each member carries MethodImplOptions.NoInlining, which stops the JIT from
 * folding it into its callers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>
    /// Every member except the empty public constructor is static, so an instance created with new
    /// has no state or behavior of its own.
    /// </summary>
    public class SmartMessageBox
    {
        //delegate for the non-blocking dialog closing event
        public delegate void DialogCloseEventHandler(CDialogResult result);

        //event raised when the non-blocking dialog closes
        public static event DialogCloseEventHandler OnNoneBlockingDialogClosing
        {
            // The add body stores nothing and no delegate field backs the event, so a handler
            // attached with += is dropped and never called. Null or duplicate subscriptions are
            // accepted without error.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add { }
            // Removal is likewise a no-op, so -= does not throw, even for a handler that was never
            // added.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SmartMessageBox()
        {
        }

        /// <summary>
        /// The three font setters ignore their Font argument, including null, and keep no reference
        /// to it, so the caller keeps ownership of the font.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCaptionFont(Font font) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetMessageFont(Font font) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetButtonFont(Font font) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ThemeColor(THEMECOLOR color) { }

        /// <summary>
        /// Width and height are not validated, so zero or negative values are accepted and change
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Size(int width, int height) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ICONImage(Image image) { }

        /// <summary>
        /// Returns at once without showing anything. Null or empty button texts and any CMsgBoxIcon
        /// value are accepted, and no CDialogResult is produced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Show_NoneBlocking(string message, string caption, string button1Text, string button2Text, string button3Text, CMsgBoxIcon icon) { }

        /// <summary>
        /// Calling this when no dialog is open, or calling it repeatedly, has no effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Close_NoneBlocking() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCaption_NoneBlocking(string caption) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetMessage_NoneBlocking(string message) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetButsText_NoneBlocking(string button1Text, string button2Text, string button3Text) { }

        /// <summary>
        /// TopMost and OwnerHandle are write-only, so code that reads them does not compile, and
        /// the assigned value is discarded.
        /// </summary>
        public static bool TopMost
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public static IntPtr OwnerHandle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
