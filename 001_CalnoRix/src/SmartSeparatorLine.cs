using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using CalnoRix;

namespace CalnoRix
{
    [System.Drawing.ToolboxBitmap(typeof(SmartSeparatorLine))]
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    public partial class SmartSeparatorLine : System.Windows.Forms.Control
    {
        #region Properties

        /// <summary> Property InitVisible : 초기 출력 여부 설정  </summary>
        public bool InitVisible
        {
            set
            {
                this.Visible = value;
            }
        }

        /// <summary> 분리선의 방향을 설정 합니다 </summary>
        public LINEDIRECTION LineDirection
        {
            set
            {
                _Opts_LineDirection = value;
            }
        }

        /// <summary> 선의 윗쪽 색상 값을 설정 합니다 </summary>
        public Color Line1Color
        {
            set
            {
                // The pen is changed in place with no Invalidate, so the new colour shows at the
                // next paint.
                _Opts_pen1.Color = value;
            }
        }

        /// <summary> 선의 아랫쪽 색상 값을 설정 합니다 </summary>
        public Color Line2Color
        {
            set
            {
                _Opts_pen2.Color = value;
            }
        }

        /// <summary> 선의 윗쪽 굵기를 설정 합니다 </summary>
        public float Line1Width
        {
            set
            {
                _Opts_pen1.Width = value;
            }
        }

        /// <summary> 선의 아랫쪽 굵기를 설정 합니다 </summary>
        public float Line2Width
        {
            set
            {
                _Opts_pen2.Width = value;
            }
        }

        /// <summary> 선의 2번째 라인 출력 옵션 </summary>
        public bool Line2Visible
        {
            set
            {
                _Opts_line2Visible = value;
            }
        }
        #endregion

        #region Deletage : Dispose

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Deletage : Create

        //--------Canvas의 배경 OnPaint 이벤트가 발생할시 작동하는 함수 정의
        protected override void OnPaint(PaintEventArgs e)
        {

            SolidBrush br = new SolidBrush(BackColor);
            e.Graphics.FillRectangle(br, ClientRectangle);
            br.Dispose();

            // Each width is truncated before adding. Example: 1.5 and 1.5 give 1 + 1 = 2. A total
            // of 0 becomes 1, so the control never collapses to zero size.
            int PENWIDTH = (int)_Opts_pen1.Width + (int)_Opts_pen2.Width;
            if (PENWIDTH == 0) PENWIDTH = 1;

            if (_Opts_LineDirection == LINEDIRECTION.VERTICAL)
            {
                // The line length comes from bufferedImage, which OnResize_Panel rebuilds at the
                // control's size.
                e.Graphics.DrawLine(_Opts_pen1, 0, 0, 0, bufferedImage.Height);
                // The second line sits at PENWIDTH - 1, the far edge of the control. Example:
                // widths 1 and 1 put it at x = 1.
                if (_Opts_line2Visible == true) e.Graphics.DrawLine(_Opts_pen2, PENWIDTH - 1, 0, PENWIDTH - 1, bufferedImage.Height);
                // A 0 in the other dimension leaves that dimension unconstrained, so only the
                // thickness is locked.
                this.MinimumSize = new Size(PENWIDTH, 0);
                this.MaximumSize = new Size(PENWIDTH, 0);
                this.Width = PENWIDTH;
            }
            else if (_Opts_LineDirection == LINEDIRECTION.HORIZONTAL)
            {
                e.Graphics.DrawLine(_Opts_pen1, 0, 0, bufferedImage.Width, 0);
                if (_Opts_line2Visible == true) e.Graphics.DrawLine(_Opts_pen2, 0, PENWIDTH - 1, bufferedImage.Width, PENWIDTH - 1);
                this.MinimumSize = new Size(0, PENWIDTH);
                this.MaximumSize = new Size(0, PENWIDTH);
                this.Height = PENWIDTH;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        //--------Control 사이즈가 변경되었을 때 발생하는 함수 정의
        void OnResize_Panel(object sender, System.EventArgs e)
        {
            // A zero width or height makes the Bitmap constructor throw.
            if (bufferedImage != null) bufferedImage.Dispose();
            bufferedImage = new Bitmap(this.Width, this.Height);

            this.Invalidate();
        }

        #endregion
    }
}
