/*
 * Shows the data types of the current language in a list view and edits them through named
 * commands in CommandContainer, which drive the toolbar buttons, the hotkeys and the context menu.
 * The owner constructor runs InitializeComponent, then CaptureDesiredSize, then OnConstruct.
 * OnConstruct registers the commands before the toolbar and the menu look them up by key, then
 * fills the list and wires the list events. The commands call business-logic methods on the
 * language or on a data type and never rebuild the list themselves; the list is refreshed when
 * NotifyOnChange reports the language or a data type. OnUpdateUI enables each command from the
 * selection, the sort position and the language's Protected flag, and locking or rights exceptions
 * are shown in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Schema;

using BaseUI.GUI;
using BaseUI.Menu;

using Session;
using Session.PlugIns;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using Generation;
using Generation.ListViewItemGeneration;

namespace LanguageEditor.Templates 
{
  /// <summary>
  /// List-view panel for the data types of Language, with Workspace, PropertyGrid and
  /// CommandContainer taken from ContentBase.
  /// </summary>
  internal class ContentDataTypes : LanguageEditor.Base.ContentBase
  {
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.GroupBox groupBoxDTs;
    private System.Windows.Forms.ToolStrip toolStripDTs;
    private System.Windows.Forms.ToolStripButton tiNewDT;
    private System.Windows.Forms.ToolStripButton tiDeleteDT;
    private System.Windows.Forms.ListView listViewDTs;

    private System.Windows.Forms.ToolStripSeparator tiSeparator1;
    private System.Windows.Forms.ToolStripButton tiMoveTop;
    private System.Windows.Forms.ToolStripButton tiMoveUp;
    private System.Windows.Forms.ToolStripButton tiMoveDown;
    private System.Windows.Forms.ToolStripButton tiMoveBottom;
    private System.Windows.Forms.ToolStripSeparator tiSeparator2;
    private System.Windows.Forms.ToolStripSplitButton tiSort;
    private System.Windows.Forms.ToolStripMenuItem tiSortAlphaAsc;

    /// <summary>
    /// Passes a null form to the base and skips CaptureDesiredSize and OnConstruct, so an instance
    /// built this way has no commands, no handlers and no data.
    /// </summary>
    private ContentDataTypes()
      : base((LanguageEditorForm)null)
    {
      // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
      InitializeComponent();
    }

    /// <summary>
    /// CaptureDesiredSize runs after the designer layout is built and before any data is loaded.
    /// </summary>
    internal ContentDataTypes(LanguageEditor.Base.ContentBase owner)
      : base(owner)
    {
      // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
      InitializeComponent();

      CaptureDesiredSize();

      OnConstruct();
    }

    /// <summary>
    /// InitCommands must run first, because InitToolbar and InitContextMenu fetch commands by key.
    /// UpdateListViewDTs fills the list before the four handlers are attached.
    /// </summary>
    private void OnConstruct()
    {
      InitCommands();
      InitToolbar();
      InitContextMenu();
      listViewDTs.SmallImageList = H2Dyn.GetImageList(Language);
      UpdateListViewDTs();
      UpdateUI();

      listViewDTs.Click += new EventHandler(listViewDTs_Click);
      listViewDTs.SelectedIndexChanged += new EventHandler(listViewDTs_SelectedIndexChanged);
      listViewDTs.AfterLabelEdit += new LabelEditEventHandler(listViewDTs_AfterLabelEdit);
      listViewDTs.ItemDrag += new ItemDragEventHandler(listViewDTs_ItemDrag);
    }

    private void InitCommands()
    {
      CommandContainer.Add(new Command("new_dt", new CommandHandler(cmdNewDT), "Neuen Datentypen anlegen", Keys.Enter));
      CommandContainer.Add(new Command("delete_dt", new CommandHandler(cmdDeleteDT), "Datentypen löschen", Keys.Delete));
      CommandContainer.Add(new Command("rename_dt", new CommandHandler(cmdRenameDT), "Datentypen umbenennen", Keys.F2));
      CommandContainer.Add(new Command("move_top", new CommandHandler(cmdMoveTop), "Nach oben verschieben"));
      CommandContainer.Add(new Command("move_up", new CommandHandler(cmdMoveUp), "Aufwärts verschieben"));
      CommandContainer.Add(new Command("move_down", new CommandHandler(cmdMoveDown), "Abwärts verschieben"));
      CommandContainer.Add(new Command("move_bottom", new CommandHandler(cmdMoveBottom), "Nach unten verschieben"));
      CommandContainer.Add(new Command("sort_alpha_asc", new CommandHandler(cmdSortAlphaAsc), "Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

      // Binds the shortcut keys given above (Enter, Delete, F2) to the list view.
      CommandContainer.AttachHotKeys(listViewDTs);
    }

    private void InitToolbar()
    {
      // rename_dt gets no toolbar button; it is reached only through F2 and the context menu.
      CommandContainer["new_dt"].Register(this.tiNewDT);
      CommandContainer["delete_dt"].Register(this.tiDeleteDT);
      CommandContainer["move_top"].Register(this.tiMoveTop);
      CommandContainer["move_up"].Register(this.tiMoveUp);
      CommandContainer["move_down"].Register(this.tiMoveDown);
      CommandContainer["move_bottom"].Register(this.tiMoveBottom);
      CommandContainer["sort_alpha_asc"].Register(this.tiSortAlphaAsc);
    }

    private void InitContextMenu()
    {
      // The instance is not kept in a field; its constructor assigns it to the list view's
      // ContextMenu, which holds the reference.
      MyContextMenu context_menu = new MyContextMenu(this, listViewDTs);
    }

    /// <summary>
    /// A change to the language rebuilds the whole list, while a change to one data type
    /// regenerates only the item whose Tag is that object. Other object kinds are ignored.
    /// </summary>
    public override void NotifyOnChange(RemoteObjects.ObjectTree.IObjectOfInterest ooi)
    {
      ILanguage lang = ooi as ILanguage;
      if (lang != null)
      {
        UpdateListViewDTs();
        return;
      }

      IDataType dt = ooi as IDataType;
      if (dt != null)
      {
        UpdateListViewItemDT(BaseUI.GUI.Utils.FindListViewItemByTag(listViewDTs.Items, dt));
        return;
      }
    }

    protected override void OnTopLevelFormShown()
    {
      base.OnTopLevelFormShown();
    }

    protected override void OnTopLevelFormClosed()
    {
      // Wegen Wechsel der Ripple-Behaviour-Einstellungen müssen die Items hier schon explizit entfernt werden!
      UnregisterAll(listViewDTs.Items);

      base.OnTopLevelFormClosed();
    }

    /// <summary>
    /// Only the first selected item decides the move commands. With three data types and the first
    /// one selected, Top and Up are disabled while Down and Bottom stay enabled. Sorting needs at
    /// least two data types. A protected language disables every editing command.
    /// </summary>
    protected override void OnUpdateUI(object sender, System.EventArgs e)
    {
      bool is_protected = ((ILanguage_Data)Language).Protected;

      CommandContainer["new_dt"].Enabled = !is_protected;
      CommandContainer["delete_dt"].Enabled = listViewDTs.SelectedItems.Count > 0 && !is_protected;
      CommandContainer["rename_dt"].Enabled = listViewDTs.SelectedItems.Count == 1 && !is_protected;

      ISortable portable = listViewDTs.SelectedItems.Count > 0 ? 
        (listViewDTs.SelectedItems[0].Tag as ISortable) : null;
      CommandContainer["move_up"].Enabled =
      CommandContainer["move_top"].Enabled =
        portable != null && !portable.IsFirst && !is_protected;
      CommandContainer["move_down"].Enabled =
      CommandContainer["move_bottom"].Enabled =
        portable != null && !portable.IsLast && !is_protected;

      tiSort.Enabled =
      CommandContainer["sort_alpha_asc"].Enabled =
        ((ILanguage_Data)Language).DataTypes.Count > 1 && !is_protected;

      base.OnUpdateUI(sender, e);
    }

    /// <summary>
    /// Builds one fresh item per data type, in the language's order, and conforms the existing
    /// items to that list between PreConformation and PostConformation instead of clearing the
    /// view.
    /// </summary>
    private void UpdateListViewDTs()
    {
      List<ListViewItem> items = new List<ListViewItem>();

      foreach (IDataType dt in ((ILanguage_Data)Language).DataTypes)
      {
        ListViewItemGenerator gen = 
          new DataTypeListViewItemGenerator(Workspace, dt);
        items.Add(gen.Generate());
      }

      PreConformation(listViewDTs);
      BaseUI.GUI.Utils.ConformListViewItemCollection(items,
        listViewDTs.Items, true);
      PostConformation(listViewDTs);

      UpdateUI();
    }

    /// <summary>
    /// The item's Tag must be an IDataType; its regenerated copy is conformed onto the existing
    /// item in place.
    /// </summary>
    private void UpdateListViewItemDT(ListViewItem item)
    {
      IDataType dt = item.Tag as IDataType;
      System.Diagnostics.Debug.Assert(dt != null);

      ListViewItemGenerator gen =
        new DataTypeListViewItemGenerator(Workspace, dt);
      ListViewItem item_new = gen.Generate();

      PreConformation(listViewDTs);
      BaseUI.GUI.Utils.ConformListViewItem(item_new, item);
      PostConformation(listViewDTs);

      UpdateUI();
    }

    /// <summary>
    /// No data type is created here. The item only starts a label edit, and
    /// listViewDTs_AfterLabelEdit creates the data type when the edit ends. With four items, the
    /// suggested name is "DataType5".
    /// </summary>
    private void cmdNewDT()
    {
      if (IsEditing) return;

      ListViewItem item = ListViewItemGenerator.GetFrom("DataType" + (listViewDTs.Items.Count + 1).ToString(), "data", Language);
      listViewDTs.Items.Add(item);
      BeginEdit(item);
    }

    /// <summary>
    /// Items without an IDataType tag, such as an unsaved new entry, are skipped. An exception ends
    /// the loop at that item, and deletions made before it remain.
    /// </summary>
    private void cmdDeleteDT()
    {
      try
      {
        foreach (ListViewItem item in listViewDTs.SelectedItems)
        {
          IDataType dt = item.Tag as IDataType;
          if (dt == null) continue;

          ((ILanguage_BusinessLogic)Language).DeleteDataType(dt);
        }
      }
      catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException lnpre)
      {
        MessageBox.Show(lnpre.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException irre)
      {
        MessageBox.Show(irre.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Renaming is allowed for exactly one selected item and is ignored while another edit is
    /// running.
    /// </summary>
    private void cmdRenameDT()
    {
      if (IsEditing) return;

      if (listViewDTs.SelectedItems.Count != 1) return;
      ListViewItem item = listViewDTs.SelectedItems[0];

      BeginEdit(item);
    }

    /// <summary>
    /// This and the three move commands below act only on the first selected item. Untagged items
    /// and items that are not ISortable are ignored.
    /// </summary>
    private void cmdMoveTop()
    {
      if (listViewDTs.SelectedItems.Count == 0) return;
      ISortable portable = listViewDTs.SelectedItems[0].Tag as ISortable;
      if (portable == null) return;

      try
      {
        ((ISortable_BusinessLogic)portable).MoveTop();
      }
      catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException lnpre)
      {
        MessageBox.Show(lnpre.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException irre)
      {
        MessageBox.Show(irre.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdMoveUp()
    {
      if (listViewDTs.SelectedItems.Count == 0) return;
      ISortable portable = listViewDTs.SelectedItems[0].Tag as ISortable;
      if (portable == null) return;

      try
      {
        ((ISortable_BusinessLogic)portable).MoveUp();
      }
      catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException lnpre)
      {
        MessageBox.Show(lnpre.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException irre)
      {
        MessageBox.Show(irre.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdMoveDown()
    {
      if (listViewDTs.SelectedItems.Count == 0) return;
      ISortable portable = listViewDTs.SelectedItems[0].Tag as ISortable;
      if (portable == null) return;

      try
      {
        ((ISortable_BusinessLogic)portable).MoveDown();
      }
      catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException lnpre)
      {
        MessageBox.Show(lnpre.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException irre)
      {
        MessageBox.Show(irre.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdMoveBottom()
    {
      if (listViewDTs.SelectedItems.Count == 0) return;
      ISortable portable = listViewDTs.SelectedItems[0].Tag as ISortable;
      if (portable == null) return;

      try
      {
        ((ISortable_BusinessLogic)portable).MoveBottom();
      }
      catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException lnpre)
      {
        MessageBox.Show(lnpre.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException irre)
      {
        MessageBox.Show(irre.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Sorts all data types of the language by name through NameComparer, whatever is selected.
    /// </summary>
    private void cmdSortAlphaAsc()
    {
      try
      {
        ((ILanguage_BusinessLogic)Language).SortDataTypes(
          new RemoteObjects.NameComparer<IDataType>());
      }
      catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException lnpre)
      {
        MessageBox.Show(lnpre.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException irre)
      {
        MessageBox.Show(irre.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Shows a property wrapper for each selected data type; with no tagged item selected, the grid
    /// is cleared by setting null.
    /// </summary>
    private void listViewDTs_Click(object sender, System.EventArgs e)
    {
      List<PropertyWrappers.DataTypePropertyWrapper> wrappers =
        new List<PropertyWrappers.DataTypePropertyWrapper>();

      foreach (ListViewItem item in listViewDTs.SelectedItems)
      {
        IDataType dt = item.Tag as IDataType;
        if (dt == null) continue;

        wrappers.Add(new PropertyWrappers.DataTypePropertyWrapper(dt));
      }

      PropertyGrid.SelectedObjects = wrappers.Count > 0 ? wrappers.ToArray() : null;
    }

    private void listViewDTs_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateUI();
    }

    /// <summary>
    /// An item with no tag is the new entry added by cmdNewDT. A null Label means the text was not
    /// changed. When a new entry is confirmed unchanged, its current text is used as the name, for
    /// example "DataType5".
    /// </summary>
    private void listViewDTs_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
    {
      ListViewItem item = listViewDTs.Items[e.Item];
      EndEdit(item);

      IDataType dt = item.Tag as IDataType; // tag == null => new datatype
      bool is_new_dt = (dt == null);
      bool is_changed_dt = (e.Label != null);
      if (!is_new_dt && !is_changed_dt) return;

      string text = item.Text;
      if (is_changed_dt)
        text = e.Label.Trim();

      // The label is trimmed first, so "  Int " becomes "Int" and a blank label cancels the edit.
      // A new entry whose edit is cancelled this way is removed.
      e.CancelEdit = (text == String.Empty);
      if (e.CancelEdit)
      {
        if (is_new_dt) item.Remove();
        return;
      }

      // On a protected language the edit is cancelled and nothing is written, even though the
      // commands may have been reached before the flag was set.
      if (Language.Protected)
      {
        e.CancelEdit = true;
        return;
      }

      // A new name creates the data type through the language. A renamed one is flushed right
      // away, so its change notification reaches NotifyOnChange.
      if (is_new_dt)
        ((ILanguage_BusinessLogic)Language).NewDataType(text);
      else
      {
        dt.Name = text; ((IFlushable)dt).FlushAndNotify();
      }
    }

    /// <summary>
    /// The item is found from the current mouse position, not from e.Item. Its Tag, the data type
    /// object, is dragged with the Link effect, and nothing starts when the spot has no item or the
    /// item has no tag.
    /// </summary>
    private void listViewDTs_ItemDrag(object sender, ItemDragEventArgs e)
    {
      Point mouse_point = listViewDTs.PointToClient(Control.MousePosition);
      ListViewItem dragged_item = listViewDTs.GetItemAt(mouse_point.X, mouse_point.Y);

      if (dragged_item == null || dragged_item.Tag == null)
        return;

      this.DoDragDrop(dragged_item.Tag, DragDropEffects.Link);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// LabelEdit on the list view makes listViewDTs_AfterLabelEdit fire. The list view shows small
    /// icons, which take their images from the list set in OnConstruct.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBoxDTs = new System.Windows.Forms.GroupBox();
      this.listViewDTs = new System.Windows.Forms.ListView();
      this.toolStripDTs = new System.Windows.Forms.ToolStrip();
      this.tiNewDT = new System.Windows.Forms.ToolStripButton();
      this.tiDeleteDT = new System.Windows.Forms.ToolStripButton();
      this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
      this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
      this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
      this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
      this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tiSort = new System.Windows.Forms.ToolStripSplitButton();
      this.tiSortAlphaAsc = new System.Windows.Forms.ToolStripMenuItem();
      this.groupBoxDTs.SuspendLayout();
      this.toolStripDTs.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxDTs
      // 
      this.groupBoxDTs.Controls.Add(this.listViewDTs);
      this.groupBoxDTs.Controls.Add(this.toolStripDTs);
      this.groupBoxDTs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxDTs.Location = new System.Drawing.Point(0, 0);
      this.groupBoxDTs.Name = "groupBoxDTs";
      this.groupBoxDTs.Size = new System.Drawing.Size(256, 256);
      this.groupBoxDTs.TabIndex = 0;
      this.groupBoxDTs.TabStop = false;
      this.groupBoxDTs.Text = "Datentypen";
      // 
      // listViewDTs
      // 
      this.listViewDTs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewDTs.HideSelection = false;
      this.listViewDTs.LabelEdit = true;
      this.listViewDTs.Location = new System.Drawing.Point(3, 41);
      this.listViewDTs.Name = "listViewDTs";
      this.listViewDTs.ShowItemToolTips = true;
      this.listViewDTs.Size = new System.Drawing.Size(250, 212);
      this.listViewDTs.TabIndex = 1;
      this.listViewDTs.UseCompatibleStateImageBehavior = false;
      this.listViewDTs.View = System.Windows.Forms.View.SmallIcon;
      // 
      // toolStripDTs
      // 
      this.toolStripDTs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripDTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewDT,
            this.tiDeleteDT,
            this.tiSeparator1,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator2,
            this.tiSort});
      this.toolStripDTs.Location = new System.Drawing.Point(3, 16);
      this.toolStripDTs.Name = "toolStripDTs";
      this.toolStripDTs.Size = new System.Drawing.Size(250, 25);
      this.toolStripDTs.TabIndex = 0;
      this.toolStripDTs.Text = "toolStripDTs";
      // 
      // tiNewDT
      // 
      this.tiNewDT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiNewDT.Image = global::LanguageEditor.Properties.Resources.data_new;
      this.tiNewDT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiNewDT.Name = "tiNewDT";
      this.tiNewDT.Size = new System.Drawing.Size(23, 22);
      this.tiNewDT.Text = "Neuen Datentypen anlegen";
      // 
      // tiDeleteDT
      // 
      this.tiDeleteDT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiDeleteDT.Image = global::LanguageEditor.Properties.Resources.data_delete;
      this.tiDeleteDT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiDeleteDT.Name = "tiDeleteDT";
      this.tiDeleteDT.Size = new System.Drawing.Size(23, 22);
      this.tiDeleteDT.Text = "Datentypen löschen";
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
      this.tiSort.Image = global::LanguageEditor.Properties.Resources.sort_asc;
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
      // ContentDataTypes
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.groupBoxDTs);
      this.Name = "ContentDataTypes";
      this.groupBoxDTs.ResumeLayout(false);
      this.groupBoxDTs.PerformLayout();
      this.toolStripDTs.ResumeLayout(false);
      this.toolStripDTs.PerformLayout();
      this.ResumeLayout(false);

    }

    #region MyContextMenu

    /// <summary>
    /// Context menu for the data-type list that builds its entries from the owner's commands, so
    /// they share the enabled state set in OnUpdateUI.
    /// </summary>
    private sealed class MyContextMenu : PlugInFriendlyContextMenu
    {
      private ContentDataTypes _content;
      private ListView _list_view;

      public MyContextMenu(ContentDataTypes owner, ListView target)
        : base(owner)
      {
        _content = owner;
        _list_view = target;
        
        target.ContextMenu = this;
      }

      /// <summary>
      /// Rebuilds the entries from scratch on each call. With nothing selected it offers only "new"
      /// as the default entry; otherwise it offers rename as the default entry, then a separator,
      /// then delete.
      /// </summary>
      public override void RearrangeMenuItems()
      {
        MenuItems.Clear();

        if (_list_view.SelectedItems.Count == 0)
        {
          MenuItem item = AddCommandItem(_content.CommandContainer["new_dt"]);
          item.DefaultItem = true;
          return;
        }

        AddCommandItem(_content.CommandContainer["rename_dt"]).DefaultItem = true;
        AddSeparator();
        AddCommandItem(_content.CommandContainer["delete_dt"]);
      }
    }

    #endregion
  }

}
