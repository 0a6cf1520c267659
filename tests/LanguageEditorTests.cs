using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using H2Toolset;
using H2Toolset.MainFrame;
using LanguageEditor;
using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using Security;
using Session.Settings;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The language editor (011) opened from the main program's explorer on the remote server
	/// stand-in, driven through its panes' toolbars, label edits, drops and clicks.
	/// </summary>
	public class LanguageEditorTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly RemoteServerProcess _server;
		private readonly MainForm _main;
		private readonly ServerEntry _entry;
		private readonly MainProgram _program;

		public LanguageEditorTests(RemoteServerProcess server)
		{
			_server = server;
			_program = new MainProgram(_server.Port);
			_main = _program.Main;
			_entry = _program.Entry;
			// Every test here works in a workspace, so the log-on happens in the constructor.
			_main.Workspace = LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");
		}

		public void Dispose()
		{
			_program.Close();
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants, and First takes the first control with that name.
			return (T)parent.Controls.Find(name, true).First();
		}

		private static void Raise(object control, string method, EventArgs e)
		{
			// Finds the protected handler by its argument type, so the control runs its own
			// handling as it would for the real event.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		private static void Click(Control page, string tool_strip, string item)
		{
			Find<ToolStrip>(page, tool_strip).Items[item].PerformClick();
		}

		/// <summary>
		/// Puts the mouse on the node, as the panes' click and drop handlers read the mouse position.
		/// </summary>
		private static void PointAt(TreeView tree, TreeNode node)
		{
			Rectangle bounds = node.Bounds;
			Cursor.Position = tree.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
			Application.DoEvents();
		}

		private static TreeNode Node(TreeView tree, object tag)
		{
			// Matches the top-level node whose Tag is this very object, compared by reference.
			return tree.Nodes.Cast<TreeNode>().Single(n => n.Tag == tag);
		}

		[Fact]
		public void PanesMakeObjectTypeContextRuleByDropAndAssignAnAttributeType()
		{
			IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("Sprachtest");
			_main.Workspace.ActivateRefModel(ref_model);
			ILanguage language = ref_model.NewLanguage("Prozesse");
			TreeNode language_node = _main.DatabaseExplorer.FindNode(_main.DatabaseExplorer.TreeView.Nodes, language);
			_main.DatabaseExplorer.TreeView.SelectedNode = language_node;
			Raise(_main.DatabaseExplorer.TreeView.ContextMenu, "OnPopup", EventArgs.Empty);
			_main.DatabaseExplorer.TreeView.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Spracheditor öffnen").PerformClick();
			LanguageEditorForm editor = Application.OpenForms.OfType<LanguageEditorForm>().Single();
			// The editor shares the main program's property grid.
			Assert.Same(_main.PropertyGrid, editor.PropertyGrid);

			// Allgemein: a new object type and a new context, named in their label edits
			TabPage generic = Find<TabPage>(editor, "tabPageGeneric");
			ListView otds = Find<ListView>(generic, "listViewOTDs");
			Click(generic, "toolStripOTDs", "tiNewOTD");
			// The new item is the last one, at index Count - 1. The label edit gives it its name.
			Raise(otds, "OnAfterLabelEdit", new LabelEditEventArgs(otds.Items.Count - 1, "Prozess"));
			IObjectTypeDefinition otd = language.ObjectTypeDefinitions.Single();
			Assert.Equal("Prozess", otd.Name);
			Assert.Equal(new[] { "Prozess" }, otds.Items.Cast<ListViewItem>().Select(i => i.Text));

			TreeView cts = Find<TreeView>(generic, "treeViewCTs");
			Click(generic, "toolStripCTs", "tiNewCT");
			Raise(cts, "OnAfterLabelEdit", new NodeLabelEditEventArgs(cts.Nodes[cts.Nodes.Count - 1], "Ablauf"));
			IContext context = language.Contexts.Single();
			Assert.Equal("Ablauf", context.Name);

			// the object type dropped on the context makes a rule
			PointAt(cts, Node(cts, context));
			// The data carries the object type. The drop point is the cursor that PointAt placed
			// on the context node, and only Link is allowed.
			DragEventArgs drop = new DragEventArgs(new DataObject(otd), 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.Link, DragDropEffects.None);
			Raise(cts, "OnDragOver", drop);
			// The pane has to accept the object with Link on drag-over before the drop is raised.
			Assert.Equal(DragDropEffects.Link, drop.Effect);
			Raise(cts, "OnDragDrop", drop);
			IContextRule rule = context.ContextRules.Single();
			Assert.Same(otd, rule.ChildObjectTypeDefinition);

			// Attributtypen: a new attribute type, assigned to the rule clicked in the contexts pane
			TabPage attribute_types = Find<TabPage>(editor, "tabPageAttributeTypes");
			Find<TabControl>(editor, "tabControlMain").SelectedTab = attribute_types;
			TreeView ats = Find<TreeView>(attribute_types, "treeViewATATGs");
			Click(attribute_types, "toolStripATATGs", "tiNewAT");
			Raise(ats, "OnAfterLabelEdit", new NodeLabelEditEventArgs(ats.Nodes[ats.Nodes.Count - 1], "Dauer"));
			IAttributeType at = language.AttributeTypes.Single();
			Assert.Equal("Dauer", at.Name);

			TreeView rule_cts = Find<TreeView>(attribute_types, "treeViewCTs");
			// Expanded so the rule's child node has bounds to point at.
			Node(rule_cts, context).Expand();
			PointAt(rule_cts, Node(rule_cts, context).Nodes.Cast<TreeNode>().Single(n => n.Tag == rule));
			// The click handler reads the mouse position, so it picks the rule under the cursor.
			Raise(rule_cts, "OnClick", EventArgs.Empty);
			ToolStripSplitButton add = (ToolStripSplitButton)Find<ToolStrip>(attribute_types, "toolStripAssignedATATGs").Items["tiAddAT"];
			add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Dauer").PerformClick();
			Assert.True(otd.AttributeTypeAssigned(at, rule));
			editor.Close();

			// a second connection reads the language back from the server
			H2Principal principal = new H2Principal(new H2Identity("admin", "geheim", "127.0.0.1"));
			Thread.CurrentPrincipal = principal;
			IRemotingConnection other = _main.Session.ConnectionProvider.CreateConnection(_server.Port, RemotingChannel.TCP, ref principal);
			other.Connect();
			try {
				IObjectTreeRoot root = other.ClientUserSession.GetObjectTreeRoot(other.ClientUserSession.GetDBs()[0], false);
				ILanguage read = root.FindRefModel("Sprachtest").FindLanguage("Prozesse");
				IContextRule read_rule = read.Contexts.Single(c => c.Name == "Ablauf").ContextRules.Single();
				Assert.Equal("Prozess", read_rule.ChildObjectTypeDefinition.Name);
				Assert.True(read_rule.InstantiationDefinition);
				Assert.Equal(new[] { "Dauer" }, read_rule.ChildObjectTypeDefinition.GetContextualAttributeTypes(read_rule).Keys.Select(a => a.Name));
			} finally {
				other.ClientUserSession.ShutDown();
				other.Disconnect();
				// Makes the main workspace's principal current again for later calls.
				Thread.CurrentPrincipal = _main.Workspace.Connection.Principal;
			}
		}
	}
}
