/*
 * Shows the edge types of the current language in a list view and lets the user create, rename,
 * delete, reorder and alphabetically sort them. Each action is a named command in
 * CommandContainer, reached through toolbar buttons, hotkeys on the list view and a context menu.
 * OnUpdateUI enables those commands from the selection and from Language.Protected. Edits are sent
 * to the language objects, and NotifyOnChange rebuilds either the whole list or a single item. A
 * new edge type starts as a plain list item in label-edit mode and is created only when that edit
 * commits a non-empty name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using BaseUI.GUI;
using BaseUI.Menu;
using Utils = BaseUI.GUI.Utils;

using LanguageEditor.Base;
using LanguageEditor.PropertyWrappers;

using Generation;
using Generation.ListViewItemGeneration;

namespace LanguageEditor.Templates
{
	internal class ContentEdgeTypes : ContentBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxETs;
		private System.Windows.Forms.ToolStrip toolStripETs;
		private System.Windows.Forms.ListView listViewETs;
		private System.Windows.Forms.ToolStripButton tiNewET;
		private System.Windows.Forms.ToolStripButton tiDeleteET;
		private System.Windows.Forms.ToolStripSeparator tiSeparator1;
		private System.Windows.Forms.ToolStripButton tiMoveTop;
		private System.Windows.Forms.ToolStripButton tiMoveUp;
		private System.Windows.Forms.ToolStripButton tiMoveDown;
		private System.Windows.Forms.ToolStripButton tiMoveBottom;
		private System.Windows.Forms.ToolStripSeparator tiSeparator2;
		private System.Windows.Forms.ToolStripSplitButton tiSort;
		private System.Windows.Forms.ToolStripMenuItem tiSortAlphaAsc;

		/// <summary>
		/// Disposes of the components used by this <see cref="ContentEdgeTypes"/>.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources;
		/// false to release only unmanaged resources.</param>
		override protected void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose; the base class is
			// called in both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxETs = new System.Windows.Forms.GroupBox();
			this.listViewETs = new System.Windows.Forms.ListView();
			this.toolStripETs = new System.Windows.Forms.ToolStrip();
			this.tiNewET = new System.Windows.Forms.ToolStripButton();
			this.tiDeleteET = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
			this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
			this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
			this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tiSort = new System.Windows.Forms.ToolStripSplitButton();
			this.tiSortAlphaAsc = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBoxETs.SuspendLayout();
			this.toolStripETs.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxETs
			// 
			this.groupBoxETs.Controls.Add(this.listViewETs);
			this.groupBoxETs.Controls.Add(this.toolStripETs);
			this.groupBoxETs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxETs.Location = new System.Drawing.Point(0, 0);
			this.groupBoxETs.Name = "groupBoxETs";
			this.groupBoxETs.Size = new System.Drawing.Size(256, 256);
			this.groupBoxETs.TabIndex = 0;
			this.groupBoxETs.TabStop = false;
			this.groupBoxETs.Text = "Kantentypen";
			// 
			// listViewETs
			// 
			this.listViewETs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewETs.HideSelection = false;
			this.listViewETs.LabelEdit = true;
			this.listViewETs.Location = new System.Drawing.Point(3, 41);
			this.listViewETs.Name = "listViewETs";
			this.listViewETs.ShowItemToolTips = true;
			this.listViewETs.Size = new System.Drawing.Size(250, 212);
			this.listViewETs.TabIndex = 1;
			this.listViewETs.UseCompatibleStateImageBehavior = false;
			this.listViewETs.View = System.Windows.Forms.View.SmallIcon;
			// 
			// toolStripETs
			// 
			this.toolStripETs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripETs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewET,
            this.tiDeleteET,
            this.tiSeparator1,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator2,
            this.tiSort});
			this.toolStripETs.Location = new System.Drawing.Point(3, 16);
			this.toolStripETs.Name = "toolStripETs";
			this.toolStripETs.Size = new System.Drawing.Size(250, 25);
			this.toolStripETs.TabIndex = 0;
			this.toolStripETs.Text = "toolStripETs";
			// 
			// tiNewET
			// 
			this.tiNewET.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiNewET.Image = global::LanguageEditor.Properties.Resources.edgetype_new;
			this.tiNewET.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiNewET.Name = "tiNewET";
			this.tiNewET.Size = new System.Drawing.Size(23, 22);
			this.tiNewET.Text = "Neuen Kantentypen anlegen";
			// 
			// tiDeleteET
			// 
			this.tiDeleteET.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiDeleteET.Image = global::LanguageEditor.Properties.Resources.edgetype_delete;
			this.tiDeleteET.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiDeleteET.Name = "tiDeleteET";
			this.tiDeleteET.Size = new System.Drawing.Size(23, 22);
			this.tiDeleteET.Text = "Kantentypen löschen";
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
			// ContentEdgeTypes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxETs);
			this.Name = "ContentEdgeTypes";
			this.groupBoxETs.ResumeLayout(false);
			this.groupBoxETs.PerformLayout();
			this.toolStripETs.ResumeLayout(false);
			this.toolStripETs.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Constructor, that only exists to satisfy the designer!
		/// Would produce undesirable effects, if used.
		/// </summary>
		private ContentEdgeTypes() : base((LanguageEditorForm)null)
		{
			// Only InitializeComponent runs here, so a panel built this way has no commands, no
			// list contents and no event handlers.
			InitializeComponent();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		internal ContentEdgeTypes(ContentBase owner) : base(owner)
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the controls already exist, and before
			// OnConstruct fills the list.
			CaptureDesiredSize();
			OnConstruct();
		}

		/// <summary>
		/// What to do, when the control has been constructed
		/// </summary>
		private void OnConstruct()
		{
			// Must come first: InitToolbar and the context menu look commands up by key, such as
			// "new_et", so the commands must already be registered.
			InitCommands();
			InitToolbar();
			InitContextMenu();

			listViewETs.SmallImageList = H2Dyn.GetImageList(Language);  // The display for the symbol graphics is done by system-image-lists, so standard tree-view-code can be inherited.

			// The list is filled before the handlers below are attached, so the initial fill does
			// not run the selection or click handlers.
			UpdateListViewETs();

			UpdateUI();

			// Hook up own event handlers
			this.listViewETs.Click += new System.EventHandler(this.listViewETs_Click);
			this.listViewETs.SelectedIndexChanged += new System.EventHandler(this.listViewETs_SelectedIndexChanged);
			this.listViewETs.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewETs_AfterLabelEdit);
            this.listViewETs.ItemDrag += new ItemDragEventHandler(listViewETs_ItemDrag);
		}
	    
		/// <summary>
		/// Defines the commands for this control
		/// </summary>
		private void InitCommands()
		{
			// Return starts a new edge type, Delete removes the selection and F2 renames it;
			// AttachHotKeys binds these keys to the list view.
			CommandContainer.Add(new Command(
				"new_et",
				new CommandHandler(cmdNewET),
				"Neuen Kantentypen anlegen",
				Keys.Return));
			CommandContainer.Add(new Command(
				"delete_et",
				new CommandHandler(cmdDeleteET),
				"Kantentypen löschen",
				Keys.Delete));
            CommandContainer.Add(new Command(
                "rename_et",
				new CommandHandler(cmdRenameET),
                "Kantentypen umbenennen",
                Keys.F2));
			CommandContainer.Add(new Command(
				"move_top",
				new CommandHandler(cmdMoveTop),
				"Nach oben verschieben"));
			CommandContainer.Add(new Command(
				"move_up",
				new CommandHandler(cmdMoveUp),
				"Aufwärts verschieben"));
			CommandContainer.Add(new Command(
				"move_down",
				new CommandHandler(cmdMoveDown),
				"Abwärts verschieben"));
			CommandContainer.Add(new Command(
				"move_bottom",
				new CommandHandler(cmdMoveBottom),
				"Nach unten verschieben"));
			CommandContainer.Add(new Command(
				"sort_alpha_asc",
				new CommandHandler(cmdSortAlphaAsc),
				"Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

			// Hotkeys to the list view
			CommandContainer.AttachHotKeys(listViewETs);
		}

		/// <summary>
		/// Registers the toolbuttons to the Commands
		/// </summary>
		private void InitToolbar()
		{
			// "rename_et" has no toolbar button and is reached only by F2 or the context menu; the
			// tiSort split button itself is not registered, so OnUpdateUI enables it directly.
			CommandContainer["new_et"].Register(tiNewET);
			CommandContainer["delete_et"].Register(tiDeleteET);
			CommandContainer["move_top"].Register(tiMoveTop);
			CommandContainer["move_up"].Register(tiMoveUp);
			CommandContainer["move_down"].Register(tiMoveDown);
			CommandContainer["move_bottom"].Register(tiMoveBottom);
			CommandContainer["sort_alpha_asc"].Register(tiSortAlphaAsc);
		}

        void InitContextMenu()
        {
			// The menu installs itself as the list view's ContextMenu in its constructor, so the
			// instance does not need to be stored.
			new MyContextMenu(this, this.listViewETs);
        }

        /// <summary>
        /// Context menu for the edge type list whose entries are rebuilt from the panel's commands
        /// each time RearrangeMenuItems is called.
        /// </summary>
        sealed class MyContextMenu : Session.PlugIns.PlugInFriendlyContextMenu
        {
            ContentEdgeTypes _content;
            ListView _list_view;

            public MyContextMenu(ContentEdgeTypes owner, ListView target) : base(owner)
            {
                _content = owner;
                _list_view = target;

                target.ContextMenu = this;
            }

            public override void RearrangeMenuItems()
            {
                // With nothing selected the menu offers only "new" as its default item; otherwise
                // it offers rename as the default, a separator, then delete.
                this.MenuItems.Clear();

                if (_list_view.SelectedItems.Count == 0)
                {
                    MenuItem dflt = AddCommandItem(_content.CommandContainer["new_et"]);
                    dflt.DefaultItem = true;

                    return;
                }

                {	// Since there is at least 1 Item selected
                    MenuItem dflt = AddCommandItem(_content.CommandContainer["rename_et"]);
                    dflt.DefaultItem = true;
                }
                AddSeparator();
                {
                    AddCommandItem(_content.CommandContainer["delete_et"]);
                }
            }
        }

		#region INotifyable
		//
		/// <summary>
		/// Notifies objects of change.
		/// Is notified of changes in objects of interest
		/// </summary>
		/// <param name="ooi">the object of interest changed</param>
		public override void NotifyOnChange(IObjectOfInterest ooi)
		{
			// A change to the language rebuilds the whole list; a change to one edge type updates
			// only its item; other object types are ignored.
			ILanguage asLanguage = ooi as ILanguage;
			IEdgeType asET = ooi as IEdgeType;

			if (asLanguage != null)
			{	// The whole language is affected
				this.UpdateListViewETs();
			}
			else
			{
				if (asET != null)
				{	// It's a single edge type
					this.UpdateListViewItemET(Utils.FindListViewItemByTag(this.listViewETs.Items, asET));
					return;
				}
			}            
		}
		#endregion

		#region INotifyableNE
		//
		/// <summary>
		/// Called after the form, that this content is placed on is shown.
		/// </summary>
		protected override void OnTopLevelFormShown()
		{
			base.OnTopLevelFormShown ();
		}

		/// <summary>
		/// Called after the form, that this content is placed on is closed.
		/// </summary>
		protected override void OnTopLevelFormClosed()
		{
			// The listed items are passed to UnregisterAll before the base close handling runs.
			UnregisterAll(this.listViewETs.Items);
			base.OnTopLevelFormClosed();
		}

		/// <summary>
		/// Fires every time an external event may cause the status of the GUI to be updated
		/// </summary>
		protected override void OnUpdateUI(object sender, System.EventArgs e)
		{
			// A protected language turns off every editing command below, whatever the selection.
			bool read_only = Language.Protected;

			CommandContainer["new_et"].Enabled = !read_only;
			CommandContainer["delete_et"].Enabled = this.listViewETs.SelectedItems.Count > 0 && !read_only;
			// Delete accepts any selection size, while rename needs exactly one selected item,
			// matching the check in cmdRenameET.
			CommandContainer["rename_et"].Enabled = this.listViewETs.SelectedItems.Count == 1 && !read_only;

			// Only the first selected item decides the move commands; for example, if it is
			// already first (IsFirst), "move up" and "move top" are disabled.
			ISortable _selected = this.listViewETs.SelectedItems.Count > 0 ? this.listViewETs.SelectedItems[0].Tag as ISortable : null;
			CommandContainer["move_up"].Enabled = CommandContainer["move_top"].Enabled = _selected != null && !_selected.IsFirst && !read_only;
			CommandContainer["move_down"].Enabled = CommandContainer["move_bottom"].Enabled = _selected != null && !_selected.IsLast && !read_only;

			// Sorting needs at least two edge types; with a count of 1 both the command and the
			// split button are disabled.
			tiSort.Enabled = CommandContainer["sort_alpha_asc"].Enabled = Language.EdgeTypes.Count > 1 && !read_only;

			base.OnUpdateUI (sender, e);
		}

		#endregion

		/// <summary>
		/// Updates the Edge Type list-view
		/// </summary>
		private void UpdateListViewETs()
        {
			// Builds a fresh item for every edge type in language order, then reconciles the
			// existing list items against them inside the Pre/PostConformation bracket.
			List<ListViewItem> _new = new List<ListViewItem>();

			ListViewItemGenerator _generator;
			foreach (IEdgeType _et in this.Language.EdgeTypes) 
			{
				_generator = new EdgeTypeListViewItemGenerator(Workspace, _et);
				_new.Add(_generator.Generate());
			}

            this.PreConformation(this.listViewETs);
			Utils.ConformListViewItemCollection(_new, this.listViewETs.Items, true);
            this.PostConformation(this.listViewETs);

			this.UpdateUI();
		}

		/// <summary>
		/// Updates one edge type list-view item, from the language item
		/// </summary>
		/// <param name="item">the edge type list-view item to update</param>
		private void UpdateListViewItemET(ListViewItem item)
		{
			// The item's Tag holds the edge type; the regenerated item is conformed into the
			// existing one rather than replacing it in the list.
			IEdgeType _et = item.Tag as IEdgeType;
			
			ListViewItemGenerator _generator = new EdgeTypeListViewItemGenerator(Workspace, _et);
			ListViewItem _new = _generator.Generate();

            this.PreConformation(this.listViewETs);
			Utils.ConformListViewItem(_new, item);
            this.PostConformation(this.listViewETs);

			this.UpdateUI();
		}


		// Command target definitions
		#region Edge Types commands
		private void cmdNewET()
		{
			// Blocks starting a second label edit while one is still open.
			if (IsEditing) return;

			// The placeholder name counts the current items; with 3 items it becomes "EdgeType4".
			// The edit handler treats any item whose Tag is not an IEdgeType as a new edge type
			// still to be created.
			ListViewItem newItem = ListViewItemGenerator.GetFrom("EdgeType" + (listViewETs.Items.Count + 1).ToString(), "edgetype", Language);

			listViewETs.Items.Add(newItem);

			BeginEdit(newItem);
		}
        
		private void cmdDeleteET()
		{
			IEdgeType _et;
			// Each selected edge type is deleted on its own; a locking or rights failure shows a
			// message and the loop goes on with the next item.
			foreach (ListViewItem _lvi in this.listViewETs.SelectedItems)
			{
				_et = _lvi.Tag as IEdgeType;
				if (_et == null) continue;

				try 
				{
					Language.DeleteEdgeType(_et);
				}
				catch(RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
				{
                    MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				catch(RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
				{
                    MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		private void cmdRenameET()
		{
			if (IsEditing) return;

			// Renaming works on a single item only; with zero or several items selected nothing
			// happens.
			if (this.listViewETs.SelectedItems.Count != 1) return;
			ListViewItem selecteditem = this.listViewETs.SelectedItems[0];

			BeginEdit(selecteditem);
		}

		private void cmdMoveTop()
		{
			if (this.listViewETs.SelectedItems.Count == 0) return;

			// Only the first selected item is moved, even when several are selected; the order
			// change is made on the edge type, not on the list view.
			ISortable _et = this.listViewETs.SelectedItems[0].Tag as ISortable;

			if (_et == null) return;

			try
			{
				_et.MoveTop();
			}
			catch(RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
			{
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void cmdMoveUp()
		{
			if (this.listViewETs.SelectedItems.Count == 0) return;

			ISortable _et = this.listViewETs.SelectedItems[0].Tag as ISortable;

			if (_et == null) return;

			try
			{
				_et.MoveUp();
			}
			catch(RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
			{
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		}

		private void cmdMoveDown()
		{
			if (this.listViewETs.SelectedItems.Count == 0) return;

			ISortable _et = this.listViewETs.SelectedItems[0].Tag as ISortable;

			if (_et == null) return;

			try
			{
				_et.MoveDown();
			}
			catch(RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
			{
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void cmdMoveBottom()
		{
			if (this.listViewETs.SelectedItems.Count == 0) return;

			ISortable _et = this.listViewETs.SelectedItems[0].Tag as ISortable;

			if (_et == null) return;

			try
			{
				_et.MoveBottom();
			}
			catch(RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
			{
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void cmdSortAlphaAsc()
		{
			try
			{
				// Sorts the language's whole edge type list with a NameComparer; the selection is
				// not consulted.
				Language.SortEdgeTypes(new NameComparer<IEdgeType>());
			}
			catch(RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
			{
				MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		#endregion

		#region Edge Types handlers
		private void listViewETs_Click(object sender, EventArgs e)
		{
			// Every selected edge type is wrapped for the property grid; with nothing usable
			// selected the grid gets null, which empties it.
			List<EdgeTypePropertyWrapper> _list = new List<EdgeTypePropertyWrapper>();
			IEdgeType _et;
			foreach (ListViewItem _lvi in this.listViewETs.SelectedItems) 
			{
				_et = _lvi.Tag as IEdgeType;
				if (_et == null) continue;

				_list.Add(new EdgeTypePropertyWrapper(_et));
			}
			
            this.PropertyGrid.SelectedObjects = _list.Count > 0 ? _list.ToArray() : null;
		}

		private void listViewETs_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selection change only refreshes command states; the property grid is filled on
			// Click instead.
			UpdateUI();
		}

		private void listViewETs_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
			ListViewItem _item = listViewETs.Items[e.Item];

			// The edit state is ended first, so every path below, including early returns, leaves
			// editing mode.
			this.EndEdit(_item);

			bool null_edgetype = _item.Tag as IEdgeType == null;
			bool new_text = e.Label != null;
			// e.Label is null when the user cancels the edit. An existing edge type with no new
			// text is left alone, but a new placeholder continues with its current text, so
			// cancelling a new item keeps a name such as "EdgeType4".
			if (!null_edgetype && !new_text) return;

			string s = _item.Text;

			if (new_text) s = e.Label.Trim();

			// A name that is empty after trimming is rejected; an uncreated placeholder is also
			// removed from the list.
			e.CancelEdit = s == "";
			if (e.CancelEdit)
			{	// New text is empty
				if (null_edgetype) _item.Remove();	// All the rest, don't matter

				return;
			}

			// Renaming and creating are refused on a protected language by cancelling the label
			// change.
			if (Language.Protected)
			{
				e.CancelEdit = true;
				return;
			}

			try 
			{
				if (null_edgetype)
				{	// We are creating a new edge type
					Language.NewEdgeType(s);
				}
				else
				{	// We are renaming an existing edge type
					IEdgeType _et = _item.Tag as IEdgeType;

					_et.Name = s;
					// The new name is set first and then flushed with notification, which lets
					// observers such as NotifyOnChange see the rename.
					_et.FlushAndNotify();
				}
			}
			catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
			{
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);

				// On failure the label change is undone and an uncreated placeholder is dropped,
				// so no item stays in the list without an edge type behind it.
				e.CancelEdit = true;
				if (null_edgetype) _item.Remove();
			}
			catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
			{
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);

				e.CancelEdit = true;
				if (null_edgetype) _item.Remove();
			}
		}

		private void listViewETs_ItemDrag(object sender, ItemDragEventArgs e)
        {	// Starts a drag an drop process
            // The item is found from the current mouse position in list coordinates; an empty spot
            // or an item without a Tag starts no drag.
            Point _p = listViewETs.PointToClient(Control.MousePosition);
            ListViewItem _item = listViewETs.GetItemAt(_p.X, _p.Y);

            if (_item == null || _item.Tag == null) return;

            // The edge type object itself is the drag data, offered only as a link.
            DoDragDrop(_item.Tag, DragDropEffects.Link);
        }
		#endregion
	}
}
