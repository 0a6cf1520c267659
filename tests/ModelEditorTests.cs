using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EditorTreeView;
using H2Toolset;
using H2Toolset.MainFrame;
using ModelEditor;
using ModelEditor.Templates;
using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Security;
using Session.Settings;
using Xunit;
using Explorer = H2Toolset.DatabaseExplorer.DatabaseExplorer;

namespace Tests
{
	/// <summary>
	/// The model editor (013), opened from the explorer of the main program, against the remote
	/// server stand-in.
	/// </summary>
	public class ModelEditorTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly RemoteServerProcess _server;
		private readonly MainForm _main;
		private readonly ServerEntry _entry;
		private readonly MainProgram _program;
		/// <summary>
		/// Connections opened by Connect. Dispose shuts each one down.
		/// </summary>
		private readonly List<IRemotingConnection> _others = new List<IRemotingConnection>();
		private IModel _model;
		private IContext _context;
		private IAttributeType _description;
		private ModelEditorForm _editor;

		public ModelEditorTests(RemoteServerProcess server)
		{
			_server = server;
			_program = new MainProgram(_server.Port);
			_main = _program.Main;
			_entry = _program.Entry;
		}

		public void Dispose()
		{
			foreach (IRemotingConnection c in _others) {
				// Each connection's principal is made current before its session is shut down, as
				// in Connect and ModelOf.
				Thread.CurrentPrincipal = c.Principal;
				c.ClientUserSession.ShutDown();
				c.Disconnect();
			}
			// Null when a test fails before the editor opens.
			if (_editor != null) {
				_editor.Close();
			}
			_program.Close();
		}

		/// <summary>
		/// Logs on, builds a language (object type "Prozess" defining sub-models, context
		/// "Ablauf" with a rule, text attribute type "Beschreibung" on the rule) and a model, and
		/// opens the model editor from the model node's explorer command with the context chosen.
		/// </summary>
		private ContentModel OpenEditor(string ref_model_name, string first)
		{
			_main.Workspace = LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");
			IObjectTreeRoot root = _main.Workspace.ObjectTreeRoot;
			IRefModel ref_model = root.NewRefModel(ref_model_name);
			_main.Workspace.ActivateRefModel(ref_model);
			ILanguage language = ref_model.NewLanguage("Prozesssprache");
			IObjectTypeDefinition process = language.NewObjectTypeDefinition("Prozess");
			process.DefineSubmodels = true;
			process.FlushAndNotify();
			_description = language.NewAttributeType("Beschreibung");
			_description.Type = RemoteObjects.ObjectTree.Language.ValueType.Text;
			_description.FlushAndNotify();
			_context = language.NewContext("Ablauf");
			IContextRule rule = _context.NewContextRule(process, true);
			// Assigning the attribute type to the rule is what lets an element's attribute menu
			// offer "Beschreibung".
			process.AddAttributeType(_description, rule);
			_model = language.NewModel("Umsatz");
			// a first element, so that choosing the empty context does not pop the rule menu up
			_model.NewObjectDefinition(first, rule);

			Explorer explorer = _main.DatabaseExplorer;
			explorer.TreeView.SelectedNode = explorer.FindNode(explorer.TreeView.Nodes, _model);
			ContextMenu menu = explorer.TreeView.ContextMenu;
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Modelleditor öffnen").PerformClick();
			_editor = Application.OpenForms.OfType<ModelEditorForm>().Single();
			Assert.Equal("Umsatz - Modelleditor", _editor.Text);

			ContentModel content = _editor.ContentModel;
			// The only drop-down button on the toolbar holds the contexts.
			ToolStripDropDownButton contexts = content.ToolStrip.Items.OfType<ToolStripDropDownButton>().Single();
			contexts.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Ablauf").PerformClick();
			Assert.Same(_context, content.Context);
			return content;
		}

		private static void Click(EditorTree tree, EditorNode node)
		{
			// Calls Control's protected mouse handlers through reflection, 5 pixels inside the
			// node, as one left click.
			System.Drawing.Point p = tree.GetNodePosition(node);
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" }) {
				typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X + 5, p.Y + 5, 0) });
			}
		}

		private static EditorNode Node(EditorTree tree, string text)
		{
			// StartsWith, because a node's text can carry more after the name (see the Split(' ')
			// check below).
			return tree.Nodes.Cast<EditorNode>().Single(n => n.Text.StartsWith(text));
		}

		/// <summary>
		/// Types the name into the tree's open label editor and ends the edit.
		/// </summary>
		private static void Type(EditorTree tree, EditorNode node, string name)
		{
			// The only TextBox child is the label editor that the command opened.
			tree.Controls.OfType<TextBox>().Single().Text = name;
			tree.EndNodeEdit(node, false);
		}

		private static IEnumerable<Control> All(Control parent)
		{
			// Depth first, each control before its children.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		private static void Run(ContentModel content, string command)
		{
			// Checking Enabled first, with the command name as the message, makes a disabled
			// command fail here under its name.
			Assert.True(content.CommandContainer[command].Enabled, command);
			content.CommandContainer[command].Execute();
		}

		private IRemotingConnection Connect()
		{
			H2Principal principal = new H2Principal(new H2Identity("admin", "geheim", "127.0.0.1"));
			Thread.CurrentPrincipal = principal;
			IRemotingConnection other = _main.Session.ConnectionProvider.CreateConnection(_server.Port, RemotingChannel.TCP, ref principal);
			other.Connect();
			_others.Add(other);
			return other;
		}

		private static IModel ModelOf(IRemotingConnection c, string ref_model)
		{
			Thread.CurrentPrincipal = c.Principal;
			// Reads from the server's first database.
			IObjectTreeRoot root = c.ClientUserSession.GetObjectTreeRoot(c.ClientUserSession.GetDBs()[0], false);
			return root.FindModel(ref_model, "Prozesssprache", "Umsatz");
		}

		private static string[] Names(IModel model)
		{
			IContext context = model.Language.FindContext("Ablauf");
			// Names in the context's occurrence order, which the move assertions depend on.
			return model.GetContextualObjectOccurrences(context).Select(o => o.ObjectDefinition.Name).ToArray();
		}

		[Fact]
		public void OccurrencesCreatedRenamedMovedDeletedAndAnAttributeSetReachASecondConnection()
		{
			ContentModel content = OpenEditor("Vertrieb", "Einkauf");
			EditorTree tree = content.H2ModelTreeView;

			// Enter: a sibling of the last element (at the root with none chosen), named in place
			foreach (string name in new[] { "Verkauf", "Lager" }) {
				Run(content, "new_sibling_obj");
				Type(tree, tree.Nodes[tree.Nodes.Count - 1], name);
			}
			Assert.Equal(new[] { "Einkauf", "Verkauf", "Lager" }, Names(_model));

			Click(tree, Node(tree, "Lager"));
			Run(content, "rename_obj");
			Type(tree, Node(tree, "Lager"), "Versand");
			Click(tree, Node(tree, "Versand"));
			// Versand moves first: Einkauf, Verkauf, Versand becomes Versand, Einkauf, Verkauf.
			Run(content, "move_top");
			Assert.Equal(new[] { "Versand", "Einkauf", "Verkauf" }, Names(_model));

			Click(tree, Node(tree, "Verkauf"));
			Run(content, "delete_obj");
			Assert.Equal(new[] { "Versand", "Einkauf" }, Names(_model));
			// A node's first word is the element's name.
			Assert.Equal(new[] { "Versand", "Einkauf" }, tree.Nodes.Cast<EditorNode>().Select(n => n.Text.Split(' ')[0]));

			// Delete takes the selection as the arrow keys left it, not as the last click did
			Run(content, "new_sibling_obj");
			Type(tree, tree.Nodes[tree.Nodes.Count - 1], "Lager");
			Click(tree, Node(tree, "Einkauf"));
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new KeyEventArgs(Keys.Down) });
			Run(content, "delete_obj");
			// After clicking Einkauf, Down moves the selection to Lager, so Lager is deleted and
			// Versand, Einkauf remain.
			Assert.Equal(new[] { "Versand", "Einkauf" }, Names(_model));

			// the attribute menu adds the attribute and opens its editor; OK writes the value
			Click(tree, Node(tree, "Einkauf"));
			ContextMenu menu = tree.ContextMenu;
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			MenuItem attributes = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Attribute");
			// The first attribute type offered. Only "Beschreibung" exists.
			attributes.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Attribut hinzufügen").MenuItems[0].PerformClick();
			AttributeEditorForm attribute_editor = Application.OpenForms.OfType<AttributeEditorForm>().Single();
			All(attribute_editor).OfType<TextBox>().Single().Text = "Kauft Ware ein";
			attribute_editor.AcceptButton.PerformClick();
			// OK writes the value and hides the editor.
			Assert.False(attribute_editor.Visible);

			IModel seen = ModelOf(Connect(), "Vertrieb");
			Assert.Equal(new[] { "Versand", "Einkauf" }, Names(seen));
			IObjectOccurrence einkauf = seen.GetContextualObjectOccurrences(seen.Language.FindContext("Ablauf")).Single(o => o.ObjectDefinition.Name == "Einkauf");
			Assert.Equal("Kauft Ware ein", einkauf.Attributes.Single(a => a.Name == "Beschreibung").Value);

			// the context's properties: with no deadline entered, none is overrun
			string overrun = null;
			Ui.Drive(f => { if (f is ContextProperties) { overrun = Ui.Find<TextBox>(f, "textBoxFristueberschreitung").Text; f.Close(); } }, () => Run(content, "context_properties"));
			Assert.Equal("Die Frist wurde nicht überschritten.", overrun);
		}

		[Fact]
		public void SubmodelLockedByAnotherSessionRefusesTheRename()
		{
			ContentModel content = OpenEditor("Einkauf", "Bestellung");
			EditorTree tree = content.H2ModelTreeView;

			IModel other_model = ModelOf(Connect(), "Einkauf");
			IObjectOccurrence other_occurrence = other_model.GetContextualObjectOccurrences(other_model.Language.FindContext("Ablauf")).Single();
			// The other session holds the editor lock on the only element.
			Assert.True(other_occurrence.AcquireEditorLock());

			// Back to the main principal. Remote changes are pulled synchronously so this client
			// knows of the lock before the click.
			Thread.CurrentPrincipal = _main.Workspace.Connection.Principal;
			_main.Workspace.ClientUserSession.GetRemoteChangesSynchronously(null, EventArgs.Empty);
			Click(tree, Node(tree, "Bestellung"));
			// Locking the submodel is refused while another session holds the lock.
			Assert.False(content.CommandContainer["lock_submodel"].Enabled);

			// the refusal is shown in a message box, closed here as soon as it is up
			string message = null;
			// A Windows Forms timer ticks on the UI thread, also while the message box's modal
			// loop runs, and checks every 100 ms for the box to close.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
				if (box != null) {
					message = box.Text;
					box.Close();
				}
			};
			timer.Start();
			Run(content, "rename_obj");
			Type(tree, Node(tree, "Bestellung"), "Auftrag");
			// Stopped only once the edit has returned, after the box has been handled.
			timer.Stop();

			Assert.Equal("Zugriffsverletzung:", message);
			// The model keeps the old name.
			Assert.Equal(new[] { "Bestellung" }, Names(_model));
		}
	}
}
