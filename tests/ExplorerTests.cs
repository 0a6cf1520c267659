using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using H2Toolset;
using H2Toolset.MainFrame;
using H2Toolset.PlugIns;
using PlugIns;
using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Security;
using Session.PlugIns;
using Session.Settings;
using Xunit;
using Explorer = H2Toolset.DatabaseExplorer.DatabaseExplorer;

namespace Tests
{
	/// <summary>
	/// A plug-in that keeps what the explorer hands to its context-menu callback.
	/// </summary>
	public class ExplorerTestPlugIn : GenericPlugIn
	{
		internal Explorer Explorer;
		internal TreeNode Selected;

		public override string Name { get { return "Explorertest"; } }

		protected override void OnDatabaseExplorerContextMenuPopup(Explorer db_explorer, PlugInFriendlyContextMenu context_menu)
		{
			Explorer = db_explorer;
			// Captured during the popup, so the test can check which node the plug-in was given.
			Selected = db_explorer.TreeView.SelectedNode;
			context_menu.MenuItems.Add("Testbefehl");
		}
	}

	/// <summary>
	/// The main program's log-on dialog and database explorer against the remote server stand-in.
	/// </summary>
	public class ExplorerTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly RemoteServerProcess _server;
		private readonly MainForm _main;
		private readonly ServerEntry _entry;
		private readonly MainProgram _program;

		public ExplorerTests(RemoteServerProcess server)
		{
			_server = server;
			_program = new MainProgram(_server.Port);
			_main = _program.Main;
			_entry = _program.Entry;
		}

		public void Dispose()
		{
			_program.Close();
		}

		private Explorer Explorer
		{
			get { return _main.DatabaseExplorer; }
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// The name must be unique within the form, or Single throws.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private TreeNode Node(object tag)
		{
			TreeNode node = Explorer.FindNode(Explorer.TreeView.Nodes, tag);
			Assert.NotNull(node);
			return node;
		}

		/// <summary>
		/// Selects the node, pops the explorer's context menu up and returns its item texts.
		/// </summary>
		private Menu.MenuItemCollection PopUp(TreeNode node)
		{
			Explorer.TreeView.SelectedNode = node;
			ContextMenu menu = Explorer.TreeView.ContextMenu;
			// Raises the popup as a right-click would; the items, including plug-in items, are
			// added there.
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			return menu.MenuItems;
		}

		private void Click(TreeNode node, string command)
		{
			PopUp(node).Cast<MenuItem>().Single(i => i.Text == command).PerformClick();
		}

		private void LogOn()
		{
			_main.Workspace = LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");
		}

		[Fact]
		public void DialogRefusesAWrongPasswordAndThenLogsOnToTheServersDatabases()
		{
			LogOnForm form = new LogOnForm(_main.Session);
			form.Show();
			Assert.Equal("admin", Find<TextBox>(form, "textBoxUser").Text);

			Find<TextBox>(form, "textBoxPassword").Text = "falsch";
			Find<Button>(form, "buttonOK").PerformClick();
			// A wrong password gives no workspace and keeps the dialog open with the error shown.
			Assert.Null(form.Workspace);
			Assert.True(form.Visible);
			Assert.Contains("Passwort falsch", Find<Label>(form, "labelError").Text);

			Find<TextBox>(form, "textBoxPassword").Text = "geheim";
			Find<Button>(form, "buttonOK").PerformClick();
			Assert.NotNull(form.Workspace);
			// A successful log-on hides the dialog.
			Assert.False(form.Visible);

			_main.Workspace = form.Workspace;
			TreeNodeCollection dbs = Explorer.TreeView.Nodes;
			Assert.Equal(new[] { "Modelle", "Archiv" }, dbs.Cast<TreeNode>().Select(n => n.Text));
			Assert.Same(form.Workspace.CurrentModelDB, dbs[0].Tag);
			Assert.Contains("admin", dbs[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Benutzer").Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal(0, dbs[1].Nodes.Count);

			_main.LogOff();
			// Logging off empties the explorer.
			Assert.Equal(0, Explorer.TreeView.Nodes.Count);
			form.Dispose();
		}

		[Fact]
		public void CommandsCreateNodesAndThePlugInGetsTheSelectedModel()
		{
			LogOn();
			Click(Explorer.TreeView.Nodes[0], "Neues Referenzmodell");
			// After a creating command, the new node is selected and its Tag holds the new object.
			IRefModel ref_model = (IRefModel)Explorer.TreeView.SelectedNode.Tag;
			Assert.Equal("Neues Referenzmodell", ref_model.Name);

			Click(Node(ref_model), "Neue Sprache");
			ILanguage language = (ILanguage)Explorer.TreeView.SelectedNode.Tag;
			// A command on a reference model's node makes that model current.
			Assert.Same(ref_model, _main.Workspace.CurrentRefModel);
			Assert.Equal("Sprachen", Node(language).Parent.Text);

			Click(Node(language), "Neues Modell");
			IModel model = (IModel)Explorer.TreeView.SelectedNode.Tag;
			Assert.Equal(new[] { "Neues Modell" }, Node(ref_model).Nodes.Cast<TreeNode>().Single(n => n.Text == "Modelle").Nodes.Cast<TreeNode>().Select(n => n.Text));

			Explorer.Rename(Node(model), "Umsatz");
			Assert.Equal("Umsatz", Node(model).Text);

			// The plug-in is loaded from this test assembly's own file.
			PlugInWrapper wrapper = _main.Session.PlugIns.LoadPlugIn(PlugInInfo.FromFileNameAndTypeName(
				typeof(ExplorerTestPlugIn).Assembly.Location, typeof(ExplorerTestPlugIn).FullName));
			ExplorerTestPlugIn plug_in = (ExplorerTestPlugIn)wrapper.PlugIn;
			Assert.Contains("Testbefehl", PopUp(Node(model)).Cast<MenuItem>().Select(i => i.Text));
			Assert.Same(Explorer, plug_in.Explorer);
			Assert.Same(model, plug_in.Selected.Tag);
			// Unloaded here, before the deletes that follow.
			_main.Session.PlugIns.UnloadPlugIn(wrapper.PlugInInfo);

			Click(Node(model), "Löschen");
			Assert.Null(Explorer.FindNode(Explorer.TreeView.Nodes, model));
			Click(Node(ref_model), "Löschen");
			Assert.Null(Explorer.FindNode(Explorer.TreeView.Nodes, ref_model));
		}

		[Fact]
		public void ARenameTheServerRefusesIsShownAndTheProgramGoesOn()
		{
			LogOn();
			Click(Explorer.TreeView.Nodes[0], "Neues Referenzmodell");
			IRefModel ref_model = (IRefModel)Explorer.TreeView.SelectedNode.Tag;
			Click(Node(ref_model), "Neue Sprache");
			Click(Node(ref_model), "Neue Sprache");

			// "Neue Sprache 2" is open for editing: the other's name typed in, the edit ended by a
			// click into the tree; the server's refusal escapes the tree's event into the start's dialog
			string shown = null;
			Ui.Drive(f => {
				if (f is ThreadExceptionDialog) {
					shown = Find<Label>(f, "labelException").Text;
					// Ignore lets the program continue after the exception.
					Ui.Click(f, "buttonIgnore");
				}
			}, () => {
				Explorer.TreeView.Controls.OfType<TextBox>().Single().Text = "Neue Sprache";
				Explorer.TreeView.Focus();
			});
			Assert.Contains("bereits vergeben", shown);

			Assert.True(_main.Visible);
			Click(Node(ref_model), "Neue Sprache");
			// Numbering goes on at 3 even though the rename to "Neue Sprache" was refused.
			Assert.Equal("Neue Sprache 3", ((ILanguage)Explorer.TreeView.SelectedNode.Tag).Name);
			Click(Node(ref_model), "Löschen");
		}

		[Fact]
		public void TreeFollowsChangesOfAnotherSessionAfterThePoll()
		{
			LogOn();
			H2Principal principal = new H2Principal(new H2Identity("admin", "geheim", "127.0.0.1"));
			// The second connection is created under its own principal, set as the thread's
			// principal first.
			Thread.CurrentPrincipal = principal;
			IRemotingConnection other = _main.Session.ConnectionProvider.CreateConnection(_server.Port, RemotingChannel.TCP, ref principal);
			other.Connect();
			IObjectTreeRoot root = other.ClientUserSession.GetObjectTreeRoot(other.ClientUserSession.GetDBs()[0], false);
			root.NewRefModel("Von nebenan");
			// The session is shut down before the connection is dropped.
			other.ClientUserSession.ShutDown();
			other.Disconnect();

			// Restores the main workspace's principal for its own calls.
			Thread.CurrentPrincipal = _main.Workspace.Connection.Principal;
			// The other session's change shows only after a poll.
			Assert.DoesNotContain("Von nebenan", Explorer.TreeView.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			_main.Workspace.ClientUserSession.GetRemoteChangesSynchronously(null, EventArgs.Empty);
			Assert.Contains("Von nebenan", Explorer.TreeView.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
		}
	}
}
