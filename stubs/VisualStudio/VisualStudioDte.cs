// Stand-in for the Visual Studio 2008 development environment (the "VisualStudio.DTE.9.0" COM server) that the
// installer drives through EnvDTE. It plays the host only as far as the installer's toolbox setup reaches: templates
// resolve to a path, AddFromTemplate records the project, and the toolbox keeps its tabs and items in a small text
// file beside this assembly, so that an install in one run and an uninstall in the next behave as in Visual Studio.
// Members the installer never calls throw NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace VisualStudioStandIn
{
    [ComVisible(true), ProgId("VisualStudio.DTE.9.0")]
    public class Dte : EnvDTE.DTE
    {
        private readonly DteSolution m_Solution = new DteSolution();
        private readonly DteWindows m_Windows = new DteWindows();

        string EnvDTE.DTE.Name { get => throw new NotImplementedException(); }
        string EnvDTE.DTE.FileName { get => throw new NotImplementedException(); }
        string EnvDTE.DTE.Version { get => throw new NotImplementedException(); }
        object EnvDTE.DTE.CommandBars { get => throw new NotImplementedException(); }
        EnvDTE.Windows EnvDTE.DTE.Windows => m_Windows;
        EnvDTE.Events EnvDTE.DTE.Events { get => throw new NotImplementedException(); }
        EnvDTE.AddIns EnvDTE.DTE.AddIns { get => throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.DTE.MainWindow { get => throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.DTE.ActiveWindow { get => throw new NotImplementedException(); }
        EnvDTE.vsDisplay EnvDTE.DTE.DisplayMode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.Solution EnvDTE.DTE.Solution => m_Solution;
        EnvDTE.Commands EnvDTE.DTE.Commands { get => throw new NotImplementedException(); }
        EnvDTE.Properties EnvDTE.DTE.get_Properties(string Category, string Page) => throw new NotImplementedException();
        EnvDTE.SelectedItems EnvDTE.DTE.SelectedItems { get => throw new NotImplementedException(); }
        string EnvDTE.DTE.CommandLineArguments { get => throw new NotImplementedException(); }
        bool EnvDTE.DTE.get_IsOpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        EnvDTE.DTE EnvDTE.DTE.DTE { get => throw new NotImplementedException(); }
        int EnvDTE.DTE.LocaleID { get => throw new NotImplementedException(); }
        EnvDTE.WindowConfigurations EnvDTE.DTE.WindowConfigurations { get => throw new NotImplementedException(); }
        EnvDTE.Documents EnvDTE.DTE.Documents { get => throw new NotImplementedException(); }
        EnvDTE.Document EnvDTE.DTE.ActiveDocument { get => throw new NotImplementedException(); }
        EnvDTE.Globals EnvDTE.DTE.Globals { get => throw new NotImplementedException(); }
        EnvDTE.StatusBar EnvDTE.DTE.StatusBar { get => throw new NotImplementedException(); }
        string EnvDTE.DTE.FullName { get => throw new NotImplementedException(); }
        bool EnvDTE.DTE.UserControl { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.ObjectExtenders EnvDTE.DTE.ObjectExtenders { get => throw new NotImplementedException(); }
        EnvDTE.Find EnvDTE.DTE.Find { get => throw new NotImplementedException(); }
        EnvDTE.vsIDEMode EnvDTE.DTE.Mode { get => throw new NotImplementedException(); }
        EnvDTE.ItemOperations EnvDTE.DTE.ItemOperations { get => throw new NotImplementedException(); }
        EnvDTE.UndoContext EnvDTE.DTE.UndoContext { get => throw new NotImplementedException(); }
        EnvDTE.Macros EnvDTE.DTE.Macros { get => throw new NotImplementedException(); }
        object EnvDTE.DTE.ActiveSolutionProjects { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.DTE.MacrosIDE { get => throw new NotImplementedException(); }
        string EnvDTE.DTE.RegistryRoot { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.DTE.Application { get => throw new NotImplementedException(); }
        EnvDTE.ContextAttributes EnvDTE.DTE.ContextAttributes { get => throw new NotImplementedException(); }
        EnvDTE.SourceControl EnvDTE.DTE.SourceControl { get => throw new NotImplementedException(); }
        bool EnvDTE.DTE.SuppressUI { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.Debugger EnvDTE.DTE.Debugger { get => throw new NotImplementedException(); }
        string EnvDTE.DTE.Edition { get => throw new NotImplementedException(); }
        void EnvDTE.DTE.Quit() => throw new NotImplementedException();
        object EnvDTE.DTE.GetObject(string Name) => throw new NotImplementedException();
        EnvDTE.Window EnvDTE.DTE.OpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        void EnvDTE.DTE.ExecuteCommand(string CommandName, string CommandArgs) => throw new NotImplementedException();
        EnvDTE.wizardResult EnvDTE.DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) => throw new NotImplementedException();
        string EnvDTE.DTE.SatelliteDllPath(string Path, string Name) => throw new NotImplementedException();
    }

    public class DteSolution : EnvDTE.Solution, EnvDTE80.Solution2
    {
        /// <summary>Folder that project templates resolve to (beside this assembly).</summary>
        public static readonly string TemplateFolder = Path.Combine(Path.GetDirectoryName(typeof(DteSolution).Assembly.Location), "ProjectTemplates");
        /// <summary>Projects added from templates since the solution was last closed: "destination\tname\ttemplate".</summary>
        public readonly List<string> Projects = new List<string>();

        /// <summary>
        /// Only records a text line and creates no project at Destination, unlike Visual Studio.
        /// Exclusive here just clears the list instead of closing the open solution.
        /// </summary>
        private EnvDTE.Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive)
        {
            if (Exclusive) Projects.Clear();
            Projects.Add(Destination + "\t" + ProjectName + "\t" + FileName);
            return null;
        }

        EnvDTE.DTE EnvDTE80.Solution2.DTE { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE80.Solution2.Parent { get => throw new NotImplementedException(); }
        int EnvDTE80.Solution2.Count { get => throw new NotImplementedException(); }
        string EnvDTE80.Solution2.FileName { get => throw new NotImplementedException(); }
        EnvDTE.Properties EnvDTE80.Solution2.Properties { get => throw new NotImplementedException(); }
        bool EnvDTE80.Solution2.IsDirty { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string EnvDTE80.Solution2.FullName { get => throw new NotImplementedException(); }
        bool EnvDTE80.Solution2.Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.Globals EnvDTE80.Solution2.Globals { get => throw new NotImplementedException(); }
        EnvDTE.AddIns EnvDTE80.Solution2.AddIns { get => throw new NotImplementedException(); }
        object EnvDTE80.Solution2.ExtenderNames { get => throw new NotImplementedException(); }
        string EnvDTE80.Solution2.ExtenderCATID { get => throw new NotImplementedException(); }
        bool EnvDTE80.Solution2.IsOpen { get => throw new NotImplementedException(); }
        EnvDTE.SolutionBuild EnvDTE80.Solution2.SolutionBuild { get => throw new NotImplementedException(); }
        EnvDTE.Projects EnvDTE80.Solution2.Projects { get => throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE80.Solution2.Item(object index) => throw new NotImplementedException();
        System.Collections.IEnumerator EnvDTE80.Solution2.GetEnumerator() => throw new NotImplementedException();
        void EnvDTE80.Solution2.SaveAs(string FileName) => throw new NotImplementedException();
        EnvDTE.Project EnvDTE80.Solution2.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => AddFromTemplate(FileName, Destination, ProjectName, Exclusive);
        EnvDTE.Project EnvDTE80.Solution2.AddFromFile(string FileName, bool Exclusive) => throw new NotImplementedException();
        void EnvDTE80.Solution2.Open(string FileName) => throw new NotImplementedException();
        /// <summary>
        /// SaveFirst is ignored and only the recorded list is cleared, while Visual Studio closes
        /// the solution and saves it first when asked.
        /// </summary>
        void EnvDTE80.Solution2.Close(bool SaveFirst) => Projects.Clear();
        void EnvDTE80.Solution2.Remove(EnvDTE.Project proj) => throw new NotImplementedException();
        string EnvDTE80.Solution2.get_TemplatePath(string projectType) => throw new NotImplementedException();
        object EnvDTE80.Solution2.get_Extender(string extenderName) => throw new NotImplementedException();
        void EnvDTE80.Solution2.Create(string Destination, string Name) => throw new NotImplementedException();
        EnvDTE.ProjectItem EnvDTE80.Solution2.FindProjectItem(string FileName) => throw new NotImplementedException();
        string EnvDTE80.Solution2.ProjectItemsTemplatePath(string ProjectKind) => throw new NotImplementedException();
        EnvDTE.Project EnvDTE80.Solution2.AddSolutionFolder(string Name) => throw new NotImplementedException();
        /// <summary>
        /// Builds the path without checking that a template is there, unlike Visual Studio, which
        /// looks the name up among its installed templates.
        /// </summary>
        string EnvDTE80.Solution2.GetProjectTemplate(string TemplateName, string Language) => Path.Combine(TemplateFolder, Language, TemplateName + ".vstemplate");
        string EnvDTE80.Solution2.GetProjectItemTemplate(string TemplateName, string Language) => throw new NotImplementedException();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => throw new NotImplementedException();
        EnvDTE.DTE EnvDTE._Solution.DTE { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE._Solution.Parent { get => throw new NotImplementedException(); }
        int EnvDTE._Solution.Count { get => throw new NotImplementedException(); }
        string EnvDTE._Solution.FileName { get => throw new NotImplementedException(); }
        EnvDTE.Properties EnvDTE._Solution.Properties { get => throw new NotImplementedException(); }
        bool EnvDTE._Solution.IsDirty { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string EnvDTE._Solution.get_TemplatePath(string ProjectType) => throw new NotImplementedException();
        string EnvDTE._Solution.FullName { get => throw new NotImplementedException(); }
        bool EnvDTE._Solution.Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.Globals EnvDTE._Solution.Globals { get => throw new NotImplementedException(); }
        EnvDTE.AddIns EnvDTE._Solution.AddIns { get => throw new NotImplementedException(); }
        object EnvDTE._Solution.get_Extender(string ExtenderName) => throw new NotImplementedException();
        object EnvDTE._Solution.ExtenderNames { get => throw new NotImplementedException(); }
        string EnvDTE._Solution.ExtenderCATID { get => throw new NotImplementedException(); }
        bool EnvDTE._Solution.IsOpen { get => throw new NotImplementedException(); }
        EnvDTE.SolutionBuild EnvDTE._Solution.SolutionBuild { get => throw new NotImplementedException(); }
        EnvDTE.Projects EnvDTE._Solution.Projects { get => throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE._Solution.Item(object index) => throw new NotImplementedException();
        System.Collections.IEnumerator EnvDTE._Solution.GetEnumerator() => throw new NotImplementedException();
        void EnvDTE._Solution.SaveAs(string FileName) => throw new NotImplementedException();
        EnvDTE.Project EnvDTE._Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => AddFromTemplate(FileName, Destination, ProjectName, Exclusive);
        EnvDTE.Project EnvDTE._Solution.AddFromFile(string FileName, bool Exclusive) => throw new NotImplementedException();
        void EnvDTE._Solution.Open(string FileName) => throw new NotImplementedException();
        void EnvDTE._Solution.Close(bool SaveFirst) => Projects.Clear();
        void EnvDTE._Solution.Remove(EnvDTE.Project proj) => throw new NotImplementedException();
        void EnvDTE._Solution.Create(string Destination, string Name) => throw new NotImplementedException();
        EnvDTE.ProjectItem EnvDTE._Solution.FindProjectItem(string FileName) => throw new NotImplementedException();
        string EnvDTE._Solution.ProjectItemsTemplatePath(string ProjectKind) => throw new NotImplementedException();
    }

    public class DteWindows : EnvDTE.Windows
    {
        /// <summary>vsWindowKindToolbox</summary>
        public const string ToolBoxKind = "{2DDE2034-8951-4D9B-BB6F-EBEEC8C80163}";
        private readonly DteToolBoxWindow m_ToolBoxWindow = new DteToolBoxWindow();

        int EnvDTE.Windows.Count { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.Windows.DTE { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.Windows.Parent { get => throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.Windows.Item(object index)
        {
            // Only the toolbox kind string matches, case-insensitively; an index or any other
            // window gives ArgumentException. Visual Studio's Windows.Item also accepts an index.
            if (ToolBoxKind.Equals(index as string, StringComparison.OrdinalIgnoreCase))
                return m_ToolBoxWindow;
            throw new ArgumentException("No window " + index);
        }
        System.Collections.IEnumerator EnvDTE.Windows.GetEnumerator() => throw new NotImplementedException();
        EnvDTE.Window EnvDTE.Windows.CreateToolWindow(EnvDTE.AddIn AddInInst, string ProgID, string Caption, string GuidPosition, ref object DocObj) => throw new NotImplementedException();
        EnvDTE.Window EnvDTE.Windows.CreateLinkedWindowFrame(EnvDTE.Window Window1, EnvDTE.Window Window2, EnvDTE.vsLinkedWindowType Link) => throw new NotImplementedException();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => throw new NotImplementedException();
    }

    public class DteToolBoxWindow : EnvDTE.Window
    {
        private readonly DteToolBox m_ToolBox = new DteToolBox();

        EnvDTE.Windows EnvDTE.Window.Collection { get => throw new NotImplementedException(); }
        bool EnvDTE.Window.Visible { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int EnvDTE.Window.Left { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int EnvDTE.Window.Top { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int EnvDTE.Window.Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int EnvDTE.Window.Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.vsWindowState EnvDTE.Window.WindowState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.vsWindowType EnvDTE.Window.Type { get => throw new NotImplementedException(); }
        EnvDTE.LinkedWindows EnvDTE.Window.LinkedWindows { get => throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.Window.LinkedWindowFrame { get => throw new NotImplementedException(); }
        System.IntPtr EnvDTE.Window.HWnd { get => throw new NotImplementedException(); }
        string EnvDTE.Window.Kind { get => throw new NotImplementedException(); }
        string EnvDTE.Window.ObjectKind { get => throw new NotImplementedException(); }
        object EnvDTE.Window.Object => m_ToolBox;
        object EnvDTE.Window.get_DocumentData(string bstrWhichData) => throw new NotImplementedException();
        EnvDTE.ProjectItem EnvDTE.Window.ProjectItem { get => throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE.Window.Project { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.Window.DTE { get => throw new NotImplementedException(); }
        EnvDTE.Document EnvDTE.Window.Document { get => throw new NotImplementedException(); }
        object EnvDTE.Window.Selection { get => throw new NotImplementedException(); }
        bool EnvDTE.Window.Linkable { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string EnvDTE.Window.Caption { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        bool EnvDTE.Window.IsFloating { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        bool EnvDTE.Window.AutoHides { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        EnvDTE.ContextAttributes EnvDTE.Window.ContextAttributes { get => throw new NotImplementedException(); }
        void EnvDTE.Window.SetFocus() => throw new NotImplementedException();
        void EnvDTE.Window.SetKind(EnvDTE.vsWindowType eKind) => throw new NotImplementedException();
        void EnvDTE.Window.Detach() => throw new NotImplementedException();
        void EnvDTE.Window.Attach(System.IntPtr lWindowHandle) => throw new NotImplementedException();
        void EnvDTE.Window.Activate() => throw new NotImplementedException();
        void EnvDTE.Window.Close(EnvDTE.vsSaveChanges SaveChanges) => throw new NotImplementedException();
        void EnvDTE.Window.SetSelectionContainer(ref object[] Objects) => throw new NotImplementedException();
        void EnvDTE.Window.SetTabPicture(object Picture) => throw new NotImplementedException();
    }

    public class DteToolBox : EnvDTE.ToolBox, EnvDTE.ToolBoxTabs
    {
        /// <summary>The toolbox contents: a line per tab, its items on the lines below it indented by a tab.</summary>
        public static readonly string StateFile = Path.Combine(Path.GetDirectoryName(typeof(DteToolBox).Assembly.Location), "toolbox.txt");
        private readonly List<DteToolBoxTab> m_Tabs = new List<DteToolBoxTab>();
        private DteToolBoxTab m_ActiveTab;

        public DteToolBox()
        {
            // The tabs come from toolbox.txt when the toolbox is built, not from Visual Studio's
            // own toolbox settings.
            if (!File.Exists(StateFile)) return;
            foreach (string line in File.ReadAllLines(StateFile))
            {
                if (line.StartsWith("\t")) m_Tabs[m_Tabs.Count - 1].Items.Add(line.Substring(1));
                else if (line.Length > 0) m_Tabs.Add(new DteToolBoxTab(this, line));
            }
        }

        internal void Save()
        {
            var lines = new List<string>();
            foreach (DteToolBoxTab tab in m_Tabs)
            {
                lines.Add(tab.Name);
                foreach (string item in tab.Items) lines.Add("\t" + item);
            }
            File.WriteAllLines(StateFile, lines.ToArray());
        }

        /// <summary>
        /// Only remembers the tab for ActiveTab and shows nothing, unlike Visual Studio, which
        /// brings the tab forward.
        /// </summary>
        internal void Activate(DteToolBoxTab tab) => m_ActiveTab = tab;

        internal void Delete(DteToolBoxTab tab)
        {
            m_Tabs.Remove(tab);
            if (m_ActiveTab == tab) m_ActiveTab = null;
            Save();
        }

        EnvDTE.DTE EnvDTE.ToolBox.DTE { get => throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.ToolBox.Parent { get => throw new NotImplementedException(); }
        EnvDTE.ToolBoxTab EnvDTE.ToolBox.ActiveTab => m_ActiveTab;
        EnvDTE.ToolBoxTabs EnvDTE.ToolBox.ToolBoxTabs => this;
        EnvDTE.DTE EnvDTE.ToolBoxTabs.DTE { get => throw new NotImplementedException(); }
        EnvDTE.ToolBox EnvDTE.ToolBoxTabs.Parent { get => throw new NotImplementedException(); }
        int EnvDTE.ToolBoxTabs.Count { get => throw new NotImplementedException(); }
        System.Collections.IEnumerator EnvDTE.ToolBoxTabs.GetEnumerator() => m_Tabs.ToArray().GetEnumerator();
        /// <summary>
        /// Tabs can only be found by enumerating, because Item throws here. Visual Studio returns
        /// the tab by name or index.
        /// </summary>
        EnvDTE.ToolBoxTab EnvDTE.ToolBoxTabs.Item(object index) => throw new NotImplementedException();
        EnvDTE.ToolBoxTab EnvDTE.ToolBoxTabs.Add(string Name)
        {
            var tab = new DteToolBoxTab(this, Name);
            m_Tabs.Add(tab);
            Save();
            return tab;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => m_Tabs.ToArray().GetEnumerator();
    }

    public class DteToolBoxTab : EnvDTE.ToolBoxTab, EnvDTE.ToolBoxItems
    {
        private readonly DteToolBox m_ToolBox;
        public readonly string Name;
        /// <summary>Items of this tab: "name\tdata".</summary>
        public readonly List<string> Items = new List<string>();

        public DteToolBoxTab(DteToolBox toolBox, string name)
        {
            m_ToolBox = toolBox;
            Name = name;
        }

        string EnvDTE.ToolBoxTab.Name { get => Name; set => throw new NotImplementedException(); }
        EnvDTE.ToolBoxTabs EnvDTE.ToolBoxTab.Collection { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.ToolBoxTab.DTE { get => throw new NotImplementedException(); }
        EnvDTE.ToolBoxItems EnvDTE.ToolBoxTab.ToolBoxItems => this;
        bool EnvDTE.ToolBoxTab.ListView { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        void EnvDTE.ToolBoxTab.Activate() => m_ToolBox.Activate(this);
        void EnvDTE.ToolBoxTab.Delete() => m_ToolBox.Delete(this);
        EnvDTE.ToolBoxTab EnvDTE.ToolBoxItems.Parent { get => throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.ToolBoxItems.DTE { get => throw new NotImplementedException(); }
        int EnvDTE.ToolBoxItems.Count { get => throw new NotImplementedException(); }
        EnvDTE.ToolBoxItem EnvDTE.ToolBoxItems.SelectedItem { get => throw new NotImplementedException(); }
        System.Collections.IEnumerator EnvDTE.ToolBoxItems.GetEnumerator() => throw new NotImplementedException();
        EnvDTE.ToolBoxItem EnvDTE.ToolBoxItems.Item(object index) => throw new NotImplementedException();
        /// <summary>
        /// Format is ignored and Data is kept as its text, whereas Visual Studio reads Data
        /// according to Format.
        /// </summary>
        EnvDTE.ToolBoxItem EnvDTE.ToolBoxItems.Add(string Name, object Data, EnvDTE.vsToolBoxItemFormat Format)
        {
            Items.Add(Name + "\t" + Data);
            m_ToolBox.Save();
            return null;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => throw new NotImplementedException();
    }
}
