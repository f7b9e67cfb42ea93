using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvdaDex
{
    partial class NoticeForm2
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NoticeForm2));
            this.pictureBox1 = new PictureBox();
            this.butExit = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.butExit)).BeginInit();
            this.SuspendLayout();

            this.pictureBox1.Image = global::EvdaDex.Properties.Resources.Notice;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(510, 580);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;

            this.butExit.Image = global::EvdaDex.Properties.Resources.확인버튼_off;
            this.butExit.Location = new System.Drawing.Point(386, 143);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(104, 30);
            this.butExit.SizeMode = PictureBoxSizeMode.AutoSize;
            this.butExit.TabIndex = 1;
            this.butExit.TabStop = false;
            this.butExit.MouseDown += butExit_MouseDown;
            this.butExit.MouseUp += butExit_MouseUp;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 580);
            this.ControlBox = false;
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Notice";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Notice";
            this.Load += new System.EventHandler(this.NoticeForm2_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.butExit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBox pictureBox1;
        private PictureBox butExit;
    }
}
