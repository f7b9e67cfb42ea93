/*
 * Reads command-line style arguments into a list of toolbox tasks, then drives a Visual Studio
 * automation object (DTE) over COM to add a .NET component to a named toolbox tab or to delete a
 * tab. TooBoxSetup first parses every argument into Task objects, then calls Initialize to
 * register this object as the COM message filter and create the environment, and only then runs
 * each task through Install or Uninstall. SetUpDevToolVer must be set before TooBoxSetup runs,
 * because Initialize builds the environment's ProgID from it. An optional ProgressBar is advanced
 * by each step, and Dispose closes the solution and removes the filter again.
 */
using System;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;
using System.Collections;

namespace EvdaDex
{
    public class CToolBoxSetup : IOleMessageFilter
    {
        #region "Declared variables"

        /// <summary>
        /// Static, so tasks parsed in one call stay in the list and are run again by any later call
        /// on any instance.
        /// </summary>
        private static ArrayList InstallTaskList = new ArrayList();
        private static ArrayList SolutionProjects = new ArrayList();
        private static bool IsProgressVisible = true;

        #region Imports

        [DllImport("ole32.dll", EntryPoint = "CoRegisterMessageFilter")]
        private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

        #endregion Imports

        #region Public Properties

        /// <summary>
        /// Write-only; when never set, every progress step is skipped.
        /// </summary>
        public System.Windows.Forms.ProgressBar SetProgress
        {
            set { m_Progress = value; }
        }

        public int SetUpDevToolVer
        {
            set { m_iSetUpDevToolVer = value; }
            get { return m_iSetUpDevToolVer; }
        }

        #endregion Public Properties

        #region Private Variables

        System.Windows.Forms.ProgressBar m_Progress;
        private static EnvDTE.DTE DesignTimeEnvironment;
        private int m_iSetUpDevToolVer;

        #endregion Private Variables

        #endregion"Declared variables"

        #region "Common Methods"

        public void TooBoxSetup(string[] args)
        {
            Task Task = null;
            int Counter;
            String arg;
            String argLower;

            try
            {
                // With no arguments nothing is parsed and Initialize never runs, so no environment
                // is created.
                if (args.Length == 0)
                    return;

                // A first pass sets the silent flag before any task is parsed, wherever
                // "/silentmode" appears in the list.
                foreach (string Parameters in args)
                {
                    if (Parameters.ToLowerInvariant().Equals("/silentmode"))
                        IsProgressVisible = false;
                }

                for (Counter = 0; Counter < args.Length; ++Counter)
                {
                    arg = args[Counter];
                    argLower = arg.ToLowerInvariant();

                    switch (argLower)
                    {
                        // The next two arguments are the assembly path and the tab name, and the
                        // template is fixed; Counter skips both values so they are not read as
                        // switches.
                        case "/v5projecttypes":
                            Task = new Task();
                            Task.AssemblyPath = args[Counter + 1];
                            Task.ToolboxTab = args[Counter + 2];
                            Task.ProjectTemplate = "Microsoft$fs2f3d225e$Aef5$4458$9f47$bc8​f889124ef.dth$Microsoft.v5.VSGUI.CSharp";
                            InstallTaskList.Add(Task);
                            Counter = Counter + 2;
                            break;

                        case "/v4projecttypes":
                            Task = new Task();
                            Task.AssemblyPath = args[Counter + 1];
                            Task.ToolboxTab = args[Counter + 2];
                            Task.ProjectTemplate = "Microsoft$fs2f3d225e$Aef5$4458$9f47$bc8​f889124ef.dth$WEBPROJECT";
                            InstallTaskList.Add(Task);
                            Counter = Counter + 2;
                            break;

                         // Takes three values in the order template, assembly path, tab, unlike
                         // the fixed-template switches.
                         case "/forms":
                            Task = new Task();
                            Task.ProjectTemplate = args[Counter + 1];
                            Task.AssemblyPath = args[Counter + 2];
                            Task.ToolboxTab = args[Counter + 3];
                            InstallTaskList.Add(Task);
                            Counter = Counter + 3;
                            break;

                        // Only the tab name is read; an uninstall task leaves AssemblyPath and
                        // ProjectTemplate null.
                        case "/uninstall":
                            Task = new Task();
                            Task.IsUninstallation = true;
                            Task.ToolboxTab = args[Counter + 1];
                            InstallTaskList.Add(Task);
                            Counter = Counter + 1;
                            break;

                        case "/silentmode":
                            break;

                        // An unknown switch stops the whole run, so no task from this call
                        // executes, including those parsed before it.
                        default:
                            MessageBox.Show("Unknown parameter '" + argLower + "'.", "Tool Setup", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                    }

                }
            }
            catch (Exception ex)
            {
                // A parse error, such as a switch missing its values, is only shown; execution
                // then continues with the tasks collected so far.
                MessageBox.Show(ex.ToString(), "Tool Initialisation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            Initialize();

            foreach (Task sArgs in InstallTaskList)
            {
                if (sArgs.IsUninstallation)
                {
                    Uninstall(sArgs.ToolboxTab);
                }
                else
                {
                    Install(sArgs.ProjectTemplate, sArgs.AssemblyPath, sArgs.ToolboxTab);
                }

            }

            // Forces a collection and waits for pending finalizers, so objects no longer
            // referenced are finalized before the method returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

       /// <summary>
       /// The finalizer reuses Dispose, which suppresses any further finalization.
       /// </summary>
       ~CToolBoxSetup()
        {
            Dispose();
        }

        /// <summary>
        /// Creates a temporary C# project from the template in the current solution so the toolbox
        /// can load the component, then finds or creates the tab and adds the assembly as a .NET
        /// component.
        /// </summary>
        public void Install(string projectTemplate, string assemblyPath, string toolboxTabName)
        {
            EnvDTE.ToolBox ToolBox;

            System.Windows.Forms.Application.DoEvents();

            // get a temporary project and project directory in the system location
            // for temporary items
            string sTmpPrjName = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetTempFileName());
            // GetTempFileName creates an empty file whose name, without extension, becomes both
            // the project name and a folder under the temp path, giving each call a distinct
            // project.
            string sTmpFolder = System.IO.Path.GetTempPath() + sTmpPrjName;

            Solution2 SolutionObj = DesignTimeEnvironment.Solution as Solution2;
            string sPrjTemplate = SolutionObj.GetProjectTemplate(projectTemplate, "CSharp");
            // With Exclusive set to false the project is added to the open solution instead of
            // replacing it.
            SolutionObj.AddFromTemplate(sPrjTemplate, sTmpFolder, sTmpPrjName, false);

            System.Windows.Forms.Application.DoEvents();
            EnvDTE.Window Windows = DesignTimeEnvironment.Windows.Item("{2DDE2034-8951-4D9B-BB6F-EBEEC8C80163}");
            ToolBox = Windows.Object as EnvDTE.ToolBox;

            EnvDTE.ToolBoxTab toolboxTab = null;

            // Tab names are compared with ==, so the match is exact and case-sensitive.
            foreach (EnvDTE.ToolBoxTab tab in ToolBox.ToolBoxTabs)
            {
                if (tab.Name == toolboxTabName)
                {
                    toolboxTab = tab;
                    break;
                }
            }

            // Add the new tab if not found.
            if (toolboxTab == null)
            {
                toolboxTab = ToolBox.ToolBoxTabs.Add(toolboxTabName);
            }

            if (m_Progress != null)
            {
                try
                {
                    // Exceeding the bar's Maximum throws; for example, with a Value of 95 and a
                    // Maximum of 100, adding 10 gives 105, which throws, and the bar is pinned at
                    // 100 instead.
                    m_Progress.Value = m_Progress.Value + 10;
                }
                catch (Exception exp)
                {
                    exp.ToString();
                    m_Progress.Value = 100;
                }
            }

            System.Windows.Forms.Application.DoEvents();

            // Bring the toolbox tab into focus.
            toolboxTab.Activate();

            toolboxTab.ToolBoxItems.Add("SmartXmedRecorderEquipment_v1.0", assemblyPath, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
        }

        /// <summary>
        /// Deletes the named tab if it exists and does nothing to the toolbox otherwise; the bar
        /// advances by 20 in total, in steps of 5, 5 and 10, whether or not the tab was found.
        /// </summary>
        public void Uninstall(string toolboxTabName)
        {
            System.Windows.Forms.Application.DoEvents();

            // Wrapper object exposing core Toolbox tab collection.
            EnvDTE.Window Windows = DesignTimeEnvironment.Windows.Item("{2DDE2034-8951-4D9B-BB6F-EBEEC8C80163}");
            EnvDTE.ToolBox ToolBox = Windows.Object as EnvDTE.ToolBox;


            if (m_Progress != null)
            {
                try
                {
                    m_Progress.Value = m_Progress.Value + 5;
                }
                catch (Exception exp)
                {
                    exp.ToString();
                    m_Progress.Value = 100;
                }

                System.Windows.Forms.Application.DoEvents();
            }

            EnvDTE.ToolBoxTab toolboxTab = null;

            foreach (EnvDTE.ToolBoxTab tab in ToolBox.ToolBoxTabs)
            {
                if (tab.Name == toolboxTabName)
                {
                    toolboxTab = tab;
                    break;
                }
            }

            if (m_Progress != null)
            {
                try
                {
                    m_Progress.Value = m_Progress.Value + 5;
                }
                catch (Exception exp)
                {
                    exp.ToString();
                    m_Progress.Value = 100;
                }

                System.Windows.Forms.Application.DoEvents();
            }

            // Remove the tab if found.
            if (toolboxTab != null)
            {
                // The tab is activated before Delete, in the same way Install activates it before
                // adding an item.
                toolboxTab.Activate();
                toolboxTab.Delete();
            }

            if (m_Progress != null)
            {
                try
                {
                    m_Progress.Value = m_Progress.Value + 10;
                }
                catch (Exception exp)
                {
                    exp.ToString();
                    m_Progress.Value = 100;
                }

                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Registers this object as the COM message filter, so calls into the environment that are
        /// refused while it is busy are retried by RetryRejectedCall, then creates the environment of
        /// version SetUpDevToolVer. It runs before any task touches the environment.
        /// </summary>
        public void Initialize()
        {
            IOleMessageFilter filter;
            CToolBoxSetup.CoRegisterMessageFilter(this, out filter);
            // The ProgID is built from the version number, so a SetUpDevToolVer of 9 yields
            // "VisualStudio.DTE.9.0".
            DesignTimeEnvironment = (EnvDTE.DTE) Microsoft.VisualBasic.Interaction.CreateObject("VisualStudio.DTE." + m_iSetUpDevToolVer + ".0", "");
        }

        /// <summary>
        /// SuppressFinalize runs first so the finalizer never repeats this work; the empty catch
        /// absorbs any failure, such as a null environment when Initialize never ran, and in that
        /// case the filter stays registered.
        /// </summary>
        public void Dispose()
        {
            try
            {
                System.GC.SuppressFinalize(this);

                // Passing false closes the solution without saving, which discards the temporary
                // projects added by Install.
                DesignTimeEnvironment.Solution.Close(false);
                Marshal.ReleaseComObject(DesignTimeEnvironment);

                IOleMessageFilter filter;
                // Registering null restores the default COM message handling.
                CToolBoxSetup.CoRegisterMessageFilter(null, out filter);
            }
            catch { }
        }

        #endregion"Common Methods"

        #region COM15 Helper methods

        /// <summary>
        /// Returning 0 (SERVERCALL_ISHANDLED) accepts every incoming call.
        /// </summary>
        public int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
        {
            return 0;
        }

        public int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            // A reject type of 2 (SERVERCALL_RETRYLATER) means the environment is busy; returning
            // 50 retries the call after 50 ms, while -1 cancels it for any other rejection.
            if (dwRejectType == 2)
            {
                return 50;
            }
            return -1;
        }

        public int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            // Returning 2 (PENDINGMSG_WAITDEFPROCESS) keeps waiting and lets default processing
            // handle messages that arrive during an outgoing call.
            return 2;
        }

        #endregion
    }

    /// <summary>
    /// Holds one parsed command; Uninstall reads only ToolboxTab, and Install reads the other two
    /// strings.
    /// </summary>
    public sealed class Task
    {
        public string AssemblyPath;
        public string ToolboxTab;
        public string ProjectTemplate;
        public bool IsUninstallation;
    }
}
