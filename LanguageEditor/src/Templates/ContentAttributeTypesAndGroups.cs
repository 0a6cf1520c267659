/*
 * Shows a language's attribute types and attribute type groups in one editable tree view and lets
 * the user create, rename, delete, reorder, sort and link them into groups by drag and drop. The
 * constructor builds the layout, registers named commands with hot keys, then binds toolbar
 * buttons and a context menu to those commands and fills the tree from Language. Command handlers
 * act only on the business-logic interfaces of the remote objects. The tree is rebuilt or patched
 * when NotifyOnChange is called. A new item starts as a placeholder node tagged with the string
 * "at" or "atg". The real object is created only when its label edit is committed in
 * AfterLabelEdit. Locking and access-rights exceptions from remote calls are shown in a message
 * box and otherwise swallowed.
 */
namespace LanguageEditor.Templates
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  using BaseUI.GUI;
  using BaseUI.Menu;
  using Utils = BaseUI.GUI.Utils;
  using Generation;
  using TreeNodeGeneration = Generation.TreeNodeGeneration;
  using LanguageEditor.PropertyWrappers;
  using RemoteObjects;
  using RemoteObjects.Exceptions;
  using RemoteObjects.ObjectTree;
  using RemoteObjects.ObjectTree.Language;
  using Session.PlugIns;

  #endregion

  internal class ContentAttributeTypesAndGroups : LanguageEditor.Base.ContentBase
  {
    #region Designer Code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBoxATATGs;
    private System.Windows.Forms.ToolStrip toolStripATATGs;
    private System.Windows.Forms.TreeView treeViewATATGs;
    private System.Windows.Forms.ToolStripButton tiNewAT;
    private System.Windows.Forms.ToolStripButton tiDeleteAT;
    private System.Windows.Forms.ToolStripSeparator tiSeparatorAT;
    private System.Windows.Forms.ToolStripButton tiNewATG;
    private System.Windows.Forms.ToolStripButton tiDeleteATG;
    private System.Windows.Forms.ToolStripSeparator tiSeparatorATG;
    private System.Windows.Forms.ToolStripButton tiRemoveAT;
    private System.Windows.Forms.ToolStripSeparator tiSeparator1;
    private System.Windows.Forms.ToolStripButton tiMoveTop;
    private System.Windows.Forms.ToolStripButton tiMoveUp;
    private System.Windows.Forms.ToolStripButton tiMoveDown;
    private System.Windows.Forms.ToolStripButton tiMoveBottom;
    private System.Windows.Forms.ToolStripSeparator tiSeparator2;
    private System.Windows.Forms.ToolStripSplitButton tiSort;
    private System.Windows.Forms.ToolStripMenuItem tiSortAlphaAsc;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) { components.Dispose(); }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a group box that fills the control, with the toolbar docked at the top and the tree
    /// filling the rest. LabelEdit and AllowDrop are switched on for the tree, and the rename,
    /// create and drag-and-drop handlers depend on both.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentAttributeTypesAndGroups));
      this.groupBoxATATGs = new System.Windows.Forms.GroupBox();
      this.treeViewATATGs = new System.Windows.Forms.TreeView();
      this.toolStripATATGs = new System.Windows.Forms.ToolStrip();
      this.tiNewAT = new System.Windows.Forms.ToolStripButton();
      this.tiDeleteAT = new System.Windows.Forms.ToolStripButton();
      this.tiSeparatorAT = new System.Windows.Forms.ToolStripSeparator();
      this.tiNewATG = new System.Windows.Forms.ToolStripButton();
      this.tiDeleteATG = new System.Windows.Forms.ToolStripButton();
      this.tiSeparatorATG = new System.Windows.Forms.ToolStripSeparator();
      this.tiRemoveAT = new System.Windows.Forms.ToolStripButton();
      this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
      this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
      this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
      this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
      this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tiSort = new System.Windows.Forms.ToolStripSplitButton();
      this.tiSortAlphaAsc = new System.Windows.Forms.ToolStripMenuItem();
      this.groupBoxATATGs.SuspendLayout();
      this.toolStripATATGs.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxATATGs
      // 
      this.groupBoxATATGs.Controls.Add(this.treeViewATATGs);
      this.groupBoxATATGs.Controls.Add(this.toolStripATATGs);
      this.groupBoxATATGs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxATATGs.Location = new System.Drawing.Point(0, 0);
      this.groupBoxATATGs.Name = "groupBoxATATGs";
      this.groupBoxATATGs.Size = new System.Drawing.Size(256, 256);
      this.groupBoxATATGs.TabIndex = 0;
      this.groupBoxATATGs.TabStop = false;
      this.groupBoxATATGs.Text = "Attributtypen und -typgruppen";
      // 
      // treeViewATATGs
      // 
      this.treeViewATATGs.AllowDrop = true;
      this.treeViewATATGs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeViewATATGs.HideSelection = false;
      this.treeViewATATGs.LabelEdit = true;
      this.treeViewATATGs.Location = new System.Drawing.Point(3, 41);
      this.treeViewATATGs.Name = "treeViewATATGs";
      this.treeViewATATGs.Size = new System.Drawing.Size(250, 212);
      this.treeViewATATGs.TabIndex = 1;
      // 
      // toolStripATATGs
      // 
      this.toolStripATATGs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripATATGs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewAT,
            this.tiDeleteAT,
            this.tiSeparatorAT,
            this.tiNewATG,
            this.tiDeleteATG,
            this.tiSeparatorATG,
            this.tiRemoveAT,
            this.tiSeparator1,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator2,
            this.tiSort});
      this.toolStripATATGs.Location = new System.Drawing.Point(3, 16);
      this.toolStripATATGs.Name = "toolStripATATGs";
      this.toolStripATATGs.Size = new System.Drawing.Size(250, 25);
      this.toolStripATATGs.TabIndex = 0;
      this.toolStripATATGs.Text = "toolStripATATGs";
      // 
      // tiNewAT
      // 
      this.tiNewAT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiNewAT.Image = global::LanguageEditor.Properties.Resources.attribute_new;
      this.tiNewAT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiNewAT.Name = "tiNewAT";
      this.tiNewAT.Size = new System.Drawing.Size(23, 22);
      this.tiNewAT.Text = "Neuen Attributtypen anlegen";
      // 
      // tiDeleteAT
      // 
      this.tiDeleteAT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiDeleteAT.Image = global::LanguageEditor.Properties.Resources.attribute_delete;
      this.tiDeleteAT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiDeleteAT.Name = "tiDeleteAT";
      this.tiDeleteAT.Size = new System.Drawing.Size(23, 22);
      this.tiDeleteAT.Text = "Attributtypen löschen";
      // 
      // tiSeparatorAT
      // 
      this.tiSeparatorAT.Name = "tiSeparatorAT";
      this.tiSeparatorAT.Size = new System.Drawing.Size(6, 25);
      // 
      // tiNewATG
      // 
      this.tiNewATG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiNewATG.Image = global::LanguageEditor.Properties.Resources.attributes_new;
      this.tiNewATG.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiNewATG.Name = "tiNewATG";
      this.tiNewATG.Size = new System.Drawing.Size(23, 22);
      this.tiNewATG.Text = "Neue Attributtypgruppe anlegen";
      // 
      // tiDeleteATG
      // 
      this.tiDeleteATG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiDeleteATG.Image = global::LanguageEditor.Properties.Resources.attributes_delete;
      this.tiDeleteATG.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiDeleteATG.Name = "tiDeleteATG";
      this.tiDeleteATG.Size = new System.Drawing.Size(23, 22);
      this.tiDeleteATG.Text = "Attributtypgruppe löschen";
      // 
      // tiSeparatorATG
      // 
      this.tiSeparatorATG.Name = "tiSeparatorATG";
      this.tiSeparatorATG.Size = new System.Drawing.Size(6, 25);
      // 
      // tiRemoveAT
      // 
      this.tiRemoveAT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiRemoveAT.Image = global::LanguageEditor.Properties.Resources.attribute_remove;
      this.tiRemoveAT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiRemoveAT.Name = "tiRemoveAT";
      this.tiRemoveAT.Size = new System.Drawing.Size(23, 22);
      this.tiRemoveAT.Text = "Attributtyp aus Gruppe entfernen";
      // 
      // tiSeparator1
      // 
      this.tiSeparator1.Name = "tiSeparator1";
      this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // tiMoveTop
      // 
      this.tiMoveTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiMoveTop.Image = global::LanguageEditor.Properties.Resources.move_top;
      this.tiMoveTop.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiMoveTop.Name = "tiMoveTop";
      this.tiMoveTop.Size = new System.Drawing.Size(23, 22);
      this.tiMoveTop.Text = "Nach oben verschieben";
      // 
      // tiMoveUp
      // 
      this.tiMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiMoveUp.Image = global::LanguageEditor.Properties.Resources.move_up;
      this.tiMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiMoveUp.Name = "tiMoveUp";
      this.tiMoveUp.Size = new System.Drawing.Size(23, 22);
      this.tiMoveUp.Text = "Aufwärts verschieben";
      // 
      // tiMoveDown
      // 
      this.tiMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiMoveDown.Image = global::LanguageEditor.Properties.Resources.move_down;
      this.tiMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiMoveDown.Name = "tiMoveDown";
      this.tiMoveDown.Size = new System.Drawing.Size(23, 22);
      this.tiMoveDown.Text = "Abwärts verschieben";
      // 
      // tiMoveBottom
      // 
      this.tiMoveBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiMoveBottom.Image = global::LanguageEditor.Properties.Resources.move_bottom;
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
      this.tiSort.Image = ((System.Drawing.Image)(resources.GetObject("tiSort.Image")));
      this.tiSort.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiSort.Name = "tiSort";
      this.tiSort.Size = new System.Drawing.Size(32, 20);
      this.tiSort.Text = "Sortieren";
      // 
      // tiSortAlphaAsc
      // 
      this.tiSortAlphaAsc.Name = "tiSortAlphaAsc";
      this.tiSortAlphaAsc.Size = new System.Drawing.Size(192, 22);
      this.tiSortAlphaAsc.Text = "&Alphabetisch sortieren";
      // 
      // ContentAttributeTypesAndGroups
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.groupBoxATATGs);
      this.Name = "ContentAttributeTypesAndGroups";
      this.groupBoxATATGs.ResumeLayout(false);
      this.groupBoxATATGs.PerformLayout();
      this.toolStripATATGs.ResumeLayout(false);
      this.toolStripATATGs.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Builds only the layout, with a null form. It skips CaptureDesiredSize and OnConstruct, so no
    /// commands, event handlers or tree content exist on an instance made this way.
    /// </summary>
    private ContentAttributeTypesAndGroups()
      : base((LanguageEditorForm)null)
    {
      InitializeComponent();
    }

    internal ContentAttributeTypesAndGroups(LanguageEditor.Base.ContentBase owner)
      : base(owner)
    {
      // Must run first, because OnConstruct registers the toolbar items and the tree that this
      // call creates.
      InitializeComponent();
      CaptureDesiredSize();

      OnConstruct();
    }

    /// <summary>
    /// InitCommands must precede InitToolbar and InitContextMenu, because both look commands up by
    /// key in CommandContainer. The tree event handlers are attached last, after the initial fill
    /// and ExpandAll.
    /// </summary>
    private void OnConstruct()
    {
      InitCommands();      
      InitToolbar();
      InitContextMenu();

      // Configure Treeview...
      treeViewATATGs.ImageList = H2Dyn.GetImageList(Language);
      UpdateTreeViewATATGs();
      UpdateUI();
      treeViewATATGs.ExpandAll();
      treeViewATATGs.Click += new EventHandler(treeViewATATGs_Click);
      treeViewATATGs.AfterSelect += new TreeViewEventHandler(treeViewATATGs_AfterSelect);
      treeViewATATGs.AfterLabelEdit += new NodeLabelEditEventHandler(treeViewATATGs_AfterLabelEdit);
      treeViewATATGs.ItemDrag += new ItemDragEventHandler(treeViewATATGs_ItemDrag);
      treeViewATATGs.DragOver += new DragEventHandler(treeViewATATGs_DragOver);
      treeViewATATGs.DragDrop += new DragEventHandler(treeViewATATGs_DragDrop);
    }
    
    /// <summary>
    /// Delete is bound to three commands (delete_at, delete_atg, remove_at) and F2 to two
    /// (rename_at, rename_atg). The enable rules in OnUpdateUI make each group mutually exclusive:
    /// a root attribute type, a group, and an attribute type inside a group. Enter creates a type
    /// and Shift+Enter creates a group.
    /// </summary>
    private void InitCommands()
    {
      // Commands anlegen...
      CommandContainer.Add(new Command("new_at", new CommandHandler(cmdNewAT), "Neuen Attributtyp anlegen", Keys.Enter));
      CommandContainer.Add(new Command("delete_at", new CommandHandler(cmdDeleteAT), "Attributtyp löschen", Keys.Delete));
      CommandContainer.Add(new Command("rename_at", new CommandHandler(cmdRenameAT), "Attributtyp umbenennen", Keys.F2));
      CommandContainer.Add(new Command("new_atg", new CommandHandler(cmdNewATG), "Neue Attributtypgruppe anlegen", Keys.Shift | Keys.Enter));
      CommandContainer.Add(new Command("delete_atg", new CommandHandler(cmdDeleteATG), "Attributtypgruppe löschen", Keys.Delete));
      CommandContainer.Add(new Command("rename_atg", new CommandHandler(cmdRenameATG), "Attributtypgruppe umbenennen", Keys.F2));
      CommandContainer.Add(new Command("remove_at", new CommandHandler(cmdRemoveAT), "Attributtyp aus Gruppe entfernen", Keys.Delete));
      CommandContainer.Add(new Command("move_top", new CommandHandler(cmdMoveTop), "Nach oben verschieben"));
      CommandContainer.Add(new Command("move_up", new CommandHandler(cmdMoveUp), "Aufwärts verschieben"));
      CommandContainer.Add(new Command("move_down", new CommandHandler(cmdMoveDown), "Abwärts verschieben"));
      CommandContainer.Add(new Command("move_bottom", new CommandHandler(cmdMoveBottom), "Nach unten verschieben"));
      CommandContainer.Add(new Command("sort_alpha_asc", new CommandHandler(cmdSortAlphaAsc), "Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

      // CommandKeys mit Hotkeys verbinden...
      CommandContainer.AttachHotKeys(treeViewATATGs);
    }

    /// <summary>
    /// The rename commands get no toolbar button and are reached only by F2 or the context menu.
    /// The sort command is bound to the drop-down item, not to the split button itself.
    /// </summary>
    private void InitToolbar()
    {
      CommandContainer["new_at"].Register(tiNewAT);
      CommandContainer["delete_at"].Register(tiDeleteAT);
      CommandContainer["new_atg"].Register(tiNewATG);
      CommandContainer["delete_atg"].Register(tiDeleteATG);
      CommandContainer["remove_at"].Register(tiRemoveAT);
      CommandContainer["move_top"].Register(tiMoveTop);
      CommandContainer["move_up"].Register(tiMoveUp);
      CommandContainer["move_down"].Register(tiMoveDown);
      CommandContainer["move_bottom"].Register(tiMoveBottom);
      CommandContainer["sort_alpha_asc"].Register(tiSortAlphaAsc);
    }

    private void InitContextMenu()
    {
      // The menu's constructor assigns itself to the tree's ContextMenu, so the instance stays
      // reachable through the tree although no reference is kept here.
      new MyContextMenu(this, treeViewATATGs);
    }

    /// <summary>
    /// A language change rebuilds the whole tree. An attribute type change refreshes every
    /// attribute type node, not just those for that object, because the same type can appear at the
    /// root and under several groups. A group change patches only the node whose Tag is that group.
    /// </summary>
    public override void NotifyOnChange(RemoteObjects.ObjectTree.IObjectOfInterest ooi)
    {
      // Falls es die aktuelle Sprache war...
      if (ooi is RemoteObjects.ObjectTree.Language.ILanguage)
      {
        UpdateTreeViewATATGs();
        return;
      }

      // Falls es ein Attributtyp ist...
      if (ooi is IAttributeType)
      {
        // Alle Nodes dieses Typs updaten...
        Utils.TraversePreOrder(treeViewATATGs.Nodes, x =>
          {
            if (x.Tag is IAttributeType) { UpdateTreeNodeAT(x); }
          });
        return;
      }

      // Falls es eine Attributtypgruppe ist...
      IAttributeTypeGroup atg = ooi as IAttributeTypeGroup;
      if (atg != null)
      {
        UpdateTreeNodeATG(Utils.FindTreeNodeByTag(treeViewATATGs.Nodes, atg, true));
      }
    }

    protected override void OnTopLevelFormShown()
    {
      base.OnTopLevelFormShown();
    }

    protected override void OnTopLevelFormClosed()
    {
      // Runs before the base cleanup so that it still sees the full node collection.
      UnregisterAll(treeViewATATGs.Nodes);
      base.OnTopLevelFormClosed();
    }

    /// <summary>
    /// Every editing command is disabled while Language.Protected is set. Example: with an
    /// attribute type selected under a group, delete_at and rename_at are off because Parent is not
    /// null, and remove_at is on.
    /// </summary>
    protected override void OnUpdateUI(object sender, EventArgs e)
    {
      // Konstanten...
      bool is_locked = Language.Protected;

      // Attributtypen...
      CommandContainer["new_at"].Enabled = !is_locked;
      CommandContainer["delete_at"].Enabled = CommandContainer["rename_at"].Enabled =
        ((CastToAT(treeViewATATGs.SelectedNode) != null) && (treeViewATATGs.SelectedNode.Parent == null)) && !is_locked;

      // Attributtypgruppen...
      CommandContainer["new_atg"].Enabled = !is_locked;
      CommandContainer["delete_atg"].Enabled = CommandContainer["rename_atg"].Enabled =
        (CastToATG(treeViewATATGs.SelectedNode) != null) && !is_locked;

      // Attributtypen in Attributtypgruppen...
      CommandContainer["remove_at"].Enabled = 
        ((CastToAT(treeViewATATGs.SelectedNode) != null) && (treeViewATATGs.SelectedNode.Parent != null)) && !is_locked;
      
      // Auf-/Abwärts-Sortierung...
      ISortable isortable = (treeViewATATGs.SelectedNode != null) ? treeViewATATGs.SelectedNode.Tag as ISortable : null;
      CommandContainer["move_up"].Enabled = CommandContainer["move_top"].Enabled =
        (isortable != null) && !isortable.IsFirst && !is_locked;
      CommandContainer["move_down"].Enabled = CommandContainer["move_bottom"].Enabled =
        (isortable != null) && !isortable.IsLast && !is_locked;

      // Alphabetische Sortierung...
      tiSort.Enabled = CommandContainer["sort_alpha_asc"].Enabled = (isortable != null) &&
        (!isortable.IsFirst || !isortable.IsLast) && !is_locked;

      base.OnUpdateUI(sender, e);
    }

    #region JustForUpdateUI

    /// <summary>
    /// Generates a fresh node set under a detached root, with all attribute types first and then
    /// all groups. This set is then conformed into the live collection, bracketed by
    /// PreConformation and PostConformation.
    /// </summary>
    private void UpdateTreeViewATATGs()
    {
      // Generiere "von außen"...
      TreeNode node = new TreeNode();

      // Generiere Attributtypen...
      foreach (IAttributeType at in Language.AttributeTypes)
      {
        TreeNodeGeneration.TreeNodeGenerator g = new TreeNodeGeneration.AttributeTypeTreeNodeGenerator(Workspace, at);
        node.Nodes.Add(g.Generate());
      }

      // Generiere Attributtypgruppen...
      foreach (IAttributeTypeGroup atg in Language.AttributeTypeGroups)
      {
        TreeNodeGeneration.TreeNodeGenerator g = new TreeNodeGeneration.AttributeTypeGroupTreeNodeGenerator(Workspace, atg);
        node.Nodes.Add(g.Generate());
      }

      // In den Baum übernehmen...
      PreConformation(treeViewATATGs);
      Utils.ConformTreeNodeCollection(node.Nodes, treeViewATATGs.Nodes, true, true);
      PostConformation(treeViewATATGs);

      // GUI aktualisieren...
      UpdateUI();
    }

    /// <summary>
    /// Regenerates one attribute type node from its Tag and conforms the existing node to it in
    /// place, so the node object and its position in the tree stay the same.
    /// </summary>
    private void UpdateTreeNodeAT(TreeNode node)
    {
      IAttributeType at = node.Tag as IAttributeType;
      TreeNodeGeneration.TreeNodeGenerator g = new TreeNodeGeneration.AttributeTypeTreeNodeGenerator(Workspace ,at);
      TreeNode new_node = g.Generate();
      PreConformation(treeViewATATGs);
      Utils.ConformTreeNode(new_node, node, true, true);
      PostConformation(treeViewATATGs);
      UpdateUI();
    }

    /// <summary>
    /// Same steps as UpdateTreeNodeAT, using the group generator so the group's child type nodes
    /// are regenerated as well.
    /// </summary>
    private void UpdateTreeNodeATG(TreeNode node)
    {
      IAttributeTypeGroup atg = node.Tag as IAttributeTypeGroup;
      TreeNodeGeneration.TreeNodeGenerator g = new TreeNodeGeneration.AttributeTypeGroupTreeNodeGenerator(Workspace, atg);
      TreeNode new_node = g.Generate();
      PreConformation(treeViewATATGs);
      Utils.ConformTreeNode(new_node, node, true, true);
      PostConformation(treeViewATATGs);
      UpdateUI();
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Returns null for a null node, a null Tag, or any other Tag type, which includes the
    /// placeholder strings "at" and "atg".
    /// </summary>
    private IAttributeType CastToAT(TreeNode node)
    {
      if (node == null) return null;
      if (node.Tag == null) return null;
      return node.Tag as IAttributeType;
    }

    private IAttributeTypeGroup CastToATG(TreeNode node)
    {
      if (node == null) return null;
      if (node.Tag == null) return null;
      return node.Tag as IAttributeTypeGroup;
    }

    /// <summary>
    /// Reads only the first format the data object reports. It succeeds only when that payload is
    /// an attribute type, so a dragged group yields false.
    /// </summary>
    private bool TryGet(IDataObject data, out IAttributeType at)
    {
      at = data.GetData(data.GetFormats()[0]) as IAttributeType;
      return (at != null);
    }

    /// <summary>
    /// Resolves the node under the mouse. A group node gives atg. An attribute type under a group
    /// gives at, with atg set to the parent. A root attribute type gives only at. A placeholder or
    /// empty spot returns false.
    /// </summary>
    private bool TryGet(out TreeNode node, out IAttributeTypeGroup atg, out IAttributeType at)
    {
      node = null;
      atg = null;
      at = null;

      // Node unter dem Mauszeiger suchen...
      node = treeViewATATGs.GetNodeAt(treeViewATATGs.PointToClient(Control.MousePosition));
      if (node == null) return false;

      atg = node.Tag as IAttributeTypeGroup;
      at = node.Tag as IAttributeType;
      if ((atg == null) && (at != null) && (node.Parent != null))
      {
        atg = node.Parent.Tag as IAttributeTypeGroup;
      }
      return ((atg != null) || (at != null));
    }

    #endregion

    #region Command Handlers

    /// <summary>
    /// Example: with 5 root nodes the placeholder is named "AttributeType6". Groups count toward
    /// that number. The string Tag "at" tells AfterLabelEdit to create a real type when the edit
    /// ends.
    /// </summary>
    private void cmdNewAT()
    {
      if (IsEditing) return;

      TreeNode node = TreeNodeGeneration.TreeNodeGenerator.GetFrom(
        "AttributeType" + (treeViewATATGs.Nodes.Count + 1).ToString(), "attribute", Language);
      treeViewATATGs.Nodes.Add(node);
      node.Tag = "at";
      BeginEdit(node);
    }

    /// <summary>
    /// Only the business-logic call is made here. The node is not removed by this method.
    /// </summary>
    private void cmdDeleteAT()
    {
      IAttributeType at = CastToAT(treeViewATATGs.SelectedNode);
      if (at == null) return;

      // The same two remote exceptions are caught in every command. The user sees the message, and
      // the tree is left as it was.
      try { ((ILanguage_BusinessLogic)Language).DeleteAttributeType(at); }
      catch (LockingNotPossibleRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (InsufficientRightsRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdRenameAT()
    {
      if (IsEditing) return;

      TreeNode node = treeViewATATGs.SelectedNode;
      if (CastToAT(node) == null) return;
      BeginEdit(node);  // Das Umbenennen startet im EndLabelEdit...
    }      

    /// <summary>
    /// Example: with 3 root nodes the placeholder is named "ATG4". The Tag "atg" marks it for
    /// creation in AfterLabelEdit.
    /// </summary>
    private void cmdNewATG()
    {
      if (IsEditing) return;

      TreeNode node = TreeNodeGeneration.TreeNodeGenerator.GetFrom(
        "ATG" + (treeViewATATGs.Nodes.Count + 1).ToString(), "attributes", Language);
      treeViewATATGs.Nodes.Add(node);
      node.Tag = "atg";
      BeginEdit(node);
    }

    private void cmdDeleteATG()
    {
      IAttributeTypeGroup atg = CastToATG(treeViewATATGs.SelectedNode);
      if (atg == null) return;

      try { ((ILanguage_BusinessLogic)Language).DeleteAttributeTypeGroup(atg); }
      catch (LockingNotPossibleRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (InsufficientRightsRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdRenameATG()
    {
      if (IsEditing) return;

      TreeNode node = treeViewATATGs.SelectedNode;
      if (CastToATG(node) == null) return;
      BeginEdit(node);  // Das Umbenennen startet im EndLabelEdit...
    }

    /// <summary>
    /// Needs both a selected attribute type and a group as its parent. A root attribute type
    /// returns without doing anything.
    /// </summary>
    private void cmdRemoveAT()
    {
      IAttributeType at = CastToAT(treeViewATATGs.SelectedNode);
      if (at == null) return;
      
      IAttributeTypeGroup atg = CastToATG(treeViewATATGs.SelectedNode.Parent);
      if (atg == null) return;

      try { ((IAttributeTypeGroup_BusinessLogic)atg).RemoveAttributeType(at); }
      catch (LockingNotPossibleRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (InsufficientRightsRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// The four move commands differ only in the ISortable_BusinessLogic method they call. They
    /// work on whatever sortable object is the selected node's Tag.
    /// </summary>
    private void cmdMoveTop()
    {
      if (treeViewATATGs.SelectedNode == null) return;
      ISortable isortable = treeViewATATGs.SelectedNode.Tag as ISortable;
      if (isortable == null) return;

      try { ((ISortable_BusinessLogic)isortable).MoveTop(); }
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
      if (treeViewATATGs.SelectedNode == null) return;
      ISortable isortable = treeViewATATGs.SelectedNode.Tag as ISortable;
      if (isortable == null) return;

      try { ((ISortable_BusinessLogic)isortable).MoveUp(); }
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
      if (treeViewATATGs.SelectedNode == null) return;
      ISortable isortable = treeViewATATGs.SelectedNode.Tag as ISortable;
      if (isortable == null) return;

      try { ((ISortable_BusinessLogic)isortable).MoveDown(); }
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
      if (treeViewATATGs.SelectedNode == null) return;
      ISortable isortable = treeViewATATGs.SelectedNode.Tag as ISortable;
      if (isortable == null) return;

      try { ((ISortable_BusinessLogic)isortable).MoveBottom(); }
      catch (LockingNotPossibleRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (InsufficientRightsRemotingException e)
      {
        MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// The node's Tag picks which list to sort. The whole list of that kind on Language is sorted
    /// by name, not the children of the selected node. A Tag that is neither an attribute type nor
    /// a group does nothing.
    /// </summary>
    private void cmdSortAlphaAsc()
    {
      if (treeViewATATGs.SelectedNode == null) return;
      IAttributeType at = treeViewATATGs.SelectedNode.Tag as IAttributeType;
      IAttributeTypeGroup atg = treeViewATATGs.SelectedNode.Tag as IAttributeTypeGroup;
      
      try
      {
        if (at != null)
        { 
          ((ILanguage_BusinessLogic)Language).SortAttributeTypes(new NameComparer<IAttributeType>()); 
        }
        else if (atg != null)
        {
          ((ILanguage_BusinessLogic)Language).SortAttributeTypeGroups(new NameComparer<IAttributeTypeGroup>()); 
        }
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

    /// <summary>
    /// Selects the node under the mouse, or clears the selection when the click lands on empty
    /// space. It then shows the matching property wrapper in the property grid, or null.
    /// </summary>
    private void treeViewATATGs_Click(object sender, EventArgs e)
    {
      // Das Anklicken eines Nodes, selektiert den darunter liegenden Node...
      Point point = treeViewATATGs.PointToClient(Control.MousePosition);
      TreeNode node = treeViewATATGs.GetNodeAt(point.X, point.Y);
      treeViewATATGs.SelectedNode = node;
      IAttributeTypeGroup atg = CastToATG(treeViewATATGs.SelectedNode);
      IAttributeType at = CastToAT(treeViewATATGs.SelectedNode);
      if (atg != null)
      {
        PropertyGrid.SelectedObject = new AttributeTypeGroupPropertyWrapper(atg);
      }
      else if (at != null)
      {
        PropertyGrid.SelectedObject = new AttributeTypePropertyWrapper(at);
      }
      else
      {
        PropertyGrid.SelectedObject = null;
      }
    }

    private void treeViewATATGs_AfterSelect(object sender, TreeViewEventArgs e)
    {
      UpdateUI();
    }

    /// <summary>
    /// e.Label is null when the text was left unchanged or the edit was cancelled. In that case a
    /// placeholder keeps its generated name. Leading and trailing blanks are trimmed.
    /// </summary>
    private void treeViewATATGs_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      TreeNode node = e.Node;
      EndEdit(node);
      IAttributeType at = node.Tag as IAttributeType;
      IAttributeTypeGroup atg = node.Tag as IAttributeTypeGroup;
      bool is_at = ((node.Tag as string) == "at");
      bool is_atg = ((node.Tag as string) == "atg");

      // An existing item whose edit produced no new label is left unrenamed.
      if (!(is_at || is_atg || (e.Label != null))) return;  // Falls es etwas ist, was wir nicht kennen...

      // Übernimm den neuen Label...
      string label = node.Text;
      if (e.Label != null) label = e.Label.Trim();

      // Breche ggf. den Edit ab (das heißt den Node wieder zu entfernen)...
      e.CancelEdit = (label == "");
      if (e.CancelEdit)
      {
        if (is_at || is_atg) node.Remove();
        return;
      }

      // Runs after the blank check, so a protected language still removes an empty placeholder but
      // keeps a named one in the tree.
      if (Language.Protected)
      {
        e.CancelEdit = true;
        return;
      }

      try
      {
        // Lege neue Objekte an...
        if (is_at) { ((ILanguage_BusinessLogic)Language).NewAttributeType(label); }
        // The else-if chain hangs off the is_atg test. For an "at" placeholder, at and atg are
        // both null, so only NewAttributeType runs.
        if (is_atg) { ((ILanguage_BusinessLogic)Language).NewAttributeTypeGroup(label); }

        // Setze neue values...
        else if (at != null) { ((INameable)at).Name = label; ((IFlushable)at).FlushAndNotify(); }
        else if (atg != null) { ((INameable)atg).Name = label; ((IFlushable)atg).FlushAndNotify(); }
        
      }
      catch (LockingNotPossibleRemotingException ex)
      {
        MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.CancelEdit = true;
        // On failure the placeholder is dropped, so no node remains for an object that was never
        // created.
        if (is_at || is_atg) node.Remove();
      }
      catch (InsufficientRightsRemotingException ex)
      {
        MessageBox.Show(ex.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.CancelEdit = true;
        if (is_at || is_atg) node.Remove();
      }
    }

    private void treeViewATATGs_ItemDrag(object sender, ItemDragEventArgs e)
    {
      Point point = treeViewATATGs.PointToClient(Control.MousePosition);
      // Uses the node under the mouse rather than e.Item.
      TreeNode node = treeViewATATGs.GetNodeAt(point);
      if (node == null || node.Tag == null) return;
      // The node's Tag is the drag payload, so a dragged group fails the type check in TryGet and
      // cannot be dropped.
      DoDragDrop(node.Tag, DragDropEffects.Link);
    }

    /// <summary>
    /// Defaults to no effect. Link is allowed only when the payload is an attribute type, the
    /// target resolves to a group, and that group does not already contain the type. Example:
    /// hovering over a root attribute type leaves atg null, so the drop is refused.
    /// </summary>
    private void treeViewATATGs_DragOver(object sender, DragEventArgs e)
    {
      e.Effect = DragDropEffects.None;

      // Protect...
      if (Language.Protected) return;  // We're read-only...

      // Tries...
      IAttributeType new_at = null;
      IAttributeTypeGroup atg;
      IAttributeType at;
      TreeNode node;
      if (!TryGet(out node, out atg, out at)) return;

      // Conditions...
      bool con = false;
      // Because con starts false, this acts as a plain assignment of the TryGet result.
      if (con |= TryGet(e.Data, out new_at))
      {
        con &= (atg != null) && !((IAttributeTypeGroup_BusinessLogic)atg).AttributeTypeAssigned(new_at);
      }

      // Checks...
      if (con) { e.Effect = DragDropEffects.Link; }
    }

    /// <summary>
    /// Repeats the target lookup at drop time instead of trusting DragOver, because the mouse
    /// position may have changed since then.
    /// </summary>
    private void treeViewATATGs_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Effect != DragDropEffects.Link) return;

      // Tries...
      IAttributeType new_at = null;
      IAttributeTypeGroup atg;
      IAttributeType at;
      TreeNode node;
      if (!TryGet(out node, out atg, out at)) return;
      if (atg == null) return;

      // Conditions...
      bool con = false;
      try
      {
        if (con |= TryGet(e.Data, out new_at))
        {
          // con stays true only if the group reports that the type was added.
          con &= ((IAttributeTypeGroup_BusinessLogic)atg).AddAttributeType(new_at);
        }
      }
      catch (LockingNotPossibleRemotingException ex)
      {
        MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (InsufficientRightsRemotingException ex)
      {
        MessageBox.Show(ex.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Checks...
      if (con)
      {
        // Flashes the tree green, then selects the drop target and runs the click handler so the
        // property grid shows that node.
        FlashAndFade(treeViewATATGs, Color.LightGreen);
        treeViewATATGs.SelectedNode = node;
        treeViewATATGs_Click(this, new EventArgs());
      }
    }
    #endregion

    #region Context Menu

    /// <summary>
    /// Builds its items each time RearrangeMenuItems runs. It selects the node under the mouse
    /// first, because every command it offers acts on SelectedNode.
    /// </summary>
    private sealed class MyContextMenu : PlugInFriendlyContextMenu
    {
      private ContentAttributeTypesAndGroups _content;
      private TreeView _tree_view;

      public MyContextMenu(ContentAttributeTypesAndGroups owner, TreeView target)
        : base(owner)
      {
        _content = owner;
        _tree_view = target;
        target.ContextMenu = this;
      }

      public override void RearrangeMenuItems()
      {
        // Aufräumen...
        MenuItems.Clear();
        // Right-clicking does not select a node by itself, so it is done here to make the commands
        // target the clicked node.
        _tree_view.SelectedNode = _tree_view.GetNodeAt(_tree_view.PointToClient(Control.MousePosition));
        TreeNode node = _tree_view.SelectedNode;

        // Editing...
        if (node == null)
        {
          AddCommandItem(_content.CommandContainer["new_at"]).DefaultItem = true;
          AddCommandItem(_content.CommandContainer["new_atg"]);
          return;
        }

        // Node-dependant...
        IAttributeType at = _content.CastToAT(node);
        IAttributeTypeGroup atg = _content.CastToATG(node);
        if (at != null)
        {
          // A root attribute type can be renamed and deleted. The same type inside a group offers
          // only removal from that group.
          if (_content.CastToATG(node.Parent) == null)
          {
            AddCommandItem(_content.CommandContainer["rename_at"]).DefaultItem = true;
            AddSeparator();
            AddCommandItem(_content.CommandContainer["delete_at"]);
          }
          else
          {
            AddCommandItem(_content.CommandContainer["remove_at"]);
          }
        }
        else if (atg != null)
        {
          AddCommandItem(_content.CommandContainer["rename_atg"]).DefaultItem = true;
          AddSeparator();
          AddCommandItem(_content.CommandContainer["delete_atg"]);
        }
      }
    }
    #endregion
  }
}
