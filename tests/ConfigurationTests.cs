using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configuration.ConfigParamEditor;
using Configuration.TermEditor;
using H2Toolset;
using H2Toolset.MainFrame;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Configuration.TermTree;
using Session.Settings;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The configuration-parameter editor and the term editor (006) opened from a reference-model
	/// node of the main program's explorer on the remote server stand-in, driven through their panes.
	/// </summary>
	public class ConfigurationTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly MainForm _main;
		private readonly ServerEntry _entry;
		private readonly MainProgram _program;

		public ConfigurationTests(RemoteServerProcess server)
		{
			_program = new MainProgram(server.Port);
			_main = _program.Main;
			_entry = _program.Entry;
			_main.Workspace = LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");
		}

		public void Dispose()
		{
			_program.Close();
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants and takes the first control with that name, so a name
			// repeated deeper in the form is never reached.
			return (T)parent.Controls.Find(name, true).First();
		}

		private static void Raise(object control, string method, EventArgs e)
		{
			// Invokes the protected handler with an argument of exactly e's runtime type; if no
			// such overload exists, GetMethod returns null and the Invoke throws.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Types the name into the label editor that the pane opened (Mono's own text box, held by
		/// the tree or by the list's item control) and presses Enter.
		/// </summary>
		private static void Type(Control tree_or_list, string name)
		{
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			// A list's label editor is held by its internal item_control, a tree's by the tree
			// itself.
			object owner = tree_or_list is ListView ? typeof(ListView).GetField("item_control", flags).GetValue(tree_or_list) : tree_or_list;
			// Exactly one non-null, visible text box must be open, or Single throws.
			TextBox box = owner.GetType().GetFields(flags).Where(f => typeof(TextBox).IsAssignableFrom(f.FieldType))
				.Select(f => (TextBox)f.GetValue(owner)).Single(b => b != null && b.Visible);
			box.Text = name;
			// Enter ends the label edit and commits the typed name.
			Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
		}

		private void Poll()
		{
			// Fetches the server's changes at once, so client objects and panes are current before
			// the next assertion.
			_main.Workspace.ClientUserSession.GetRemoteChangesSynchronously(null, EventArgs.Empty);
		}

		private T OpenFromExplorer<T>(IRefModel ref_model, string command) where T : Form
		{
			TreeView explorer = _main.DatabaseExplorer.TreeView;
			explorer.SelectedNode = _main.DatabaseExplorer.FindNode(explorer.Nodes, ref_model);
			// The context menu's items only exist once the popup handler has run, so it is raised
			// before the command is looked up.
			Raise(explorer.ContextMenu, "OnPopup", EventArgs.Empty);
			explorer.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == command).PerformClick();
			// This proves the command made the model current, which is why callers deactivate it
			// before opening.
			Assert.Same(ref_model, _main.Workspace.CurrentRefModel);
			// Throws unless exactly one form of that type is open.
			return Application.OpenForms.OfType<T>().Single();
		}

		/// <summary>
		/// Drops the value on the node with the mouse on it, as the drop handlers read the mouse position.
		/// </summary>
		private static void Drop(TreeView tree, TreeNode node, IConfigParamValue value)
		{
			Rectangle bounds = node.Bounds;
			Cursor.Position = tree.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
			// Lets the cursor move be processed before the drag handlers read the mouse position.
			Application.DoEvents();
			// Link is the only allowed effect and the effect starts as None, so the check after
			// OnDragOver shows the node accepted the value.
			DragEventArgs drop = new DragEventArgs(new DataObject(value), 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.Link, DragDropEffects.None);
			Raise(tree, "OnDragOver", drop);
			Assert.Equal(DragDropEffects.Link, drop.Effect);
			Raise(tree, "OnDragDrop", drop);
		}

		[Fact]
		public void ParameterWithTwoValuesAndAnExclusionBetweenThem()
		{
			IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("Konfiguration");
			_main.Workspace.ActivateRefModel(ref_model);
			// Leaves no model active, so the assertion in OpenFromExplorer depends on the command
			// alone.
			_main.Workspace.DeactivateRefModel();
			ConfigParamEditorForm editor = OpenFromExplorer<ConfigParamEditorForm>(ref_model, "Konfigurationsparameter bearbeiten");
			Assert.Same(_main.PropertyGrid, editor.PropertyGrid);

			// a characteristic parameter and its two values, named in their label edits
			TreeView cps = Find<TreeView>(editor, "treeViewCPs");
			ToolStrip cp_tools = Find<ToolStrip>(editor, "toolStripCPs");
			((ToolStripSplitButton)cp_tools.Items["tiNewCP"]).DropDownItems["tiNewCharacteristic"].PerformClick();
			// Panes identify their group nodes by a string Tag, not by text.
			TreeNode characteristic = cps.Nodes.Cast<TreeNode>().Single(n => "characteristic".Equals(n.Tag));
			Type(cps, "Farbe");
			Poll();
			IConfigParam cp = ref_model.ConfigParams.Single();
			// The mnemonic is derived from the name: "Farbe" gives "FAR".
			Assert.Equal(new[] { "Farbe", "FAR" }, new[] { cp.Name, cp.Mnemonic });
			Assert.Equal(ConfigParamType.CHARACTERISTIC, cp.Type);
			foreach (string value in new[] { "Rot", "Blau" }) {
				// Each new value is added with the parameter's node selected.
				cps.SelectedNode = characteristic.Nodes.Cast<TreeNode>().Single(n => n.Text == "Farbe");
				cp_tools.Items["tiNewCPV"].PerformClick();
				Type(cps, value);
				Poll();
			}
			IConfigParamValue red = cp.Values.Single(v => v.Name == "Rot");
			IConfigParamValue blue = cp.Values.Single(v => v.Name == "Blau");
			// Nodes[0] is the "Farbe" node; its values are listed in the order they were created.
			Assert.Equal(new[] { "Rot", "Blau" }, characteristic.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

			// a new exclusion whose two slots get the two values dropped in
			TreeView cpvos = Find<TreeView>(editor, "treeViewCPVOs");
			((ToolStripSplitButton)Find<ToolStrip>(editor, "toolStripCPVOs").Items["tiNewOntology"]).DropDownItems["tiNewExclusion"].PerformClick();
			TreeNode exclusions = cpvos.Nodes.Cast<TreeNode>().Single(n => "exclusion".Equals(n.Tag));
			// The new exclusion appears as the group's last node, with two empty slots as its
			// children.
			TreeNode placeholder = exclusions.LastNode;
			Drop(cpvos, placeholder.Nodes[0], red);
			Drop(cpvos, placeholder.Nodes[1], blue);
			Poll();
			IConfigParamValueOntology cpvo = ref_model.ConfigParamValueOntologies.Single();
			Assert.Equal(ConfigParamValueOntologyType.Exclusion, cpvo.Type);
			string[] pair = { cpvo.ConfigParamValue1.Name, cpvo.ConfigParamValue2.Name };
			// Sorted, because the test does not fix which value becomes ConfigParamValue1.
			Assert.Equal(new[] { "Blau", "Rot" }, pair.OrderBy(n => n));
			TreeNode relation = exclusions.Nodes.Cast<TreeNode>().Single();
			// The relation node lists the values in the server's order.
			Assert.Equal(pair, relation.Nodes.Cast<TreeNode>().Select(n => n.Text));

			// the value-wise view puts the second value under the first
			((ToolStripSplitButton)Find<ToolStrip>(editor, "toolStripCPVOs").Items["tiView"]).DropDownItems["tiViewValueWise"].PerformClick();
			TreeNode first = exclusions.Nodes.Cast<TreeNode>().Single();
			// In this view, the first value's node holds the second as its only child.
			Assert.Equal(pair, new[] { first.Text, first.Nodes.Cast<TreeNode>().Single().Text });
			editor.Close();
		}

		[Fact]
		public void TermTextTypedShowsItsExpressionTree()
		{
			IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("Terme");
			IConfigParam cp = ref_model.NewConfigParam("Farbe", "FAR", ConfigParamType.CHARACTERISTIC);
			cp.NewConfigParamValue("Rot", "ROT");
			cp.NewConfigParamValue("Blau", "BLA");
			_main.Workspace.ActivateRefModel(ref_model);
			_main.Workspace.DeactivateRefModel();
			TermEditorForm editor = OpenFromExplorer<TermEditorForm>(ref_model, "Termeditor öffnen");

			// two new terms, named in their label edits; the list follows each one
			ListView terms = Find<ListView>(editor, "listViewTerms");
			foreach (string name in new[] { "Bunt", "Einfarbig" }) {
				Find<ToolStrip>(editor, "toolStripTerms").Items["tiNewTerm"].PerformClick();
				Type(terms, name);
				Poll();
			}
			Assert.Equal(new[] { "Bunt", "Einfarbig" }, terms.Items.Cast<ListViewItem>().Select(i => i.Text));

			// the selected term's text typed in the text pane reaches the server, the tree shows it
			terms.Items[1].Selected = true;
			TextBox text = Find<TextBox>(editor, "textBoxText");
			// A value can be named by mnemonic or by name, and so can its parameter: "FAR.ROT" and
			// "Farbe.Blau" are both accepted.
			text.Text = "nicht (FAR.ROT | Farbe.Blau)";
			// Setting the text alone sends it to the server; the poll brings the change back.
			Poll();
			ITerm term = ref_model.FindTerm("Einfarbig");
			Assert.Equal("nicht (FAR.ROT | Farbe.Blau)", term.TermText);
			TreeNode shown = Find<TreeView>(editor, "treeViewTree").Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Einfarbig", shown.Text);
			TreeNode not = shown.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("NICHT", not.Text);
			TreeNode or = not.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("ODER", or.Text);
			Assert.Equal(new[] { "Farbe = Rot", "Farbe = Blau" }, or.Nodes.Cast<TreeNode>().Select(n => n.Text));

			// the other term shows its own empty text, then the first one's text again
			terms.Items[1].Selected = false;
			terms.Items[0].Selected = true;
			Assert.Equal("", text.Text);
			terms.Items[0].Selected = false;
			terms.Items[1].Selected = true;
			Assert.Equal("nicht (FAR.ROT | Farbe.Blau)", text.Text);
			editor.Close();
		}

		/// <summary>
		/// The parser's precedence and its answer to a text that does not parse.
		/// </summary>
		[Fact]
		public void TermTreePrecedenceAndErrors()
		{
			IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("Termregeln");
			IConfigParam cp = ref_model.NewConfigParam("Farbe", "FAR", ConfigParamType.CHARACTERISTIC);
			cp.NewConfigParamValue("Rot", "ROT");
			cp.NewConfigParamValue("Blau", "BLA");
			ITerm term = ref_model.NewTerm("T");
			// Every call overwrites the text of the same term.
			Func<string, string> tree = delegate(string text) {
				term.TermText = text;
				return Show(term.TermTree.ExpressionNode);
			};
			// NOT binds tighter than AND, and AND tighter than OR; "oder" and "|", "&" and "!" are
			// interchangeable.
			Assert.Equal("ODER(Farbe = Rot, UND(Farbe = Blau, NICHT(Farbe = Rot)), false)", tree("FAR.ROT oder FAR.BLA & !FAR.ROT | false"));
			// Parentheses override precedence; English keywords are accepted, and "BLA" and "Rot"
			// resolve by mnemonic and by name.
			Assert.Equal("UND(ODER(Farbe = Rot, Farbe = Blau), Farbe = Rot)", tree("(FAR.ROT OR Farbe.BLA) AND FAR.Rot"));
			// Blank text yields the constant false.
			Assert.Equal("false", tree("  "));
			// A text that does not parse yields false, followed by the error in parentheses with
			// its character position counted from 1.
			Assert.Equal("false (Zeichen 1: unbekannter Wert 'GRÜ' von 'FAR')", tree("FAR.GRÜ und FAR.ROT"));
			// "(FAR.ROT" has 8 characters, so position 9 is just past the end.
			Assert.Equal("false (Zeichen 9: ')' erwartet)", tree("(FAR.ROT"));
			// The second "FAR" starts at index 8, which is position 9.
			Assert.Equal("false (Zeichen 9: unerwartetes 'FAR')", tree("FAR.ROT FAR.BLA"));
		}

		private static string Show(ExpressionNode node)
		{
			System.Collections.Generic.List<string> children = new System.Collections.Generic.List<string>();
			System.Collections.Generic.IEnumerator<ExpressionNode> en = node.GetChildNodes();
			while (en.MoveNext()) {
				children.Add(Show(en.Current));
			}
			// A leaf prints as itself, and an inner node prints as "NAME(child, child)".
			return children.Count == 0 ? node.ToString() : node + "(" + string.Join(", ", children) + ")";
		}
	}
}
