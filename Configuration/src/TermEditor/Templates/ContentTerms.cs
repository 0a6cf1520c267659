/*
 * Lists the terms of the reference model and lets the user create, rename, delete and drag them.
 * The list is filled from RefModel.Terms through item generators. A change to the model rebuilds
 * the whole list, while a change to one term refreshes only its item. Selecting exactly one item
 * passes that term to Owner; any other selection passes null. A new term starts as a placeholder
 * item that is renamed in place, and AfterLabelEdit then decides between creating and renaming
 * through RefModel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Configuration.TermEditor.Base;
using RemoteObjects.ObjectTree.Configuration;
using Configuration.TermEditor;
using Configuration;
using Session;
using Session.AppData;
using BaseUI.Menu;
using BaseUI.GUI;
using RemoteObjects.ObjectTree;

namespace Configuration.TermEditor.Templates
{
  //
  // Inhalte
  //

  public class ContentTerms : ContentBase
	{
    //
    // Inhalte: Constructors
    //

    private ContentTerms()
      : base(null, null)
    {
      // Builds the controls only; no commands, list contents or handlers are set up.
      InitializeComponent();
    }

    public ContentTerms(TermEditorForm parent, Workspace workspace) 
      : base(parent, workspace)
    {
      InitializeComponent();
      // Must follow InitializeComponent because it uses listViewTerms and the toolbar buttons.
      OnConstruct();
    }

    //
    // Inhalte: Events On Creation
    //

    private void OnConstruct()
    {
      InitCommands();
      InitToolbar();
      InitContextMenu();

      // list-view:
      listViewTerms.SmallImageList = Generation.H2Dyn.GetImageList(RefModel);
      // The image list is assigned before the first fill, so the generated items can show their
      // icons.
      UpdateListViewTerms();

      // Handlers are attached after the initial fill, so filling the list does not run the
      // selection handler.
      listViewTerms.SelectedIndexChanged += new EventHandler(listViewTerms_SelectedIndexChanged);
      listViewTerms.AfterLabelEdit += new LabelEditEventHandler(listViewTerms_AfterLabelEdit);
      listViewTerms.ItemDrag += new ItemDragEventHandler(listViewTerms_ItemDrag);
    }

    private void InitCommands()
    {
      // "rename_term" gets no toolbar button below; it is reached through the context menu only.
      CommandContainer.Add(new Command("new_term", new CommandHandler(cmdNewTerm), "Neuen Term anlegen"));
      CommandContainer.Add(new Command("delete_term", new CommandHandler(cmdDeleteTerm), "Term löschen"));
      CommandContainer.Add(new Command("rename_term", new CommandHandler(cmdRenameTerm), "Term umbenennen"));
    }

    private void InitToolbar()
    {
      CommandContainer["new_term"].Register(tiNewTerm);
      CommandContainer["delete_term"].Register(tiDeleteTerm);
    }

    private void InitContextMenu()
    {
      new MyContextMenu(this, listViewTerms);
    }

    //
    // Inhalte: Events On UI-Change
    //

    protected override void OnInitUI(object sender, EventArgs e)
    {
      base.OnInitUI(sender, e);
    }

    protected override void OnUpdateUI(object sender, EventArgs e)
    {
      CommandContainer["new_term"].Enabled = true;
      // Delete works on any number of selected items, while rename needs exactly one.
      CommandContainer["delete_term"].Enabled = (listViewTerms.SelectedItems.Count > 0);
      CommandContainer["rename_term"].Enabled = (listViewTerms.SelectedItems.Count == 1);

      base.OnUpdateUI(sender, e);
    }

    //
    // Inhalte: Events auf Object-Changes
    //

    public override void NotifyOnChange(IObjectOfInterest ooi)
    {
      // An object is checked as the model first. A model change rebuilds everything, whereas a
      // term change regenerates only the item whose Tag is that term.
      IRefModel rm = ooi as IRefModel;
      ITerm term = ooi as ITerm;

      if (rm != null)
      {
        UpdateListViewTerms();
      }
      else if (term != null)
      {
        UpdateListViewItemTerm(BaseUI.GUI.Utils.FindListViewItemByTag(this.listViewTerms.Items, term));
      }
    }

    //
    // Inhalte: Helper fürs Update
    //

    private void UpdateListViewTerms()
    {
      PreConformation(listViewTerms);

      // ListView.Clear removes all items and columns before the rebuild.
      listViewTerms.Clear();

      foreach (ITerm term in RefModel.Terms)
      {
        Generation.ListViewItemGeneration.ListViewItemGenerator generator
          = new Generation.ListViewItemGeneration.TermListViewItemGenerator(Workspace, term);

        // One item per term, in the order RefModel.Terms yields them; the other handlers read each
        // item's Tag back as the ITerm.
        listViewTerms.Items.Add(generator.Generate());
      }

      // After the rebuild no item is selected, which is why the owner's selected term is then
      // reset to null.
      PostConformation(listViewTerms);

      // other effects:
      Owner.SetSelectedTerm(null);
    }

    private void UpdateListViewItemTerm(ListViewItem item)
    {
      ITerm term = item.Tag as ITerm;

      Generation.ListViewItemGeneration.ListViewItemGenerator generator =
        new Generation.ListViewItemGeneration.TermListViewItemGenerator(Workspace, term);

      // A fresh item is generated for the term and conformed with the existing one, so the
      // existing list entry is kept rather than replaced.
      ListViewItem newItem = generator.Generate();
      PreConformation(listViewTerms);
      BaseUI.GUI.Utils.ConformListViewItem(newItem, item);
      PostConformation(listViewTerms);

      // other effects:
      UpdateUI();
    }

    //
    // Inhalte: Commands
    //

    private void cmdNewTerm()
    {
      // Ignored while a label edit is running, so no second placeholder can start.
      if (IsEditing)
        return;

      // fake:
      ListViewItem newItem = Generation.ListViewItemGeneration.ListViewItemGenerator.GetFrom("Term" + (listViewTerms.Items.Count + 1).ToString(), "term");
      // The default name counts the existing items, for example 3 items give "Term4". The item is
      // listed and edited before any term exists in the model.
      newItem.ImageIndex = Generation.H2Dyn.GetImageIndex(RefModel, "term");
      listViewTerms.Items.Add(newItem);

      // The term is created only when the edit ends, in listViewTerms_AfterLabelEdit.
      BeginEdit(newItem);
    }

    private void cmdDeleteTerm()
    {
      foreach (ListViewItem item in listViewTerms.SelectedItems)
      {
        // Items whose Tag is not an ITerm are skipped, and only the model is asked to delete; the
        // list is not edited here.
        ITerm term = item.Tag as ITerm;

        if (term != null)
        {
          RefModel.DeleteTerm(term);
        }
      }

      // Clears the owner's selection because the selected terms may have just been deleted.
      Owner.ClearSelectedTerm();
    }

    private void cmdRenameTerm()
    {
      if (IsEditing)
        return;

      if (listViewTerms.SelectedItems.Count != 1)
        return;

      ListViewItem item = listViewTerms.SelectedItems[0];
      BeginEdit(item);
    }

    //
    // Inhalte: Events On UI
    //

    private void listViewTerms_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Selecting several items or none passes null, so the owner never gets a term for a
      // multi-selection.
      ITerm selectedTerm = (listViewTerms.SelectedItems.Count == 1 ? listViewTerms.SelectedItems[0].Tag as ITerm : null);

      Owner.SetSelectedTerm(selectedTerm);
    }

    private void listViewTerms_AfterLabelEdit(object sender, LabelEditEventArgs e)
    {
      ListViewItem item = listViewTerms.Items[e.Item];
      // The edit is ended before any check, so it also ends when the change is cancelled below.
      EndEdit(item);

      // either a new term or a rename is requested:

      ITerm term = item.Tag as ITerm;

      bool isNewTerm = (term == null);
      // Label is null when the user cancels or leaves the text unchanged.
      bool useLabel = (e.Label != null);

      // An existing term with no new label needs nothing. A new item with no label still goes on,
      // using its placeholder text such as "Term4".
      if (!isNewTerm && !useLabel) 
        return;

      string name = item.Text;
      if (useLabel)
        name = e.Label.Trim();

      // Rejects names that are empty after trimming, such as "   ", and names the model refuses.
      e.CancelEdit = ((name == "") || !RefModel.NewTermPossible(name));

      if (e.CancelEdit)
      {
        // A refused new item is removed, so no placeholder without a term stays in the list.
        if (isNewTerm)
        {
          // remove the item:
          item.Remove();
        }
        return;
      }

      if (isNewTerm)
      {
        // A tagless item means creation and a tagged one means renaming of its term.
        RefModel.NewTerm(name);
      }
      else
      {
        RefModel.RenameTerm(term, name);
      }
    }

    private void listViewTerms_ItemDrag(object sender, ItemDragEventArgs e)
    {
      // The item under the mouse pointer is looked up from the cursor position converted to list
      // coordinates.
      Point pt = listViewTerms.PointToClient(Control.MousePosition);

      ListViewItem item = listViewTerms.GetItemAt(pt.X, pt.Y);

      if (item == null || item.Tag == null)
        return;

      // The term object itself is the drag payload, offered only as a link; items without a Tag
      // cannot be dragged.
      DoDragDrop(item.Tag, DragDropEffects.Link);
    }

    //
    // Inhalte: Designer
    //

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBoxTerms;
    private System.Windows.Forms.ToolStrip toolStripTerms;
    private System.Windows.Forms.ToolStripButton tiNewTerm;
    private System.Windows.Forms.ToolStripButton tiDeleteTerm;
    private System.Windows.Forms.ListView listViewTerms;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// LabelEdit enables in-place renaming, and HideSelection off keeps the selection visible when
    /// the list loses focus.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentTerms));
      this.groupBoxTerms = new System.Windows.Forms.GroupBox();
      this.listViewTerms = new System.Windows.Forms.ListView();
      this.toolStripTerms = new System.Windows.Forms.ToolStrip();
      this.tiNewTerm = new System.Windows.Forms.ToolStripButton();
      this.tiDeleteTerm = new System.Windows.Forms.ToolStripButton();
      this.groupBoxTerms.SuspendLayout();
      this.toolStripTerms.SuspendLayout();
      this.SuspendLayout();
      // groupBoxTerms
      this.groupBoxTerms.Controls.Add(this.listViewTerms);
      this.groupBoxTerms.Controls.Add(this.toolStripTerms);
      this.groupBoxTerms.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxTerms.Location = new System.Drawing.Point(0, 0);
      this.groupBoxTerms.Name = "groupBoxTerms";
      this.groupBoxTerms.Size = new System.Drawing.Size(256, 256);
      this.groupBoxTerms.TabIndex = 0;
      this.groupBoxTerms.TabStop = false;
      this.groupBoxTerms.Text = "Termauswahl";
      // listViewTerms
      this.listViewTerms.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewTerms.HideSelection = false;
      this.listViewTerms.LabelEdit = true;
      this.listViewTerms.Location = new System.Drawing.Point(3, 41);
      this.listViewTerms.Name = "listViewTerms";
      this.listViewTerms.ShowItemToolTips = true;
      this.listViewTerms.Size = new System.Drawing.Size(250, 212);
      this.listViewTerms.TabIndex = 1;
      this.listViewTerms.UseCompatibleStateImageBehavior = false;
      this.listViewTerms.View = System.Windows.Forms.View.SmallIcon;
      // toolStripTerms
      this.toolStripTerms.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripTerms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tiNewTerm,
        this.tiDeleteTerm});
      this.toolStripTerms.Location = new System.Drawing.Point(3, 16);
      this.toolStripTerms.Name = "toolStripTerms";
      this.toolStripTerms.Size = new System.Drawing.Size(250, 25);
      this.toolStripTerms.TabIndex = 0;
      this.toolStripTerms.Text = "toolStripTerms";
      // tiNewTerm
      this.tiNewTerm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiNewTerm.Image = ((System.Drawing.Image)(resources.GetObject("tiNewTerm.Image")));
      this.tiNewTerm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiNewTerm.Name = "tiNewTerm";
      this.tiNewTerm.Size = new System.Drawing.Size(23, 22);
      this.tiNewTerm.Text = "Neuen Term anlegen";
      // tiDeleteTerm
      this.tiDeleteTerm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiDeleteTerm.Image = ((System.Drawing.Image)(resources.GetObject("tiDeleteTerm.Image")));
      this.tiDeleteTerm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiDeleteTerm.Name = "tiDeleteTerm";
      this.tiDeleteTerm.Size = new System.Drawing.Size(23, 22);
      this.tiDeleteTerm.Text = "Term löschen";
      // ContentTerms
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.groupBoxTerms);
      this.Name = "ContentTerms";
      this.groupBoxTerms.ResumeLayout(false);
      this.groupBoxTerms.PerformLayout();
      this.toolStripTerms.ResumeLayout(false);
      this.toolStripTerms.PerformLayout();
      this.ResumeLayout(false);
    }

    //
    // Innere Klassen
    //

    class MyContextMenu : Session.PlugIns.PlugInFriendlyContextMenu
    {
      private ContentTerms _content;
      private System.Windows.Forms.ListView _list_view;

      public MyContextMenu(ContentTerms owner, System.Windows.Forms.ListView target)
        : base(owner)
      {
        _content = owner;
        _list_view = target;

        // Assigning itself as the list's ContextMenu makes the menu appear on the list view.
        target.ContextMenu = this;
      }

      public override void RearrangeMenuItems()
      {
        this.MenuItems.Clear();

        // The menu depends on the selection. With nothing selected it offers "new" as the default
        // item; otherwise it offers rename as the default, then a separator and delete.
        if (_list_view.SelectedItems.Count == 0)
        {
          MenuItem mi1 = this.AddCommandItem(_content.CommandContainer["new_term"]);
          mi1.DefaultItem = true;
        }
        else
        {
          MenuItem mi2 = this.AddCommandItem(_content.CommandContainer["rename_term"]);
          mi2.DefaultItem = true;

          this.AddSeparator();
          this.AddCommandItem(_content.CommandContainer["delete_term"]);
        }
      }
    }

	}
}
