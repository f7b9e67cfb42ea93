/*
 * Tests SmartFile, SmartSplash, SmartScreenSaver and SmartMemory through their public members, and
 * checks their private state by reflecting on fields with UiHelper.Field. The screen saver and
 * memory tests depend on the message loop: PumpUntil runs Application.DoEvents in 20 ms steps
 * until a condition holds. PostMouse injects input by calling the WinForms internal
 * XplatUI.PostMessage, which it finds by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>Part 001 services.</summary>
    public class ServiceTests
    {
        [Fact]
        public void SmartFileWritesItsEndMarksThroughItsStreams()
        {
            // GetTempFileName creates an empty file, which is then filled with the two characters
            // the end marks are checked against.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "AB");
            SmartFile file = new SmartFile();
            file.FilePathName = path;
            file.WriteString_End();
            file.ReadStructureFirstPosSet();
            file.WriteStructure_End();
            file.Close();
            // The expected text means the first end mark replaced the leading 'A' at position 0,
            // and the second went after 'B' at the end of the file.
            Assert.Equal("\nB\n", File.ReadAllText(path));
            // Once Close has run, a further write is expected to throw ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => file.WriteString_End());
            File.Delete(path);
        }

        [Fact]
        public void SplashShowsTheImageUntilFinished()
        {
            string path = Path.Combine(Path.GetTempPath(), "splash.png");
            // The 120×80 size is what the splash form's client size and centred location are
            // checked against below.
            using (Bitmap image = new Bitmap(120, 80)) image.Save(path);

            SmartSplash splash = new SmartSplash();
            splash.LoadingImagePathname = path;
            splash.AnimationInterval = 50;
            splash.Left = 30;
            splash.Start();
            Application.DoEvents();
            Form shown = UiHelper.Field<Form>(splash, "splashSetLine");
            Assert.True(shown.Visible);
            Assert.Equal(new Size(120, 80), shown.ClientSize);
            Assert.Equal(30, shown.Left);
            splash.CenterPosition = true;
            // On a 1920×1080 screen, for example, the centred image is expected at ((1920-120)/2,
            // (1080-80)/2) = (900, 500).
            Assert.Equal(new Point((Screen.PrimaryScreen.Bounds.Width - 120) / 2, (Screen.PrimaryScreen.Bounds.Height - 80) / 2), shown.Location);
            splash.Finish();
            Assert.False(shown.Visible);

            // The static overload takes the x and y position and the animation interval, checked
            // below as location (40, 20) and timer interval 60. The form appears asynchronously,
            // so the loop polls the static field for up to about 2 s.
            SmartSplash.Start(path, 40, 20, 60);
            Form desktop = null;
            for (int i = 0; i < 100 && (desktop == null || !desktop.Visible); i++)
            {
                Thread.Sleep(20);
                desktop = UiHelper.Field<Form>(typeof(SmartSplash), "form_splash");
            }
            Assert.True(desktop.Visible);
            Assert.Equal(new Point(40, 20), desktop.Location);
            Assert.Equal(60, UiHelper.Field<System.Windows.Forms.Timer>(desktop, "m_Animate").Interval);
            // Finished goes through the form's Invoke so that it runs on the thread that owns the
            // form.
            desktop.Invoke((Action)SmartSplash.Finished);
            for (int i = 0; i < 100 && desktop.Visible; i++) Thread.Sleep(20);
            Assert.False(desktop.Visible);
        }

        /// <summary>Posts a mouse message to the application's queue, as the window system does for input.</summary>
        private static void PostMouse(Control window, int message)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            // The overload is chosen by its exact signature, with the internal Msg enum as the
            // second parameter, and the message number is converted to that enum.
            xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { window.Handle, Enum.ToObject(msg, message), IntPtr.Zero, IntPtr.Zero });
        }

        private static Form SaverWindow(Form program)
        {
            // The saver's window is recognised as any other top-most form whose handle exists.
            foreach (Form open in Application.OpenForms)
                if (open != program && open.TopMost && open.IsHandleCreated) return open;
            return null;
        }

        private static bool PumpUntil(Func<bool> condition, int milliseconds)
        {
            // Elapsed time is counted only in sleep steps, so the real wait can be longer. The
            // final check lets a condition that becomes true on the last step still pass.
            for (int waited = 0; waited < milliseconds && !condition(); waited += 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        [Fact]
        public void ScreenSaverStartsAfterTheIdleTimeoutAndMouseInputEndsIt()
        {
            using (Form form = new Form())
            using (SmartScreenSaver saver = new SmartScreenSaver())
            {
                form.Show();
                int timeouts = 0;
                saver.ONScreenSaverTimeOut += (s, e) => timeouts++;
                saver.ScreensaverActionMode = ScreensaverActionModeType.RUN;
                saver.TextDraw_Message = "Touch the screen";
                saver.TextDraw_FontColors = new List<Color> { Color.Yellow };
                // With a one-second timeout, each 4 s wait below leaves room for the idle timer to
                // fire.
                saver.ScreenSaverTimeoutSec = 1;
                // Input on the program's window, then on the saver's own (pumped on its own thread), ends it;
                // each time stopping re-arms the timer: idle again, the saver comes back.
                for (int round = 1; round <= 2; round++)
                {
                    Assert.True(PumpUntil(() => saver.IsScreensaverState, 4000), "saver starts");
                    // The timeout event is expected once per start, so its count matches the round
                    // number.
                    Assert.Equal(round, timeouts);
                    Form screen = null;
                    Assert.True(PumpUntil(() => (screen = SaverWindow(form)) != null, 2000), "saver shows");
                    Assert.Equal(Screen.PrimaryScreen.Bounds, screen.Bounds);
                    // Round 1 sends input to the program's form and round 2 to the saver's own
                    // full-screen window. Both are expected to end the saver.
                    PostMouse(round == 1 ? form : screen, 0x202);
                    Assert.True(PumpUntil(() => !saver.IsScreensaverState, 2000), "input ends it");
                    Assert.False(CStruct_External.CStructflagScreenSaverAct);
                }
                Assert.True(PumpUntil(() => saver.IsScreensaverState, 4000), "re-armed");
                // Setting the timeout to zero is expected to stop an active saver at once, because
                // the next line checks it without pumping messages.
                saver.ScreenSaverTimeoutSec = 0;
                Assert.False(saver.IsScreensaverState);
                // Disposed while active, it leaves no idle timer running.
                saver.ScreenSaverTimeoutSec = 1;
                Assert.True(PumpUntil(() => saver.IsScreensaverState, 4000), "armed again");
                // The using block disposes the saver a second time on exit, so Dispose has to
                // tolerate a repeated call.
                saver.Dispose();
                Assert.Null(UiHelper.Field<Thread>(saver, "TimerThreadRun"));
            }
        }

        [Fact]
        public void MemoryFiguresTheAlarmAndExternalStorage()
        {
            using (Form window = new Form())
            using (SmartMemory memory = new SmartMemory())
            {
                Assert.True(memory.ProgramMemorySize > 0 && memory.StorageMemorySize > 0);
                // The free and used percentages are expected to add up to 100, to six decimal
                // places.
                Assert.Equal(100.0, memory.FreeProgramMemoryPercent + memory.UseProgramMemoryPercent, 6);
                Assert.Equal(memory.StorageMemorySize, memory.FreeStorageMemorySize + memory.UseStorageMemorySize);

                memory.ParentWindow = window;
                window.Show();
                memory.MemoryStatusInfomationShow(new Point(5, 5));
                // The status label is expected to be the first child of the first control added to
                // the parent window.
                Label shown = (Label)window.Controls[0].Controls[0];
                Assert.Contains("Program Memory: " + memory.ProgramMemorySize + " bytes", shown.Text);

                int alarms = 0;
                memory.OnProgramMemoryAlarmEvent += (s, e) => alarms++;
                // With the threshold at 100 percent, the test expects at least one alarm event
                // within 3 s.
                memory.AutoFreeProMemoryAlarmPercent = 100;
                memory.StartProMemoryAlarm();
                Assert.True(PumpUntil(() => alarms > 0, 3000));
                memory.StopProMemoryAlarm();
                Assert.Equal(Color.Black, window.BackColor);

                string card = "\\Storage Card";
                // The directory exists only for this test. It is removed in finally even when an
                // assertion fails.
                Directory.CreateDirectory(card);
                try
                {
                    string attached = null;
                    memory.EvtExternalStorageAttached += (on, path) => attached = on + " " + path;
                    memory.ExtStorageDetectionStart();
                    Assert.True(PumpUntil(() => attached != null, 3000));
                    // The handler's arguments are formatted as the attached flag followed by the
                    // detected path.
                    Assert.Equal("True " + card, attached);
                    memory.ExtStorageDetectionStop();
                }
                finally
                {
                    Directory.Delete(card);
                }
            }
        }
    }
}
