/*
 * Runs the EvdaDex setup program in-process and checks the Visual Studio toolbox it changes
 * through DTE automation. RunProgram invokes the assembly's entry point with command-line
 * arguments, while UiHelper.WithModal passes the modal forms that appear to a callback. That
 * callback clicks PictureBox buttons found by their private field names. ResetSetup empties the
 * static InstallTaskList of CToolBoxSetup and deletes the test tab, and the setup-running tests
 * call it first so queued tasks and a tab from an earlier test can't leak in. The other tests
 * build NoticeForm and NoticeForm2 directly to check tick state, DialogResult mapping and designer
 * resources, or call CToolBoxSetup.TooBoxSetup without the forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvdaDex;
using Xunit;

namespace CalnoRix.Tests
{
    public class EvdaDexTests
    {
        private const string Tab = "CalnoRix Test";

        private static void ResetSetup()
        {
            // The task list is static: one program run parses once, a test process parses many times.
            UiHelper.Field<ArrayList>(typeof(CToolBoxSetup), "InstallTaskList").Clear();
            // Deleting a leftover tab makes the later Assert.Null checks depend only on what the
            // current test ran.
            EnvDTE.ToolBoxTab tab = FindTab(Tab);
            if (tab != null) tab.Delete();
        }

        private static EnvDTE.ToolBox ToolBox()
        {
            // A DTE object is requested by ProgID on every call, so each FindTab works on a
            // freshly obtained toolbox; the window is looked up by its GUID and its Object cast to
            // ToolBox.
            EnvDTE.DTE dte = (EnvDTE.DTE)Microsoft.VisualBasic.Interaction.CreateObject("VisualStudio.DTE.9.0", "");
            return (EnvDTE.ToolBox)dte.Windows.Item("{2DDE2034-8951-4D9B-BB6F-EBEEC8C80163}").Object;
        }

        private static EnvDTE.ToolBoxTab FindTab(string name)
        {
            // Exact, case-sensitive name match; the first hit wins and null means no such tab.
            foreach (EnvDTE.ToolBoxTab tab in ToolBox().ToolBoxTabs)
                if (tab.Name == name) return tab;
            return null;
        }

        private static void RunProgram(string[] args, Action<Form> onDialog)
        {
            // EntryPoint is the program's Main; it is static, hence the null target, and the
            // arguments travel as its single string[] parameter.
            MethodInfo main = typeof(NoticeForm).Assembly.EntryPoint;
            UiHelper.WithModal(() => main.Invoke(null, new object[] { args }), onDialog);
        }

        /// <summary>
        /// Callback usable for a whole run: NoticeForm2 is closed through butExit and any other
        /// form gets butStartSetup, so the main dialog and the notice it may open are both
        /// answered.
        /// </summary>
        private static void StartSetup(Form form)
        {
            if (form is NoticeForm2) UiHelper.Click(UiHelper.Field<PictureBox>(form, "butExit"));
            else UiHelper.Click(UiHelper.Field<PictureBox>(form, "butStartSetup"));
        }

        [Fact]
        public void StartSetupInstallsTheToolboxTabAndALaterRunUninstallsIt()
        {
            ResetSetup();
            string assembly = typeof(NoticeForm).Assembly.Location;
            // The test assembly's own path is installed, and the expected toolbox item is the
            // fixed text, a tab character, then that path.
            RunProgram(new[] { "/v5projecttypes", assembly, Tab }, StartSetup);

            EnvDTE.ToolBoxTab tab = FindTab(Tab);
            Assert.NotNull(tab);
            Assert.Contains("SmartXmedRecorderEquipment_v1.0\t" + assembly, ((VisualStudioStandIn.DteToolBoxTab)tab).Items);

            // The task list survives between the two runs in one process, so it is emptied before
            // the uninstall run.
            UiHelper.Field<ArrayList>(typeof(CToolBoxSetup), "InstallTaskList").Clear();
            RunProgram(new[] { "/uninstall", Tab }, StartSetup);
            Assert.Null(FindTab(Tab));
        }

        [Fact]
        public void QuitAndInstallOnlyEndTheProgramWithoutSetup()
        {
            ResetSetup();
            string[] args = { "/v5projecttypes", "x.dll", Tab };
            // Unticking the dev-env box with install still ticked is the Cancel case of
            // NoticeFormMapsTheTicksToItsResult, which ends the program without setup.
            RunProgram(args, form =>
            {
                UiHelper.Click(UiHelper.Field<PictureBox>(form, "butDevEnvSetting"));
                UiHelper.Click(UiHelper.Field<PictureBox>(form, "butStartSetup"));
            });
            // The second run answers through butNo; neither run may leave the tab behind.
            RunProgram(args, form => UiHelper.Click(UiHelper.Field<PictureBox>(form, "butNo")));
            Assert.Null(FindTab(Tab));
        }

        [Fact]
        public void NoticeFormMapsTheTicksToItsResult()
        {
            var results = new List<DialogResult>();
            var noticesShown = new List<bool>();
            // Loop order fixes the result order: both ticked, dev-env only, install only, neither.
            foreach (bool devEnv in new[] { true, false })
            {
                foreach (bool install in new[] { true, false })
                {
                    using (NoticeForm form = new NoticeForm())
                    {
                        form.Show();
                        // A new form starts with both boxes ticked, so one click unticks a box.
                        if (!devEnv) UiHelper.Click(UiHelper.Field<PictureBox>(form, "butDevEnvSetting"));
                        if (!install) UiHelper.Click(UiHelper.Field<PictureBox>(form, "butCalnoRixInstall"));
                        bool notice = false;
                        // The click is wrapped in WithModal so a NoticeForm2 opened by it is
                        // recorded and closed via butExit; it appears when the dev-env box stays
                        // ticked (the first two cases) and not otherwise.
                        UiHelper.WithModal(() => UiHelper.Click(UiHelper.Field<PictureBox>(form, "butStartSetup")), f => { notice = f is NoticeForm2; StartSetup(f); });
                        results.Add(form.DialogResult);
                        noticesShown.Add(notice);
                    }
                }
            }
            // Worked mapping: both ticked gives Yes, dev-env only OK, install only Cancel, neither
            // None.
            Assert.Equal(new[] { DialogResult.Yes, DialogResult.OK, DialogResult.Cancel, DialogResult.None }, results.ToArray());
            Assert.Equal(new[] { true, true, false, false }, noticesShown.ToArray());
        }

        [Fact]
        public void TickBoxesToggleTheirImages()
        {
            using (NoticeForm form = new NoticeForm())
            {
                form.Show();
                PictureBox box = UiHelper.Field<PictureBox>(form, "butDevEnvSetting");
                Image ticked = box.Image;
                // One click swaps the PictureBox image for a different object and clears
                // m_bChkDevEnv; a second click sets the flag again.
                UiHelper.Click(box);
                Assert.NotSame(ticked, box.Image);
                Assert.False(UiHelper.Field<bool>(form, "m_bChkDevEnv"));
                UiHelper.Click(box);
                Assert.True(UiHelper.Field<bool>(form, "m_bChkDevEnv"));
            }
        }

        [Fact]
        public void ResourcesLoadWithTheDesignerSizes()
        {
            using (NoticeForm form = new NoticeForm())
            using (NoticeForm2 notice = new NoticeForm2())
            {
                // The forms are never shown: constructing them alone loads the images and icons,
                // whose sizes must match the designer's.
                Assert.Equal(new Size(446, 30), UiHelper.Field<PictureBox>(form, "butStartSetup").Image.Size);
                Assert.Equal(new Size(510, 580), UiHelper.Field<PictureBox>(notice, "pictureBox1").Image.Size);
                Assert.NotNull(form.Icon);
                Assert.NotNull(notice.Icon);
            }
        }

        [Fact]
        public void FormsTaskReusesAnExistingTabInstallNeedsNoProgressBarAndUnknownOptionRunsNothing()
        {
            ResetSetup();
            CToolBoxSetup setup = new CToolBoxSetup { SetUpDevToolVer = 9, SetProgress = new ProgressBar() };
            // Two /forms tasks, each taking three values, name the same tab; both items land in
            // that one tab, and the Template value does not appear in the item text.
            setup.TooBoxSetup(new[] { "/silentmode", "/forms", "Template", "a.dll", Tab, "/forms", "Template", "b.dll", Tab });
            Assert.Equal(new[] { "SmartXmedRecorderEquipment_v1.0\ta.dll", "SmartXmedRecorderEquipment_v1.0\tb.dll" }, ((VisualStudioStandIn.DteToolBoxTab)FindTab(Tab)).Items);

            ResetSetup();
            // A fresh instance without SetProgress still installs, so a /v5projecttypes task needs
            // no progress bar.
            new CToolBoxSetup { SetUpDevToolVer = 9 }.TooBoxSetup(new[] { "/silentmode", "/v5projecttypes", "c.dll", Tab });
            Assert.Equal(new[] { "SmartXmedRecorderEquipment_v1.0\tc.dll" }, ((VisualStudioStandIn.DteToolBoxTab)FindTab(Tab)).Items);

            ResetSetup();
            string message = null;
            // Without /silentmode the unknown option shows a modal form whose msgbox_text carries
            // the message; the tab stays absent, so the valid task before /bogus was not run
            // either.
            UiHelper.WithModal(() => setup.TooBoxSetup(new[] { "/v5projecttypes", "c.dll", Tab, "/bogus" }), f => { message = UiHelper.Field<string>(f, "msgbox_text"); f.Close(); });
            Assert.Contains("Unknown parameter '/bogus'.", message);
            Assert.Null(FindTab(Tab));
        }
    }
}
