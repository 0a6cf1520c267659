/*
 * Edits a language's hierarchy level sets and their levels as a two-level tree: sets are top-level
 * nodes and levels are their children, each node tagged with its model object. The displayed tree
 * is never filled directly; a fresh node tree is generated from the model and conformed onto the
 * shown nodes, either in full or for one node. Commands live in one shared container and are bound
 * to hotkeys, toolbar buttons and a context menu rebuilt on each opening, while OnUpdateUI enables
 * them from the selection and Language.Protected. Delete, move and rename only change the model,
 * and the tree is refreshed through NotifyOnChange. New sets and levels start as untagged
 * placeholder nodes in label edit, and the model object is created only when that edit commits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanguageEditor.Templates
{
	internal class ContentHierarchyLevelSets : LanguageEditor.Base.ContentBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxHierarchyLevelSets;
		private System.Windows.Forms.ToolStrip toolStripHLSs;
		private System.Windows.Forms.ToolStripButton tiNewHLS;
		private System.Windows.Forms.ToolStripButton tiDeleteHLS;
		private System.Windows.Forms.ToolStripSeparator tiSeparatorHL;
		private System.Windows.Forms.ToolStripButton tiNewHL;
		private System.Windows.Forms.ToolStripButton tiDeleteHL;
		private System.Windows.Forms.ToolStripSeparator tiSeparatorOrder;
		private System.Windows.Forms.ToolStripButton tiMoveUp;
		private System.Windows.Forms.ToolStripButton tiMoveDown;
		private System.Windows.Forms.TreeView treeViewHLSs;

		/// <summary>
		/// Designer-only constructor: it passes a null owner and only builds controls, so no
		/// commands, events or tree content exist in this instance.
		/// </summary>
		private ContentHierarchyLevelSets()
			: base((LanguageEditorForm)null)	// only for designer-support
		{
			InitializeComponent();
		}

		/// <summary>
		/// Controls must exist before OnConstruct, because registering commands binds them to the
		/// toolbar buttons and hotkeys created by InitializeComponent.
		/// </summary>
		internal ContentHierarchyLevelSets(LanguageEditor.Base.ContentBase owner)
			: base(owner)
		{
			InitializeComponent();
			CaptureDesiredSize();
			OnConstruct();
		}

		/// <summary>
		/// The tree events are attached last, so filling and expanding the tree here does not run
		/// the click, selection or label-edit handlers.
		/// </summary>
		private void OnConstruct()
		{
			// commands before toolbar, contextmenu
			InitCommands();

			// toolbar is initalized capturing control-events for (toolbar)items
			// after commands
			InitToolbar();

			// context-menu is also initalized capturing control-events also after
			// commmands.
			InitContextMenu();

			// image list
			treeViewHLSs.ImageList = Generation.H2Dyn.GetImageList(Language);

			UpdateTreeViewHLSs();
			UpdateUI();

			// expand init
			treeViewHLSs.ExpandAll();

			// events
			treeViewHLSs.Click += new EventHandler(treeViewHLSs_Click);
			treeViewHLSs.AfterSelect += new TreeViewEventHandler(treeViewHLSs_AfterSelect);
			treeViewHLSs.AfterLabelEdit += new NodeLabelEditEventHandler(treeViewHLSs_AfterLabelEdit);
		}

		private void InitCommands()
		{
			// Return creates a set and Shift+Return a level, while Delete and F2 are shared by the
			// set and level commands; OnUpdateUI keeps each pair apart by enabling the set version
			// only for a selected set and the level version only for a selected level.
			CommandContainer.Add(new BaseUI.Menu.Command("new_hls",
				new BaseUI.Menu.CommandHandler(cmdNewHLS),
				"Neuer Hierarchieebenensatz",
				System.Windows.Forms.Keys.Return));

			CommandContainer.Add(new BaseUI.Menu.Command("delete_hls",
				new BaseUI.Menu.CommandHandler(cmdDeleteHLS),
				"Hierarchieebenensatz löschen",
				System.Windows.Forms.Keys.Delete));

			CommandContainer.Add(new BaseUI.Menu.Command("rename_hls",
				new BaseUI.Menu.CommandHandler(cmdRenameHLS),
				"Hierarchieebenensatz umbenennen",
				System.Windows.Forms.Keys.F2));

			CommandContainer.Add(new BaseUI.Menu.Command("new_hl",
				new BaseUI.Menu.CommandHandler(cmdNewHL),
				"Neue Hierarchieebene",
				System.Windows.Forms.Keys.Return | System.Windows.Forms.Keys.Shift));

			CommandContainer.Add(new BaseUI.Menu.Command("delete_hl",
				new BaseUI.Menu.CommandHandler(cmdDeleteHL),
				"Hierarchieebene löschen",
				System.Windows.Forms.Keys.Delete));

			CommandContainer.Add(new BaseUI.Menu.Command("rename_hl",
				new BaseUI.Menu.CommandHandler(cmdRenameHL),
				"Hierarchieebene umbenennen",
				System.Windows.Forms.Keys.F2));

			// The move commands get no hotkey, so they are reached only through the toolbar and
			// the context menu.
			CommandContainer.Add(new BaseUI.Menu.Command("move_up",
				new BaseUI.Menu.CommandHandler(cmdMoveUp),
				"Hierarchieebene aufwärts verschieben"));

			CommandContainer.Add(new BaseUI.Menu.Command("move_down",
				new BaseUI.Menu.CommandHandler(cmdMoveDown),
				"Hierarchieebene abwärts verschieben"));

			// Hotkeys are attached after all commands are added, so every command with a key is
			// included.
			CommandContainer.AttachHotKeys(treeViewHLSs);
		}

		/// <summary>
		/// The rename commands get no toolbar button and are reached through F2 and the context
		/// menu.
		/// </summary>
		private void InitToolbar()
		{
			CommandContainer["new_hls"].Register(tiNewHLS);
			CommandContainer["delete_hls"].Register(tiDeleteHLS);

			CommandContainer["new_hl"].Register(tiNewHL);
			CommandContainer["delete_hl"].Register(tiDeleteHL);

			CommandContainer["move_up"].Register(tiMoveUp);
			CommandContainer["move_down"].Register(tiMoveDown);
		}

		/// <summary>
		/// The menu assigns itself as the tree's ContextMenu in its constructor, so no reference to
		/// it is kept here.
		/// </summary>
		private void InitContextMenu()
		{
			// context menu
			new MyContextMenu(this, treeViewHLSs);
		}

		/// <summary>
		/// Picks one refresh by the type of the changed object: a language change rebuilds the
		/// whole tree, while a set or a level change regenerates only its own node.
		/// </summary>
		public override void NotifyOnChange(RemoteObjects.ObjectTree.IObjectOfInterest ooi)
		{
			RemoteObjects.ObjectTree.Language.ILanguage language = ooi as RemoteObjects.ObjectTree.Language.ILanguage;
			RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = ooi as RemoteObjects.ObjectTree.Language.IHierarchyLevelSet;
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = ooi as RemoteObjects.ObjectTree.Language.IHierarchyLevel;

			// language changed
			if (language != null)
			{
				UpdateTreeViewHLSs();
				UpdateUI();
				return;
			}

			// hierarchylevelset changed
			if (hls != null)
			{
				// Sets are top-level nodes, so the tag search is not recursive here; levels below
				// are children, hence the recursive search for them.
				UpdateTreeNodeHLS(BaseUI.GUI.Utils.FindTreeNodeByTag(treeViewHLSs.Nodes, hls, false));
				return;
			}

			// hierarchylevel changed
			if (hl != null)
			{
				UpdateTreeNodeHL(BaseUI.GUI.Utils.FindTreeNodeByTag(treeViewHLSs.Nodes, hl, true));
				return;
			}
		}

		protected override void OnTopLevelFormShown()
		{
			base.OnTopLevelFormShown();
		}

		protected override void OnTopLevelFormClosed()
		{
			// Nodes are unregistered before the base class handles closing.
			UnregisterAll(treeViewHLSs.Nodes);
			base.OnTopLevelFormClosed();
		}

		/// <summary>
		/// Every command is disabled while the language is protected. Otherwise, for example, a
		/// selected level with Index 0 and a ChildHierarchyLevel enables move_down but not move_up.
		/// </summary>
		protected override void OnUpdateUI(object sender, System.EventArgs e)
		{
			bool _protected = Language.Protected;

			// enable/disable commands and items
			CommandContainer["new_hls"].Enabled =
				!_protected;

			CommandContainer["delete_hls"].Enabled =
				(CastToHLS(treeViewHLSs.SelectedNode) != null)
				&&
				!_protected;

			CommandContainer["rename_hls"].Enabled =
				(CastToHLS(treeViewHLSs.SelectedNode) != null)
				&& 
				!_protected;

			// Any selected node allows a new level: for a set it becomes a child, and for a level
			// it becomes a sibling (see cmdNewHL).
			CommandContainer["new_hl"].Enabled =
				(treeViewHLSs.SelectedNode != null)
				&&
				!_protected;

			RemoteObjects.ObjectTree.Language.IHierarchyLevel selected_hl = CastToHL(treeViewHLSs.SelectedNode);

			CommandContainer["delete_hl"].Enabled =
				(selected_hl != null)
				&&
				!_protected;

			CommandContainer["rename_hl"].Enabled = 
				(selected_hl != null)
				&& 
				!_protected;

			// Index 0 is the top level, which cannot move further up.
			CommandContainer["move_up"].Enabled =
				(selected_hl != null)
				&&
				selected_hl.Index > 0
				&&
				!_protected;

			// A null ChildHierarchyLevel marks the last level, which cannot move further down.
			CommandContainer["move_down"].Enabled =
				(selected_hl != null)
				&&
				selected_hl.ChildHierarchyLevel != null
				&&
				!_protected;

			base.OnUpdateUI(sender, e);
		}

		private void UpdateTreeViewHLSs()
		{
			// Detached root used only as a container for the generated set nodes; it is never
			// shown, only its children are conformed into the tree.
			TreeNode root = new TreeNode();

			Generation.TreeNodeGeneration.HierarchyLevelSetTreeNodeGenerator nodeGenerator;
			foreach (RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls in Language.HierarchyLevelSets)
			{
				// generate node
				nodeGenerator = new Generation.TreeNodeGeneration.HierarchyLevelSetTreeNodeGenerator(Workspace, hls);
				root.Nodes.Add(nodeGenerator.Generate());
			}

			// The conformation is bracketed by PreConformation and PostConformation on the same
			// tree view.
			PreConformation(treeViewHLSs);
			// conform
			BaseUI.GUI.Utils.ConformTreeNodeCollection(root.Nodes, treeViewHLSs.Nodes, true, true);
			PostConformation(treeViewHLSs);

			UpdateUI();
		}

		/// <summary>
		/// Regenerates one set node from its tagged model object and conforms the result onto the
		/// existing node in place.
		/// </summary>
		private void UpdateTreeNodeHLS(TreeNode node)
		{
			RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = node.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevelSet;
			Generation.TreeNodeGeneration.HierarchyLevelSetTreeNodeGenerator nodeGenerator = new Generation.TreeNodeGeneration.HierarchyLevelSetTreeNodeGenerator(Workspace, hls);
			TreeNode gen_node_hls = nodeGenerator.Generate();
			PreConformation(treeViewHLSs);

			// conformation
			BaseUI.GUI.Utils.ConformTreeNode(gen_node_hls, node, true, true);
			PostConformation(treeViewHLSs);
			UpdateUI();
		}

		private void UpdateTreeNodeHL(TreeNode node)
		{
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = node.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevel;
			Generation.TreeNodeGeneration.HierarchyLevelTreeNodeGenerator nodeGenerator = new Generation.TreeNodeGeneration.HierarchyLevelTreeNodeGenerator(Workspace, hl);
			TreeNode gen_node_hl = nodeGenerator.Generate();
			PreConformation(treeViewHLSs);

			// conformation
			BaseUI.GUI.Utils.ConformTreeNode(gen_node_hl, node, true, true);
			PostConformation(treeViewHLSs);
			UpdateUI();
		}

		/// <summary>
		/// Returns null for no node, for an untagged placeholder node and for a level node, so a
		/// non-null result always means a set.
		/// </summary>
		private RemoteObjects.ObjectTree.Language.IHierarchyLevelSet CastToHLS(TreeNode node)
		{
			if (node == null) return null;
			if (node.Tag == null) return null;
			return node.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevelSet;
		}

		private RemoteObjects.ObjectTree.Language.IHierarchyLevel CastToHL(TreeNode node)
		{
			if (node == null) return null;
			if (node.Tag == null) return null;
			return node.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevel;
		}

		/// <summary>
		/// The IsEditing guard stops a second placeholder while one label is still being edited.
		/// </summary>
		private void cmdNewHLS()
		{
			if (IsEditing) return;

			// The placeholder has no Tag and gets a default name from the top-level count; with 2
			// sets it is "HierarchyLevelSet3". The set itself is created only when the label edit
			// commits.
			TreeNode newNode = Generation.TreeNodeGeneration.TreeNodeGenerator.GetFrom("HierarchyLevelSet" + (treeViewHLSs.Nodes.Count + 1).ToString(), "hierarchy_set", Language);
			treeViewHLSs.Nodes.Add(newNode);

			BeginEdit(newNode);
		}

		private void cmdDeleteHLS()
		{
			RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = CastToHLS(treeViewHLSs.SelectedNode);
			if (hls == null) return;
			// The tree is not touched here; the node is updated through NotifyOnChange.
			Language.DeleteHierarchyLevelSet(hls);
		}

		private void cmdRenameHLS()
		{
			if (IsEditing) return;

			TreeNode node = treeViewHLSs.SelectedNode;
			RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = CastToHLS(node);
			if (hls == null) return;
			BeginEdit(node);
		}

		private void cmdNewHL()
		{
			if (IsEditing) return;

			TreeNode node = treeViewHLSs.SelectedNode;
			if (node == null)
			{
				return;
			}
			// With a level selected, the new level is added as a sibling under its parent set;
			// otherwise the selected node is treated as the set itself. For a set with 3 levels
			// the default name is "HierarchieLevel4".
			if (CastToHL(node) != null)
			{
				node = Generation.TreeNodeGeneration.TreeNodeGenerator.GetFrom("HierarchieLevel" + (node.Parent.Nodes.Count + 1).ToString(), "hierarchy_level", Language);
				treeViewHLSs.SelectedNode.Parent.Nodes.Add(node);
				}
			else
			{
				node = Generation.TreeNodeGeneration.TreeNodeGenerator.GetFrom("HierarchieLevel" + (node.Nodes.Count + 1).ToString(), "hierarchy_level", Language);
				treeViewHLSs.SelectedNode.Nodes.Add(node);
			}

			// The parent is expanded so the new placeholder is visible before its label is edited.
			node.Parent.Expand();
			BeginEdit(node);
		}

		private void cmdDeleteHL()
		{
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = CastToHL(treeViewHLSs.SelectedNode);
			if (hl == null) return;
			hl.HierarchyLevelSet.DeleteHierarchyLevel(hl);
		}

		private void cmdRenameHL()
		{
			if (IsEditing) return;

			TreeNode node = treeViewHLSs.SelectedNode;
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = CastToHL(node);
			if (hl == null) return;
			BeginEdit(node);
		}

		private void cmdMoveUp()
		{
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = CastToHL(treeViewHLSs.SelectedNode);
			if (hl == null) return;
			hl.MoveUp();
		}

		private void cmdMoveDown()
		{
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = CastToHL(treeViewHLSs.SelectedNode);
			if (hl == null) return;
			hl.MoveDown();
		}

		/// <summary>
		/// Selects the node under the cursor and shows a matching property wrapper in the property
		/// grid; a click on empty space selects nothing and clears the grid.
		/// </summary>
		private void treeViewHLSs_Click(object sender, EventArgs e)
		{
			Point cursor_at = treeViewHLSs.PointToClient(System.Windows.Forms.Control.MousePosition);
			TreeNode node = treeViewHLSs.GetNodeAt(cursor_at.X, cursor_at.Y);
			treeViewHLSs.SelectedNode = node;
			RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = CastToHLS(node);
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = CastToHL(node);

			if (hls != null)
			{
				PropertyGrid.SelectedObject = new PropertyWrappers.HierarchyLevelSetPropertyWrapper(hls);
			}
			else if (hl != null)
			{
				PropertyGrid.SelectedObject = new PropertyWrappers.HierarchyLevelPropertyWrapper(hl);
			}
			else
			{
				PropertyGrid.SelectedObject = null;
			}
		}

		private void treeViewHLSs_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateUI();
		}

		/// <summary>
		/// Commits label edits. An untagged node is a pending create, and its Parent decides
		/// whether it is a set or a level; e.Label is null when the text was not changed.
		/// </summary>
		private void treeViewHLSs_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			TreeNode node = e.Node;
			if (node == null) return;

			EndEdit(node);

			RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = node.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevelSet;
			RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = node.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevel;

			bool pending_create_hls = (node.Tag == null && node.Parent == null);
			bool pending_create_hl = (node.Tag == null && node.Parent != null);
			bool name_changed = (e.Label != null);

			// nothing to do
			if (!pending_create_hls && !pending_create_hl && !name_changed) return;

			string node_text = node.Text;
			// Trimming turns whitespace into an empty name, so typing "  " cancels the edit.
			if (name_changed) node_text = e.Label.Trim();

			// For an untouched placeholder node_text is still its default text, so the object is
			// created under that name.
			e.CancelEdit = (node_text == "");

			// remove node
			if (e.CancelEdit)
			{
				// A cancelled new node is removed, and an existing node keeps its old name.
				if (pending_create_hls || pending_create_hl) node.Remove();
				return;
			}

			if (pending_create_hls)
			{
				Language.NewHierarchyLevelSet(node_text);
				return;
			}

			if (pending_create_hl)
			{
				// The placeholder level sits under its set node, whose Tag supplies the set that
				// receives the new level.
				hls = node.Parent.Tag as RemoteObjects.ObjectTree.Language.IHierarchyLevelSet;
				hls.NewHierarchyLevel(node_text);
				return;
			}

			// The protection check covers only renames, since both create paths have already
			// returned.
			if (Language.Protected)
			{
				e.CancelEdit = true;
				return;
			}

			// The new name is written to the model object and then flushed with notification; the
			// node text itself is left to the edit.
			if (hls != null)
			{
				hls.Name = node_text;
				hls.FlushAndNotify();
			}
			else if (hl != null)
			{
				hl.Name = node_text;
				hl.FlushAndNotify();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Context Menu
		/// <summary>
		/// Context menu that is rebuilt from the shared commands each time RearrangeMenuItems runs,
		/// based on the node under the mouse.
		/// </summary>
		private sealed class MyContextMenu : Session.PlugIns.PlugInFriendlyContextMenu
		{
			private ContentHierarchyLevelSets _content_hls;
			private System.Windows.Forms.TreeView _tree_view;

			public MyContextMenu(ContentHierarchyLevelSets owner,
				System.Windows.Forms.TreeView target)
				: base(owner)
			{
				_content_hls = owner;
				_tree_view = target;
				target.ContextMenu = this;
			}

			public override void RearrangeMenuItems()
			{
				MenuItems.Clear();

				// Selects the node under the mouse first, so the menu and the command states refer
				// to the node that was right-clicked; a change of selection raises AfterSelect and
				// so UpdateUI.
				_tree_view.SelectedNode = _tree_view.GetNodeAt(
					_tree_view.PointToClient(System.Windows.Forms.Control.MousePosition));
				TreeNode node = _tree_view.SelectedNode;
				if (node == null)
				{
					// Over empty space the menu offers only a new set.
					AddCommandItem(_content_hls.CommandContainer["new_hls"]).DefaultItem = true;
					return;
				}

				RemoteObjects.ObjectTree.Language.IHierarchyLevelSet hls = _content_hls.CastToHLS(node);
				RemoteObjects.ObjectTree.Language.IHierarchyLevel hl = _content_hls.CastToHL(node);

				if (hls != null)
				{
					AddCommandItem(_content_hls.CommandContainer["rename_hls"]).DefaultItem = true;
					AddSeparator();
					AddCommandItem(_content_hls.CommandContainer["new_hl"]);
					AddSeparator();
					AddCommandItem(_content_hls.CommandContainer["delete_hls"]);
				}
				else if (hl != null)
				{
					AddCommandItem(_content_hls.CommandContainer["rename_hl"]).DefaultItem = true;
					AddSeparator();
					AddCommandItem(_content_hls.CommandContainer["delete_hl"]);

					// Each move item is preceded by a separator and one closing separator follows
					// them. A level with both neighbours gives rename, separator, delete,
					// separator, move up, separator, move down, separator.
					bool add_separator = false;
					bool add_moveup = hl.Index > 0;
					bool add_movedwn = hl.ChildHierarchyLevel != null;
					if (add_moveup)
					{
						AddSeparator();
						add_separator = true;
						AddCommandItem(_content_hls.CommandContainer["move_up"]);
					}
					if (add_movedwn)
					{
						AddSeparator();
						add_separator = true;
						AddCommandItem(_content_hls.CommandContainer["move_down"]);
					}
					if (add_separator)
					{
						AddSeparator();
					}
				}
			}
		}
		#endregion Context Menu

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxHierarchyLevelSets = new System.Windows.Forms.GroupBox();
			this.toolStripHLSs = new System.Windows.Forms.ToolStrip();
			this.tiNewHLS = new System.Windows.Forms.ToolStripButton();
			this.tiDeleteHLS = new System.Windows.Forms.ToolStripButton();
			this.tiSeparatorHL = new System.Windows.Forms.ToolStripSeparator();
			this.tiNewHL = new System.Windows.Forms.ToolStripButton();
			this.tiDeleteHL = new System.Windows.Forms.ToolStripButton();
			this.tiSeparatorOrder = new System.Windows.Forms.ToolStripSeparator();
			this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
			this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
			this.treeViewHLSs = new System.Windows.Forms.TreeView();
			this.groupBoxHierarchyLevelSets.SuspendLayout();
			this.toolStripHLSs.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxHierarchyLevelSets
			// 
			this.groupBoxHierarchyLevelSets.Controls.Add(this.treeViewHLSs);
			this.groupBoxHierarchyLevelSets.Controls.Add(this.toolStripHLSs);
			this.groupBoxHierarchyLevelSets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxHierarchyLevelSets.Location = new System.Drawing.Point(0, 0);
			this.groupBoxHierarchyLevelSets.Name = "groupBoxHierarchyLevelSets";
			this.groupBoxHierarchyLevelSets.Size = new System.Drawing.Size(256, 256);
			this.groupBoxHierarchyLevelSets.TabIndex = 0;
			this.groupBoxHierarchyLevelSets.TabStop = false;
			this.groupBoxHierarchyLevelSets.Text = "Hierarchiestufen";
			// 
			// toolStripHLSs
			// 
			this.toolStripHLSs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripHLSs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							this.tiNewHLS,
																							this.tiDeleteHLS,
																							this.tiSeparatorHL,
																							this.tiNewHL,
																							this.tiDeleteHL,
																							this.tiSeparatorOrder,
																							this.tiMoveUp,
																							this.tiMoveDown});
			this.toolStripHLSs.Location = new System.Drawing.Point(3, 16);
			this.toolStripHLSs.Name = "toolStripHLSs";
			this.toolStripHLSs.Size = new System.Drawing.Size(250, 25);
			this.toolStripHLSs.TabIndex = 0;
			this.toolStripHLSs.Text = "toolStripHLSs";
			// 
			// tiNewHLS
			// 
			this.tiNewHLS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiNewHLS.Image = LanguageEditor.Properties.Resources.hierarchy_newset;
			this.tiNewHLS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiNewHLS.Name = "tiNewHLS";
			this.tiNewHLS.Size = new System.Drawing.Size(23, 22);
			this.tiNewHLS.Text = "Neuen Hierarchyebenensatz anlegen";
			this.tiNewHLS.ToolTipText = "Neuen Hierarchyebenensatz anlegen";
			// 
			// tiDeleteHLS
			// 
			this.tiDeleteHLS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiDeleteHLS.Image = LanguageEditor.Properties.Resources.hierarchy_deleteset;
			this.tiDeleteHLS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiDeleteHLS.Name = "tiDeleteHLS";
			this.tiDeleteHLS.Size = new System.Drawing.Size(23, 22);
			this.tiDeleteHLS.Text = "Hierarchieebenensatz löschen";
			// 
			// tiSeparatorHL
			// 
			this.tiSeparatorHL.Name = "tiSeparatorHL";
			this.tiSeparatorHL.Size = new System.Drawing.Size(6, 25);
			// 
			// tiNewHL
			// 
			this.tiNewHL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiNewHL.Image = LanguageEditor.Properties.Resources.hierarchy_newlevel;
			this.tiNewHL.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiNewHL.Name = "tiNewHL";
			this.tiNewHL.Size = new System.Drawing.Size(23, 22);
			this.tiNewHL.Text = "Neue Hierarchieebene anlegen";
			// 
			// tiDeleteHL
			// 
			this.tiDeleteHL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiDeleteHL.Image = LanguageEditor.Properties.Resources.hierarchy_deletelevel;
			this.tiDeleteHL.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiDeleteHL.Name = "tiDeleteHL";
			this.tiDeleteHL.Size = new System.Drawing.Size(23, 22);
			this.tiDeleteHL.Text = "Hierarchieebene löschen";
			// 
			// tiSeparatorOrder
			// 
			this.tiSeparatorOrder.Name = "tiSeparatorOrder";
			this.tiSeparatorOrder.Size = new System.Drawing.Size(6, 25);
			// 
			// tiMoveUp
			// 
			this.tiMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveUp.Image = LanguageEditor.Properties.Resources.move_up;
			this.tiMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveUp.Name = "tiMoveUp";
			this.tiMoveUp.Size = new System.Drawing.Size(23, 22);
			this.tiMoveUp.Text = "Hierarchieebene aufwärts verschieben";
			// 
			// tiMoveDown
			// 
			this.tiMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveDown.Image = LanguageEditor.Properties.Resources.move_down;
			this.tiMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveDown.Name = "tiMoveDown";
			this.tiMoveDown.Size = new System.Drawing.Size(23, 22);
			this.tiMoveDown.Text = "Hierarchieebene abwärts verschieben";
			// 
			// treeViewHLSs
			// 
			this.treeViewHLSs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewHLSs.HideSelection = false;
			this.treeViewHLSs.LabelEdit = true;
			this.treeViewHLSs.Location = new System.Drawing.Point(3, 41);
			this.treeViewHLSs.Name = "treeViewHLSs";
			this.treeViewHLSs.ShowNodeToolTips = true;
			this.treeViewHLSs.Size = new System.Drawing.Size(250, 212);
			this.treeViewHLSs.TabIndex = 1;
			// 
			// ContentHierarchyLevelSets
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxHierarchyLevelSets);
			this.Name = "ContentHierarchyLevelSets";
			this.groupBoxHierarchyLevelSets.ResumeLayout(false);
			this.groupBoxHierarchyLevelSets.PerformLayout();
			this.toolStripHLSs.ResumeLayout(false);
			this.toolStripHLSs.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
