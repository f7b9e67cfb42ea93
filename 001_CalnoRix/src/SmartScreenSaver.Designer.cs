using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>How the screen saver's message moves.</summary>
    public enum TextDrawMoveType { }

    /// <summary>Screen saver action: RUN shows the saver itself; RUN_CYCLE only marks the saver active.</summary>
    public enum ScreensaverActionModeType
    {
        RUN_CYCLE,
        RUN
    }

    partial class SmartScreenSaver
    {
        /// <summary>0: RunProgramPathName is run as the saver; 1: the path does not exist, the message is shown.</summary>
        private int Exectype;
        /// <summary>While set, the idle timer thread keeps waiting for the timeout.</summary>
        private volatile bool TimerSetThreadThread;
        private Thread ThreadRun;
        private Thread TimerThreadRun;

        public SmartScreenSaver()
        {
            oCMouseHookCore = new CMouseHookCore();
        }

        private static void ClearCopyColors(List<Color> source, ref List<Color> target)
        {
            target.Clear();
            if (source != null) target.AddRange(source);
        }

        /// <summary>Arms the idle timer: a new timer thread waits for the timeout, after the previous one ends.</summary>
        private void TimerThread_Start()
        {
            TimerSetThreadThread = false;
            if (TimerThreadRun != null && TimerThreadRun.IsAlive && TimerThreadRun != Thread.CurrentThread)
                TimerThreadRun.Join();
            TimerSetThreadThread = true;
            TimerThreadRun = new Thread(TimerThread) { IsBackground = true };
            TimerThreadRun.Start();
        }

        /// <summary>
        /// The saver (RUN mode): runs RunProgramPathName, or shows TextDraw_Message moving over a black
        /// full screen in TextDraw_FontColors, until Stop ends it.
        /// </summary>
        private void ScreensaverLoop()
        {
            CStruct_External.CStructflagScreenSaverAct = true;
            if (Exectype == 0 && !string.IsNullOrEmpty(_RunProgramPathName))
            {
                using (Process program = Process.Start(_RunProgramPathName))
                    program.WaitForExit();
                return;
            }

            // The window runs on a thread of its own while this one lives: input that ends the saver runs Stop
            // there, and Stop's abort of this thread lands in the wait, never in a window message.
            Thread saver = Thread.CurrentThread;
            Thread window = new Thread(() => SaverWindow(saver)) { IsBackground = true };
            window.Start();
            window.Join();
        }

        /// <summary>TextDraw_Message moving over a black full screen in TextDraw_FontColors, until <paramref name="saver"/> ends.</summary>
        private void SaverWindow(Thread saver)
        {
            Form screen = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, BackColor = Color.Black, Bounds = Screen.PrimaryScreen.Bounds, TopMost = true, ShowInTaskbar = false };
            Font font = new Font(_TextDraw_FontName ?? FontFamily.GenericSansSerif.Name, _TextDraw_FontSize > 0 ? _TextDraw_FontSize : 24, _TextDraw_FontBold ? FontStyle.Bold : FontStyle.Regular);
            Random random = new Random();
            PointF at = PointF.Empty;
            int min = Math.Max(_TextDraw_MoveSpeedMin, 1), max = Math.Max(_TextDraw_MoveSpeedMax, min);
            float dx = random.Next(min, max + 1), dy = random.Next(min, max + 1);
            int colorIndex = 0;
            screen.Paint += (s, e) =>
            {
                Color color = _TextDraw_FontColors.Count > 0 ? _TextDraw_FontColors[colorIndex] : Color.White;
                using (SolidBrush brush = new SolidBrush(color))
                    e.Graphics.DrawString(_TextDraw_Message ?? "", font, brush, at);
            };
            try
            {
                screen.Show();
                while (saver.IsAlive)
                {
                    SizeF size = TextRenderer.MeasureText(_TextDraw_Message ?? "", font);
                    at = new PointF(at.X + dx, at.Y + dy);
                    if (at.X < 0 || at.X + size.Width > screen.ClientSize.Width) { dx = -dx; at.X = Math.Max(0, Math.Min(at.X, screen.ClientSize.Width - size.Width)); }
                    if (at.Y < 0 || at.Y + size.Height > screen.ClientSize.Height) { dy = -dy; at.Y = Math.Max(0, Math.Min(at.Y, screen.ClientSize.Height - size.Height)); }
                    if (_TextDraw_FontColors.Count > 0) colorIndex = (colorIndex + 1) % _TextDraw_FontColors.Count;
                    screen.Invalidate();
                    Application.DoEvents();
                    Thread.Sleep(_TextDraw_RefreshInterval > 0 ? _TextDraw_RefreshInterval : 100);
                }
            }
            finally
            {
                screen.Dispose();
                font.Dispose();
            }
        }
    }
}
