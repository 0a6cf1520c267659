/*
 * Lists the edge types assigned to one context rule and lets the user add them through a
 * split-button drop-down or by dragging, and remove them by toolbar, Delete key or context menu.
 * SetCurrentContextRule swaps which rule is observed through the session and rebuilds the list.
 * NotifyOnChange then rebuilds the whole list when that rule changes, or refreshes a single item
 * when an edge type changes. OnUpdateUI recomputes the drop-down and command states from the
 * current rule and selection. Edits go straight to the context rule, and locking or rights
 * failures are shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.Exceptions;

using Generation;
using ListViewItemGeneration = Generation.ListViewItemGeneration;

using LanguageEditor.Base;

using BaseUI.GUI;
using BaseUI.Menu;
using Utils = BaseUI.GUI.Utils;
using BaseGeneric.Utils;

namespace LanguageEditor.Templates {
    internal class ContentAssignedEdgeTypes : ContentBase {
        
        /// <summary>
        /// Holds the current context rule.
        /// </summary>
        IContextRule _current_ctr;

        IContainer components;
        GroupBox groupBoxAssignedETs;
        ToolStrip toolStripAssignedETs;
        ToolStripSplitButton tiAddET;
        ToolStripButton tiRemoveET;
        ListView listViewAssignedETs;
        TextBox textBoxTarget;

        #region construction and initialization
        /// <summary>
        /// default construction
        /// </summary>
        ContentAssignedEdgeTypes() : base((LanguageEditorForm)null) {
            // Initializes the controls only; no commands, handlers or observer registration are
            // set up through this constructor.
            InitializeComponent();
        }

        /// <summary>
        /// constructor taking an owner content as argument
        /// </summary>
        /// <param name="owner">the owner content as a ContentBase</param>
        internal ContentAssignedEdgeTypes(ContentBase owner) : base(owner) {                
            InitializeComponent();
            CaptureDesiredSize();   

            // OnConstruct runs after InitializeComponent because it registers commands and
            // handlers on controls that must already exist.
            OnConstruct();
        }

        void OnConstruct() {            
            _current_ctr = null;

            // The order matters: InitToolbar and the context menu look up "add_et" and "remove_et"
            // in the CommandContainer, which InitCommands must have added first.
            InitCommands();
            InitToolbar();
            InitContextMenu();

            listViewAssignedETs.SmallImageList = H2Dyn.GetImageList(Language);

            listViewAssignedETs.Click += new EventHandler(listViewAssignedETs_Click);

            listViewAssignedETs.SelectedIndexChanged += new EventHandler(listViewAssignedETs_SelectedIndexChanged);

            // DragOver decides the drop effect, and DragDrop relies on the effect it set.
            listViewAssignedETs.DragOver += new DragEventHandler(listViewAssignedETs_DragOver);
            listViewAssignedETs.DragDrop += new DragEventHandler(listViewAssignedETs_DragDrop);

            UpdateUI();
        }

        /// <summary>
        /// registers all commonly needed commands with the CommandContainer
        /// </summary>
        void InitCommands() {
            CommandContainer.Add(new Command("add_et", new CommandHandler(cmdAddET), "Kantentyp hinzufügen"));
            // Delete is bound to remove_et, and the hot keys are attached to the list view.
            CommandContainer.Add(new Command("remove_et", new CommandHandler(cmdRemoveET), "Kantentyp entfernen", Keys.Delete));            

            CommandContainer.AttachHotKeys(listViewAssignedETs);
        }

        void InitToolbar() {
            CommandContainer["add_et"].Register(tiAddET);
            CommandContainer["remove_et"].Register(tiRemoveET);
        }

        void InitContextMenu() {
            new MyContextMenu(this, listViewAssignedETs);
        }
        #endregion

        public override void NotifyOnChange(IObjectOfInterest ooi) {
            // Without a current rule nothing is observed, so notifications are ignored.
            if (_current_ctr == null)
                return;

            IContextRule ctr = ooi as IContextRule;
            IEdgeType et = ooi as IEdgeType;


            // the watched context rule updates the list
            if (ctr != null) {
                // Only the context rule being shown triggers a rebuild; any other rule is ignored.
                if (ctr != _current_ctr)
                    return;

                UpdateListViewAssignedETs();
            }

            // a possibly watched edge type updates the corresponding listview item
            else if (et != null)
                UpdateListViewItemAssignedET(Utils.FindListViewItemByTag(listViewAssignedETs.Items, et));
        }

        protected override void OnTopLevelFormShown() {
            base.OnTopLevelFormShown();
        }

        protected override void OnTopLevelFormClosed() {
            // unregister from all listed edge types
            UnregisterAll(listViewAssignedETs.Items);

            base.OnTopLevelFormClosed();
        }

        public void SetCurrentContextRule(IContextRule ctr) {                        
            // unregister with the old context rule
            if (_current_ctr != null)
                Workspace.ClientUserSession.UnregisterObserver(this, _current_ctr);

            // Null is accepted: it leaves nothing observed, empties the list and, through
            // OnUpdateUI, disables the whole control.
            _current_ctr = ctr;

            // register with the new context rule
            if (_current_ctr != null)
                Workspace.ClientUserSession.RegisterObserver(this, _current_ctr);

            UpdateListViewAssignedETs();

            UpdateUI();
        }

        protected override void OnUpdateUI(Object sender, EventArgs e) {
            // add et
            tiAddET.DropDownItems.Clear();            

            if (_current_ctr != null)
                foreach (IEdgeType et in Language.EdgeTypes)
                        if (!_current_ctr.EdgeTypeAssigned(et))
                            tiAddET.DropDownItems.Add(et.Name, BaseGeneric.Utils.Image.FromBytes(et.Image), new EventHandler(tiAddET_Click)).Tag = et;

            // When Language.Protected is true, both commands are disabled regardless of the
            // drop-down or the selection.
            bool notProtected = Language.Protected;

            // commands
            CommandContainer["add_et"].Enabled = tiAddET.DropDownItems.Count > 0 && !notProtected;
            CommandContainer["remove_et"].Enabled = listViewAssignedETs.SelectedItems.Count > 0 && !notProtected;

            // Without a current rule the whole control is disabled and the target box is blanked.
            Enabled = _current_ctr != null;            
            textBoxTarget.Text = _current_ctr != null ? _current_ctr.Name : "";
            base.OnUpdateUI(sender, e);
        }

        void UpdateListViewAssignedETs() {
            // Observers on the old items' edge types are dropped before the items are cleared,
            // since afterwards the list no longer holds them.
            UnregisterAll(listViewAssignedETs.Items);
            listViewAssignedETs.Clear();

            if (_current_ctr == null)
                return;

            // One freshly generated item per assigned edge type is built, then conformed into the
            // list view between PreConformation and PostConformation rather than added directly.
            List<ListViewItem> items = new List<ListViewItem>();
            ListViewItemGeneration.ListViewItemGenerator itemGen;
            foreach (IEdgeType et in _current_ctr.EdgeTypes) {
                itemGen = new ListViewItemGeneration.EdgeTypeListViewItemGenerator(Workspace, et);
                items.Add(itemGen.Generate());
            }

            PreConformation(listViewAssignedETs);
            Utils.ConformListViewItemCollection(items, listViewAssignedETs.Items, true);
            PostConformation(listViewAssignedETs);

            UpdateUI();
        }

        void UpdateListViewItemAssignedET(ListViewItem item) {
            // The edge type comes from the item's Tag, and a new item generated from it is
            // conformed onto the existing item.
            IEdgeType et = item.Tag as IEdgeType;

            ListViewItemGeneration.ListViewItemGenerator itemGen = new ListViewItemGeneration.EdgeTypeListViewItemGenerator(Workspace, et);
            ListViewItem genItem = itemGen.Generate();

            PreConformation(listViewAssignedETs);
            Utils.ConformListViewItem(genItem, item);
            PostConformation(listViewAssignedETs);

            UpdateUI();
        }

        bool TryGet(IDataObject data, out IEdgeType et) {
            // Only the first format offered by the drag data is read; the check succeeds when that
            // data is an IEdgeType.
            et = data.GetData(data.GetFormats()[0]) as IEdgeType;
            return et != null;            
        }

        #region Commands
        void cmdAddET() {
        }

        void cmdRemoveET() {
            if (_current_ctr == null)
                return;
            
            try {
                IEdgeType et;

                // Each selected item's edge type is removed from the rule in turn; if one removal
                // throws, the loop stops and the remaining selected items stay assigned.
                foreach (ListViewItem item in listViewAssignedETs.SelectedItems) {
                    et = item.Tag as IEdgeType;

                    _current_ctr.RemoveEdgeType(et);
                }
            }
            catch (LockingNotPossibleRemotingException e) {
                MessageBox.Show(e.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException e) {
                MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// called when the user clicked the assigned et view
        /// </summary>
        void listViewAssignedETs_Click(object sender, EventArgs e) {
            Point pos = listViewAssignedETs.PointToClient(MousePosition);
            ListViewItem item = listViewAssignedETs.GetItemAt(pos.X, pos.Y);            
        }

        /// <summary>
        /// called when the selection changed in the assigned et view
        /// </summary>
        void listViewAssignedETs_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateUI();
        }

        /// <summary>
        /// called when a drag operation is occuring over the assigned et view
        /// </summary>
        void listViewAssignedETs_DragOver(object sender, DragEventArgs e) {
            // The effect starts at None so any early return refuses the drop.
            e.Effect = DragDropEffects.None;

            if (_current_ctr == null)
                return;

            bool notProtected = Language.Protected;

            if (notProtected)
                return;

            IEdgeType et = null;
            bool suits = false;

            // suits becomes true only when the data holds an edge type, and then stays true only
            // if that edge type isn't already assigned; for example, dragging an already assigned
            // edge type leaves the effect at None.
            if (suits |= TryGet(e.Data, out et))
                suits &= !_current_ctr.EdgeTypeAssigned(et);

            if (suits)
                e.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// called when an drag operation ends above the assigned et view
        /// </summary>
        void listViewAssignedETs_DragDrop(object sender, DragEventArgs e) {
            if (_current_ctr == null)
                return;

            // Only drops that DragOver accepted with Link are processed.
            if (e.Effect != DragDropEffects.Link)
                return;

            IEdgeType et = null;
            bool suits = false;

            try {
                // AddEdgeType's return value is folded into suits, and FlashAndFade gives the list
                // a green flash when suits is still true.
                if (suits |= TryGet(e.Data, out et))
                    suits &= _current_ctr.AddEdgeType(et);
            }
            catch (LockingNotPossibleRemotingException err) {
                MessageBox.Show(err.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException err) {
                MessageBox.Show(err.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (suits)                            
                FlashAndFade(listViewAssignedETs, Color.LightGreen);            
        }

        /// <summary>
        /// called when the user clicked the &quot;add et&quot; toolstrip button
        /// </summary>
        void tiAddET_Click(object sender, EventArgs e) {
            if (_current_ctr == null)
                return;            

            ToolStripItem tsi = sender as ToolStripItem;

            if (tsi == null)
                return;

            // The Tag was set to the edge type when OnUpdateUI built this drop-down entry.
            IEdgeType et = tsi.Tag as IEdgeType;

            if (et == null)
                return;
            
            try {
                // The list isn't changed here; any rebuild goes through NotifyOnChange when the
                // observed rule reports the change.
                _current_ctr.AddEdgeType(et);
            }
            catch (LockingNotPossibleRemotingException err) {
                MessageBox.Show(err.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException err) {
                MessageBox.Show(err.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }
        #endregion

        #region designer
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.groupBoxAssignedETs = new GroupBox();
            this.textBoxTarget = new TextBox();
            this.listViewAssignedETs = new ListView();
            this.toolStripAssignedETs = new ToolStrip();
            this.tiAddET = new ToolStripSplitButton();
            this.tiRemoveET = new ToolStripButton();
            this.groupBoxAssignedETs.SuspendLayout();
            this.toolStripAssignedETs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAssignedETs
            // 
            this.groupBoxAssignedETs.Controls.Add(this.textBoxTarget);
            this.groupBoxAssignedETs.Controls.Add(this.listViewAssignedETs);
            this.groupBoxAssignedETs.Controls.Add(this.toolStripAssignedETs);
            this.groupBoxAssignedETs.Dock = DockStyle.Fill;
            this.groupBoxAssignedETs.Location = new Point(0, 0);
            this.groupBoxAssignedETs.Name = "groupBoxAssignedETs";
            this.groupBoxAssignedETs.Size = new Size(256, 256);
            this.groupBoxAssignedETs.TabIndex = 0;
            this.groupBoxAssignedETs.TabStop = false;
            this.groupBoxAssignedETs.Text = "Zugewiesene Kantentypen";
            // 
            // textBoxTarget
            // 
            this.textBoxTarget.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxTarget.Location = new Point(3, 16);
            this.textBoxTarget.Name = "textBoxTarget";
            this.textBoxTarget.Size = new Size(250, 20);
            this.textBoxTarget.TabIndex = 2;
            // 
            // listViewAssignedETs
            // 
            this.listViewAssignedETs.AllowDrop = true;
            this.listViewAssignedETs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewAssignedETs.HideSelection = false;
            this.listViewAssignedETs.Location = new Point(3, 61);
            this.listViewAssignedETs.Name = "listViewAssignedETs";
            this.listViewAssignedETs.ShowItemToolTips = true;
            this.listViewAssignedETs.Size = new Size(250, 192);
            this.listViewAssignedETs.TabIndex = 1;
            this.listViewAssignedETs.UseCompatibleStateImageBehavior = false;
            this.listViewAssignedETs.View = View.List;
            // 
            // toolStripAssignedETs
            // 
            this.toolStripAssignedETs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.toolStripAssignedETs.AutoSize = false;
            this.toolStripAssignedETs.Dock = DockStyle.None;
            this.toolStripAssignedETs.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripAssignedETs.Items.AddRange(new ToolStripItem[] {
                this.tiAddET,
                this.tiRemoveET});
            this.toolStripAssignedETs.Location = new Point(3, 36);
            this.toolStripAssignedETs.Name = "toolStripAssignedETs";
            this.toolStripAssignedETs.Size = new Size(250, 25);
            this.toolStripAssignedETs.TabIndex = 0;
            this.toolStripAssignedETs.Text = "toolStripAssignedETs";
            // 
            // tiAddET
            // 
            this.tiAddET.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiAddET.Image = LanguageEditor.Properties.Resources.edgetype_add;
            this.tiAddET.ImageTransparentColor = Color.Magenta;
            this.tiAddET.Name = "tiAddET";
            this.tiAddET.Size = new Size(32, 22);
            this.tiAddET.Text = "Kantentypen hinzufügen";
            // 
            // tiRemoveET
            // 
            this.tiRemoveET.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiRemoveET.Image = LanguageEditor.Properties.Resources.edgetype_remove;
            this.tiRemoveET.ImageTransparentColor = Color.Magenta;
            this.tiRemoveET.Name = "tiRemoveET";
            this.tiRemoveET.Size = new Size(23, 22);
            this.tiRemoveET.Text = "Kantentypen entfernen";
            // 
            // ContentAssignedEdgeTypes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxAssignedETs);
            this.Name = "ContentAssignedEdgeTypes";
            this.groupBoxAssignedETs.ResumeLayout(false);
            this.groupBoxAssignedETs.PerformLayout();
            this.toolStripAssignedETs.ResumeLayout(false);
            this.toolStripAssignedETs.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region inner classes
        private sealed class MyContextMenu : Session.PlugIns.PlugInFriendlyContextMenu {
            ContentAssignedEdgeTypes _content;
            ListView _list_view;

            public MyContextMenu(ContentAssignedEdgeTypes owner, ListView target) : base(owner) {
                _content = owner;
                _list_view = target;

                // The menu attaches itself to the list view on construction, so creating it is
                // enough to install it.
                target.ContextMenu = this;
            }

            public override void RearrangeMenuItems() {
                // The items are rebuilt each time the menu is arranged: with no selection the menu
                // is left empty, otherwise it holds just the remove command.
                MenuItems.Clear();
                if (_list_view.SelectedItems.Count > 0)
                    AddCommandItem(_content.CommandContainer["remove_et"]);
            }
        }
        #endregion
    }
}
