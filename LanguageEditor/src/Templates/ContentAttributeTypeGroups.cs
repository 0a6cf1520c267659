/*
 * A Windows Forms control that shows the language's attribute type groups as a tree, with each
 * group's attribute types as child nodes. It lets the user create, rename and delete groups,
 * remove types from a group, reorder and sort items, and link attribute types to a group by drag
 * and drop. Every action is a named command in CommandContainer, shared by the toolbar buttons,
 * the hotkeys and a context menu that is rebuilt each time it opens. OnUpdateUI enables each
 * command from the current selection and from Language.Protected. The tree is refreshed through
 * NotifyOnChange, which regenerates nodes and conforms them into the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BaseUI.Menu;
using BaseUI.GUI;
using Utils = BaseUI.GUI.Utils;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.Exceptions;

using Generation;
using Generation.TreeNodeGeneration;
using Session.PlugIns;

using LanguageEditor.Base;
using LanguageEditor.PropertyWrappers;
using LanguageEditor.Properties;

namespace LanguageEditor.Templates
{
	/// <summary>
	/// Content user control to edit attribute type groups
	/// </summary>
	internal class ContentAttributeTypeGroups : ContentBase
	{
		#region Windows Form designer generated code members

		/// <summary>
		/// Dispose disposes this container only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox groupBoxATGs;
		private System.Windows.Forms.ToolStrip toolStripATGs;
		private System.Windows.Forms.TreeView treeViewATGs;
		private System.Windows.Forms.ToolStripButton tiNewATG;
		private System.Windows.Forms.ToolStripButton tiDeleteATG;
		private System.Windows.Forms.ToolStripSeparator tiSeparatorAT;
		private System.Windows.Forms.ToolStripButton tiRemoveAT;
		private System.Windows.Forms.ToolStripSeparator tiSeparator1;
		private System.Windows.Forms.ToolStripButton tiMoveTop;
		private System.Windows.Forms.ToolStripButton tiMoveUp;
		private System.Windows.Forms.ToolStripButton tiMoveDown;
		private System.Windows.Forms.ToolStripButton tiMoveBottom;
		private System.Windows.Forms.ToolStripSeparator tiSeparator2;
		private System.Windows.Forms.ToolStripSplitButton tiSort;
		private System.Windows.Forms.ToolStripMenuItem tiSortAlphaAsc;

		#endregion

		#region Custom Context Menu

		/// <summary>
		/// Context menu whose items are rebuilt from the owner's shared commands on every
		/// RearrangeMenuItems call, so its entries always match the node that was right-clicked.
		/// </summary>
		private sealed class MyContextMenu : PlugInFriendlyContextMenu
		{
			private ContentAttributeTypeGroups _content;
			private TreeView _tree_view;

			public MyContextMenu(ContentAttributeTypeGroups owner, TreeView target)
				: base(owner)
			{
				_content = owner;
				_tree_view = target;
				// Assigning the menu to the tree here is what attaches it, which is why
				// InitContextMenu does not keep a reference.
				target.ContextMenu = this;
			}

			public override void RearrangeMenuItems()
			{
				this.MenuItems.Clear();

				// Selecting the node under the cursor first makes rename, delete and remove act on
				// the right-clicked node rather than the previous selection. Clicking empty space
				// sets the selection to null.
				_tree_view.SelectedNode = _tree_view.GetNodeAt(_tree_view.PointToClient(Control.MousePosition));

				TreeNode selected_node = _tree_view.SelectedNode;
				if(selected_node == null)
				{
					// Over empty space, only "new group" is offered, as the default item.
					AddCommandItem(_content.CommandContainer["new_atg"]).DefaultItem = true;
					return;
				}

				// A tag that is neither a group nor a type leaves the menu empty after the Clear
				// above.
				IAttributeTypeGroup selected_atg = _content.CastToATG(selected_node);
				IAttributeType selected_at = _content.CastToAT(selected_node);
				if(selected_atg != null)
				{
					AddCommandItem(_content.CommandContainer["rename_atg"]).DefaultItem = true;
					AddSeparator();
					AddCommandItem(_content.CommandContainer["delete_atg"]);
				}
				else if(selected_at != null)
				{
					AddCommandItem(_content.CommandContainer["remove_at"]);
				}
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Builds only the controls; no commands, tree content or event handlers are set up on this
		/// path.
		/// </summary>
		private ContentAttributeTypeGroups() : base((ContentBase)null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run before OnConstruct, because the toolbar buttons and the
		/// tree view it wires up are created there.
		/// </summary>
		internal ContentAttributeTypeGroups(ContentBase owner) : base(owner)
		{
			InitializeComponent();
			CaptureDesiredSize();
			OnConstruct();
		}

		/// <summary>
		/// Commands must exist before the toolbar and the context menu look them up by key. The
		/// ImageList is set before the tree is filled. Handlers are attached last, so the initial
		/// fill and ExpandAll do not run them.
		/// </summary>
		private void OnConstruct()
		{
			this.InitCommands();
			this.InitToolbar();
			this.InitContextMenu();

			treeViewATGs.ImageList = H2Dyn.GetImageList(Language);
			this.UpdateTreeViewATGs();

			this.UpdateUI();

			treeViewATGs.ExpandAll();

			// Register events
			treeViewATGs.Click += new System.EventHandler(this.treeViewATGs_Click);
			treeViewATGs.AfterSelect += new TreeViewEventHandler(this.treeViewATGs_AfterSelect);
			treeViewATGs.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeViewATGs_AfterLabelEdit);
			treeViewATGs.DragOver += new DragEventHandler(this.treeViewATGs_DragOver);
			treeViewATGs.DragDrop += new DragEventHandler(this.treeViewATGs_DragDrop);
		}

		/// <summary>
		/// Keys.Delete is bound to both delete_atg and remove_at. OnUpdateUI enables delete_atg
		/// only for a group node and remove_at only for a type node.
		/// </summary>
		private void InitCommands()
		{
			this.CommandContainer.Add(new Command("new_atg", new CommandHandler(cmdNewATG), "Neue Attributtypgruppe anlegen", Keys.Return));
			this.CommandContainer.Add(new Command("delete_atg", new CommandHandler(cmdDeleteATG), "Attributtypgruppe löschen", Keys.Delete));
			this.CommandContainer.Add(new Command("rename_atg", new CommandHandler(cmdRenameATG), "Attributtypgruppe umbenennen", Keys.F2));
			this.CommandContainer.Add(new Command("remove_at", new CommandHandler(cmdRemoveAT), "Attributtyp entfernen", Keys.Delete));
			this.CommandContainer.Add(new Command("move_top", new CommandHandler(cmdMoveTop), "Nach oben verschieben"));
			this.CommandContainer.Add(new Command("move_up", new CommandHandler(cmdMoveUp), "Aufwärts verschieben"));
			this.CommandContainer.Add(new Command("move_down", new CommandHandler(cmdMoveDown), "Abwärts verschieben"));
			this.CommandContainer.Add(new Command("move_bottom", new CommandHandler(cmdMoveBottom), "Nach unten verschieben"));
			this.CommandContainer.Add(new Command("sort_alpha_asc", new CommandHandler(cmdSortAlphaAsc), "Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

			this.CommandContainer.AttachHotKeys(treeViewATGs);
		}

		private void InitToolbar()
		{
			this.CommandContainer["new_atg"].Register(tiNewATG);
			this.CommandContainer["delete_atg"].Register(tiDeleteATG);

			this.CommandContainer["remove_at"].Register(tiRemoveAT);

			this.CommandContainer["move_top"].Register(tiMoveTop);
			this.CommandContainer["move_up"].Register(tiMoveUp);
			this.CommandContainer["move_down"].Register(tiMoveDown);
			this.CommandContainer["move_bottom"].Register(tiMoveBottom);

			this.CommandContainer["sort_alpha_asc"].Register(tiSortAlphaAsc);
		}

		/// <summary>
		/// The menu registers itself on the tree view in its constructor, so the local variable is
		/// not needed afterwards.
		/// </summary>
		private void InitContextMenu()
		{
			MyContextMenu cm = new MyContextMenu(this, treeViewATGs);
		}

		#endregion

		#region Overrides

		/// <summary>
		/// A language change rebuilds the whole tree. A group or type change refreshes only the
		/// node whose tag matches, searched recursively.
		/// </summary>
		public override void NotifyOnChange(IObjectOfInterest ooi)
		{
			ILanguage language = ooi as ILanguage;
			IAttributeTypeGroup atg = ooi as IAttributeTypeGroup;
			IAttributeType at = ooi as IAttributeType;

			if(language != null)
			{
				UpdateTreeViewATGs();
			}
			else if(atg != null)
			{
				UpdateTreeNodeATG(Utils.FindTreeNodeByTag(treeViewATGs.Nodes, atg, true));
			}
			else if(at != null)
			{
				UpdateTreeNodeAT(Utils.FindTreeNodeByTag(treeViewATGs.Nodes, at, true));
			}
		}

		protected override void OnTopLevelFormShown()
		{
			base.OnTopLevelFormShown();
		}

		protected override void OnTopLevelFormClosed()
		{
			UnregisterAll(treeViewATGs.Nodes);

			base.OnTopLevelFormClosed();
		}

		/// <summary>
		/// With no selection, only "new group" and sorting can be enabled. Sorting needs at least
		/// two groups: with one group, Count &gt; 1 is false and the sort button is disabled. A
		/// protected language disables every command.
		/// </summary>
		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			bool is_protected = Language.Protected;

			// ATGs
			this.CommandContainer["new_atg"].Enabled = !is_protected;
			// The chained assignment gives delete and rename the same state.
			this.CommandContainer["delete_atg"].Enabled =
			this.CommandContainer["rename_atg"].Enabled = CastToATG(treeViewATGs.SelectedNode) != null && !is_protected;

			// ATs
			this.CommandContainer["remove_at"].Enabled = CastToAT(treeViewATGs.SelectedNode) != null && !is_protected;

			// Move
			ISortable sortable = treeViewATGs.SelectedNode != null ? treeViewATGs.SelectedNode.Tag as ISortable : null;
			// Moving up or to the top is disabled for the first item; moving down or to the bottom
			// is disabled for the last.
			this.CommandContainer["move_up"].Enabled =
			this.CommandContainer["move_top"].Enabled = sortable != null && !sortable.IsFirst && !is_protected;
			this.CommandContainer["move_down"].Enabled =
			this.CommandContainer["move_bottom"].Enabled = sortable != null && !sortable.IsLast && !is_protected;

			// Sort
			tiSort.Enabled =
			this.CommandContainer["sort_alpha_asc"].Enabled = Language.AttributeTypeGroups.Count > 1 && !is_protected;

			// Must be last statement!
			base.OnUpdateUI(sender, e);
		}

		#endregion

		#region Update Helpers

		/// <summary>
		/// Updates the tree view of attribute type groups from teh current definition of the
		/// language.
		/// </summary>
		private void UpdateTreeViewATGs()
		{
			// Fresh nodes are generated under a throwaway parent. The live collection is then
			// conformed to them instead of being cleared and refilled.
			TreeNode parent_node = new TreeNode();

			foreach (IAttributeTypeGroup atg in Language.AttributeTypeGroups)
			{
				AttributeTypeGroupTreeNodeGenerator node_generator = new AttributeTypeGroupTreeNodeGenerator(Workspace, atg);
				parent_node.Nodes.Add(node_generator.Generate());
			}

			// PreConformation and PostConformation bracket every conform call in this class.
			PreConformation(treeViewATGs);
			
			// Update the unique tree nodes
			Utils.ConformTreeNodeCollection(parent_node.Nodes, treeViewATGs.Nodes, true, true);

			PostConformation(treeViewATGs);
			this.UpdateUI();
		}

		/// <summary>
		/// Updates a tree node with attribute type groups.
		/// </summary>
		/// <param name="node">Tree node.</param>
		private void UpdateTreeNodeATG(TreeNode node)
		{
			// node must not be null; its Tag supplies the group that a fresh node is generated
			// from.
			IAttributeTypeGroup atg = node.Tag as IAttributeTypeGroup;

			// Get a fresh copy
			TreeNodeGenerator node_generator = new AttributeTypeGroupTreeNodeGenerator(Workspace, atg);
			TreeNode new_node = node_generator.Generate();

			PreConformation(treeViewATGs);
			
			// Conform the unique tree node
			Utils.ConformTreeNode(new_node, node, true, true);

			PostConformation(treeViewATGs);
			this.UpdateUI();
		}

		/// <summary>
		/// Updates a tree node with attribute types.
		/// </summary>
		/// <param name="node">Tree node.</param>
		private void UpdateTreeNodeAT(TreeNode node)
		{
			// node must not be null; its Tag supplies the attribute type that a fresh node is
			// generated from.
			IAttributeType at = node.Tag as IAttributeType;

			// Get a fresh copy
			TreeNodeGenerator node_generator = new AttributeTypeTreeNodeGenerator(Workspace, at);
			TreeNode new_node = node_generator.Generate();

			PreConformation(treeViewATGs);
			
			// Conform the unique tree node
			Utils.ConformTreeNode(new_node, node, true, true);

			PostConformation(treeViewATGs);
			this.UpdateUI();
		}

		#endregion
		#region Cast & Query Helpers

		/// <summary>
		/// Returns null for a null node, a null tag or a tag of another type, so callers can pass
		/// SelectedNode without checking it.
		/// </summary>
		private IAttributeTypeGroup CastToATG(TreeNode node)
		{
			if(node == null)  return null;
			if(node.Tag == null) return null;

			return node.Tag as IAttributeTypeGroup;
		}

		/// <summary>
		/// Returns null for a null node, a null tag or a tag that is not an attribute type.
		/// </summary>
		private IAttributeType CastToAT(TreeNode node)
		{
			if(node == null)  return null;
			if(node.Tag == null) return null;

			return node.Tag as IAttributeType;
		}

		private bool TryGet(IDataObject data, out IAttributeType at)
		{
			// Only the first format listed in the drag data is read; any other payload yields
			// false.
			at = data.GetData(data.GetFormats()[0]) as IAttributeType;

			return at != null;
		}

		/// <summary>
		/// Get an attribute type group from the (tree view) node the mouse cursor
		/// is currently located at.
		/// </summary>
		/// <param name="atg">Attribute type group.</param>
		/// <param name="at">Attribute type.</param>
		/// <returns><c>true</c> if it succeeds, <c>false</c> if it fails.</returns>
		private bool TryGet(out IAttributeTypeGroup atg, out IAttributeType at)
		{
			atg = null;
			at = null;

			// Hit-tests the current cursor position, so during DragOver and DragDrop the node
			// under the pointer is the target.
			TreeNode node = treeViewATGs.GetNodeAt(treeViewATGs.PointToClient(Control.MousePosition));
			if(node == null) return false;
			
			atg = node.Tag as IAttributeTypeGroup;
			at = node.Tag as IAttributeType;

			// Get parent node if this node isn't a ATG node
			if (atg == null && at != null)
			{
				// A type node's parent is its group, so pointing at a type targets that group; at
				// still reports the pointed type.
				atg = node.Parent.Tag as IAttributeTypeGroup;
			}

			return atg != null;
		}

		#endregion
		#region Commands

		private void cmdNewATG()
		{
			if(IsEditing) return;

			// The default name counts the top-level nodes: with 3 groups it is "ATG4". The node is
			// only a placeholder until AfterLabelEdit creates the group.
			TreeNode new_node = TreeNodeGenerator.GetFrom(
				"ATG" + (treeViewATGs.Nodes.Count + 1).ToString(),
				"attributes",
				Language);

			treeViewATGs.Nodes.Add(new_node);
			// The IsEditing guard above keeps a second edit from starting while one is open.
			BeginEdit(new_node);
		}

		private void cmdDeleteATG()
		{
			IAttributeTypeGroup atg = CastToATG(treeViewATGs.SelectedNode);
			if (atg == null) return;

			try
			{
				// The group is deleted through the language object; this method does not touch the
				// tree.
				Language.DeleteAttributeTypeGroup(atg);
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdRenameATG()
		{
			if(IsEditing) return;

			TreeNode selected_node = treeViewATGs.SelectedNode;

			if (CastToATG(selected_node) == null) return;

			BeginEdit(selected_node);
		}

		private void cmdRemoveAT()
		{
			IAttributeType at = CastToAT(treeViewATGs.SelectedNode);
			if (at == null) return;

			// A type node's parent is its group, so the type is removed only from that group.
			IAttributeTypeGroup atg = CastToATG(treeViewATGs.SelectedNode.Parent);
			if (atg == null) return;

			try
			{
				atg.RemoveAttributeType(at);
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdMoveTop()
		{
			if (treeViewATGs.SelectedNode == null) return;

			// Any tag implementing ISortable can be moved, whether it is a group or a type.
			ISortable sortable = treeViewATGs.SelectedNode.Tag as ISortable;
			if (sortable == null) return;
			
			try
			{
				// MoveTop, MoveUp, MoveDown and MoveBottom share the same guards and error
				// handling.
				sortable.MoveTop();
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdMoveUp()
		{
			if (treeViewATGs.SelectedNode == null) return;

			ISortable sortable = treeViewATGs.SelectedNode.Tag as ISortable;
			if (sortable == null) return;
			
			try
			{
				sortable.MoveUp();
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdMoveDown()
		{
			if (treeViewATGs.SelectedNode == null) return;

			ISortable sortable = treeViewATGs.SelectedNode.Tag as ISortable;
			if (sortable == null) return;
			
			try
			{
				sortable.MoveDown();
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdMoveBottom()
		{
			if (treeViewATGs.SelectedNode == null) return;

			ISortable sortable = treeViewATGs.SelectedNode.Tag as ISortable;
			if (sortable == null) return;
			
			try
			{
				sortable.MoveBottom();
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdSortAlphaAsc()
		{
			try
			{
				// Sorts all groups by name, whatever is selected.
				Language.SortAttributeTypeGroups(new NameComparer<IAttributeTypeGroup>());
			}
			catch (LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
		#region Event Handlers

		private void treeViewATGs_Click(object sender, System.EventArgs e)
		{
			// Selects the node under the cursor, or null on empty space. The property grid then
			// shows a wrapper for a group or a type, or is cleared.
			Point pt = treeViewATGs.PointToClient(Control.MousePosition);
			TreeNode node = treeViewATGs.GetNodeAt(pt.X, pt.Y);
			treeViewATGs.SelectedNode = node;
			
			IAttributeTypeGroup atg = CastToATG(treeViewATGs.SelectedNode);
			IAttributeType at = CastToAT(treeViewATGs.SelectedNode);

			if(atg != null)
				PropertyGrid.SelectedObject = new AttributeTypeGroupPropertyWrapper(atg);
			else if(at != null)
				PropertyGrid.SelectedObject = new AttributeTypePropertyWrapper(at);
			else
				PropertyGrid.SelectedObject = null;
		}

		private void treeViewATGs_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Re-evaluates command states after every selection change.
			this.UpdateUI();
		}

		private void treeViewATGs_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			TreeNode tn = e.Node;
			this.EndEdit(tn);

			IAttributeTypeGroup atg = tn.Tag as IAttributeTypeGroup;

			// A null tag marks the placeholder added by cmdNewATG. A null e.Label means the user
			// left without changing the text.
			bool is_new = (tn.Tag == null);
			bool is_edit = (e.Label != null);
			// An existing node whose text was not edited needs no action.
			if(!is_new && !is_edit) return;	// Not an incoming tree view change

			// For a new node left unedited, the default text is kept: pressing Escape on "ATG4"
			// still creates a group named "ATG4".
			string new_text = tn.Text;
			if(is_edit)
				new_text = e.Label.Trim();

			// A blank or whitespace-only label trims to "" and cancels the edit, and a new
			// placeholder is removed.
			e.CancelEdit = (new_text == "");

			if(e.CancelEdit)
			{
				if(is_new)
					tn.Remove();

				return;
			}

			try
			{
				if(is_new)
					Language.NewAttributeTypeGroup(new_text);
				else if(atg != null)
				{
					atg.Name = new_text;
					atg.FlushAndNotify();
				}
			}
			catch (LockingNotPossibleRemotingException ex)
			{
				// On a failed save, the edit is cancelled so the label reverts, and a new
				// placeholder is removed.
				e.CancelEdit = true;
				if(is_new) tn.Remove();
				MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException ex)
			{
				e.CancelEdit = true;
				if(is_new) tn.Remove();
				MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void treeViewATGs_DragOver(object sender, DragEventArgs e)
		{
			// Allowed only when the language is not protected, the cursor is over a group or type
			// node, the payload is an attribute type, and the target group does not already have
			// it.
			e.Effect = DragDropEffects.None;		// Reset before any further action
			if(Language.Protected) return;

			IAttributeType at = null;
			IAttributeTypeGroup target_atg = null;
			IAttributeType selected_at;

			if(!TryGet(out target_atg, out selected_at)) return;	// Target

			bool success = true;
			// success stays false when the payload is not an attribute type, and the assignment
			// check then never runs.
			if(success &= TryGet(e.Data, out at))					// Source
				success &= target_atg != null && !target_atg.AttributeTypeAssigned(at);

			if(success) e.Effect = DragDropEffects.Link;
		}

		private void treeViewATGs_DragDrop(object sender, DragEventArgs e)
		{
			// WinForms passes the last effect set in DragOver, so only drops accepted there are
			// handled.
			if(e.Effect != DragDropEffects.Link) return;

			IAttributeType at = null;
			IAttributeTypeGroup target_atg = null;
			IAttributeType selected_at;

			if(!TryGet(out target_atg, out selected_at)) return;	// Target

			bool success = false;
			// Starting from false, |= makes success equal to the TryGet result. AddAttributeType's
			// return value then decides whether the tree flashes green.
			if(success |= TryGet(e.Data, out at))					// Source
				success &= target_atg.AddAttributeType(at);

			if(success) this.FlashAndFade(treeViewATGs, Color.LightGreen);
		}

		#endregion
		#region Windows Form designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the container is disposed here; the base class handles the rest.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Generated Code
		/// <summary>
		/// Layout: a group box filling the control, holding the toolbar above the tree. The buttons
		/// get their actions later in InitToolbar, not here.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxATGs = new System.Windows.Forms.GroupBox();
			this.treeViewATGs = new System.Windows.Forms.TreeView();
			this.toolStripATGs = new System.Windows.Forms.ToolStrip();
			this.tiNewATG = new System.Windows.Forms.ToolStripButton();
			this.tiDeleteATG = new System.Windows.Forms.ToolStripButton();
			this.tiSeparatorAT = new System.Windows.Forms.ToolStripSeparator();
			this.tiRemoveAT = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
			this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
			this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
			this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tiSort = new System.Windows.Forms.ToolStripSplitButton();
			this.tiSortAlphaAsc = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBoxATGs.SuspendLayout();
			this.toolStripATGs.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxATGs
			// 
			this.groupBoxATGs.Controls.Add(this.treeViewATGs);
			this.groupBoxATGs.Controls.Add(this.toolStripATGs);
			this.groupBoxATGs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxATGs.Location = new System.Drawing.Point(0, 0);
			this.groupBoxATGs.Name = "groupBoxATGs";
			this.groupBoxATGs.Size = new System.Drawing.Size(256, 256);
			this.groupBoxATGs.TabIndex = 0;
			this.groupBoxATGs.TabStop = false;
			this.groupBoxATGs.Text = "Attributtypgruppen";
			// 
			// treeViewATGs
			// 
			this.treeViewATGs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewATGs.HideSelection = false;
			this.treeViewATGs.Location = new System.Drawing.Point(3, 41);
			this.treeViewATGs.Name = "treeViewATGs";
			this.treeViewATGs.Size = new System.Drawing.Size(250, 212);
			this.treeViewATGs.TabIndex = 1;
			// 
			// toolStripATGs
			// 
			this.toolStripATGs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripATGs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tiNewATG,
			this.tiDeleteATG,
			this.tiSeparatorAT,
			this.tiRemoveAT,
			this.tiSeparator1,
			this.tiMoveTop,
			this.tiMoveUp,
			this.tiMoveDown,
			this.tiMoveBottom,
			this.tiSeparator2,
			this.tiSort});
			this.toolStripATGs.Location = new System.Drawing.Point(3, 16);
			this.toolStripATGs.Name = "toolStripATGs";
			this.toolStripATGs.Size = new System.Drawing.Size(250, 25);
			this.toolStripATGs.TabIndex = 0;
			this.toolStripATGs.Text = "toolStripATGs";
			// 
			// tiNewATG
			// 
			this.tiNewATG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiNewATG.Image = LanguageEditor.Properties.Resources.attributes_new;
			this.tiNewATG.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiNewATG.Name = "tiNewATG";
			this.tiNewATG.Size = new System.Drawing.Size(23, 22);
			this.tiNewATG.Text = "Neue Attributtypgruppe anlegen";
			// 
			// tiDeleteATG
			// 
			this.tiDeleteATG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiDeleteATG.Image = LanguageEditor.Properties.Resources.attributes_delete;
			this.tiDeleteATG.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiDeleteATG.Name = "tiDeleteATG";
			this.tiDeleteATG.Size = new System.Drawing.Size(23, 22);
			this.tiDeleteATG.Text = "Attributtypgruppe löschen";
			// 
			// tiSeparatorAT
			// 
			this.tiSeparatorAT.Name = "tiSeparatorAT";
			this.tiSeparatorAT.Size = new System.Drawing.Size(6, 25);
			// 
			// tiRemoveAT
			// 
			this.tiRemoveAT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiRemoveAT.Image = LanguageEditor.Properties.Resources.attribute_remove;
			this.tiRemoveAT.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiRemoveAT.Name = "tiRemoveAT";
			this.tiRemoveAT.Size = new System.Drawing.Size(23, 22);
			this.tiRemoveAT.Text = "Attributtypen entfernen";
			// 
			// tiSeparator1
			// 
			this.tiSeparator1.Name = "tiSeparator1";
			this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tiMoveTop
			// 
			this.tiMoveTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveTop.Image = LanguageEditor.Properties.Resources.move_top;
			this.tiMoveTop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveTop.Name = "tiMoveTop";
			this.tiMoveTop.Size = new System.Drawing.Size(23, 22);
			this.tiMoveTop.Text = "Nach oben verschieben";
			// 
			// tiMoveUp
			// 
			this.tiMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveUp.Image = LanguageEditor.Properties.Resources.move_up;
			this.tiMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveUp.Name = "tiMoveUp";
			this.tiMoveUp.Size = new System.Drawing.Size(23, 22);
			this.tiMoveUp.Text = "Aufwärts verschieben";
			// 
			// tiMoveDown
			// 
			this.tiMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveDown.Image = LanguageEditor.Properties.Resources.move_down;
			this.tiMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveDown.Name = "tiMoveDown";
			this.tiMoveDown.Size = new System.Drawing.Size(23, 22);
			this.tiMoveDown.Text = "Abwärts verschieben";
			// 
			// tiMoveBottom
			// 
			this.tiMoveBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveBottom.Image = LanguageEditor.Properties.Resources.move_bottom;
			this.tiMoveBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveBottom.Name = "tiMoveBottom";
			this.tiMoveBottom.Size = new System.Drawing.Size(23, 22);
			this.tiMoveBottom.Text = "Nach unten verschieben";
			// 
			// tiSeparator2
			// 
			this.tiSeparator2.Name = "tiSeparator2";
			this.tiSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tiSort
			// 
			this.tiSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tiSortAlphaAsc});
			this.tiSort.Image = LanguageEditor.Properties.Resources.sort_asc;
			this.tiSort.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiSort.Name = "tiSort";
			this.tiSort.Size = new System.Drawing.Size(32, 22);
			this.tiSort.Text = "Sortieren";
			// 
			// tiSortAlphaAsc
			// 
			this.tiSortAlphaAsc.Name = "tiSortAlphaAsc";
			this.tiSortAlphaAsc.Size = new System.Drawing.Size(192, 22);
			this.tiSortAlphaAsc.Text = "&Alphabetisch sortieren";
			// 
			// ContentAttributeTypeGroups
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxATGs);
			this.Name = "ContentAttributeTypeGroups";
			this.groupBoxATGs.ResumeLayout(false);
			this.groupBoxATGs.PerformLayout();
			this.toolStripATGs.ResumeLayout(false);
			this.toolStripATGs.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
