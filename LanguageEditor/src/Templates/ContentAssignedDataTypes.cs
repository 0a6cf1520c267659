/*
 * Lists and edits the data types assigned to a single context rule chosen with
 * SetCurrentContextRule. Choosing a rule moves the session observer registration to it and
 * rebuilds the list. After that, NotifyOnChange refreshes the whole list when that rule changes,
 * or a single item when a data type changes. Data types are added from a dropdown of unassigned
 * types or by drag and drop, and removed with the remove_dt command. These handlers change only
 * the rule; the list is rebuilt when the rule's change comes back through NotifyOnChange.
 * OnUpdateUI refills the dropdown and sets which commands are enabled, and it disables both
 * commands when the language is protected.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using Generation;
using Generation.ListViewItemGeneration;

using BaseUI.GUI;
using BaseUI.Menu;

using Session;
using Session.PlugIns;

namespace LanguageEditor.Templates {
    internal class ContentAssignedDataTypes : LanguageEditor.Base.ContentBase {
        /// <summary>
        /// The rule being shown. Null means nothing is selected: the list stays empty, the control
        /// is disabled, and the commands and drop handlers return early.
        /// </summary>
        private IContextRule _current_ctr;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBoxAssignedDTs;

        private ToolStrip toolStripAssignedDTs;
        private ListView listViewAssignedDTs;
        private ToolStripSplitButton tiAddDT;
        private ToolStripButton tiRemoveDT;
        private TextBox textBoxTarget;

        private ContentAssignedDataTypes() : base((LanguageEditor.Base.ContentBase)null) {
            InitializeComponent();
        }

        internal ContentAssignedDataTypes(LanguageEditor.Base.ContentBase owner)
            : base(owner) {
            InitializeComponent();

            base.CaptureDesiredSize();
            OnConstruct();
        }

        /// <summary>
        /// InitCommands must run before InitToolbar and InitContextMenu, because both look the
        /// commands up by the keys add_dt and remove_dt.
        /// </summary>
        private void OnConstruct() {
            _current_ctr = null;

            InitCommands();
            InitToolbar();
            InitContextMenu();

            listViewAssignedDTs.SmallImageList = H2Dyn.GetImageList(this.Language);
            listViewAssignedDTs.Click += new EventHandler(listViewAssignedDTs_Click);
            listViewAssignedDTs.SelectedIndexChanged += new EventHandler(listViewAssignedDTs_SelectedIndexChanged);
            listViewAssignedDTs.DragOver += new DragEventHandler(listViewAssignedDTs_DragOver);
            listViewAssignedDTs.DragDrop += new DragEventHandler(listViewAssignedDTs_DragDrop);

            base.UpdateUI();
        }

        private void InitCommands() {
            CommandContainer.Add(new Command("add_dt", new CommandHandler(cmdAddDT), "Datentyp hinzufügen"));
            CommandContainer.Add(new Command("remove_dt", new CommandHandler(cmdRemoveDT), "Datentyp entfernen", Keys.Delete));
            // Binds the Delete key given to remove_dt so it works while the list view has focus.
            base.CommandContainer.AttachHotKeys(listViewAssignedDTs);
        }

        private void InitToolbar() {
            CommandContainer["add_dt"].Register(tiAddDT);
            CommandContainer["remove_dt"].Register(tiRemoveDT);
        }

        private void InitContextMenu() {
            new MyContextMenu(this, listViewAssignedDTs);
        }

        /// <summary>
        /// A rule change is acted on only if it is the rule being shown, and it rebuilds the whole
        /// list. A data type change updates just the list item whose Tag is that data type, for
        /// example after a rename.
        /// </summary>
        public override void NotifyOnChange(IObjectOfInterest ooi) {
            if (_current_ctr == null)
                return;

            IContextRule ctr = ooi as IContextRule;
            if (ctr != null) {
                if (ctr != _current_ctr)
                    return;

                /** update the assigned data types **/
                UpdateListViewAssignedETs();
                return;
            }

            IDataType dt = ooi as IDataType;
            if (dt != null) {
                /** update the assigned data type item of the observed context rule **/
                UpdateListViewItemAssignedET(
                    BaseUI.GUI.Utils.FindListViewItemByTag(
                    listViewAssignedDTs.Items,
                    dt
                    )
                    );
                return;
            }
        }

        protected override void OnTopLevelFormShown() {
            base.OnTopLevelFormShown();
        }


        /// <summary>
        /// Unregisters the list items before the base handles the close.
        /// </summary>
        protected override void OnTopLevelFormClosed() {
            /** unregister all items from the given listview **/
            UnregisterAll(listViewAssignedDTs.Items);
            base.OnTopLevelFormClosed();
        }

        /// <summary>
        /// Unregisters the previous rule before replacing it, so the session stops reporting it.
        /// Passing null clears the view; passing the same rule unregisters it and registers it
        /// again.
        /// </summary>
        public void SetCurrentContextRule(IContextRule ctr) {
            if (_current_ctr != null) {
                this.Workspace.ClientUserSession.UnregisterObserver(this, _current_ctr);
            }

            _current_ctr = ctr;

            if (_current_ctr != null) {
                Workspace.ClientUserSession.RegisterObserver(this, _current_ctr);
            }

            UpdateListViewAssignedETs();
            base.UpdateUI();
        }

        /// <summary>
        /// The dropdown is rebuilt on every call. For example, if the language has 5 data types and
        /// the rule has 3, there are 2 entries, and add_dt is enabled unless the language is
        /// protected. Each entry's Tag holds its data type for tiAddDT_Click.
        /// </summary>
        protected override void OnUpdateUI(object sender, EventArgs e) {
            /** fill the dropdown with all unassigned data types **/
            tiAddDT.DropDownItems.Clear();
            if (_current_ctr != null) {
                foreach (IDataType et in Language.DataTypes) {
                    if (!_current_ctr.DataTypeAssigned(et)) {
                        tiAddDT.DropDownItems.Add(
                            et.Name,
                            BaseGeneric.Utils.Image.FromBytes(et.Image),
                            new EventHandler(tiAddDT_Click)
                            ).Tag = et;
                    }
                }
            }

            bool lang_protected = this.Language.Protected;
            CommandContainer["add_dt"].Enabled = (
                tiAddDT.DropDownItems.Count > 0 && !lang_protected
                );
            CommandContainer["remove_dt"].Enabled = (
                listViewAssignedDTs.SelectedItems.Count > 0 && !lang_protected
                );
            // Disables the whole control when no rule is selected; the text box then shows an
            // empty string.
            this.Enabled = !(_current_ctr == null);
            this.textBoxTarget.Text = (_current_ctr != null) ? _current_ctr.Name : "";

            base.OnUpdateUI(sender, e);
        }

        /// <summary>
        /// Clears first, so a null rule leaves an empty list. Otherwise one item is generated for
        /// each assigned data type and the set is conformed into the list between PreConformation
        /// and PostConformation.
        /// </summary>
        private void UpdateListViewAssignedETs() {
            listViewAssignedDTs.Clear();

            if (_current_ctr == null)
                return;

            List<ListViewItem> items = new List<ListViewItem>();
            ListViewItemGenerator gen;

            foreach (IDataType et in _current_ctr.DataTypes) {
                gen = new DataTypeListViewItemGenerator(this.Workspace, et);
                items.Add(gen.Generate());
            }

            PreConformation(listViewAssignedDTs);

            BaseUI.GUI.Utils.ConformListViewItemCollection(items, listViewAssignedDTs.Items, true);

            PostConformation(listViewAssignedDTs);
            base.UpdateUI();
        }

        /// <summary>
        /// The regenerated item is not inserted; it is only passed to ConformListViewItem together
        /// with the item already in the list.
        /// </summary>
        private void UpdateListViewItemAssignedET(ListViewItem item) {
            IDataType et = item.Tag as IDataType;
            ListViewItemGenerator gen = new DataTypeListViewItemGenerator(this.Workspace, et);
            ListViewItem newLvi = gen.Generate();

            PreConformation(listViewAssignedDTs);

            BaseUI.GUI.Utils.ConformListViewItem(newLvi, item);

            PostConformation(listViewAssignedDTs);
            base.UpdateUI();
        }

        #region Commands
        /// <summary>
        /// Looks only at the first format the drag data offers, and succeeds only when that object
        /// is an IDataType.
        /// </summary>
        private bool TryGet(IDataObject data, out IDataType dt) {
            dt = data.GetData(data.GetFormats()[0]) as IDataType;
            return (dt != null);
        }

        private void cmdAddDT() { }

        /// <summary>
        /// Removes the data type behind every selected item from the rule; the list itself is not
        /// touched here.
        /// </summary>
        private void cmdRemoveDT() {
            if (_current_ctr == null)
                return;

            foreach (ListViewItem lvi in listViewAssignedDTs.SelectedItems) {
                IDataType dt = lvi.Tag as IDataType;
                _current_ctr.RemoveDataType(dt);
            }
        }
        #endregion
        #region Event Handlers
        private void listViewAssignedDTs_Click(object sender, EventArgs e) {
            Point local = this.listViewAssignedDTs.PointToClient(Control.MousePosition);
            ListViewItem lvi = this.listViewAssignedDTs.GetItemAt(local.X, local.Y);
        }
        /// <summary>
        /// Re-runs UpdateUI so that whether remove_dt is enabled follows the current selection.
        /// </summary>
        private void listViewAssignedDTs_SelectedIndexChanged(object sender, EventArgs e) {
            base.UpdateUI();
        }

        /// <summary>
        /// The effect starts as None and becomes Link only when a rule is selected, the language is
        /// not protected, and the dragged data type is not yet assigned.
        /// </summary>
        private void listViewAssignedDTs_DragOver(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.None;
            if (_current_ctr == null) {
                return;
            }
            if (this.Language.Protected) {
                return;
            }

            IDataType dt = null;
            bool possible = false;
            possible |= TryGet(e.Data, out dt);

            if (possible) {
                possible &= !_current_ctr.DataTypeAssigned(dt);
            }
            if (possible) {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Acts only on drops that DragOver accepted as Link. The flash is shown only when
        /// AddDataType returns true.
        /// </summary>
        private void listViewAssignedDTs_DragDrop(object sender, DragEventArgs e) {
            if (_current_ctr == null)
                return;
            if (e.Effect != DragDropEffects.Link)
                return;

            IDataType dt = null;
            bool possible = false;
            possible |= TryGet(e.Data, out dt);

            if (possible) {
                possible &= _current_ctr.AddDataType(dt);
            }

            if (possible) {
                this.FlashAndFade(listViewAssignedDTs, System.Drawing.Color.LightGreen);
            }
        }

        /// <summary>
        /// The sender is a dropdown entry built in OnUpdateUI, and its Tag carries the data type to
        /// add.
        /// </summary>
        private void tiAddDT_Click(object sender, EventArgs e) {
            if (_current_ctr == null) {
                return;
            }

            ToolStripItem tsi = sender as ToolStripItem;
            if (tsi == null) {
                return;
            }

            IDataType dt = tsi.Tag as IDataType;
            if (dt == null) {
                return;
            }

            _current_ctr.AddDataType(dt);
        }
        #endregion
        #region Miscellaneous
        #region Designer Code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.groupBoxAssignedDTs = new System.Windows.Forms.GroupBox();
            this.textBoxTarget = new System.Windows.Forms.TextBox();
            this.listViewAssignedDTs = new System.Windows.Forms.ListView();
            this.toolStripAssignedDTs = new System.Windows.Forms.ToolStrip();
            this.tiAddDT = new System.Windows.Forms.ToolStripSplitButton();
            this.tiRemoveDT = new System.Windows.Forms.ToolStripButton();
            this.groupBoxAssignedDTs.SuspendLayout();
            this.toolStripAssignedDTs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAssignedDTs
            // 
            this.groupBoxAssignedDTs.Controls.Add(this.textBoxTarget);
            this.groupBoxAssignedDTs.Controls.Add(this.listViewAssignedDTs);
            this.groupBoxAssignedDTs.Controls.Add(this.toolStripAssignedDTs);
            this.groupBoxAssignedDTs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAssignedDTs.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAssignedDTs.Name = "groupBoxAssignedDTs";
            this.groupBoxAssignedDTs.Size = new System.Drawing.Size(256, 256);
            this.groupBoxAssignedDTs.TabIndex = 0;
            this.groupBoxAssignedDTs.TabStop = false;
            this.groupBoxAssignedDTs.Text = "Zugewiesene Datentypen";
            // 
            // textBoxTarget
            // 
            this.textBoxTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTarget.Location = new System.Drawing.Point(3, 16);
            this.textBoxTarget.Name = "textBoxTarget";
            this.textBoxTarget.Size = new System.Drawing.Size(250, 20);
            this.textBoxTarget.TabIndex = 2;
            // 
            // listViewAssignedDTs
            // 
            this.listViewAssignedDTs.AllowDrop = true;
            this.listViewAssignedDTs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAssignedDTs.HideSelection = false;
            this.listViewAssignedDTs.Location = new System.Drawing.Point(3, 61);
            this.listViewAssignedDTs.Name = "listViewAssignedDTs";
            this.listViewAssignedDTs.ShowItemToolTips = true;
            this.listViewAssignedDTs.Size = new System.Drawing.Size(250, 192);
            this.listViewAssignedDTs.TabIndex = 1;
            this.listViewAssignedDTs.UseCompatibleStateImageBehavior = false;
            this.listViewAssignedDTs.View = System.Windows.Forms.View.SmallIcon;
            // 
            // toolStripAssignedDTs
            // 
            this.toolStripAssignedDTs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripAssignedDTs.AutoSize = false;
            this.toolStripAssignedDTs.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripAssignedDTs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripAssignedDTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiAddDT,
            this.tiRemoveDT});
            this.toolStripAssignedDTs.Location = new System.Drawing.Point(3, 36);
            this.toolStripAssignedDTs.Name = "toolStripAssignedDTs";
            this.toolStripAssignedDTs.Size = new System.Drawing.Size(250, 25);
            this.toolStripAssignedDTs.TabIndex = 0;
            this.toolStripAssignedDTs.Text = "toolStripAssignedDTs";
            // 
            // tiAddDT
            // 
            this.tiAddDT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiAddDT.Image = global::LanguageEditor.Properties.Resources.data_add;
            this.tiAddDT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiAddDT.Name = "tiAddDT";
            this.tiAddDT.Size = new System.Drawing.Size(32, 22);
            this.tiAddDT.Text = "Datentypen hinzufügen";
            // 
            // tiRemoveDT
            // 
            this.tiRemoveDT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiRemoveDT.Image = global::LanguageEditor.Properties.Resources.data_remove;
            this.tiRemoveDT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiRemoveDT.Name = "tiRemoveDT";
            this.tiRemoveDT.Size = new System.Drawing.Size(23, 22);
            this.tiRemoveDT.Text = "Datentypen entfernen";
            // 
            // ContentAssignedDataTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxAssignedDTs);
            this.Name = "ContentAssignedDataTypes";
            this.groupBoxAssignedDTs.ResumeLayout(false);
            this.groupBoxAssignedDTs.PerformLayout();
            this.toolStripAssignedDTs.ResumeLayout(false);
            this.toolStripAssignedDTs.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region Menu Definitions
        /// <summary>
        /// Sets itself as the list view's ContextMenu. Each time RearrangeMenuItems runs it
        /// rebuilds the menu, offering remove_dt only while at least one item is selected.
        /// </summary>
        private sealed class MyContextMenu : PlugInFriendlyContextMenu {
            private ContentAssignedDataTypes _content;
            private ListView _list_view;

            public MyContextMenu(ContentAssignedDataTypes owner, ListView target)
                : base(owner) {
                _content = owner;
                _list_view = target;
                target.ContextMenu = this;
            }

            public override void RearrangeMenuItems() {
                MenuItems.Clear();

                if (_list_view.SelectedItems.Count > 0) {
                    AddCommandItem(_content.CommandContainer["remove_dt"]);
                }
            }
        }
        #endregion
        #endregion
    }
}
