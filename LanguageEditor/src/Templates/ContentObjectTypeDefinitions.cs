/*
 * Shows the object type definitions of the current Language in a list view and lets the user
 * create, rename, delete, reorder and alphabetically sort them. Each action is a named command
 * shared by toolbar buttons, hotkeys and a context menu. The handlers change the remote Language
 * or definition objects and never reorder or rename list items themselves. NotifyOnChange rebuilds
 * the whole list when the language changes, or refreshes one item when a single definition
 * changes. Clicking pushes the selected definitions to the property grid and tells the optional
 * companion panel which definition is current. Attribute types or groups dragged onto an item are
 * linked to that definition.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BaseUI.GUI;
using BaseUI.Menu;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using LanguageEditor.Properties;
using Generation;
using Generation.ListViewItemGeneration;
using LanguageEditor.Base;
using Session.PlugIns;
using LanguageEditor.PropertyWrappers;


namespace LanguageEditor.Templates
{
    /// <summary>
    /// Uses the Language, Workspace, CommandContainer and PropertyGrid members it inherits from
    /// ContentBase; commands are looked up by the string keys given in InitCommands, so those keys
    /// must stay in sync everywhere they are used.
    /// </summary>
    internal class ContentObjectTypeDefinitions : ContentBase
    {

        #region GUI-Vars

        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxObjectTypeDefinitions;
        private ToolStrip toolStripOTDs;
        private ListView listViewOTDs;
        private ToolStripButton tiNewOTD;
        private ToolStripButton tiDeleteOTD;
        private ToolStripSeparator tiSeparator1;
        private ToolStripButton tiMoveTop;
        private ToolStripButton tiMoveUp;
        private ToolStripButton tiMoveDown;
        private ToolStripButton tiMoveBottom;
        private ToolStripSeparator tiSeparator2;
        private ToolStripSplitButton tiSort;
        private ToolStripMenuItem tiSortAlphaAsc;

        #endregion

        /// <summary>
        /// Optional companion panel that is told the current definition on click; it is null when
        /// the one-argument constructor is used, and every use checks for that.
        /// </summary>
        private ContentAssignedAttributeTypesAndGroups _contentATATGs;

        #region Construction

        /// <summary>
        /// Context menu rebuilt from commands on each RearrangeMenuItems call. With nothing
        /// selected it offers only "new", and otherwise rename (as default item) plus delete, so
        /// its keys must match those added in InitCommands.
        /// </summary>
        private sealed class MyContextMenu : PlugInFriendlyContextMenu
        {
            private ContentObjectTypeDefinitions _content;

            private ListView _list_view;

            public MyContextMenu(ContentObjectTypeDefinitions owner, ListView target)
                : base(owner)
            {
                _content = owner;

                _list_view = target;
                // Assigning itself to the list view's ContextMenu property binds the menu, which
                // is why InitContextMenu needs to keep no reference.
                _list_view.ContextMenu = this;
            }

            public override void RearrangeMenuItems()
            {
                // Clearing first keeps repeated rearranging from piling up duplicate entries.
                MenuItems.Clear();

                if (_list_view.SelectedItems.Count == 0)
                {
                    AddCommandItem(_content.CommandContainer["new_otd"]).DefaultItem =
                        true;
                    return;
                }

                AddCommandItem(_content.CommandContainer["rename_otd"])
                    .DefaultItem = true;
                AddSeparator();
                AddCommandItem(_content.CommandContainer["delete_otd"]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer-generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxObjectTypeDefinitions = new System.Windows.Forms.GroupBox();
            this.listViewOTDs = new System.Windows.Forms.ListView();
            this.toolStripOTDs = new System.Windows.Forms.ToolStrip();
            this.tiNewOTD = new System.Windows.Forms.ToolStripButton();
            this.tiDeleteOTD = new System.Windows.Forms.ToolStripButton();
            this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
            this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
            this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiSort = new System.Windows.Forms.ToolStripSplitButton();
            this.tiSortAlphaAsc = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxObjectTypeDefinitions.SuspendLayout();
            this.toolStripOTDs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxObjectTypeDefinitions
            // 
            this.groupBoxObjectTypeDefinitions.Controls.Add(this.listViewOTDs);
            this.groupBoxObjectTypeDefinitions.Controls.Add(this.toolStripOTDs);
            this.groupBoxObjectTypeDefinitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxObjectTypeDefinitions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxObjectTypeDefinitions.Name = "groupBoxObjectTypeDefinitions";
            this.groupBoxObjectTypeDefinitions.Size = new System.Drawing.Size(256, 256);
            this.groupBoxObjectTypeDefinitions.TabIndex = 0;
            this.groupBoxObjectTypeDefinitions.TabStop = false;
            this.groupBoxObjectTypeDefinitions.Text = "Objekttypen";
            // 
            // listViewOTDs
            // 
            this.listViewOTDs.AllowDrop = true;
            this.listViewOTDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOTDs.HideSelection = false;
            this.listViewOTDs.LabelEdit = true;
            this.listViewOTDs.Location = new System.Drawing.Point(3, 41);
            this.listViewOTDs.Name = "listViewOTDs";
            this.listViewOTDs.ShowItemToolTips = true;
            this.listViewOTDs.Size = new System.Drawing.Size(250, 212);
            this.listViewOTDs.TabIndex = 1;
            this.listViewOTDs.UseCompatibleStateImageBehavior = false;
            this.listViewOTDs.View = System.Windows.Forms.View.List;
            // 
            // toolStripOTDs
            // 
            this.toolStripOTDs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripOTDs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewOTD,
            this.tiDeleteOTD,
            this.tiSeparator1,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator2,
            this.tiSort});
            this.toolStripOTDs.Location = new System.Drawing.Point(3, 16);
            this.toolStripOTDs.Name = "toolStripOTDs";
            this.toolStripOTDs.Size = new System.Drawing.Size(250, 25);
            this.toolStripOTDs.TabIndex = 0;
            this.toolStripOTDs.Text = "toolStripOTDs";
            // 
            // tiNewOTD
            // 
            this.tiNewOTD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiNewOTD.Image = global::LanguageEditor.Properties.Resources.otd_new;
            this.tiNewOTD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiNewOTD.Name = "tiNewOTD";
            this.tiNewOTD.Size = new System.Drawing.Size(23, 22);
            this.tiNewOTD.Text = "Neue Objekttypdefinition anlegen";
            // 
            // tiDeleteOTD
            // 
            this.tiDeleteOTD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiDeleteOTD.Image = global::LanguageEditor.Properties.Resources.otd_delete;
            this.tiDeleteOTD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDeleteOTD.Name = "tiDeleteOTD";
            this.tiDeleteOTD.Size = new System.Drawing.Size(23, 22);
            this.tiDeleteOTD.Text = "Objekttypdefinition löschen";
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
            // ContentObjectTypeDefinitions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxObjectTypeDefinitions);
            this.Name = "ContentObjectTypeDefinitions";
            this.groupBoxObjectTypeDefinitions.ResumeLayout(false);
            this.groupBoxObjectTypeDefinitions.PerformLayout();
            this.toolStripOTDs.ResumeLayout(false);
            this.toolStripOTDs.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Only InitializeComponent runs here: no commands, handlers or data are set up, so an
        /// instance built this way shows an empty, inert list.
        /// </summary>
        private ContentObjectTypeDefinitions()
            : base((LanguageEditorForm)null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains with a null companion panel, so clicks only update the property grid.
        /// </summary>
        internal ContentObjectTypeDefinitions(ContentBase owner)
            : this(owner, null)
        {
        }

        internal ContentObjectTypeDefinitions(ContentBase owner, ContentAssignedAttributeTypesAndGroups contentATATGs)
            : base(owner)
        {
            InitializeComponent();
            CaptureDesiredSize();

            // Assigned before OnConstruct attaches the click handler that reads it.
            _contentATATGs = contentATATGs;

            OnConstruct();
        }

        /// <summary>
        /// InitToolbar and the context menu look commands up by key, so InitCommands must run
        /// first; the event handlers are attached last, after the list has been filled and the
        /// command states set once.
        /// </summary>
        void OnConstruct()
        {
            InitCommands();
            InitToolbar();
            InitContextMenu();

            // The image list is assigned before UpdateListViewOTDs creates the first items.
            listViewOTDs.SmallImageList = H2Dyn.GetImageList(Language);

            UpdateListViewOTDs();

            UpdateUI();

            listViewOTDs.Click += new EventHandler(listViewOTDs_Click);
            listViewOTDs.SelectedIndexChanged += new EventHandler(listViewOTDs_SelectedIndexChanged);
            listViewOTDs.AfterLabelEdit += new LabelEditEventHandler(listViewOTDs_AfterLabelEdit);
            listViewOTDs.ItemDrag += new ItemDragEventHandler(listViewOTDs_ItemDrag);
            listViewOTDs.DragOver += new DragEventHandler(listViewOTDs_DragOver);
            listViewOTDs.DragDrop += new DragEventHandler(listViewOTDs_DragDrop);
        }

        /// <summary>
        /// Only the first three commands carry hotkeys (Return, Delete, F2); AttachHotKeys runs
        /// after every Add, so all of them are registered by then.
        /// </summary>
        void InitCommands()
        {
            CommandContainer.Add(new Command("new_otd", new CommandHandler(cmdNewOTD), "Neue Objekttypdefinition", Keys.Return));
            CommandContainer.Add(new Command("delete_otd", new CommandHandler(cmdDeleteOTD), "Objekttypdefinition löschen", Keys.Delete));
            CommandContainer.Add(new Command("rename_otd", new CommandHandler(cmdRenameOTD), "Objekttypdefinition umbenennen", Keys.F2));

            CommandContainer.Add(new Command("move_top", new CommandHandler(cmdMoveTop), "Nach oben verschieben"));
            CommandContainer.Add(new Command("move_up", new CommandHandler(cmdMoveUp), "Aufwärts verschieben"));
            CommandContainer.Add(new Command("move_down", new CommandHandler(cmdMoveDown), "Abwärts verschieben"));
            CommandContainer.Add(new Command("move_bottom", new CommandHandler(cmdMoveBottom), "Nach unten verschieben"));

            CommandContainer.Add(new Command("sort_alpha_asc", new CommandHandler(cmdSortAlphaAsc), "Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

            CommandContainer.AttachHotKeys(listViewOTDs);
        }

        /// <summary>
        /// rename_otd has no toolbar button and is reached through F2 or the context menu; the
        /// tiSort split button itself is not registered, so OnUpdateUI sets its Enabled state
        /// directly.
        /// </summary>
        void InitToolbar()
        {
            CommandContainer["new_otd"].Register(tiNewOTD);
            CommandContainer["delete_otd"].Register(tiDeleteOTD);
            CommandContainer["move_top"].Register(tiMoveTop);
            CommandContainer["move_up"].Register(tiMoveUp);
            CommandContainer["move_down"].Register(tiMoveDown);
            CommandContainer["move_bottom"].Register(tiMoveBottom);
            CommandContainer["sort_alpha_asc"].Register(tiSortAlphaAsc);
        }

        void InitContextMenu()
        {
            // The constructor wires the menu into the list view, so the local is not kept.
            MyContextMenu context_menu = new MyContextMenu(this, listViewOTDs);
        }


        #endregion


        #region Update handling

        /// <summary>
        /// Updates the contents of this control after a change notification.
        /// </summary>
        public override void NotifyOnChange(IObjectOfInterest ooi)
        {
            // A language-level change rebuilds the whole list, a single definition change
            // refreshes only its item, and any other object type is ignored.
            ILanguage language = ooi as ILanguage;
            if (language != null)
            {
                UpdateListViewOTDs();
                return;
            }

            IObjectTypeDefinition otd = ooi as IObjectTypeDefinition;
            if (otd != null)
            {
                ListViewItem item = BaseUI.GUI.Utils.FindListViewItemByTag(listViewOTDs.Items, otd);
                UpdateListViewItemOTD(item);
                return;
            }
        }

        protected override void OnTopLevelFormShown()
        {
            base.OnTopLevelFormShown();
        }

        protected override void OnTopLevelFormClosed()
        {
            // Items are unregistered before the base closing logic runs.
            UnregisterAll(listViewOTDs.Items);

            base.OnTopLevelFormClosed();
        }

        /// <summary>
        /// All editing commands are off while the language is protected. With two items selected,
        /// delete is on but rename and every move command are off because otd is null. With one
        /// selected definition that is both first and last, all four moves are off. Sorting needs
        /// at least two definitions.
        /// </summary>
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            bool is_protected = Language.Protected;

            CommandContainer["new_otd"].Enabled =
                !is_protected;

            CommandContainer["delete_otd"].Enabled =
                listViewOTDs.SelectedItems.Count > 0 &&
                !is_protected;
            CommandContainer["rename_otd"].Enabled =
                listViewOTDs.SelectedItems.Count == 1 &&
                !is_protected;

            // Moving only makes sense for exactly one selected definition; anything else leaves
            // otd null.
            IObjectTypeDefinition otd = listViewOTDs.SelectedItems.Count == 1 ?
                listViewOTDs.SelectedItems[0].Tag as IObjectTypeDefinition : null;

            CommandContainer["move_up"].Enabled =
            CommandContainer["move_top"].Enabled =
                otd != null &&
                !otd.IsFirst &&
                !is_protected;
            CommandContainer["move_down"].Enabled =
            CommandContainer["move_bottom"].Enabled =
                otd != null &&
                !otd.IsLast &&
                !is_protected;
            tiSort.Enabled =
            CommandContainer["sort_alpha_asc"].Enabled =
                Language.ObjectTypeDefinitions.Count > 1 &&
                !is_protected;

            base.OnUpdateUI(sender, e);
        }

        /// <summary>
        /// Generates a fresh item for every definition in Language order and hands them, together
        /// with the live collection, to ConformListViewItemCollection, bracketed by PreConformation
        /// and PostConformation on the list view. UpdateUI follows because IsFirst and IsLast, and
        /// thus the move commands, may have changed.
        /// </summary>
        void UpdateListViewOTDs()
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (IObjectTypeDefinition otd in Language.ObjectTypeDefinitions)
            {
                ObjectTypeDefinitionListViewItemGenerator gen =
                    new ObjectTypeDefinitionListViewItemGenerator(Workspace, otd);
                items.Add(gen.Generate());
            }

            PreConformation(listViewOTDs);
            BaseUI.GUI.Utils.ConformListViewItemCollection(items, listViewOTDs.Items, false);
            PostConformation(listViewOTDs);

            UpdateUI();
        }

        /// <summary>
        /// Single-item counterpart of UpdateListViewOTDs: regenerates the item from its definition
        /// and conforms the existing item to it, so item must be a list item whose Tag is the
        /// definition.
        /// </summary>
        void UpdateListViewItemOTD(ListViewItem item)
        {
            IObjectTypeDefinition otd = item.Tag as IObjectTypeDefinition;
            ObjectTypeDefinitionListViewItemGenerator gen =
                new ObjectTypeDefinitionListViewItemGenerator(Workspace, otd);
            ListViewItem new_item = gen.Generate();

            PreConformation(listViewOTDs);
            BaseUI.GUI.Utils.ConformListViewItem(new_item, item);
            PostConformation(listViewOTDs);

            UpdateUI();
        }

        /// <summary>
        /// Only the first format offered by the drag data is inspected; if it does not yield an
        /// attribute type, the result is false even if a later format would.
        /// </summary>
        private bool TryGet(IDataObject data, out IAttributeType at)
        {
            string[] formats = data.GetFormats();

            at = data.GetData(formats[0]) as IAttributeType;

            return at != null;
        }

        /// <summary>
        /// Same first-format rule as the attribute type overload, here for attribute type groups.
        /// </summary>
        private bool TryGet(IDataObject data, out IAttributeTypeGroup atg)
        {
            string[] formats = data.GetFormats();

            atg = data.GetData(formats[0]) as IAttributeTypeGroup;

            return atg != null;
        }

        /// <summary>
        /// Hit-tests the current cursor position rather than event coordinates. It returns false
        /// when the pointer is over no item, or over an item whose Tag is not a definition, and in
        /// the second case item is still set.
        /// </summary>
        private bool TryGet(out ListViewItem item, out IObjectTypeDefinition otd)
        {
            item = null;
            otd = null;

            Point cursor_point = listViewOTDs.PointToClient(Cursor.Position);
            item = listViewOTDs.GetItemAt(cursor_point.X, cursor_point.Y);
            if (item == null)
            {
                return false;
            }

            otd = item.Tag as IObjectTypeDefinition;

            return otd != null;
        }

        /// <summary>
        /// Returns the first selected definition only; the move commands that call it are enabled
        /// only for a single selection.
        /// </summary>
        private IObjectTypeDefinition GetSelectedOTD()
        {
            if (listViewOTDs.SelectedItems.Count == 0)
            {
                return null;
            }

            return listViewOTDs.SelectedItems[0].Tag as IObjectTypeDefinition;
        }

        #region Command handlers

        /// <summary>
        /// Adds a placeholder item named from the current count, so with three items it is "OTD4",
        /// and opens its label for editing. No definition exists yet; listViewOTDs_AfterLabelEdit
        /// creates it when the edit ends.
        /// </summary>
        private void cmdNewOTD()
        {
            if (IsEditing)
            {
                return;
            }

            ListViewItem item = ListViewItemGenerator.GetFrom(
                "OTD" + (listViewOTDs.Items.Count + 1), "otd", Language);
            listViewOTDs.Items.Add(item);

            BeginEdit(item);
        }

        /// <summary>
        /// Deletes each selected definition in turn. A lock or rights exception stops the loop and
        /// shows a stop box, and deletions made before it stay done.
        /// </summary>
        private void cmdDeleteOTD()
        {
            try
            {
                foreach (ListViewItem item in listViewOTDs.SelectedItems)
                {
                    IObjectTypeDefinition otd = item.Tag as IObjectTypeDefinition;
                    if (otd != null)
                    {
                        Language.DeleteObjectTypeDefinition(otd);
                    }
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Ignored during an edit or unless exactly one item is selected, matching the rename_otd
        /// enabling rule.
        /// </summary>
        private void cmdRenameOTD()
        {
            if (IsEditing)
            {
                return;
            }

            if (listViewOTDs.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem item = listViewOTDs.SelectedItems[0];

            BeginEdit(item);
        }

        /// <summary>
        /// The move is delegated to the definition; the list is only reordered when NotifyOnChange
        /// later rebuilds it. Lock and rights failures are reported in a stop box, and any other
        /// exception propagates.
        /// </summary>
        private void cmdMoveTop()
        {
            IObjectTypeDefinition otd = GetSelectedOTD();

            if (otd == null)
            {
                return;
            }

            try
            {
                otd.MoveTop();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Same pattern as cmdMoveTop, moving the selected definition one place up.
        /// </summary>
        private void cmdMoveUp()
        {
            IObjectTypeDefinition otd = GetSelectedOTD();

            if (otd == null)
            {
                return;
            }

            try
            {
                otd.MoveUp();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Same pattern as cmdMoveTop, moving the selected definition one place down.
        /// </summary>
        private void cmdMoveDown()
        {
            IObjectTypeDefinition otd = GetSelectedOTD();

            if (otd == null)
            {
                return;
            }

            try
            {
                otd.MoveDown();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Same pattern as cmdMoveTop, moving the selected definition to the end.
        /// </summary>
        private void cmdMoveBottom()
        {
            IObjectTypeDefinition otd = GetSelectedOTD();

            if (otd == null)
            {
                return;
            }

            try
            {
                otd.MoveBottom();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Sorting is done by Language with a name comparer over the definitions, not by the list
        /// view.
        /// </summary>
        private void cmdSortAlphaAsc()
        {
            try
            {
                Language.SortObjectTypeDefinitions(new NameComparer<IObjectTypeDefinition>());
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region GUI event handlers

        /// <summary>
        /// The companion panel gets a definition only when exactly one is selected and null
        /// otherwise, while the property grid gets a wrapper for every selected definition. For
        /// example, with three selected the companion gets null and the grid edits three wrappers
        /// together; with none the grid is cleared.
        /// </summary>
        private void listViewOTDs_Click(object sender, EventArgs e)
        {
            IObjectTypeDefinition current = listViewOTDs.SelectedItems.Count == 1 ?
                listViewOTDs.SelectedItems[0].Tag as IObjectTypeDefinition : null;

            if (_contentATATGs != null)
            {
                _contentATATGs.SetCurrentObjectTypeDefinition(current);
            }

            List<ObjectTypeDefinitionPropertyWrapper> wrappers =
                new List<ObjectTypeDefinitionPropertyWrapper>();

            foreach (ListViewItem item in listViewOTDs.SelectedItems)
            {
                IObjectTypeDefinition otd = item.Tag as IObjectTypeDefinition;
                if (otd != null)
                {
                    wrappers.Add(new ObjectTypeDefinitionPropertyWrapper(otd));
                }
            }

            PropertyGrid.SelectedObjects = wrappers.Count > 0 ? wrappers.ToArray() : null;
        }
        
        /// <summary>
        /// Keeps command enabling in step with the selection.
        /// </summary>
        private void listViewOTDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Handles both renaming an existing definition and naming a new placeholder, which is
        /// recognised by its Tag not being a definition. On every path that reaches the model,
        /// CancelEdit ends true, so the control drops the typed text and the name appears only once
        /// the item is regenerated from the model.
        /// </summary>
        private void listViewOTDs_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListViewItem item = listViewOTDs.Items[e.Item];
            // Called before any early return so the editing state read by cmdNewOTD and
            // cmdRenameOTD is always cleared.
            EndEdit(item);

            IObjectTypeDefinition otd = item.Tag as IObjectTypeDefinition;
            bool is_new = (otd == null);
            // A null Label means the text was not changed; for a placeholder that still creates a
            // definition under its default name, such as "OTD4".
            bool is_edited = (e.Label != null);

            if (!is_new && !is_edited)
            {
                return;
            }

            string name = item.Text;
            if (is_edited)
            {
                name = e.Label.Trim();
            }

            // Whitespace-only input such as "  " trims to "" and cancels, and an empty name for a
            // new item discards the placeholder.
            e.CancelEdit = (name == "");

            if (e.CancelEdit)
            {
                if (is_new)
                {
                    item.Remove();
                }

                return;
            }

            if (Language.Protected)
            {
                e.CancelEdit = true;
                return;
            }

            try
            {
                // A new definition is created on Language; an existing one is renamed and then
                // flushed with notification.
                if (is_new)
                {
                    Language.NewObjectTypeDefinition(name);
                }
                else
                {
                    otd.Name = name;
                    otd.FlushAndNotify();
                }

                // Cancelled on success too, so the label shown comes from the model refresh rather
                // than from the edit.
                e.CancelEdit = true;
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.CancelEdit = true;
                // A placeholder whose creation failed is removed so no item without a definition
                // stays behind.
                if (is_new)
                {
                    item.Remove();
                }
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.CancelEdit = true;
                if (is_new)
                {
                    item.Remove();
                }
            }
        }

        /// <summary>
        /// Orders list items by their Text using string.CompareTo; if either argument is not a
        /// ListViewItem they compare as equal.
        /// </summary>
        private class ListViewItemSorter : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                ListViewItem item_x = x as ListViewItem;
                ListViewItem item_y = y as ListViewItem;

                if (item_x == null || item_y == null)
                {
                    return 0;
                }

                return (item_x.Text.CompareTo(item_y.Text));
            }

            #endregion
        }

        /// <summary>
        /// Starts a Link drag carrying the item's Tag object itself, found under the cursor; items
        /// with a null Tag are not dragged.
        /// </summary>
        private void listViewOTDs_ItemDrag(object sender, ItemDragEventArgs e)
        {
            Point cursor_point = listViewOTDs.PointToClient(Cursor.Position);
            ListViewItem item = listViewOTDs.GetItemAt(cursor_point.X, cursor_point.Y);
            if (item == null || item.Tag == null)
            {
                return;
            }

            DoDragDrop(item.Tag, DragDropEffects.Link);
        }

        private void listViewOTDs_DragOver(object sender, DragEventArgs e)
        {
            // Reset to None first, so every early return rejects the drop.
            e.Effect = DragDropEffects.None;

            if (Language.Protected)
            {
                return;
            }

            IAttributeType at = null;
            IAttributeTypeGroup atg = null;
            IObjectTypeDefinition otd = null;

            ListViewItem item;
            if (!TryGet(out item, out otd))
            {
                return;
            }

            bool allow = false;

            // allow starts false, so the |= only records whether the data is an attribute type;
            // the definition must then accept it. Groups are checked only when the data is not an
            // attribute type.
            if (allow |= TryGet(e.Data, out at))
            {
                allow &= otd.AddAttributeTypePossible(at);
            }
            else if (allow |= TryGet(e.Data, out atg))
            {
                allow &= otd.AddAttributeTypeGroupPossible(atg);
            }

            if (allow)
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        private void listViewOTDs_DragDrop(object sender, DragEventArgs e)
        {
            // Relies on listViewOTDs_DragOver having set Link; a rejected drop leaves the effect
            // at None and is ignored.
            if (e.Effect == DragDropEffects.None)
            {
                return;
            }

            IAttributeType at = null;
            IAttributeTypeGroup atg = null;
            IObjectTypeDefinition otd = null;

            ListViewItem item;
            // The target is hit-tested again at drop time from the cursor position.
            if (!TryGet(out item, out otd))
            {
                return;
            }

            bool success = false;

            try
            {
                // Mirrors listViewOTDs_DragOver: an attribute type is tried first, then a group,
                // and success keeps the result returned by the add call.
                if (success |= TryGet(e.Data, out at))
                {
                    success &= otd.AddAttributeType(at);
                }
                else if (success |= TryGet(e.Data, out atg))
                {
                    success &= otd.AddAttributeTypeGroup(atg);
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            if (success)
            {
                // After the add the list flashes green and the target becomes the only selection.
                FlashAndFade(listViewOTDs, Color.LightGreen);

                listViewOTDs.SelectedItems.Clear();
                item.Selected = true;

                // Setting Selected does not raise Click, so the click handler is called directly
                // to update the companion panel and the property grid for the target.
                listViewOTDs_Click(this, new EventArgs());
            }
        }

        #endregion

        #endregion

    }
}
