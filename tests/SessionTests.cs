/*
 * Drives the program start and the settings dialog in the test program folder. Program.Start
 * builds a MainForm and its Session from the settings stores, and SettingsForm writes changes to
 * the store picked with its radio buttons. The constructor and Dispose both clear the current-user
 * and local-machine stores and reset the popup bubble time factor, so each test sees only the
 * shipped settings. Dispose also deletes the plug-in DLL that one test compiles into the PlugIns
 * folder.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using H2Toolset;
using H2Toolset.MainFrame;
using Microsoft.CSharp;
using PlugIns;
using Session.PlugIns;
using Session.Settings;
using Xunit;
using Location = BaseGeneric.Settings.Settings.Location;

namespace Tests
{
    /// <summary>
    /// The start program and the settings dialog, in the test program folder (tests/bin, which holds
    /// the shipped Settings\*.ini).
    /// </summary>
    public class SessionTests : IDisposable
    {
        /// <summary>
        /// Compiled at run time into PlugIns\SessionTestPlugIn.dll; its Description returns the
        /// host session's AppName, which the test expects to be H2Toolset.
        /// </summary>
        const string PlugInSource = @"
            public class SessionTestPlugIn : H2Toolset.PlugIns.GenericPlugIn {
                public override string Name { get { return ""Testplugin""; } }
                public override string Description { get { return Host.Session.AppName; } }
            }";

        public SessionTests()
        {
            ClearStores();
        }

        public void Dispose()
        {
            ClearStores();
            File.Delete(Path.Combine(Application.StartupPath, "PlugIns", "SessionTestPlugIn.dll"));
        }

        static void ClearStores()
        {
            // A new session is built only to reach the two stores through its Settings.
            BaseGeneric.Settings.Settings settings = NewSession().Settings;
            settings.ClearFileCurrentUser();
            settings.ClearFileLocalMachine();
            // The factor is static and a test changes it through the dialog, so it is reset here.
            BaseUI.GUI.PopupBubbleProperties.DefaultTimeFactor = 1f;
        }

        static Session.Session NewSession()
        {
            return new Session.Session(new object(), Program.AppName, Program.AppVersion, new Host(), false);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants, across tabs too; Single throws if the name is missing or
            // found twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static SettingsForm OpenSettings(Session.Session session)
        {
            SettingsForm form = new SettingsForm(session.Settings, SettingsContent.TabPageKey.PlugIns);
            form.InitUI();
            form.IdentifyMonitoredControls();
            form.Show();
            return form;
        }

        static void ChooseStore(SettingsForm form, string location)
        {
            // The local file option is checked first, then the given store button.
            Find<RadioButton>(form, "radioButtonLocalFile").Checked = true;
            Find<RadioButton>(form, location).Checked = true;
        }

        static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            // Depth first: each node comes before its children.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));
        }

        [Fact]
        public void StartListsAPlugInOfThePlugInFolderAndAutoLoadsItOnceSavedUntilUnticked()
        {
            string dir = Path.Combine(Application.StartupPath, "PlugIns");
            Directory.CreateDirectory(dir);
            // The assemblies the plug-in source needs for its base class and for Host.Session.
            string[] references = new[] { typeof(Program), typeof(Session.Session), typeof(PlugInWrapper), typeof(BaseUI.GUI.BaseForm),
                typeof(BaseGeneric.Session.BaseSession), typeof(Form) }.Select(t => t.Assembly.Location).ToArray();
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(references, Path.Combine(dir, "SessionTestPlugIn.dll")), PlugInSource);
            // On failure, the compiler output becomes the assertion message.
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Output.Cast<string>()));

            MainForm main_wnd = Program.Start(new object());
            Session.Session session = main_wnd.Session;
            Assert.Same(main_wnd, session.AppData.MainWnd);
            ServerEntry server = session.ServerEntryList.Values.Single();
            // The shipped settings hold exactly one server entry.
            Assert.Equal("127.0.0.1:31337 TCP", server.Host + ":" + server.Port + " " + server.Channel);
            // Before any store is saved, no plug-in loads even though one lies in the folder.
            Assert.False(session.PlugIns.LoadedPlugIns.MoveNext());
            // a plug-in's file is stored relative to the program folder, and only when it lies below it
            Assert.Equal(Path.Combine("PlugIns", "a.dll"), session.GetRelativeStartupPath(Path.Combine(dir, "a.dll")));
            // A sibling folder whose path only starts with the program folder's path is not below
            // it, so it stays absolute.
            Assert.Equal(Application.StartupPath + "2", session.GetRelativeStartupPath(Application.StartupPath + "2"));

            // the Plugins tab lists the plug-in; it is taken over with auto-load and saved to a store
            SettingsForm form = OpenSettings(session);
            ChooseStore(form, "radioButtonLocalFileCurrentUser");
            TreeView found = Find<TreeView>(form, "treeViewFoundPlugIns");
            found.SelectedNode = AllNodes(found.Nodes).Single(n => n.Text == "SessionTestPlugIn");
            Find<Button>(form, "buttonAdd").PerformClick();
            Find<Button>(form, "buttonAdd").PerformClick();   // a second press adds it no second time
            // Ticking the box in the loaded list sets the plug-in to load automatically.
            Find<TreeView>(form, "treeViewLoadedPlugIns").Nodes.Cast<TreeNode>().Single().Checked = true;
            Assert.True(form.ClickApplyButton());
            form.Close();

            // A fresh start reads the saved store and loads the plug-in exactly once.
            session = Program.Start(new object()).Session;
            IEnumerator<PlugInWrapper> loaded = session.PlugIns.LoadedPlugIns;
            Assert.True(loaded.MoveNext());
            Assert.Equal("Testplugin", loaded.Current.Name);
            Assert.Equal("H2Toolset", loaded.Current.Description);
            Assert.False(loaded.MoveNext());

            // the loaded plug-in's box unticked and OK: the next start does not load it
            form = OpenSettings(session);
            Find<TreeView>(form, "treeViewLoadedPlugIns").Nodes.Cast<TreeNode>().Single().Checked = false;
            Assert.True(form.ClickOkButton());
            form.Close();
            // After unticking and OK, a start loads no plug-in.
            Assert.False(Program.Start(new object()).Session.PlugIns.LoadedPlugIns.MoveNext());
        }

        [Fact]
        public void SettingsAppliedInTheDialogPersistToTheChosenStoreTakeEffectAtStartAndMoveWithIt()
        {
            SettingsForm form = OpenSettings(NewSession());
            ChooseStore(form, "radioButtonLocalFileCurrentUser");
            Find<TextBox>(form, "textBoxPopupBubbleFactor").Text = "1,5";   // refused, not read as 15
            // Apply returns false when a value is refused.
            Assert.False(form.ClickApplyButton());
            Find<TextBox>(form, "textBoxPopupBubbleFactor").Text = "2.5";
            Assert.True(form.ClickApplyButton());
            form.Close();

            BaseUI.GUI.PopupBubbleProperties.DefaultTimeFactor = 1f;   // as in a new process
            Session.Session session = Program.Start(new object()).Session;
            // The start picks the current-user store and applies its 2.5 to the static default
            // factor.
            Assert.Equal(Location.FILE_CURRENT_USER, session.Settings.DataLocation);
            Assert.Equal("2.5", session.Settings["PopupBubbleTimeFactor"]);
            Assert.Equal(2.5f, BaseUI.GUI.PopupBubbleProperties.DefaultTimeFactor);

            // moving the store to all users takes the values along that the dialog leaves unchanged
            session.Settings["PlugInPath"] = "PlugIns;Weitere";
            Assert.True(session.Settings.Flush());
            form = OpenSettings(session);
            ChooseStore(form, "radioButtonLocalFileAllUsers");
            Assert.True(form.ClickApplyButton());
            form.Close();

            // A new session reads the local-machine store after the move.
            session = NewSession();
            Assert.Equal(Location.FILE_LOCAL_MACHINE, session.Settings.DataLocation);
            Assert.Equal("PlugIns;Weitere", session.Settings["PlugInPath"]);
        }

        [Fact]
        public void SetMainWndWithAForeignOwnerIsRefused()
        {
            object owner = new object();
            Session.Session session = new Session.Session(owner, Program.AppName, Program.AppVersion, new Host(), false);
            // The owner differs from the one the session was built with, so SetMainWnd throws and
            // MainWnd stays null.
            Assert.Throws<ArgumentException>(() => session.SetMainWnd(new object(), new PlugInFriendlyForm()));
            Assert.Null(session.AppData.MainWnd);
        }
    }
}
