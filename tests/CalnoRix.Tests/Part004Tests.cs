/*
 * Places SmartUpdate and SmartLock on a form the way designer-generated code does: properties are
 * set, the components are added to a Container, and the form is shown and pumped once. The form is
 * then closed and the container disposed. There are no assertions, so the test passes as long as
 * none of these steps throws.
 */
using System.Drawing;
using System.Windows.Forms;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    public class Part004Tests
    {
        [Fact]
        public void UpdateAndLockArePlacedOnAFormAsDesignerCodeDoes()
        {
            using (var form = new Form())
            {
                var components = new System.ComponentModel.Container();
                var update = new SmartUpdate();
                var lck = new SmartLock();
                update.FromFilePath = @"\Storage Card\App.exe";
                update.ToFilePath = @"\Program Files\App.exe";
                update.BackImageFilePathName = @"\Storage Card\back.bmp";
                update.TitleText = "title";
                update.MessageText = "message";
                update.CompanyText = "company";
                update.TitleTextColor = Color.Black;
                update.MessageTextColor = Color.Blue;
                update.CompanyTextColor = Color.Gray;
                update.Restart = default(RestartOptions);
                update.SetStartInterval = 1000;
                update.SetFontName("Tahoma");
                lck.TitleMsg = "lock";
                // Two serial keys separated by CRLF.
                lck.ReferenceSNKeys = "A\r\nB";
                lck.AutoRegistrationFilePath = @"\Storage Card\reg.dat";
                components.Add(update);
                components.Add(lck);
                form.Show();
                Application.DoEvents();
                form.Close();
                // Disposing the container also disposes both components added to it.
                components.Dispose();
            }
        }
    }
}
