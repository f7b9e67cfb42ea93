using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    partial class SmartSplash
    {
        private System.ComponentModel.IContainer components = null;
        private SplashSetLine splashSetLine;
        /// <summary>The splash shown by the static Start on its own thread.</summary>
        private static Form form_splash;

        public SmartSplash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splashSetLine = new SplashSetLine();
        }

        /// <summary>
        /// Shows the image (with its Left, Top and animation interval, in that order after it) as a
        /// splash on the calling thread until Finished closes it.
        /// </summary>
        private static void DesktopSplashStart(object splash)
        {
            object[] args = (object[])splash;
            form_splash = new SplashSetLine { BackgroundImage = (Image)args[0], Left = (int)args[1], Top = (int)args[2], AnimateInterval = (int)args[3] };
            Application.Run(form_splash);
        }

        /// <summary>
        /// Borderless splash window: the loading image, with a line running along its bottom edge
        /// every AnimateInterval milliseconds.
        /// </summary>
        private class SplashSetLine : Form
        {
            private readonly Timer m_Animate = new Timer { Interval = 250 };
            private int m_LinePosition;

            public SplashSetLine()
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                TopMost = true;
                BackgroundImageLayout = ImageLayout.None;
                m_Animate.Tick += (s, e) => { m_LinePosition = (m_LinePosition + 10) % Math.Max(Width, 1); Invalidate(); };
            }

            public string LoadingImagePath
            {
                set
                {
                    BackgroundImage = new Bitmap(value);
                    ClientSize = BackgroundImage.Size;
                }
            }

            public int AnimateInterval
            {
                set { m_Animate.Interval = value; }
            }

            protected override void OnBackgroundImageChanged(EventArgs e)
            {
                base.OnBackgroundImageChanged(e);
                if (BackgroundImage != null) ClientSize = BackgroundImage.Size;
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                m_Animate.Start();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                using (Pen pen = new Pen(Color.SteelBlue, 3))
                    e.Graphics.DrawLine(pen, m_LinePosition, ClientSize.Height - 2, Math.Min(m_LinePosition + Width / 5, Width), ClientSize.Height - 2);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) m_Animate.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
