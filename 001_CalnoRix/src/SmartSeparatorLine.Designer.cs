using System.Drawing;

namespace CalnoRix
{
    /// <summary> 분리선의 방향 </summary>
    public enum LINEDIRECTION
    {
        HORIZONTAL,
        VERTICAL
    }

    partial class SmartSeparatorLine
    {
        private System.ComponentModel.IContainer components = null;

        private LINEDIRECTION _Opts_LineDirection = LINEDIRECTION.HORIZONTAL;
        private Pen _Opts_pen1 = new Pen(Color.Gray, 1);
        private Pen _Opts_pen2 = new Pen(Color.White, 1);
        private bool _Opts_line2Visible = true;
        private Bitmap bufferedImage;

        public SmartSeparatorLine()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.Resize += new System.EventHandler(this.OnResize_Panel);
            this.Size = new Size(100, 2);
        }
    }
}
