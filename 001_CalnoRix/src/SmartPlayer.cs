/*
 * A player control shell that draws a rounded outline through mOutline, as chosen by mOptionState.
 * State 1 uses RoundRect1 and state 2 uses RoundRect2. Each paint then calls ChangeStatus(0,0).
 * ViewFullSize stores its flag in mOutLine, which is a separate field from mOutline because C#
 * names are case-sensitive.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartPlayer)")]
    public partial class SmartPlayer : System.Windows.Forms.Control
    {
        private Panel Panel1 = null;
        private Panel Panel2 = null;


        public bool IsComplete { get; }
        public uint MaxPosition { get; }
        public uint CurrentPosition
        {
            set
            {

            }
        }
        public int Volume
        {
            set
            {

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

            // Any mOptionState other than 1 or 2 draws no outline.
            switch (mOptionState)
            {
                case 1: if (mOutline != null) mOutline.RoundRect1(ref rect, ref mOutlinePath, true); break;
                case 2: if (mOutline != null) mOutline.RoundRect2(ref rect, ref mOutlinePath, true); break;
            }

            // Called on every paint with both arguments 0.
            this.ChangeStatus(0, 0);
        }

        /// <summary>
        /// 初始化Player
        /// </summary>
        public void Initialization()
        {
        }

        public void ViewFullSize(bool fullSize)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            this.mOutLine = fullSize;
            // Only a true argument rebuilds the path, and then with false as the third argument. A
            // false argument only stores the flag. Neither case repaints.
            if (fullSize == true)
            {
                switch (mOptionState)
                {
                    case 1: if (mOutline != null) mOutline.RoundRect1(ref rect, ref mOutlinePath, false); break;
                    case 2: if (mOutline != null) mOutline.RoundRect2(ref rect, ref mOutlinePath, false); break;
                }
            }
        }

        public void Release()
        {
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                // mOutline is disposed only on the managed dispose path.
                if (mOutline != null) mOutline.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
