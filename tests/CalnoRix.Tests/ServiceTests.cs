using System;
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
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "AB");
            SmartFile file = new SmartFile();
            file.FilePathName = path;
            file.WriteString_End();
            file.ReadStructureFirstPosSet();
            file.WriteStructure_End();
            file.Close();
            Assert.Equal("\nB\n", File.ReadAllText(path));
            Assert.Throws<ObjectDisposedException>(() => file.WriteString_End());
            File.Delete(path);
        }

        [Fact]
        public void SplashShowsTheImageUntilFinished()
        {
            string path = Path.Combine(Path.GetTempPath(), "splash.png");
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
            splash.Finish();
            Assert.False(shown.Visible);

            SmartSplash.Start(path, 0);
            Form desktop = null;
            for (int i = 0; i < 100 && (desktop == null || !desktop.Visible); i++)
            {
                Thread.Sleep(20);
                desktop = UiHelper.Field<Form>(typeof(SmartSplash), "form_splash");
            }
            Assert.True(desktop.Visible);
            desktop.Invoke((Action)SmartSplash.Finished);
            for (int i = 0; i < 100 && desktop.Visible; i++) Thread.Sleep(20);
            Assert.False(desktop.Visible);
        }
    }
}
