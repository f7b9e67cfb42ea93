/*
 * Shows a splash screen in two ways. An instance holds a splashSetLine form: its properties
 * forward the image path, animation interval and position to that form, Start shows it and Finish
 * closes it. The static Start overloads instead pack an image, position and interval into an
 * object array and run DesktopSplashStart on a new thread, and the static Finished closes
 * form_splash.
 */
using System.Threading;
using System.Windows.Forms;
using CalnoRix;
using Microsoft.Win32;

using System.Drawing;

namespace CalnoRix
{
    [System.Drawing.ToolboxBitmap(typeof(SmartSplash))]
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    public partial class SmartSplash : System.ComponentModel.Component
    {
        #region Propertys
        public string LoadingImagePathname
        {
            set
            {
                splashSetLine.LoadingImagePath = value;
            }
        }
        public int AnimationInterval
        {
            set
            {
                splashSetLine.AnimateInterval = value;
            }
        }

        public int Left
        {
            set
            {
                splashSetLine.Left = value;
            }
        }
        public int Top
        {
            set
            {
                splashSetLine.Top = value;
            }
        }

        /// <summary>
        /// Centers the splash by its current size, so set the image first. A later Left or Top set
        /// overwrites the result, and false changes nothing. Example: a 200-pixel-wide splash on an
        /// 800-pixel-wide screen gives Left (800 - 200) / 2 = 300.
        /// </summary>
        public bool CenterPosition
        {
            set
            {
                //--중앙 배치
                bool CenterPosition = value;

                if (CenterPosition == true)
                {
                    int WidthPosition = (Screen.PrimaryScreen.Bounds.Width - splashSetLine.Width) / 2;
                    int HeightPosition = (Screen.PrimaryScreen.Bounds.Height - splashSetLine.Height) / 2;

                    splashSetLine.Left = WidthPosition;
                    splashSetLine.Top = HeightPosition;
                }
            }
        }
        #endregion
        #region Deletage : Custom(User Custom)


        public void Start()
        {
            splashSetLine.Show();
        }
        public void Finish()
        {
            splashSetLine.Close();
        }




        public static void Start(System.Drawing.Image imagePathName, int Left, int Top, int InterVal)
        {
            Thread aThread;
            aThread = new Thread(DesktopSplashStart);
            // The arguments go as one object[] in the order image, Left, Top, interval. The Thread
            // reference is not kept.
            aThread.Start(new object[] { imagePathName, Left, Top, InterVal });
        }
        public static void Start(System.Drawing.Image imagePathName, int Left)
        {
            // The two-argument overloads use Top 0 and an interval of 250.
            Start(imagePathName, Left, 0, 250);
        }

        public static void Start(string imagePathName, int Left, int Top, int InterVal)
        {
            // The bitmap is loaded on the calling thread, so a bad path throws here before any
            // thread starts.
            System.Drawing.Image images = new System.Drawing.Bitmap(imagePathName);

            Thread aThread;
            aThread = new Thread(DesktopSplashStart);
            aThread.Start(new object[] { images, Left, Top, InterVal });
        }
        public static void Start(string imagePathName, int Left)
        {
            Start(imagePathName, Left, 0, 250);
        }

        public static void Finished()
        {
            // If Close throws, the form is disposed instead. A null form_splash makes Close throw
            // NullReferenceException and then throws again from Dispose in the catch.
            try
            {
                form_splash.Close();
            }
            catch
            {
                form_splash.Dispose();
            }
        }


        //OnFormClose : 폼이 닫히면 발생하는 이벤트 프로시저
        void OnFormClose_SplashSetLine(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Application.Exit asks every message loop to end, so closing this form ends the
            // application, not just the splash.
            Application.Exit();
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
    }
}
