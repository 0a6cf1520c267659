using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using H2Toolset;
using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;
using Security;
using Session.AppData;
using UserManagement;
using UserManagement.Content;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The user management window's pages (020) against the remote server stand-in.
	/// </summary>
	public class UserManagementTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly RemoteServerProcess _server;
		private readonly List<IRemotingConnection> _connections = new List<IRemotingConnection>();
		private readonly List<Form> _windows = new List<Form>();

		public UserManagementTests(RemoteServerProcess server)
		{
			_server = server;
		}

		public void Dispose()
		{
			// Windows are disposed before the connections they use are shut down.
			foreach (Form w in _windows)
				w.Dispose();
			foreach (IRemotingConnection c in _connections)
			{
				Use(c);
				c.ClientUserSession.ShutDown();
				c.Disconnect();
			}
		}

		private IRemotingConnection Connect(string user, string password)
		{
			H2Principal principal = new H2Principal(new H2Identity(user, password, "127.0.0.1"));
			Thread.CurrentPrincipal = principal;
			RemotingConnectionProvider provider = new RemotingConnectionProvider(Path.Combine(Path.GetTempPath(), "keine.ini"));
			IRemotingConnection connection = provider.CreateConnection(_server.Port, RemotingChannel.TCP, ref principal);
			connection.Connect();
			_connections.Add(connection);
			return connection;
		}

		private static void Use(IRemotingConnection connection)
		{
			Thread.CurrentPrincipal = connection.Principal;
		}

		/// <summary>
		/// The window as the main program opens it: on a workspace connected to the first database.
		/// </summary>
		private UserManagementWindow Open(IRemotingConnection connection)
		{
			Use(connection);
			// Every window gets a fresh session and workspace, bound to this connection and its
			// first database.
			Session.Session session = new Session.Session(new object(), Program.AppName, Program.AppVersion, new Host(), false);
			Workspace workspace = session.AppData.CreateWorkspace();
			workspace.Connection = connection;
			workspace.ConnectToDatabase(connection.ClientUserSession.GetDBs()[0]);
			UserManagementWindow window = new UserManagementWindow(workspace);
			_windows.Add(window);
			window.Show();
			return window;
		}

		private static T Page<T>(UserManagementWindow window) where T : ContentBase
		{
			TabControl tabs = window.Controls.OfType<TabControl>().Single();
			// Each tab holds its page as its first control. The tab is selected before the page is
			// used, as a user would do.
			TabPage page = tabs.TabPages.Cast<TabPage>().Single(p => p.Controls[0] is T);
			tabs.SelectedTab = page;
			return (T)page.Controls[0];
		}

		private static T Field<T>(object page, string name)
		{
			return (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
		}

		private static TreeNode Node(TreeNodeCollection nodes, object tag)
		{
			// Tags are compared by reference, so the tree must be tagged with the same object
			// instances the test holds. Returns null when no node matches.
			return nodes.Cast<TreeNode>().Select(n => n.Tag == tag ? n : Node(n.Nodes, tag)).FirstOrDefault(n => n != null);
		}

		[Fact]
		public void GroupWithNewMemberGetsWriteRightSeenAndUsedBySecondConnection()
		{
			IRemotingConnection admin = Connect("admin", "geheim");
			UserManagementWindow window = Open(admin);
			IModel model = window.ObjectTreeRoot.NewRefModel("Projekt").NewLanguage("EPK").NewModel("Prozess");

			// users page: a new user with the password typed in, renamed
			ContentUsers users = Page<ContentUsers>(window);
			Field<TextBox>(users, "textBoxPassword").Text = "passwort";
			// The password is typed before Add, which creates the user with it. The name typed
			// afterwards renames the user.
			Field<Button>(users, "buttonAdd").PerformClick();
			Field<TextBox>(users, "textBoxName").Text = "maria";
			Assert.True(users.ConfirmClose());

			// groups page: a new group, the name checked as typed, the user ticked
			ContentUserGroups groups = Page<ContentUserGroups>(window);
			Field<ToolStripButton>(groups, "toolStripButtonAdd").PerformClick();
			TextBox group_name = Field<TextBox>(groups, "textBoxName");
			ErrorProvider error = Field<ErrorProvider>(groups, "errorProviderName");
			// The ErrorProvider shows its message as soon as the text changes. ConfirmClose
			// refuses as long as the error stands.
			group_name.Text = "";
			Assert.Equal("Der Gruppenname darf nicht leer bleiben!", error.GetError(group_name));
			Assert.False(groups.ConfirmClose());
			group_name.Text = "Modellierer";
			Assert.Equal("", error.GetError(group_name));
			Assert.True(groups.ConfirmClose());
			IUserGroup group = window.ObjectTreeRoot.FindUserGroup("Modellierer");
			// Ticking the item alone adds the user to the group. The second connection's IsInGroup
			// check confirms this.
			Field<ListView>(groups, "listViewUsers").Items.Cast<ListViewItem>().Single(i => ((IUser)i.Tag).Name == "maria").Checked = true;

			// rights page: the group gets "Bearbeiten" on the model
			ContentRights rights = Page<ContentRights>(window);
			TreeView tree_groups = Field<TreeView>(rights, "treeViewUserGroups");
			tree_groups.SelectedNode = Node(tree_groups.Nodes, group);
			TreeView tree_objects = Field<TreeView>(rights, "treeViewObjectTree");
			tree_objects.SelectedNode = Node(tree_objects.Nodes, model);
			// Ticking "Bearbeiten" grants Read together with Change, as asserted later from the
			// second connection.
			Field<CheckBox>(rights, "checkBoxEdit").Checked = true;
			// pasting before anything was copied leaves the rights as they are
			Field<Button>(rights, "buttonPaste").PerformClick();

			// A new connection loads the tree fresh, so it needs no poll to see the rights set
			// above.
			IRemotingConnection maria = Connect("maria", "passwort");
			IObjectTreeRoot root = maria.ClientUserSession.GetObjectTreeRoot(maria.ClientUserSession.GetDBs()[0], false);
			IUserGroup group2 = root.FindUserGroup("Modellierer");
			IModel model2 = root.FindModel("Projekt", "EPK", "Prozess");
			Assert.True(root.GetCurrentUser().IsInGroup(group2));
			Assert.Equal(RelationRoleType.Read | RelationRoleType.Change, group2.ModelGetRoles(model2));
			// writing a model needs reading the language and reference model it lies in
			Assert.True(root.GetCurrentUser().RefModelCheckRole(root.FindRefModel("Projekt"), RelationRoleType.Read));
			// The reference model gets Read only. Change stays with the model itself.
			Assert.False(root.GetCurrentUser().RefModelCheckRole(root.FindRefModel("Projekt"), RelationRoleType.Change));
			model2.Name = "Prozess 2";
			Assert.Equal("Prozess 2", model2.Name);
		}

		[Fact]
		public void UserWithoutRightsIsRefusedByServerAndFindsThePagesLocked()
		{
			IRemotingConnection admin = Connect("admin", "geheim");
			IObjectTreeRoot admin_root = admin.ClientUserSession.GetObjectTreeRoot(admin.ClientUserSession.GetDBs()[0], false);
			admin_root.NewRefModel("Fremd").NewLanguage("EPK").NewModel("Prozess");
			// The new user belongs to no group and holds no right.
			admin_root.NewUser("otto", "passwort");

			IRemotingConnection otto = Connect("otto", "passwort");
			UserManagementWindow window = Open(otto);
			IModel model = window.ObjectTreeRoot.FindModel("Fremd", "EPK", "Prozess");
			// The server refuses these calls itself, and not only the window's controls.
			Assert.Throws<InsufficientRightsRemotingException>(() => model.Name = "Meins");
			Assert.Throws<InsufficientRightsRemotingException>(() => window.ObjectTreeRoot.NewUserGroup("Eigene"));
			// The refused call leaves no group behind in the client's tree.
			Assert.Null(window.ObjectTreeRoot.FindUserGroup("Eigene"));

			// For a user without rights, the pages disable adding.
			Assert.False(Field<ToolStripButton>(Page<ContentUserGroups>(window), "toolStripButtonAdd").Enabled);
			Assert.False(Field<Button>(Page<ContentUsers>(window), "buttonAdd").Enabled);
		}
	}
}
