using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseGeneric.Session;
using EditorTreeView;
using Microsoft.CSharp;
using PlugIns;
using PlugIns.Interfaces;
using Xunit;
using SettingsStore = BaseGeneric.Settings.Settings;

namespace Tests
{
    public class SettingsTests
    {
        class AppSession : BaseSession
        {
            public AppSession(string app_name, string app_version) : base(app_name, app_version) { }
        }

        [Fact]
        public void ValuesFlushedToTheIniFileAreLoadedByANewSession()
        {
            // A unique application name gives each run its own section, so no values from an
            // earlier run are read back.
            string app = "SettingsTest" + Guid.NewGuid().ToString("N");
            SettingsStore settings = new AppSession(app, "1.0").Settings;
            // The current user's file store is created before any value is set; without a store,
            // Flush returns false, as the next test shows.
            Assert.True(settings.CreateFileCurrentUser());
            Assert.Equal(SettingsStore.Location.FILE_CURRENT_USER, settings.DetermineDataLocation());
            settings.SetValue("PlugInPath", "PlugIns");
            settings.SetValue("LoadAllFlag", "1");
            Assert.True(settings.Flush());

            // A fresh session with the same name and version, so these values can only come from
            // the flushed file.
            SettingsStore loaded = new AppSession(app, "1.0").Settings;
            Assert.Equal(SettingsStore.Location.FILE_CURRENT_USER, loaded.DataLocation);
            Assert.Equal("PlugIns", loaded.GetValue("PlugInPath"));
            Assert.Equal("1", loaded.GetValue("LoadAllFlag"));
            // each version has its own section: another version finds no store in the same file
            Assert.Equal(SettingsStore.Location.NONE, new AppSession(app, "2.0").Settings.DataLocation);

            // Once cleared, a new session of the same name and version finds no store and reports
            // NONE again.
            Assert.True(loaded.ClearFileCurrentUser());
            Assert.Equal(SettingsStore.Location.NONE, new AppSession(app, "1.0").Settings.DataLocation);
        }

        [Fact]
        public void WithoutAStoreDefaultsAreUsedAndNothingIsFlushed()
        {
            SettingsStore settings = new AppSession("SettingsTest" + Guid.NewGuid().ToString("N"), "1.0").Settings;
            Assert.Equal(SettingsStore.Location.NONE, settings.DataLocation);
            // With no store, the given default comes back unchanged: "5000".
            Assert.Equal("5000", settings.GetValue("GetChangesInterval", "5000", true));
            // Flush returns false when there is no location to write to.
            Assert.False(settings.Flush());
        }
    }

    public class PlugInManagerTests
    {
        /// <summary>
        /// Only ToString is overridden. The plug-in's Description returns the host's text once Init
        /// has stored the host, so it reads "Testhost".
        /// </summary>
        class Host : IHost
        {
            public override string ToString() { return "Testhost"; }
        }

        /// <summary>
        /// Compiled at run time into the searched folder. The abstract BasePlugIn and NoPlugIn,
        /// which is not an IPlugIn, must not be found; only SamplePlugIn is.
        /// </summary>
        const string PlugInSource = @"
            public abstract class BasePlugIn : PlugIns.Interfaces.IPlugIn {
                protected PlugIns.Interfaces.IHost host;
                public abstract string Name { get; }
                public PlugIns.Version Version { get { return new PlugIns.Version(""1.0""); } }
                public PlugIns.Version SupportVersion { get { return new PlugIns.Version(""1.0""); } }
                public string Author { get { return ""Test""; } }
                public string Description { get { return host == null ? ""ohne Host"" : host.ToString(); } }
                public bool Init(PlugIns.Interfaces.IHost host) { this.host = host; return true; }
                public bool ShutDown() { host = null; return true; }
            }
            public class SamplePlugIn : BasePlugIn { public override string Name { get { return ""Beispiel""; } } }
            public class NoPlugIn { }";

        [Fact]
        public void FindsLoadsInitializesAndUnloadsAPlugInOfAFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugins" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A file with a .dll name that holds no assembly. The search must pass over it, since
            // exactly one plug-in is expected.
            File.WriteAllText(Path.Combine(dir, "kein.dll"), "no assembly");
            // References the assembly of IPlugIn so the source can implement its interfaces, and
            // writes Sample.dll straight into the folder.
            CompilerParameters options = new CompilerParameters(new[] { typeof(IPlugIn).Assembly.Location }, Path.Combine(dir, "Sample.dll"));
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, PlugInSource);
            // If compilation fails, the compiler output becomes the assertion message.
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Output.Cast<string>()));

            PlugInManager manager = new PlugInManager(dir);
            PlugInInfo info = Assert.Single(manager.SearchPlugIns());
            // The full name is the type name followed by the file name in parentheses.
            Assert.Equal("SamplePlugIn (Sample.dll)", info.FullName);

            PlugInWrapper plug_in = manager.LoadPlugIn(info);
            Assert.True(manager.Contains(info));
            Assert.Equal("Beispiel", plug_in.Name);
            Assert.True(plug_in.Init(new Host()));
            Assert.Equal("Testhost", plug_in.Description);
            Assert.True(plug_in.ShutDown());

            manager.UnloadPlugIns();
            Assert.False(manager.Contains(info));
            Directory.Delete(dir, true);
        }
    }

    public class DemoFileTests
    {
        [Fact]
        public void AnExpiryRecordIsReadBackEqualAndAFileOfAnotherTypeIsRefused()
        {
            string path = Path.GetTempFileName();
            DemoFile.DemoInfo info = new DemoFile.DemoInfo();
            info.ClientName = "Muster GmbH";
            info.NumberOfRuns = 3;
            DemoFile.DemoFile file = new DemoFile.DemoFile(path);
            Assert.True(file.Write(info));

            object read;
            Assert.True(file.Read(out read));
            Assert.Equal(info, read);
            Assert.Equal(info.Beginning.AddMonths(1), ((DemoFile.DemoInfo)read).Ending);

            Assert.True(file.Write(new System.Collections.Hashtable { { "Ending", DateTime.MaxValue } }));
            Assert.False(file.Read(out read));
            Assert.Null(read);
            File.Delete(path);
        }
    }

    public class EditorTreeTests
    {
        class ClickableTree : EditorTree
        {
            /// <summary>
            /// Sends a left button down and up 5 pixels inside the node's position, so the point
            /// falls on the node and the tree treats it as a click.
            /// </summary>
            public void Click(EditorNode node)
            {
                System.Drawing.Point p = GetNodePosition(node);
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X + 5, p.Y + 5, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X + 5, p.Y + 5, 0));
            }
        }

        [Fact]
        public void NodesAreAddedSelectedAndRenamedThroughTheTreesEvents()
        {
            using (Form form = new Form())
            {
                ClickableTree tree = new ClickableTree();
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                // The form is shown, refreshed and given DoEvents so the nodes are laid out before
                // positions and counts are read.
                form.Show();

                EditorNode model = new EditorNode("Modell");
                tree.Nodes.Add(model);
                EditorNode process = new EditorNode("Prozess");
                model.Nodes.Add(process);
                model.Expand();
                tree.Refresh();
                Application.DoEvents();
                // 2 counts the model node and its child, which is visible once the model is
                // expanded.
                Assert.Equal(2, tree.GetNodeCount);

                EditorNode selected = null;
                // Only selecting the model is cancelled, so AfterSelect never reports it. The null
                // check after the second click relies on this.
                tree.BeforeSelect += delegate(object sender, EditorTreeCancelEventArgs e) { e.Cancel = e.Node == model; };
                tree.AfterSelect += delegate(object sender, EditorTreeEventArgs e) { selected = e.Node; };
                tree.Click(process);
                Assert.Same(process, selected);
                Assert.Same(process, Assert.Single(tree.SelectedNodes.Cast<EditorNode>()));
                // Reset so that a click on the model can be seen not to raise AfterSelect.
                selected = null;
                tree.Click(model);
                Assert.Null(selected);
                Assert.False(model.IsSelected);

                // An empty label cancels the edit and the old text stays, which the second edit
                // below checks.
                tree.AfterLabelEdit += delegate(object sender, EditorNodeLabelEditEventArgs e) { e.CancelEdit = e.Label == ""; };
                // The label editor is a TextBox held as the tree's only TextBox child.
                TextBox box = tree.Controls.OfType<TextBox>().Single();
                tree.BeginNodeEdit(process);
                Assert.True(box.Visible);
                box.Text = "Teilprozess";
                tree.EndNodeEdit(process, false);
                Assert.Equal("Teilprozess", process.Text);
                tree.BeginNodeEdit(process);
                box.Text = "";
                tree.EndNodeEdit(process, false);
                Assert.Equal("Teilprozess", process.Text);
            }
        }
    }
}
