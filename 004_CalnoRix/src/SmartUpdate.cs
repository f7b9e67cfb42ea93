/*
 * Declares a Compact Framework designer component that accepts settings for source and destination
 * file paths, a background image, three texts with matching colours, a restart option and a loop
 * interval, plus a font name through SetFontName. Every setter, SetFontName and the Dispose
 * override have empty bodies, so nothing passed in is stored or acted on by this class, and calls
 * may come in any order.
 */
using Microsoft.CompactFramework.Design;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CalnoRix
{
    /// <summary>
    /// SmartUpdate - Component
    /// </summary>
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartUpdate)")]
    [DesktopCompatible(true)]
    public class SmartUpdate : System.ComponentModel.Component
    {
        #region implementation
        /// <summary>FromFilePath 更新コピー元ファイル名を設定します。</summary>   
        public string FromFilePath
        {
            // Like every property in this class, this one has no getter, so code can assign a path
            // but cannot read one back from the component.
            set
            {
            }
        }
        /// <summary>ToFilePath 更新コピー先ファイル名を設定します。</summary>   
        public string ToFilePath
        {
            set
            {
            }
        }
        /// <summary>BackImageFilePathName 背景画像ファイル名を取得設定します。</summary>    
        public string BackImageFilePathName
        {
            set
            {
            }
        }
        /// <summary>TitleText 背景画像に表示する並記テキストを取得設定します。</summary>    
        public string TitleText
        {
            set
            {
            }
        }
        /// <summary>MessageText 背景画像に表示する更新メッセージのテキストを取得設定します。</summary>    
        public string MessageText
        {
            set
            {
            }
        }
        /// <summary>CompanyText 背景画像に表示する会社名などの記載メッセージのテキストを取得設定します。</summary>    
        public string CompanyText
        {
            set
            {
            }
        }
        /// <summary>TitleTextColor 並記テキストの色</summary>
        public Color TitleTextColor
        {
            // Color comes from System.Drawing. Only their names pair the three colour properties
            // with TitleText, MessageText and CompanyText, since no code here links them.
            set
            {
            }
        }
        /// <summary>MessageTextColor 更新メッセージのテキストの色</summary>    
        public Color MessageTextColor
        {
            set
            {
            }
        }
        /// <summary>CompanyTextColor 会社名などのテキストの色</summary>    
        public Color CompanyTextColor
        {
            set {
         }
        }
        /// <summary>Restart 更新後アプリケーションの再アクティブ方式</summary>    
        public RestartOptions Restart
        {
            // RestartOptions is declared outside this class, and the assigned option is not kept,
            // like the other settings.
            set {
            }
        }
        /// <summary>SetStartInterval 更新LOOP 間隔設定</summary>    
        public uint SetStartInterval
        {
            // Because the type is uint, a negative interval cannot be passed without a cast, and
            // any value from 0 up to 4294967295 can be assigned.
            set
            {
            }
        }
        #endregion implementation

        #region Method
        /// <summary>
        /// SmartUpdateで表示する背景メッセージ画像のフォントタイプを文字列で定義する。
        /// </summary>
        /// <param name="fontName">フォント名（「MS Mincho」など）を文字列設定</param>
        public void SetFontName(string fontName)
        {
        }
        #endregion Method


        #region"Dispose"
        /// <summary>
        /// SmartUpdateインスタンスを破棄処理
        /// </summary>
        /// <param name="disposing">disposingパラメータは、リソースを明示的に解放する場合はtrueを渡し、ファイナライザによる処理の場合はfalseを渡します。</param>
        protected override void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
