/*
 * Declares a Compact Framework designer component with three write-only string properties. Each
 * setter body is empty, so assigned values are neither kept nor readable afterwards, and the
 * Dispose override body is empty as well.
 */
using Microsoft.CompactFramework.Design;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using System.Security.Cryptography;
using System.IO.IsolatedStorage;

namespace CalnoRix
{
    /// <summary>
    /// SmartLock - Component
    /// </summary>
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartLock)")]
    [DesktopCompatible(true)]
    public class SmartLock : System.ComponentModel.Component
    {
        #region implementation
        /// <summary>TitleMsg タイトルメッセージ</summary>
        public string TitleMsg
        {
            set {
            }
        }
        /// <summary>ReferenceSNKeys キー配列文字配列定義</summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"),
        Browsable(true)]
        public string ReferenceSNKeys
        {
            // The Editor attribute makes the Visual Studio property grid open a multi-line text
            // editor for this value, so several lines can be typed in at design time, and
            // Browsable(true) keeps the property listed there.
            set
            {
            }
        }
        /// <summary>AutoRegistrationFilePath クライアント認証用ファイル名</summary>
        public string AutoRegistrationFilePath
        {
            set
            {
            }
        }
        #endregion implementation

        #region"Dispose"
        /// <summary>
        /// SmartLockインスタンスを破棄処理
        /// </summary>
        /// <param name="disposing">disposingパラメータは、リソースを明示的に解放する場合はtrueを渡し、ファイナライザによる処理の場合はfalseを渡します。</param>
        protected override void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
