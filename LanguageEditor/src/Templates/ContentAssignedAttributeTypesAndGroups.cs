/*
 * Shows which attribute types and attribute type groups are assigned to one object type
 * definition, optionally under a context rule, and lets the user add entries through toolbar
 * drop-downs or drag and drop and remove top-level entries through the toolbar, the Delete key or
 * a context menu. SetCurrentObjectTypeDefinition moves the observer registrations to the new
 * definition and rule, rebuilds the tree and refreshes the controls. NotifyOnChange then rebuilds
 * the whole tree or patches single nodes as observed objects change. Toolbar buttons, hotkeys and
 * the context menu all go through the named commands in CommandContainer, whose enabled state
 * OnUpdateUI recomputes. The add and remove handlers call the definition and show locking or
 * rights errors, but never rebuild the tree themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BaseUI.GUI;
using BaseUI.Menu;
using Utils = BaseUI.GUI.Utils;
using Generation;
using TreeNodeGeneration = Generation.TreeNodeGeneration;
using LanguageEditor.Base;
using LanguageEditor.Properties;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using Session.PlugIns;

namespace LanguageEditor.Templates
{
    /// <summary>
    /// Editor panel for one object type definition. Nothing is shown until
    /// SetCurrentObjectTypeDefinition is given a non-null definition.
    /// </summary>
    internal class ContentAssignedAttributeTypesAndGroups : ContentBase
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private ToolStrip toolStripAssignedATATGs;
        private TreeView treeViewAssignedATATGs;
        private ToolStripSplitButton tiAddAT;
        private ToolStripButton tiRemoveAT;
        private ToolStripSeparator tiSeparatorATG;
        private ToolStripSplitButton tiAddATG;
        private ToolStripButton tiRemoveATG;
        private TextBox textBoxTarget;

        /// <summary>
        /// Definition being edited. While it is null the whole control is disabled and
        /// NotifyOnChange ignores every notification.
        /// </summary>
        private IObjectTypeDefinition _current_otd;
        /// <summary>
        /// Optional context rule. It may be null and is passed unchanged to every possibility
        /// check, add, remove and contextual lookup.
        /// </summary>
        private IContextRule _current_ctr;
        /// <summary>
        /// Original tree background, captured before the first UpdateUI so OnUpdateUI can restore
        /// it after greying the tree out.
        /// </summary>
        private Color _tree_view_back_color;

        /// <summary>
        /// Builds only the designer layout. It skips CaptureDesiredSize and OnConstruct, so no
        /// commands, event handlers or context menu exist on this instance.
        /// </summary>
        private ContentAssignedAttributeTypesAndGroups()
            : base((LanguageEditorForm)null)
        {
            InitializeComponent();
        }

        internal ContentAssignedAttributeTypesAndGroups(ContentBase owner)
            : base(owner)
        {
            // The controls must exist before CaptureDesiredSize and OnConstruct, because both work
            // on them.
            InitializeComponent();

            CaptureDesiredSize();

            OnConstruct();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.textBoxTarget = new TextBox();
            this.treeViewAssignedATATGs = new TreeView();
            this.toolStripAssignedATATGs = new ToolStrip();
            this.tiAddAT = new ToolStripSplitButton();
            this.tiRemoveAT = new ToolStripButton();
            this.tiSeparatorATG = new ToolStripSeparator();
            this.tiAddATG = new ToolStripSplitButton();
            this.tiRemoveATG = new ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.toolStripAssignedATATGs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxTarget);
            this.groupBox1.Controls.Add(this.treeViewAssignedATATGs);
            this.groupBox1.Controls.Add(this.toolStripAssignedATATGs);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(256, 256);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zugewiesene Attributtypen und -typgruppen";
            // 
            // textBoxTarget
            // 
            this.textBoxTarget.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxTarget.Location = new Point(3, 16);
            this.textBoxTarget.Name = "textBoxTarget";
            this.textBoxTarget.Size = new Size(250, 20);
            this.textBoxTarget.TabIndex = 2;
            // 
            // treeViewAssignedATATGs
            // 
            this.treeViewAssignedATATGs.AllowDrop = true;
            this.treeViewAssignedATATGs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeViewAssignedATATGs.HideSelection = false;
            this.treeViewAssignedATATGs.Location = new Point(3, 61);
            this.treeViewAssignedATATGs.Name = "treeViewAssignedATATGs";
            this.treeViewAssignedATATGs.ShowNodeToolTips = true;
            this.treeViewAssignedATATGs.Size = new Size(250, 192);
            this.treeViewAssignedATATGs.TabIndex = 1;
            // 
            // toolStripAssignedATATGs
            // 
            this.toolStripAssignedATATGs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.toolStripAssignedATATGs.AutoSize = false;
            this.toolStripAssignedATATGs.Dock = DockStyle.None;
            this.toolStripAssignedATATGs.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripAssignedATATGs.Items.AddRange(new ToolStripItem[] {
                this.tiAddAT,
                this.tiRemoveAT,
                this.tiSeparatorATG,
                this.tiAddATG,
                this.tiRemoveATG});
            this.toolStripAssignedATATGs.Location = new Point(3, 36);
            this.toolStripAssignedATATGs.Name = "toolStripAssignedATATGs";
            this.toolStripAssignedATATGs.Size = new Size(250, 25);
            this.toolStripAssignedATATGs.TabIndex = 0;
            this.toolStripAssignedATATGs.Text = "toolStripAssignedATATGs";
            // 
            // tiAddAT
            // 
            this.tiAddAT.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiAddAT.Image = Resources.attribute_add;
            this.tiAddAT.ImageTransparentColor = Color.Magenta;
            this.tiAddAT.Name = "tiAddAT";
            this.tiAddAT.Size = new Size(32, 22);
            this.tiAddAT.Text = "Attributtypen hinzufügen";
            // 
            // tiRemoveAT
            // 
            this.tiRemoveAT.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiRemoveAT.Image = Resources.attribute_remove;
            this.tiRemoveAT.ImageTransparentColor = Color.Magenta;
            this.tiRemoveAT.Name = "tiRemoveAT";
            this.tiRemoveAT.Size = new Size(23, 22);
            this.tiRemoveAT.Text = "Attributtypen entfernen";
            // 
            // tiSeparatorATG
            // 
            this.tiSeparatorATG.Name = "tiSeparatorATG";
            this.tiSeparatorATG.Size = new Size(6, 25);
            // 
            // tiAddATG
            // 
            this.tiAddATG.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiAddATG.Image = Resources.attributes_add;
            this.tiAddATG.ImageTransparentColor = Color.Magenta;
            this.tiAddATG.Name = "tiAddATG";
            this.tiAddATG.Size = new Size(32, 22);
            this.tiAddATG.Text = "Attributtypgruppe hinzufügen";
            // 
            // tiRemoveATG
            // 
            this.tiRemoveATG.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiRemoveATG.Image = Resources.attributes_remove;
            this.tiRemoveATG.ImageTransparentColor = Color.Magenta;
            this.tiRemoveATG.Name = "tiRemoveATG";
            this.tiRemoveATG.Size = new Size(23, 22);
            this.tiRemoveATG.Text = "Attributtypgruppe entfernen";
            // 
            // ContentAssignedAttributeTypesAndGroups
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.groupBox1);
            this.Name = "ContentAssignedAttributeTypesAndGroups";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStripAssignedATATGs.ResumeLayout(false);
            this.toolStripAssignedATATGs.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Dient zur Konstruktion von benötigten Elementen. 
        /// <remarks>Ist der Inhalt nicht in der Lage sich selber zu handeln und auf Anforderungen zu reagieren,
        /// so kann der Inhalt angepasst werden.</remarks>
        /// </summary>
        private void OnConstruct()
        {
            _current_otd = null;
            _current_ctr = null;
            // Must run before UpdateUI at the end of this method, which sets the Control color
            // while no definition is set; reading it later would capture the grey instead.
            _tree_view_back_color = treeViewAssignedATATGs.BackColor;

            // Order matters: InitToolbar and the context menu look commands up by name, so the
            // commands must be added first.
            InitCommands();
            InitToolbar();
            InitContextMenu();

            treeViewAssignedATATGs.ImageList = H2Dyn.GetImageList(Language);

            // A plain click selects the node under the mouse, so toolbar commands act on the row
            // the user last clicked.
            treeViewAssignedATATGs.Click += new EventHandler(
                treeViewAssignedATATGs_Click);
            treeViewAssignedATATGs.AfterSelect += new TreeViewEventHandler(
                treeViewAssignedATATGs_AfterSelect);
            treeViewAssignedATATGs.DragOver += new DragEventHandler(
                treeViewAssignedATATGs_DragOver);
            treeViewAssignedATATGs.DragDrop += new DragEventHandler(
                treeViewAssignedATATGs_DragDrop);

            // Runs with no definition set, so the panel starts disabled with empty drop-downs.
            UpdateUI();
        }

        /// <summary>
        /// Initialisiert die verwendeten Kommandos. Siehe auch <see cref="T:BaseUI.Menu.Command"/>.
        /// </summary>
        private void InitCommands()
        {
            CommandContainer.Add(new Command(
                "add_at",
                new CommandHandler(cmdAddAT),
                "Attributtyp hinzufügen"));

            // Both removal commands share the Delete key. Which one is enabled follows the tag
            // type of the selected node in OnUpdateUI.
            CommandContainer.Add(new Command(
                "remove_at",
                new CommandHandler(cmdRemoveAT),
                "Attributtyp entfernen",
                Keys.Delete));

            CommandContainer.Add(new Command(
                "add_atg",
                new CommandHandler(cmdAddATG),
                "Attributtypgruppe hinzufügen"));

            CommandContainer.Add(new Command(
                "remove_atg",
                new CommandHandler(cmdRemoveATG),
                "Attributtypgruppe entfernen",
                Keys.Delete));

            // The hotkeys are bound to the tree view only, so Delete acts only while the tree has
            // focus.
            CommandContainer.AttachHotKeys(treeViewAssignedATATGs);
        }

        /// <summary>
        /// Initialisiert die verwendete Menüleiste.
        /// </summary>
        private void InitToolbar()
        {
            // The add buttons are split buttons. Their drop-down entries get their own click
            // handlers in OnUpdateUI, while the bound commands cmdAddAT and cmdAddATG have empty
            // bodies.
            CommandContainer["add_at"].Register(tiAddAT);
            CommandContainer["remove_at"].Register(tiRemoveAT);
            CommandContainer["add_atg"].Register(tiAddATG);
            CommandContainer["remove_atg"].Register(tiRemoveATG);
        }

        /// <summary>
        /// Initialisiert das verwendete <see cref="ContextMenu"/>.
        /// </summary>
        private void InitContextMenu()
        {
            // The constructor assigns itself as the tree's ContextMenu, which keeps the instance
            // reachable, so it is not stored here.
            new MyContextMenu(this, treeViewAssignedATATGs);
        }

        ///<summary>Wird asynchron aufgerufen, falls wahrgenommene Objekte sich verändern.</summary>
        public override void NotifyOnChange(IObjectOfInterest ooi)
        {
            // No definition means no tree to update, so every notification is dropped.
            if (_current_otd == null)
            {
                return;
            }

            // Any change to a language rebuilds the whole tree, because possible and contextual
            // assignments can change with it.
            if (ooi is ILanguage)
            {
                UpdateTreeViewAssignedATATGs();
                return;
            }

            if (ooi is IObjectTypeDefinition)
            {
                // Definitions other than the one being edited are ignored; the reference is
                // compared, not equality.
                if (ooi != _current_otd)
                {
                    return;
                }

                UpdateTreeViewAssignedATATGs();
                return;
            }

            if (ooi is IAttributeType)
            {
                // Every node tagged with an attribute type is regenerated, including nodes nested
                // under group nodes, because the traversal visits all levels. Nodes are not
                // matched against the changed object.
                System.Action<TreeNode> action = delegate(TreeNode x) {
                    if (x.Tag is IAttributeType)
                    {
                        UpdateTreeNodeAssignedAT(x);
                    }
                };

                Utils.TraversePreOrder(
                    treeViewAssignedATATGs.Nodes, 
                    new Utils.TraverseFunctor(action));

                return;
            }

            if (ooi is IAttributeTypeGroup)
            {
                // Only the node returned by FindTreeNodeByTag for this group object is
                // regenerated; if none is found, nothing happens.
                TreeNode atg_node = Utils.FindTreeNodeByTag(
                    treeViewAssignedATATGs.Nodes, ooi, true);
                if (atg_node != null)
                {
                    UpdateTreeNodeAssignedATG(atg_node);
                }

                return;
            }
        }
        #region OnTopLevelForm Behaviour

        ///<summary>
        ///Wird bei ShowDialog oder Show eines TopLevelForms aufgerufen, bevor das Form sichtbar wird.</summary>
        protected override void OnTopLevelFormShown()
        {
            base.OnTopLevelFormShown();
        }

        ///<summary>
        ///Wird bei Close eines TopLevelForms aufgerufen bevor es geschlossen wird.</summary>
        protected override void OnTopLevelFormClosed()
        {
            // Called on the same node collection before every rebuild, and here before closing.
            UnregisterAll(treeViewAssignedATATGs.Nodes);

            base.OnTopLevelFormClosed();
        }

        #endregion OnTopLevelForm Behaviour

        /// <summary>
        /// Setzt das verwendete <see cref="IObjectTypeDefinition"/>.
        /// </summary>
        /// <param name="otd">Zu verwendender <see cref="IObjectTypeDefinition"/>.</param>
        public void SetCurrentObjectTypeDefinition(IObjectTypeDefinition otd)
        {
            // Convenience overload that works without a context rule.
            SetCurrentObjectTypeDefinition(otd, null);
        }

        public void SetCurrentObjectTypeDefinition(IObjectTypeDefinition otd, IContextRule ctr)
        {
            // The old registrations are removed before the fields are overwritten. Otherwise the
            // previous definition and rule would keep notifying this panel. Passing the same
            // objects again unregisters and then registers them again.
            if (_current_otd != null)
            {
                Workspace.ClientUserSession.UnregisterObserver(this, _current_otd);
            }
            if (_current_ctr != null)
            {
                Workspace.ClientUserSession.UnregisterObserver(this, _current_ctr);
            }
            _current_otd = otd;
            _current_ctr = ctr;
            if (_current_otd != null)
            {
                Workspace.ClientUserSession.RegisterObserver(this, _current_otd);
            }
            if (_current_ctr != null)
            {
                Workspace.ClientUserSession.RegisterObserver(this, _current_ctr);
            }
            
            // The tree is rebuilt after registering. Passing a null definition clears it.
            UpdateTreeViewAssignedATATGs();
            UpdateUI();
        }
        
        ///<summary>
        ///<para>Natives UpdateUI. Setzt die Metacontrols in den für den Nutzer sinnfälligen Zustand. </para>
        ///<para>Wird im Vorfeld von Events aufgerufen um etwaige Änderungen am Auslöser abzufangen oder von beobachteten Objekten asynchron aufgerufen.</para>
        ///<para>Wird im Vorfeld von native event handling durch UpdateUI aufgerufen.</para>
        ///</summary>
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            // Both drop-downs are rebuilt from scratch on every update, so entries that became
            // impossible disappear. For example, once a type is assigned, AddAttributeTypePossible
            // is expected to fail for it and its entry is dropped.
            tiAddAT.DropDownItems.Clear();
            tiAddATG.DropDownItems.Clear();
            
            if (_current_otd != null)
            {
                foreach (IAttributeType at in Language.AttributeTypes)
                {
                    if (_current_otd.AddAttributeTypePossible(at, _current_ctr))
                    {
                        // The item's Tag carries the attribute type, and tiAddAT_Click reads it
                        // back from the sender.
                        tiAddAT.DropDownItems.Add(
                            at.Name,
                            BaseGeneric.Utils.Image.FromBytes(at.Image),
                            tiAddAT_Click).Tag = at;
                    }
                }

                foreach (IAttributeTypeGroup atg in Language.AttributeTypeGroups)
                {
                    if (_current_otd.AddAttributeTypeGroupPossible(atg, _current_ctr))
                    {
                        tiAddATG.DropDownItems.Add(
                            atg.Name,
                            BaseGeneric.Utils.Image.FromBytes(atg.Image),
                            tiAddATG_Click).Tag = atg;
                    }
                }
            }
            
            // Every command is disabled while the language is protected, whatever its other
            // condition is.
            bool is_protected = Language.Protected;
            // An add command is enabled only if its drop-down got at least one entry. With no
            // definition the lists stay empty, so both add commands are off.
            CommandContainer["add_at"].Enabled = tiAddAT.DropDownItems.Count != 0 && !is_protected;
            CommandContainer["add_atg"].Enabled = tiAddATG.DropDownItems.Count != 0 && !is_protected;
            // The remove commands follow the tag type of the selected node. A null selection or an
            // unrelated tag gives null and disables them.
            CommandContainer["remove_at"].Enabled = CastToAT(treeViewAssignedATATGs.SelectedNode) != null && !is_protected;
            CommandContainer["remove_atg"].Enabled = CastToATG(treeViewAssignedATATGs.SelectedNode) != null && !is_protected;
            Enabled = _current_otd != null;
            // Without a definition the tree is drawn in the Control color, and with one the
            // captured original color is restored.
            treeViewAssignedATATGs.BackColor = ((_current_otd != null) ? _tree_view_back_color : SystemColors.Control);
            textBoxTarget.Text = ((_current_otd != null) ? _current_otd.Name : string.Empty);

            base.OnUpdateUI(sender, e);
        }

        private void UpdateTreeViewAssignedATATGs()
        {
            // Registrations for the old nodes are dropped first, both for the rebuild and for the
            // null-definition path that only clears.
            UnregisterAll(treeViewAssignedATATGs.Nodes);
            if (_current_otd == null)
            {
                treeViewAssignedATATGs.Nodes.Clear();
                return;
            }

            // New nodes are built under a detached root and then conformed into the live
            // collection, instead of replacing Nodes directly.
            TreeNode root = new TreeNode();

            // Each value is compared to the rule's ID or to 0 below. For example, with a rule of
            // ID 7, a value of 7 appends the rule's context name, 0 appends "(Alle Kontexte)", and
            // any other value adds no suffix.
            IDictionary<IAttributeType, int> ats = _current_otd.GetContextualAttributeTypes(_current_ctr);
            foreach (IAttributeType at in ats.Keys)
            {
                TreeNodeGeneration.TreeNodeGenerator qtng =
                    new TreeNodeGeneration.AttributeTypeTreeNodeGenerator(Workspace, at);

                TreeNode node = qtng.Generate();

                if (_current_ctr != null && ats[at] == _current_ctr.ID)
                {
                    node.Text += " (" + _current_ctr.Context.Name + ")";
                }
                else if (ats[at] == 0)
                {
                    node.Text += " (Alle Kontexte)";
                }

                root.Nodes.Add(node);
            }
            // Groups are appended after all attribute types, so types always come first at the top
            // level, each in dictionary enumeration order.
            IDictionary<IAttributeTypeGroup, int> atgs = _current_otd.GetContextualAttributeTypeGroups(_current_ctr);
            foreach (IAttributeTypeGroup atg in atgs.Keys)
            {
                TreeNodeGeneration.TreeNodeGenerator atng =
                    new TreeNodeGeneration.AttributeTypeGroupTreeNodeGenerator(Workspace, atg);

                TreeNode node = atng.Generate();

                if (_current_ctr != null && atgs[atg] == _current_ctr.ID)
                {
                    node.Text += " (" + _current_ctr.Context.Name + ")";
                }
                else if (atgs[atg] == 0)
                {
                    node.Text += " (Alle Kontexte)";
                }

                root.Nodes.Add(node);
            }

            // Pre- and PostConformation bracket every conform call in this class.
            PreConformation(treeViewAssignedATATGs);
            Utils.ConformTreeNodeCollection(root.Nodes, treeViewAssignedATATGs.Nodes, true, false);
            PostConformation(treeViewAssignedATATGs);

            // The selection may have changed during the conform, so command states are recomputed.
            UpdateUI();
        }

        private void UpdateTreeNodeAssignedAT(TreeNode node)
        {
            // Called only for nodes whose tag is an attribute type, as checked in NotifyOnChange.
            IAttributeType at = node.Tag as IAttributeType;

            TreeNodeGeneration.TreeNodeGenerator ctng =
                new TreeNodeGeneration.AttributeTypeTreeNodeGenerator(Workspace, at);

            TreeNode changed_node = ctng.Generate();
            PreConformation(treeViewAssignedATATGs);
            // The freshly generated node is conformed into the existing node in place, so the node
            // object stays in the tree.
            Utils.ConformTreeNode(changed_node, node, true, true);
            PostConformation(treeViewAssignedATATGs);

            UpdateUI();
        }

        private void UpdateTreeNodeAssignedATG(TreeNode node)
        {
            // The node comes from FindTreeNodeByTag for a group, so its tag is that group.
            IAttributeTypeGroup atg = node.Tag as IAttributeTypeGroup;

            TreeNodeGeneration.TreeNodeGenerator adng =
                new TreeNodeGeneration.AttributeTypeGroupTreeNodeGenerator(Workspace, atg);

            TreeNode changed_node = adng.Generate();
            PreConformation(treeViewAssignedATATGs);
            Utils.ConformTreeNode(changed_node, node, true, true);
            PostConformation(treeViewAssignedATATGs);

            UpdateUI();
        }

        /// <summary>
        /// Returns null for a null node, a null tag or a tag of any other type. The enable checks
        /// and the context menu rely on this never throwing.
        /// </summary>
        private IAttributeType CastToAT(TreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (node.Tag == null)
            {
                return null;
            }
            return node.Tag as IAttributeType;
        }

        private IAttributeTypeGroup CastToATG(TreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (node.Tag == null)
            {
                return null;
            }
            return node.Tag as IAttributeTypeGroup;
        }

        private bool TryGet(IDataObject data, out IAttributeType at)
        {
            // Only the drag data's first listed format is read. A payload of another type yields
            // false, which lets the caller try the group overload next.
            at = data.GetData(data.GetFormats()[0]) as IAttributeType;
            return at != null;
        }

        private bool TryGet(IDataObject data, out IAttributeTypeGroup atg)
        {
            atg = data.GetData(data.GetFormats()[0]) as IAttributeTypeGroup;
            return atg != null;
        }

        /// <summary>
        /// Resolves the node under the mouse. An attribute type node whose parent is a group node
        /// also yields that parent group, so both outputs can be set. For example, over a type
        /// inside a group, atg is the group and at is the type.
        /// </summary>
        private bool TryGet(out IAttributeTypeGroup atg, out IAttributeType at)
        {
            atg = null;
            at = null;

            TreeNode node = treeViewAssignedATATGs.GetNodeAt(
                treeViewAssignedATATGs.PointToClient(Control.MousePosition));

            if (node == null)
            {
                return false;
            }

            atg = node.Tag as IAttributeTypeGroup;
            at = node.Tag as IAttributeType;

            if (atg == null && at != null && node.Parent != null)
            {
                atg = node.Parent.Tag as IAttributeTypeGroup;
            }

            return atg != null || at != null;
        }

        private void cmdAddAT()
        {
        }

        private void cmdRemoveAT()
        {
            if (_current_otd == null)
            {
                return;
            }

            // Only top-level entries can be removed; nodes nested under another node are left
            // alone here.
            if (treeViewAssignedATATGs.SelectedNode.Parent != null)
            {
                return;
            }

            IAttributeType at = CastToAT(treeViewAssignedATATGs.SelectedNode);
            if (at == null)
            {
                return;
            }

            try
            {
                // Exceptions other than the two caught types propagate. On success the tree is not
                // touched here.
                _current_otd.RemoveAttributeType(at, _current_ctr);
            }
            catch (LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsrechteverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdAddATG()
        {
        }

        private void cmdRemoveATG()
        {
            if (_current_otd == null)
            {
                return;
            }

            // Same top-level rule as cmdRemoveAT.
            if (treeViewAssignedATATGs.SelectedNode.Parent != null)
            {
                return;
            }

            IAttributeTypeGroup atg = CastToATG(treeViewAssignedATATGs.SelectedNode);
            if (atg == null)
            {
                return;
            }

            try
            {
                _current_otd.RemoveAttributeTypeGroup(atg, _current_ctr);
            }
            catch (LockingNotPossibleRemotingException ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    ex.Message, "Zugriffsverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    ex.Message, "Zugriffsrechteverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void treeViewAssignedATATGs_Click(object sender, System.EventArgs e)
        {
            TreeNode node = treeViewAssignedATATGs.GetNodeAt(
                treeViewAssignedATATGs.PointToClient(Control.MousePosition));

            // A click on empty space sets the selection to null.
            treeViewAssignedATATGs.SelectedNode = node;
        }

        private void treeViewAssignedATATGs_AfterSelect(object sender, System.EventArgs e)
        {
            // Keeps the remove commands in step with the selection.
            UpdateUI();
        }

        private void treeViewAssignedATATGs_DragOver(object sender, DragEventArgs e)
        {
            // Starts as None, so every early return rejects the drop.
            e.Effect = DragDropEffects.None;

            if (_current_otd == null)
            {
                return;
            }

            if (Language.Protected)
            {
                return;
            }

            IAttributeType at = null;
            IAttributeTypeGroup atg = null;

            bool can_drop = false;
            // The attribute type payload is tried first, and the group payload only if that fails.
            // The check calls AttributeTypeAssigned without the context rule, unlike the add
            // calls.
            if (can_drop |= TryGet(e.Data, out at))
            {
                can_drop &= !_current_otd.AttributeTypeAssigned(at);
            }
            else if (can_drop |= TryGet(e.Data, out atg))
            {
                can_drop &= !_current_otd.AttributeTypeGroupAssigned(atg);
            }

            if (can_drop)
            {
                // Link is the effect that DragDrop checks before it acts.
                e.Effect = DragDropEffects.Link;
            }
        }

        private void treeViewAssignedATATGs_DragDrop(object sender, DragEventArgs e)
        {
            if (_current_otd == null)
            {
                return;
            }

            // Relies on DragOver having set Link; any other effect means the payload was rejected
            // there.
            if (e.Effect != DragDropEffects.Link)
            {
                return;
            }

            IAttributeType at = null;
            IAttributeTypeGroup atg = null;

            bool drop_successful = false;
            try
            {
                // The add's boolean result decides the flash. An unrecognized payload leaves
                // drop_successful false.
                if (drop_successful |= TryGet(e.Data, out at))
                {
                    drop_successful &= _current_otd.AddAttributeType(at, _current_ctr);
                }
                else if (drop_successful |= TryGet(e.Data, out atg))
                {
                    drop_successful &= _current_otd.AddAttributeTypeGroup(atg, _current_ctr);
                }
            }
            catch (LockingNotPossibleRemotingException ex)
            {
                // Locking errors raised by the add call are reported here, rights errors below.
                MessageBox.Show(
                    ex.Message, "Zugriffsverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsrechteverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (drop_successful)
            {
                // Green flash as feedback when drop_successful is true.
                this.FlashAndFade(treeViewAssignedATATGs, Color.LightGreen);
            }
        }

        private void tiAddAT_Click(object sender, EventArgs e)
        {
            if (_current_otd == null)
            {
                return;
            }

            // The sender is a drop-down item whose Tag was set in OnUpdateUI.
            ToolStripItem item = sender as ToolStripItem;
            if (item == null)
            {
                return;
            }

            IAttributeType at = item.Tag as IAttributeType;
            if (at == null)
            {
                return;
            }

            try
            {
                // The boolean result is ignored here, unlike in DragDrop.
                _current_otd.AddAttributeType(at, _current_ctr);
            }
            catch (LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsrechteverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tiAddATG_Click(object sender, EventArgs e)
        {
            if (_current_otd == null)
            {
                return;
            }

            ToolStripItem item = sender as ToolStripItem;
            if (item == null)
            {
                return;
            }

            // Same tag lookup as tiAddAT_Click, for groups.
            IAttributeTypeGroup atg = item.Tag as IAttributeTypeGroup;
            if (atg == null)
            {
                return;
            }

            try
            {
                _current_otd.AddAttributeTypeGroup(atg, _current_ctr);
            }
            catch (LockingNotPossibleRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InsufficientRightsRemotingException ex)
            {
                MessageBox.Show(
                    ex.Message, "Zugriffsrechteverletzung:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Context menu of the tree. Its items are rebuilt each time RearrangeMenuItems is called,
        /// and they reuse the panel's commands.
        /// </summary>
        private sealed class MyContextMenu : PlugInFriendlyContextMenu
        {
            #region Constants / Vars

            private ContentAssignedAttributeTypesAndGroups _content = null;
            private TreeView _tree_view = null;

            #endregion Constants / Vars

            public MyContextMenu(
                ContentAssignedAttributeTypesAndGroups owner,
                TreeView target)
                : base(owner)
            {
                _content = owner;
                _tree_view = target;

                // The menu attaches itself to the target.
                target.ContextMenu = this;
            }

            public override void RearrangeMenuItems()
            {
                MenuItems.Clear();

                // The node under the mouse is selected first, so the remove command that is then
                // invoked acts on the node that was right-clicked.
                _tree_view.SelectedNode = _tree_view.GetNodeAt(_tree_view.PointToClient(Control.MousePosition));
                TreeNode node = _tree_view.SelectedNode;
                if (node == null)
                {
                    // Over empty space the menu stays empty.
                    return;
                }

                IAttributeType at = _content.CastToAT(node);
                IAttributeTypeGroup atg = _content.CastToATG(node);

                // remove_at is offered only for a tag that is an attribute type and not also a
                // group. The top-level check is left to cmdRemoveAT, so nested nodes still get the
                // item.
                if (at != null)
                {
                    if (atg == null)
                    {
                        AddCommandItem(_content.CommandContainer["remove_at"]);
                    }
                }
                else if (atg != null)
                {
                    AddCommandItem(_content.CommandContainer["remove_atg"]);
                }
            }
        }
    }
}
