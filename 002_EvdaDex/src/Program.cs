using System;
using System.Windows.Forms;

namespace EvdaDex
{
    static class Program
    {
        /// <summary>
        /// Shows the welcome dialog; when its result asks for the development environment (Yes: both boxes
        /// ticked, OK: the environment only), runs the toolbox setup with the command-line arguments.
        /// STA, since CToolBoxSetup registers a COM message filter.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            DialogResult result = new NoticeForm().ShowDialog();
            if (result == DialogResult.Yes || result == DialogResult.OK)
            {
                CToolBoxSetup setup = new CToolBoxSetup();
                // Visual Studio 2008, the last with smart-device projects.
                setup.SetUpDevToolVer = 9;
                setup.SetProgress = new ProgressBar();
                setup.TooBoxSetup(args);
            }
        }
    }
}
