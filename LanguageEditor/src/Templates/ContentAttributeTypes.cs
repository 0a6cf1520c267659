/*
 * Lists the attribute types of the current language and edits them through named commands.
 * OnConstruct registers the commands, binds them to toolbar buttons, hotkeys and a context menu,
 * fills the list, and only then attaches the list view handlers. Create, rename, delete, reorder
 * and sort are sent to the language or attribute type objects. The list view is rebuilt in
 * NotifyOnChange rather than edited by those commands, except for the temporary item that cmdNewAT
 * adds. OnUpdateUI enables each command from the selection and the language's Protected flag.
 * Locking and rights exceptions from these calls are shown in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanguageEditor.PropertyWrappers;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

namespace LanguageEditor.Templates
{
    internal partial class ContentAttributeTypes : Base.ContentBase
    {
        #region Initialisierung

        /// <summary>
        /// Passes a null owner and only builds the controls; no commands, list contents or handlers
        /// are set up.
        /// </summary>
        private ContentAttributeTypes()
            : base((Base.ContentBase)null)
        {
            InitializeComponent();
        }

        internal ContentAttributeTypes(Base.ContentBase owner)
            : base(owner)
        {
            InitializeComponent();

            CaptureDesiredSize();

            // Must follow InitializeComponent, because OnConstruct registers toolbar items and the
            // list view that method creates.
            OnConstruct();
        }

        private void OnConstruct()
        {
            // InitCommands must run first, since InitToolbar and InitContextMenu look commands up
            // by name in CommandContainer.
            InitCommands();
            InitToolbar();
            InitContextMenu();

            this.listViewATs.SmallImageList = Generation.H2Dyn.GetImageList(Language);

            UpdateListViewATs();

            UpdateUI();

            // Attached after the initial fill and UI update.
            this.listViewATs.Click += new EventHandler(listViewATs_Click);
            this.listViewATs.SelectedIndexChanged += new EventHandler(listViewATs_SelectedIndexChanged);
            this.listViewATs.AfterLabelEdit += new LabelEditEventHandler(listViewATs_AfterLabelEdit);
            this.listViewATs.ItemDrag += new ItemDragEventHandler(listViewATs_ItemDrag);
        }

        private void InitCommands()
        {
            // Only new, delete and rename get hotkeys (Return, Delete, F2); the move and sort
            // commands are reached through toolbar or menu.
            this.CommandContainer.Add(new BaseUI.Menu.Command("new_at", new BaseUI.Menu.CommandHandler(cmdNewAT), "Neuen Attributtyp anlegen", Keys.Return));
            this.CommandContainer.Add(new BaseUI.Menu.Command("delete_at", new BaseUI.Menu.CommandHandler(cmdDeleteAT), "Attributtyp löschen", Keys.Delete));
            this.CommandContainer.Add(new BaseUI.Menu.Command("rename_at", new BaseUI.Menu.CommandHandler(cmdRenameAT), "Attributtyp umbenennen", Keys.F2));

            this.CommandContainer.Add(new BaseUI.Menu.Command("move_top", new BaseUI.Menu.CommandHandler(cmdMoveTop), "Nach oben verschieben"));
            this.CommandContainer.Add(new BaseUI.Menu.Command("move_up", new BaseUI.Menu.CommandHandler(cmdMoveUp), "Aufwärts verschieben"));
            this.CommandContainer.Add(new BaseUI.Menu.Command("move_down", new BaseUI.Menu.CommandHandler(cmdMoveDown), "Abwärts verschieben"));
            this.CommandContainer.Add(new BaseUI.Menu.Command("move_bottom", new BaseUI.Menu.CommandHandler(cmdMoveBottom), "Nach unten verschieben"));

            this.CommandContainer.Add(new BaseUI.Menu.Command("sort_alpha_asc", new BaseUI.Menu.CommandHandler(cmdSortAlphaAsc), "Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

            this.CommandContainer.AttachHotKeys(this.listViewATs);
        }

        private void InitToolbar()
        {
            // rename_at gets no toolbar button; it is reached through F2 and the context menu.
            this.CommandContainer["new_at"].Register(this.tiNewAT);
            this.CommandContainer["delete_at"].Register(this.tiDeleteAT);

            this.CommandContainer["move_top"].Register(this.tiMoveTop);
            this.CommandContainer["move_up"].Register(this.tiMoveUp);
            this.CommandContainer["move_down"].Register(this.tiMoveDown);
            this.CommandContainer["move_bottom"].Register(this.tiMoveBottom);

            this.CommandContainer["sort_alpha_asc"].Register(this.tiSortAlphaAsc);
        }

        /// <summary>
        /// Context menu whose items depend on the current selection; the constructor assigns the
        /// instance to the list view's ContextMenu, which keeps it in use.
        /// </summary>
        private sealed class MyContextMenu : Session.PlugIns.PlugInFriendlyContextMenu
        {
            private ContentAttributeTypes _content;
            private ListView _list_view;

            public MyContextMenu(ContentAttributeTypes owner, ListView target)
                : base(owner)
            {
                _content = owner;
                _list_view = target;
                target.ContextMenu = this;
            }

            /// <summary>
            /// With no selection the menu holds only new_at as default item; with one or more,
            /// rename is the default, then a separator and delete. Enabled states come from the
            /// commands themselves.
            /// </summary>
            public override void RearrangeMenuItems()
            {
                this.MenuItems.Clear();

                if (_list_view.SelectedItems.Count == 0)
                {
                    AddCommandItem(_content.CommandContainer["new_at"]).DefaultItem = true;
                    return;
                }

                AddCommandItem(_content.CommandContainer["rename_at"]).DefaultItem = true;
                AddSeparator();
                AddCommandItem(_content.CommandContainer["delete_at"]);
            }
        }

        private void InitContextMenu()
        {
            // The instance is not stored; its constructor attaches it to listViewATs.
            new MyContextMenu(this, listViewATs);
        }

        #endregion

        #region Notification

        /// <summary>
        /// A change to the language rebuilds the whole list; a change to one attribute type
        /// refreshes only the item whose Tag is that object. Other objects are ignored, and
        /// ILanguage is tested first.
        /// </summary>
        public override void NotifyOnChange(IObjectOfInterest ooi)
        {
            ILanguage language = ooi as ILanguage;
            IAttributeType at = ooi as IAttributeType;

            if (language != null)
            {
                UpdateListViewATs();
            }
            else if (at != null)
            {
                UpdateListViewItemAT(BaseUI.GUI.Utils.FindListViewItemByTag(listViewATs.Items, at));
            }
        }

        #endregion

        protected override void OnTopLevelFormShown()
        {
            base.OnTopLevelFormShown();
        }

        protected override void OnTopLevelFormClosed()
        {
            // Every item in the list is passed to UnregisterAll before the base class handles the
            // close.
            UnregisterAll(listViewATs.Items);

            base.OnTopLevelFormClosed();
        }

        /// <summary>
        /// Example with three types and the first selected: top and up are disabled, down and
        /// bottom enabled. A protected language disables every command. Delete needs at least one
        /// selected item, rename exactly one.
        /// </summary>
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            bool language_is_protected = Language.Protected;

            CommandContainer["new_at"].Enabled = !language_is_protected;
            CommandContainer["delete_at"].Enabled = (listViewATs.SelectedItems.Count > 0) && !language_is_protected;
            CommandContainer["rename_at"].Enabled = (listViewATs.SelectedItems.Count == 1) && !language_is_protected;

            // Only the first selected item decides the move states, matching the move commands,
            // which act on SelectedItems[0]; a Tag that is not ISortable disables all four.
            ISortable sortable = ((listViewATs.SelectedItems.Count > 0) ? listViewATs.SelectedItems[0].Tag : null) as ISortable;

            CommandContainer["move_up"].Enabled = CommandContainer["move_top"].Enabled =
                ((sortable != null) && !sortable.IsFirst && !language_is_protected);
            CommandContainer["move_down"].Enabled = CommandContainer["move_bottom"].Enabled =
                ((sortable != null) && !sortable.IsLast && !language_is_protected);

            // Counts the language's attribute types, not the list items, so a temporary new item
            // does not count. tiSort is set directly because only its menu item is registered with
            // a command.
            this.tiSort.Enabled = CommandContainer["sort_alpha_asc"].Enabled =
                ((Language.AttributeTypes.Count > 1) && !language_is_protected);

            base.OnUpdateUI(sender, e);
        }

        #region Helper

        /// <summary>
        /// Generates a fresh item for each attribute type in the language's order, then conforms
        /// the existing list collection to them between PreConformation and PostConformation.
        /// UpdateUI follows because the selection and counts may have changed.
        /// </summary>
        private void UpdateListViewATs()
        {
            List<ListViewItem> lvis = new List<ListViewItem>();
            foreach (IAttributeType at in Language.AttributeTypes)
            {
                Generation.ListViewItemGeneration.AttributeTypeListViewGenerator gen =
                    new Generation.ListViewItemGeneration.AttributeTypeListViewGenerator(Workspace, at);

                lvis.Add(gen.Generate());
            }

            PreConformation(listViewATs);

            BaseUI.GUI.Utils.ConformListViewItemCollection(lvis, listViewATs.Items, true);

            PostConformation(listViewATs);

            UpdateUI();
        }

        /// <summary>
        /// Regenerates one item and conforms the existing ListViewItem to it, so that same item
        /// object stays in the list.
        /// </summary>
        private void UpdateListViewItemAT(ListViewItem item)
        {
            IAttributeType at = item.Tag as IAttributeType;
            Generation.ListViewItemGeneration.AttributeTypeListViewGenerator gen =
                new Generation.ListViewItemGeneration.AttributeTypeListViewGenerator(Workspace, at);

            ListViewItem new_item = gen.Generate();

            PreConformation(listViewATs);

            BaseUI.GUI.Utils.ConformListViewItem(new_item, item);

            PostConformation(listViewATs);

            UpdateUI();
        }

        #endregion

        #region Commands

        /// <summary>
        /// The IsEditing check prevents a second temporary item while a label edit is open. The
        /// suggested name counts the current items: with four items it is AttributeType5. No
        /// attribute type is created here; listViewATs_AfterLabelEdit creates it when the edit
        /// ends.
        /// </summary>
        private void cmdNewAT()
        {
            if (IsEditing) return;

            ListViewItem item = Generation.ListViewItemGeneration.ListViewItemGenerator.GetFrom("AttributeType" + (listViewATs.Items.Count + 1).ToString(), "attribute", Language);
            listViewATs.Items.Add(item);

            BeginEdit(item);
        }

        /// <summary>
        /// Deletes each selected attribute type through the language; the list view is not changed
        /// here. An exception ends the loop, so later selected types remain and earlier deletions
        /// stay done.
        /// </summary>
        private void cmdDeleteAT()
        {
            try
            {
                foreach (ListViewItem item in listViewATs.SelectedItems)
                {
                    IAttributeType at = item.Tag as IAttributeType;
                    if (at != null)
                    {
                        Language.DeleteAttributeType(at);
                    }
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirrors the OnUpdateUI rule: rename requires exactly one selected item.
        /// </summary>
        private void cmdRenameAT()
        {
            if (IsEditing) return;

            if (listViewATs.SelectedItems.Count != 1) return;
            ListViewItem item = listViewATs.SelectedItems[0];

            BeginEdit(item);
        }

        /// <summary>
        /// Acts only on the first selected item; items whose Tag is not ISortable are ignored. The
        /// other move commands follow the same pattern with a different call.
        /// </summary>
        private void cmdMoveTop()
        {
            if (listViewATs.SelectedItems.Count == 0) return;

            ISortable sortable = listViewATs.SelectedItems[0].Tag as ISortable;
            if (sortable == null) return;

            try
            {
                sortable.MoveTop();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdMoveUp()
        {
            if (listViewATs.SelectedItems.Count == 0) return;

            ISortable sortable = listViewATs.SelectedItems[0].Tag as ISortable;
            if (sortable == null) return;

            try
            {
                sortable.MoveUp();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdMoveDown()
        {
            if (listViewATs.SelectedItems.Count == 0) return;

            ISortable sortable = listViewATs.SelectedItems[0].Tag as ISortable;
            if (sortable == null) return;

            try
            {
                sortable.MoveDown();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdMoveBottom()
        {
            if (listViewATs.SelectedItems.Count == 0) return;

            ISortable sortable = listViewATs.SelectedItems[0].Tag as ISortable;
            if (sortable == null) return;

            try
            {
                sortable.MoveBottom();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sorts by name through the language using NameComparer, rather than sorting the list view
        /// itself.
        /// </summary>
        private void cmdSortAlphaAsc()
        {
            try
            {
                Language.SortAttributeTypes(new RemoteObjects.NameComparer<IAttributeType>());
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs on Click rather than on SelectedIndexChanged. Wraps every selected attribute type
        /// for the property grid and sets null when none is selected, which clears the grid.
        /// </summary>
        private void listViewATs_Click(object sender, EventArgs e)
        {
            List<AttributeTypePropertyWrapper> list = new List<AttributeTypePropertyWrapper>();
            foreach (ListViewItem item in listViewATs.SelectedItems)
            {
                IAttributeType at = item.Tag as IAttributeType;
                if (at != null)
                {
                    list.Add(new AttributeTypePropertyWrapper(at));
                }
            }
            PropertyGrid.SelectedObjects = ((list.Count > 0) ? list.ToArray() : null);
        }

        private void listViewATs_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// An item whose Tag is not an IAttributeType is the temporary item from cmdNewAT. A null
        /// Label with an existing type ends with no change. For a new item, a null Label keeps the
        /// suggested text as the name.
        /// </summary>
        private void listViewATs_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListViewItem item = listViewATs.Items[e.Item];

            // Called before any early return, so the editing state always ends.
            EndEdit(item);

            IAttributeType at = item.Tag as IAttributeType;

            bool new_at = (at == null);
            bool set_name = (e.Label != null);

            if (!new_at && !set_name) return;

            string name = item.Text;
            if (set_name)
            {
                name = e.Label.Trim();
            }
            // A label of only spaces trims to an empty string and cancels the edit, and a
            // temporary new item is removed.
            e.CancelEdit = (name == "");
            if (e.CancelEdit)
            {
                if (new_at)
                {
                    item.Remove();
                }
                return;
            }

            try
            {
                if (new_at)
                {
                    // On success the temporary item is not removed here.
                    Language.NewAttributeType(name);
                }
                else
                {
                    at.Name = name;
                    // A rename sets Name and then calls FlushAndNotify on the attribute type.
                    at.FlushAndNotify();
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancels the label change; a temporary new item is removed, since no attribute
                // type backs it.
                e.CancelEdit = true; if (new_at) item.Remove();
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true; if (new_at) item.Remove();
            }
        }

        /// <summary>
        /// Finds the item under the current mouse position rather than using e.Item, and drags its
        /// Tag object as a link; an item without a Tag starts no drag.
        /// </summary>
        private void listViewATs_ItemDrag(object sender, ItemDragEventArgs e)
        {
            Point cur_client_pos = listViewATs.PointToClient(Control.MousePosition);
            ListViewItem item = listViewATs.GetItemAt(cur_client_pos.X, cur_client_pos.Y);
            if (item == null || item.Tag == null) return;

            this.DoDragDrop(item.Tag, DragDropEffects.Link);
        }

        #endregion
    }
}
