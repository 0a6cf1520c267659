/*
 * Shows the reference model's configuration parameters and their values in a filterable tree under
 * three kept root nodes, one per parameter type, and lets the user create, rename and delete both
 * kinds. Commands are registered by name in the command container, then bound to toolbar items and
 * looked up again by the context menu and by OnUpdateUI, which enables them from the filter and
 * the selected node's Tag. A node's Tag tells its kind: a type string marks a root or a new
 * parameter awaiting its name, and an IConfigParam or IConfigParamValue marks an existing object.
 * "New" commands only add a temporary node and start label editing; treeViewCPs_AfterLabelEdit
 * creates the model object. NotifyOnChange rebuilds the whole tree for model or parameter changes
 * and refreshes a single node for value changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Configuration.Properties;

using BaseUI.GUI;
using BaseUI.Menu;
using Utils = BaseUI.GUI.Utils;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;

using Session.AppData;
using Session.PlugIns;

using Configuration.ConfigParamEditor.Base;
using Configuration.ConfigParamEditor.PropertyWrappers;

using Generation.TreeNodeGeneration;
using Generation;

namespace Configuration.ConfigParamEditor.Templates
{
	public class ContentConfigParams : ContentBase
	{
        /// <summary>
        /// Type filter chosen in the combo box, used as a bit mask: a parameter or root is shown
        /// only when all bits of its type are set here.
        /// </summary>
        private ConfigParamType _cp_types;

        /// <summary>
        /// Root nodes live for the whole life of the control; UpdateTreeViewCPs merges fresh
        /// children into them instead of replacing them, and their Tag holds the type string that
        /// cmdNewCP, the context menu and the label-edit handler read back.
        /// </summary>
        private TreeNode _node_characteristic;
        private TreeNode _node_perspective;
        private TreeNode _node_other;

        #region Form-specific

        private System.Windows.Forms.GroupBox groupBoxCPs;
        private System.Windows.Forms.TreeView treeViewCPs;
        private System.Windows.Forms.ToolStrip toolStripCPs;
        private System.Windows.Forms.ToolStripSplitButton tiNewCP;
        private System.Windows.Forms.ToolStripMenuItem tiNewCharacteristic;
        private System.Windows.Forms.ToolStripMenuItem tiNewPerspective;
        private System.Windows.Forms.ToolStripMenuItem tiNewOther;
        private System.Windows.Forms.ToolStripButton tiDeleteCP;
        private System.Windows.Forms.ComboBox comboBoxCPTs;
        private ToolStripSeparator tiSeparator1;
        private ToolStripButton tiNewCPV;
        private ToolStripButton tiDeleteCPV;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private	System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Designer-only constructor: it skips OnConstruct, so no commands, roots or handlers exist
        /// on this instance.
        /// </summary>
        private ContentConfigParams() : base(null, null)
            {
            // This call is required by the Windows Form Designer.
            InitializeComponent();        
            }

		public ContentConfigParams(ConfigParamEditorForm parent, Workspace workspace)
            : base(parent, workspace)
            {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must come after InitializeComponent because it uses the tree view, combo box and
            // toolbar items created there.
            OnConstruct();
            }

        /// <summary>
        /// Commands must exist before InitToolbar registers them, and the roots must exist before
        /// UpdateTreeViewCPs conforms into them; event handlers are attached last, so no combo box
        /// change during setup reaches comboBoxCPTs_SelectedIndexChanged.
        /// </summary>
        private void OnConstruct()
            {
            _cp_types = ConfigParamType.ALL;

            _node_characteristic = null;
            _node_perspective    = null;
            _node_other          = null;

            InitCommands();
            InitToolbar();
            InitContextMenu();
            
            // Root and child nodes use image keys resolved against this list.
            treeViewCPs.ImageList = H2Dyn.GetImageList(RefModel);

            _node_characteristic = TreeNodeGenerator.GetFrom("Merkmalsparameter", "characteristic", RefModel);
            _node_perspective    = TreeNodeGenerator.GetFrom("Perspektivenparameter", "perspective", RefModel);
            _node_other          = TreeNodeGenerator.GetFrom("Sonstige Konfigurationsparameter", "configparam", RefModel);

            // The type strings stored here are turned back into ConfigParamType values with
            // String2Type when a new parameter is created under a root.
            _node_characteristic.Tag = ConfigParamTypeUtil.Type2String(ConfigParamType.CHARACTERISTIC);
            _node_perspective.Tag    = ConfigParamTypeUtil.Type2String(ConfigParamType.PERSPECTIVE);
            _node_other.Tag          = ConfigParamTypeUtil.Type2String(ConfigParamType.OTHER);

            InitUI();
                        
            UpdateTreeViewCPs();

            // Runs after the first build, so the roots and every parameter present at that time
            // are expanded.
            treeViewCPs.ExpandAll();

            comboBoxCPTs.SelectedIndexChanged += new EventHandler(comboBoxCPTs_SelectedIndexChanged);
            treeViewCPs.Click                 += new EventHandler(treeViewCPs_Click);
            treeViewCPs.AfterSelect           += new TreeViewEventHandler(treeViewCPs_AfterSelect);
            treeViewCPs.AfterLabelEdit        += new NodeLabelEditEventHandler(treeViewCPs_AfterLabelEdit);
            treeViewCPs.ItemDrag              += new ItemDragEventHandler(treeViewCPs_ItemDrag);
            }

        /// <summary>
        /// Each command name is the key that InitToolbar, OnUpdateUI and MyContextMenu use to find
        /// it, so a name changed here must change in all of them.
        /// </summary>
        private void InitCommands()
            {
            #region Toolbar and menu commands

            CommandContainer.Add(new BaseUI.Menu.Command("new_cp",             new CommandHandler(cmdNewCP),              "Neuen Konfigurationsparameter anlegen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("new_characteristic", new CommandHandler(cmdNewCharacteristicCP), "Neuen Merkmalsparameter anlegen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("new_perspective",    new CommandHandler(cmdNewPerspectiveCP),   "Neuen Perspektivenparameter anlegen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("new_other",          new CommandHandler(cmdNewOtherCP),         "Neuen sonstigen Konfigurationsparameter anlegen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("delete_cp",          new CommandHandler(cmdDeleteCP),           "Konfigurationsparameter löschen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("rename_cp",          new CommandHandler(cmdRenameCP),           "Konfigurationsparameter umbenennen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("new_cpv",            new CommandHandler(cmdNewCPV),             "Neue Ausprägung anlegen"));            
            CommandContainer.Add(new BaseUI.Menu.Command("delete_cpv",         new CommandHandler(cmdDeleteCPV),          "Ausprägung löschen"));
            CommandContainer.Add(new BaseUI.Menu.Command("rename_cpv",         new CommandHandler(cmdRenameCPV),          "Ausprägung umbenennen"));            

            #endregion
            }

        /// <summary>
        /// Seven of the nine commands get a toolbar item; rename_cp and rename_cpv appear only in
        /// the context menu.
        /// </summary>
        private void InitToolbar()
            {
            #region Toolbar

            CommandContainer["new_cp"].Register(this.tiNewCP);
            CommandContainer["new_characteristic"].Register(this.tiNewCharacteristic);
            CommandContainer["new_perspective"].Register(this.tiNewPerspective);
            CommandContainer["new_other"].Register(this.tiNewOther);
            CommandContainer["delete_cp"].Register(this.tiDeleteCP);
            CommandContainer["new_cpv"].Register(this.tiNewCPV);
            CommandContainer["delete_cpv"].Register(this.tiDeleteCPV);

            #endregion
            }

        private void InitContextMenu()
            {
            // The menu attaches itself to the tree in its constructor, so the instance is not kept
            // in a field.
            new MyContextMenu(this, treeViewCPs);
            }

        /// <summary>
        /// Item order must match the index switch in comboBoxCPTs_SelectedIndexChanged: 0 all
        /// types, 1 characteristic, 2 perspective, 3 other.
        /// </summary>
        protected override void OnInitUI(object sender, EventArgs e)
            {
            comboBoxCPTs.Items.Clear();
            comboBoxCPTs.Items.Add("Alle Konfigurationsparameter");
            comboBoxCPTs.Items.Add("Nur Merkmalsparameter");
            comboBoxCPTs.Items.Add("Nur Perspektivenparameter");
            comboBoxCPTs.Items.Add("Nur Sonstige Konfigurationsparameter");
            // Index 0 maps to ConfigParamType.ALL, the same value OnConstruct sets, so the shown
            // filter and the field agree.
            comboBoxCPTs.SelectedIndex = 0;

            base.OnInitUI(sender, e);
            }

        /// <summary>
        /// Each type-specific "new" command is enabled only when the filter contains every bit of
        /// its type; new_cp is always enabled, and cmdNewCP itself returns when nothing is
        /// selected.
        /// </summary>
        protected override void OnUpdateUI(object sender, EventArgs e)
            {
            CommandContainer["new_cp"].Enabled             = true;
            CommandContainer["new_characteristic"].Enabled = (_cp_types & ConfigParamType.CHARACTERISTIC) == ConfigParamType.CHARACTERISTIC;
            CommandContainer["new_perspective"].Enabled    = (_cp_types & ConfigParamType.PERSPECTIVE) == ConfigParamType.PERSPECTIVE;
            CommandContainer["new_other"].Enabled          = (_cp_types & ConfigParamType.OTHER) == ConfigParamType.OTHER;

            // Delete and rename share one rule: the selected node must carry an existing
            // parameter.
            CommandContainer["delete_cp"].Enabled = CommandContainer["rename_cp"].Enabled = 
                treeViewCPs.SelectedNode != null 
                && treeViewCPs.SelectedNode.Tag is IConfigParam;

            // Allowed on a value as well, because cmdNewCPV then adds the new value beside it
            // under the value's parent node.
            CommandContainer["new_cpv"].Enabled = 
                treeViewCPs.SelectedNode != null 
                && (treeViewCPs.SelectedNode.Tag is IConfigParam || treeViewCPs.SelectedNode.Tag is IConfigParamValue);
            CommandContainer["delete_cpv"].Enabled = CommandContainer["rename_cpv"].Enabled = 
                treeViewCPs.SelectedNode != null 
                && treeViewCPs.SelectedNode.Tag is IConfigParamValue;

            base.OnUpdateUI(sender, e);
            }

        /// <summary>
        /// Model or parameter changes rebuild the whole tree; a value change regenerates only its
        /// own node; any other object is ignored.
        /// </summary>
        public override void NotifyOnChange(IObjectOfInterest ooi)
            {
            IRefModel       irefmodel  = ooi as IRefModel;
            IConfigParam    iconfigparam = ooi as IConfigParam;
            IConfigParamValue iconfigparamvalue = ooi as IConfigParamValue;

            if (irefmodel != null)
                {
                UpdateTreeViewCPs();
                return;
                }

            if (iconfigparam != null)
                {
                UpdateTreeViewCPs();
                return;
                }

            if (iconfigparamvalue != null)
                {
                // Searches the nodes now in the tree, so a value under a root hidden by the filter
                // is not found.
                TreeNode node_cpv = Utils.FindTreeNodeByTag(treeViewCPs.Nodes, iconfigparamvalue, true);
                // A hidden root is refreshed by the full rebuild when the filter shows it again.
                if (node_cpv != null)
                    UpdateTreeNodeCPV(node_cpv);
                return;
                }
            }

        /// <summary>
        /// Builds new child nodes for every parameter passing the filter under three scratch
        /// parents, then merges them into the kept roots and re-adds only the roots the filter
        /// allows.
        /// </summary>
        private void UpdateTreeViewCPs()
            {
            TreeNode tn_character = new TreeNode();
            TreeNode tn_perspect  = new TreeNode();
            TreeNode tn_other     = new TreeNode();

            foreach (IConfigParam cp in RefModel.ConfigParams)
                {
                // Merkmal oder Perspektive, je nach aktuellem Filter
                if ((_cp_types & cp.Type) != cp.Type)
                    { continue; }

                TreeNodeGenerator tn_gen = new ConfigParamTreeNodeGenerator(Workspace, cp);

                TreeNode tn = null;

                switch (cp.Type)
                    {
                    case ConfigParamType.CHARACTERISTIC:
                        tn = tn_character;
                        break;
                    case ConfigParamType.PERSPECTIVE:
                        tn = tn_perspect;
                        break;
                    case ConfigParamType.OTHER:
                        tn = tn_other;
                        break;
                    // Types other than the three known ones are dropped; continue here moves on to
                    // the next parameter in the foreach.
                    default:
                        continue;
                    }

                tn.Nodes.Add(tn_gen.Generate());
                }

            // PreConformation and PostConformation from the base class bracket every merge into
            // the tree view, here and in the single-node updates.
            PreConformation(treeViewCPs);

            // Detaches all roots so only those passing the filter are added back below; the roots
            // themselves are not discarded.
            treeViewCPs.Nodes.Clear();

            // All three roots are merged even when hidden; a hidden type's parameters were skipped
            // above, so its root is merged with an empty collection and filled again by the
            // rebuild that shows it.
            Utils.ConformTreeNodeCollection(tn_character.Nodes, _node_characteristic.Nodes, true, false);
            Utils.ConformTreeNodeCollection(tn_perspect.Nodes,  _node_perspective.Nodes, true, false);
            Utils.ConformTreeNodeCollection(tn_other.Nodes,     _node_other.Nodes, true, false);

            if ((_cp_types & ConfigParamType.CHARACTERISTIC) == ConfigParamType.CHARACTERISTIC)
                {
                treeViewCPs.Nodes.Add(_node_characteristic);
                }

            if ((_cp_types & ConfigParamType.PERSPECTIVE) == ConfigParamType.PERSPECTIVE)
                {
                treeViewCPs.Nodes.Add(_node_perspective);
                }

            if ((_cp_types & ConfigParamType.OTHER) == ConfigParamType.OTHER)
                {
                treeViewCPs.Nodes.Add(_node_other);
                }

            PostConformation(treeViewCPs);

            // Selection and node kinds may have changed, so command enable states are recomputed.
            UpdateUI();
            }

        /// <summary>
        /// Regenerates one parameter node from its Tag and merges the result into the existing
        /// node, passing true as the third argument where the value version passes false.
        /// </summary>
        private void UpdateTreeNodeCP(TreeNode node)
            {
            IConfigParam cp = node.Tag as IConfigParam;

            TreeNodeGenerator tn_gen = new ConfigParamTreeNodeGenerator(Workspace, cp);
            TreeNode tn = tn_gen.Generate();

            PreConformation(treeViewCPs);

            Utils.ConformTreeNode(tn, node, true, false);            

            PostConformation(treeViewCPs);

            UpdateUI();
            }

        /// <summary>
        /// Called from NotifyOnChange for a single value, so a value edit does not rebuild the
        /// whole tree.
        /// </summary>
        private void UpdateTreeNodeCPV(TreeNode node)
            {
            IConfigParamValue cpv = node.Tag as IConfigParamValue;

            TreeNodeGenerator tn_gen = new ConfigParamValueTreeNodeGenerator(Workspace, cpv);
            TreeNode tn = tn_gen.Generate();

            PreConformation(treeViewCPs);

            Utils.ConformTreeNode(tn, node, false, false);

            PostConformation(treeViewCPs);

            UpdateUI();
            }		

        /// <summary>
        /// Returns null for no node, no Tag, or a Tag of another kind, such as a root's type
        /// string.
        /// </summary>
        private IConfigParam CastToCP(TreeNode node)
            {
            if (node == null)
                return null;
            if (node.Tag == null)
                return null;
            return node.Tag as IConfigParam;
            }

        private IConfigParamValue CastToCPV(TreeNode node)
            {
            if (node == null)
                return null;
            if (node.Tag == null)
                return null;
            return node.Tag as IConfigParamValue;
            }

        /// <summary>
        /// Works with any selected node: it climbs to the root and takes that root's type string,
        /// so selecting a value under a perspective parameter still creates a perspective
        /// parameter.
        /// </summary>
        private void cmdNewCP()
            {
            if (IsEditing)
                return;

            TreeNode node = treeViewCPs.SelectedNode;
            if (node == null)
                return;            

            // Determine kind and type flag
            TreeNode up = node;
            while (up.Parent != null)
                {
                up = up.Parent;
                }

            string stype = up.Tag as string;
            if (stype == null)
                return;

            ConfigParamType type = ConfigParamTypeUtil.String2Type(stype);
            

            // The default name counts the root's children: with two parameters under the root the
            // node is named "Konfigurationsparameter3"; this prefix and image are used whatever
            // the type.
            node = TreeNodeGenerator.GetFrom(
                "Konfigurationsparameter" + (up.Nodes.Count+1).ToString(),
                "configparam", RefModel
                );

            up.Nodes.Add(node);
            // The string Tag marks the node as a new parameter awaiting its name;
            // treeViewCPs_AfterLabelEdit creates the model object from it.
            node.Tag = stype;

            BeginEdit(node);
            }

        /// <summary>
        /// Same flow as cmdNewCP with the type fixed: a characteristic root with three children
        /// gets "Merkmalsparameter4".
        /// </summary>
        private void cmdNewCharacteristicCP()
            {
            if (IsEditing)
                return;

            TreeNode node = TreeNodeGenerator.GetFrom(
                "Merkmalsparameter" + (_node_characteristic.Nodes.Count+1).ToString(),
                "characteristic", RefModel
                );

            _node_characteristic.Nodes.Add(node);
            node.Tag = ConfigParamTypeUtil.Type2String(ConfigParamType.CHARACTERISTIC);

            BeginEdit(node);
            }

        /// <summary>
        /// Same flow with the perspective root and type string.
        /// </summary>
        private void cmdNewPerspectiveCP()
            {
            if (IsEditing)
                return;

            TreeNode node = TreeNodeGenerator.GetFrom(
                "Perspektivenparameter" + (_node_perspective.Nodes.Count+1).ToString(),
                "perspective", RefModel
                );

            _node_perspective.Nodes.Add(node);
            node.Tag = ConfigParamTypeUtil.Type2String(ConfigParamType.PERSPECTIVE);

            BeginEdit(node);
            }

        /// <summary>
        /// Same flow with the root for other configuration parameters.
        /// </summary>
        private void cmdNewOtherCP()
            {
            if (IsEditing)
                return;

            TreeNode node = TreeNodeGenerator.GetFrom(
                "Konfigurationsparameter" + (_node_other.Nodes.Count+1).ToString(),
                "configparam", RefModel
                );

            _node_other.Nodes.Add(node);
            node.Tag = ConfigParamTypeUtil.Type2String(ConfigParamType.OTHER);

            BeginEdit(node);
            }

        /// <summary>
        /// Only asks the model to delete; the tree itself is changed by the rebuild in
        /// NotifyOnChange.
        /// </summary>
        private void cmdDeleteCP()
            {
            IConfigParam cp = CastToCP(treeViewCPs.SelectedNode);
            if (cp == null)
                return;

            RefModel.DeleteConfigParam(cp);
            }

        /// <summary>
        /// Only starts label editing; the new name is written back in treeViewCPs_AfterLabelEdit.
        /// </summary>
        private void cmdRenameCP()
            {
            if (IsEditing)
                return;

            TreeNode node = treeViewCPs.SelectedNode;
            if (CastToCP(node) == null)
                return;

            BeginEdit(node);
            }    
        
        /// <summary>
        /// With a value selected the new node goes under that value's parent node, so values are
        /// always added beside the selected one, under a parameter node.
        /// </summary>
        private void cmdNewCPV()
            {
            TreeNode node = treeViewCPs.SelectedNode;
            IConfigParam cp    = CastToCP(node);
            IConfigParamValue cpv = CastToCPV(node);
            if (cp == null && cpv == null)
                return;

            if (cp == null)
                {
                cp   = cpv.ConfigParam;
                node = node.Parent;
                }

            // Create temporary node
            TreeNode node_cpv = TreeNodeGenerator.GetFrom(
                "Ausprägung",
                "configparam", RefModel
                );

            // Add and activate label edit
            node.Nodes.Add(node_cpv);
            // The node gets no Tag here; treeViewCPs_AfterLabelEdit treats a node without a
            // parameter or value Tag as new and uses its parent's parameter to create the value.
            BeginEdit(node_cpv);
            }

        /// <summary>
        /// Like cmdDeleteCP, the node is removed by the rebuild after the model reports the change.
        /// </summary>
        private void cmdDeleteCPV()
            {
            IConfigParamValue cpv = CastToCPV(treeViewCPs.SelectedNode);
            if (cpv == null)
                return;

            RefModel.DeleteConfigParamValue(cpv);
            }

        /// <summary>
        /// Only existing value nodes can be renamed; the name is written in
        /// treeViewCPs_AfterLabelEdit.
        /// </summary>
        private void cmdRenameCPV()
            {
            if (IsEditing)
                return;

            TreeNode node = treeViewCPs.SelectedNode;
            if (CastToCPV(node) == null)
                return;

            BeginEdit(node);
            } 

        #region Event Handlers

        /// <summary>
        /// NONE is set first so an index outside 0 to 3, such as -1 with nothing selected, leaves a
        /// filter under which no root is shown.
        /// </summary>
        private void comboBoxCPTs_SelectedIndexChanged(object sender, EventArgs e)
            {
            _cp_types = ConfigParamType.NONE;

            switch (comboBoxCPTs.SelectedIndex)
                {
                case 0:
                    _cp_types = ConfigParamType.ALL;
                    break;
                case 1:
                    _cp_types = ConfigParamType.CHARACTERISTIC;
                    break;
                case 2:
                    _cp_types = ConfigParamType.PERSPECTIVE;
                    break;
                case 3:
                    _cp_types = ConfigParamType.OTHER;
                    break;
                default:
                    break;
                }

            // Any filter change rebuilds the tree from the model.
            UpdateTreeViewCPs();
            }

        /// <summary>
        /// Selects the node under the mouse, or clears the selection when the click misses every
        /// node, and shows a property wrapper for a parameter or value; roots and new nodes empty
        /// the property grid.
        /// </summary>
        private void treeViewCPs_Click(object sender, EventArgs e)
            {
            Point p = treeViewCPs.PointToClient(Control.MousePosition);
            TreeNode node = treeViewCPs.GetNodeAt(p.X, p.Y);
            treeViewCPs.SelectedNode = node;

            IConfigParam cp    = CastToCP(treeViewCPs.SelectedNode);
            IConfigParamValue cpv = CastToCPV(treeViewCPs.SelectedNode);
            if (cp != null)
                {
                PropertyGrid.SelectedObject = new ConfigParamPropertyWrapper(cp);
                }
            else
            if (cpv != null)
                {
                PropertyGrid.SelectedObject = new ConfigParamValuePropertyWrapper(cpv);
                }
            else
                {
                PropertyGrid.SelectedObject = null;
                }
            }

        /// <summary>
        /// Keeps command enable states in step with the selection, including selection changed by
        /// the context menu.
        /// </summary>
        private void treeViewCPs_AfterSelect(object sender, TreeViewEventArgs e)
            {
            UpdateUI();
            }

        /// <summary>
        /// Finishes every label edit: creates a new parameter or value, renames an existing one, or
        /// removes a new node whose name is empty.
        /// </summary>
        private void treeViewCPs_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
            {
            TreeNode node = e.Node;
            // Called first so the base editing state is ended on every return path below.
            EndEdit(node);

            IConfigParam cp    = node.Tag as IConfigParam;
            IConfigParamValue cpv = node.Tag as IConfigParamValue;
            bool new_cp     = cp == null && cpv == null;
            // e.Label is null when the text was left unchanged; for existing objects nothing is
            // then done, while a new node still gets created under its default name.
            bool new_label  = e.Label != null;

            if (!new_cp && !new_label)
                return;

            string label = node.Text;
            if (new_label)
                label = e.Label.Trim();

            // An empty name after trimming cancels the edit, which keeps an existing node's old
            // text; a new node is removed instead.
            e.CancelEdit = label == "";

            if (e.CancelEdit)
                {
                if (new_cp)
                    node.Remove();

                return;
                }


            if (new_cp)
                {
                // The key is the first up to three characters in upper case: "Farbe" gives "FAR",
                // "ab" gives "AB".
                string key = label.Substring(0, Math.Min(3, label.Length)).ToUpper();

                TreeNode node_parent = node.Parent;
                // A parameter parent means a new value; otherwise the parent is a root whose type
                // string selects the type of the new parameter.
                cp = node.Parent.Tag as IConfigParam;

                if (cp == null)
                    {
                    string tag = node_parent.Tag as string;
                    ConfigParamType type = ConfigParamTypeUtil.String2Type(tag);

                    RefModel.NewConfigParam(label, key, type);
                    }
                else
                    {
                    cp.NewConfigParamValue(label, key);
                    }

                return;
                }

            // Flush is called after each rename so the new name is written through the object.
            if (cp != null)
                {
                cp.Name = label;
                cp.Flush();

                return;
                }

            if (cpv != null)
                {
                cpv.Name = label;
                cpv.Flush();

                return;
                }
            }

        /// <summary>
        /// Hit-tests the mouse position instead of using e.Item and starts a link drag with the
        /// node's Tag as data, which for a root is its type string.
        /// </summary>
        private void treeViewCPs_ItemDrag(object sender, ItemDragEventArgs e)
            {
            Point p = treeViewCPs.PointToClient(Control.MousePosition);
            TreeNode node = treeViewCPs.GetNodeAt(p.X, p.Y);
            if (node == null)
                return;

            DoDragDrop(node.Tag, DragDropEffects.Link);
            }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
        // Designer components are released only on an explicit Dispose, not from finalization.
        if( disposing )
            {
            if(components != null)
                {
                components.Dispose();
                }
            }

        base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            this.groupBoxCPs = new System.Windows.Forms.GroupBox();
            this.comboBoxCPTs = new System.Windows.Forms.ComboBox();
            this.treeViewCPs = new System.Windows.Forms.TreeView();
            this.toolStripCPs = new System.Windows.Forms.ToolStrip();
            this.tiNewCP = new System.Windows.Forms.ToolStripSplitButton();
            this.tiNewCharacteristic = new System.Windows.Forms.ToolStripMenuItem();
            this.tiNewPerspective = new System.Windows.Forms.ToolStripMenuItem();
            this.tiNewOther = new System.Windows.Forms.ToolStripMenuItem();
            this.tiDeleteCP = new System.Windows.Forms.ToolStripButton();
            this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiNewCPV = new System.Windows.Forms.ToolStripButton();
            this.tiDeleteCPV = new System.Windows.Forms.ToolStripButton();
            this.groupBoxCPs.SuspendLayout();
            this.toolStripCPs.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCPs
            // 
            this.groupBoxCPs.Controls.Add(this.comboBoxCPTs);
            this.groupBoxCPs.Controls.Add(this.treeViewCPs);
            this.groupBoxCPs.Controls.Add(this.toolStripCPs);
            this.groupBoxCPs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCPs.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCPs.Name = "groupBoxCPs";
            this.groupBoxCPs.Size = new System.Drawing.Size(256, 256);
            this.groupBoxCPs.TabIndex = 0;
            this.groupBoxCPs.TabStop = false;
            this.groupBoxCPs.Text = "Konfigurationsparameter";
            // 
            // comboBoxCPTs
            // 
            this.comboBoxCPTs.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxCPTs.FormattingEnabled = true;
            this.comboBoxCPTs.Location = new System.Drawing.Point(3, 41);
            this.comboBoxCPTs.Name = "comboBoxCPTs";
            this.comboBoxCPTs.Size = new System.Drawing.Size(250, 21);
            this.comboBoxCPTs.TabIndex = 1;
            // 
            // treeViewCPs
            // 
            this.treeViewCPs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewCPs.Location = new System.Drawing.Point(3, 64);
            this.treeViewCPs.Name = "treeViewCPs";
            this.treeViewCPs.Size = new System.Drawing.Size(250, 189);
            this.treeViewCPs.TabIndex = 2;
            // 
            // toolStripCPs
            // 
            this.toolStripCPs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCPs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewCP,
            this.tiDeleteCP,
            this.tiSeparator1,
            this.tiNewCPV,
            this.tiDeleteCPV});
            this.toolStripCPs.Location = new System.Drawing.Point(3, 16);
            this.toolStripCPs.Name = "toolStripCPs";
            this.toolStripCPs.Size = new System.Drawing.Size(250, 25);
            this.toolStripCPs.TabIndex = 0;
            this.toolStripCPs.Text = "toolStripCPs";
            // 
            // tiNewCP
            // 
            this.tiNewCP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiNewCP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewCharacteristic,
            this.tiNewPerspective,
            this.tiNewOther});
            this.tiNewCP.Image = global::Configuration.Properties.Resources.configparams_new;
            this.tiNewCP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiNewCP.Name = "tiNewCP";
            this.tiNewCP.Size = new System.Drawing.Size(32, 22);
            this.tiNewCP.Text = "Neuen Konfigurationsparameter anlegen";
            // 
            // tiNewCharacteristic
            // 
            this.tiNewCharacteristic.Image = global::Configuration.Properties.Resources.characteristic_new;
            this.tiNewCharacteristic.Name = "tiNewCharacteristic";
            this.tiNewCharacteristic.Size = new System.Drawing.Size(328, 22);
            this.tiNewCharacteristic.Text = "Neuen Merkmalsparameter anlegen";
            // 
            // tiNewPerspective
            // 
            this.tiNewPerspective.Image = global::Configuration.Properties.Resources.perspective_new;
            this.tiNewPerspective.Name = "tiNewPerspective";
            this.tiNewPerspective.Size = new System.Drawing.Size(328, 22);
            this.tiNewPerspective.Text = "Neuen Perspektivenparameter anlegen";
            // 
            // tiNewOther
            // 
            this.tiNewOther.Image = global::Configuration.Properties.Resources.configparam_new;
            this.tiNewOther.Name = "tiNewOther";
            this.tiNewOther.Size = new System.Drawing.Size(328, 22);
            this.tiNewOther.Text = "Neuen sonstigen Konfigurationsparameter anlegen";
            // 
            // tiDeleteCP
            // 
            this.tiDeleteCP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiDeleteCP.Image = global::Configuration.Properties.Resources.configparams_delete;
            this.tiDeleteCP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDeleteCP.Name = "tiDeleteCP";
            this.tiDeleteCP.Size = new System.Drawing.Size(23, 22);
            this.tiDeleteCP.Text = "Konfigurationsparameter löschen";
            // 
            // tiSeparator1
            // 
            this.tiSeparator1.Name = "tiSeparator1";
            this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiNewCPV
            // 
            this.tiNewCPV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiNewCPV.Image = global::Configuration.Properties.Resources.configparam_new;
            this.tiNewCPV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiNewCPV.Name = "tiNewCPV";
            this.tiNewCPV.Size = new System.Drawing.Size(23, 22);
            this.tiNewCPV.Text = "Neue Ausprägung anlegen";
            // 
            // tiDeleteCPV
            // 
            this.tiDeleteCPV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiDeleteCPV.Image = global::Configuration.Properties.Resources.configparam_delete;
            this.tiDeleteCPV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDeleteCPV.Name = "tiDeleteCPV";
            this.tiDeleteCPV.Size = new System.Drawing.Size(23, 22);
            this.tiDeleteCPV.Text = "Ausprägung löschen";
            // 
            // ContentConfigParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxCPs);
            this.Name = "ContentConfigParams";
            this.groupBoxCPs.ResumeLayout(false);
            this.groupBoxCPs.PerformLayout();
            this.toolStripCPs.ResumeLayout(false);
            this.toolStripCPs.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        #region Subclasses

        /// <summary>
        /// Context menu for the tree: RearrangeMenuItems rebuilds its items from the node under the
        /// mouse using the owner's named commands.
        /// </summary>
        private sealed class MyContextMenu : PlugInFriendlyContextMenu
            {
            private ContentConfigParams _content;
            private TreeView            _tree_view;

            public MyContextMenu(ContentConfigParams owner, TreeView target) : base(owner)
                {
                _content   = owner;
                _tree_view = target;

                // Installs itself as the tree's menu, which is why InitContextMenu does not keep
                // the instance.
                target.ContextMenu = this;
                }

            public override void RearrangeMenuItems()
                {
                MenuItems.Clear();

                // Selecting the node under the mouse first makes the command handlers, which read
                // SelectedNode, act on that node, and raises AfterSelect so enable states fit it.
                _tree_view.SelectedNode = _tree_view.GetNodeAt(
                    _tree_view.PointToClient(Control.MousePosition)
                    );

                TreeNode node = _tree_view.SelectedNode;

                // On empty space it offers only the new_cp entry with the three type-specific
                // commands as sub-items.
                if (node == null)
                    {
                    MenuItem mi =
                    AddCommandItem(_content.CommandContainer["new_cp"]);
                    AddCommandItem(mi, _content.CommandContainer["new_characteristic"]);
                    AddCommandItem(mi, _content.CommandContainer["new_perspective"]);
                    AddCommandItem(mi, _content.CommandContainer["new_other"]);
                    return;                    
                    }

                IConfigParam          cp  = node.Tag as IConfigParam;
                IConfigParamValue     cpv = node.Tag as IConfigParamValue;
                string                tag = node.Tag as string;

                // A string Tag marks a root or a new parameter not yet named; only the "new"
                // command for its type is offered, as the default item.
                if (tag != null)
                    {
                    ConfigParamType type = ConfigParamTypeUtil.String2Type(tag);

                    switch (type)
                        {
                        case ConfigParamType.CHARACTERISTIC:
                            AddCommandItem(_content.CommandContainer["new_characteristic"]).DefaultItem = true;
                            break;

                        case ConfigParamType.PERSPECTIVE:
                            AddCommandItem(_content.CommandContainer["new_perspective"]).DefaultItem = true;
                            break;

                        case ConfigParamType.OTHER:
                            AddCommandItem(_content.CommandContainer["new_other"]).DefaultItem = true;
                            break;

                        default:
                            break;
                        }

                    return;
                    }

                // Existing parameter: rename is the default item, and delete is set apart by a
                // separator.
                if (cp != null)
                    {
                    AddCommandItem(_content.CommandContainer["rename_cp"]).DefaultItem = true;
                    AddCommandItem(_content.CommandContainer["new_cpv"]);
                    AddSeparator();
                    AddCommandItem(_content.CommandContainer["delete_cp"]);                    
                    return;
                    }

                // Existing value: rename is the default item; values cannot be added from here.
                if (cpv != null)
                    {
                    AddCommandItem(_content.CommandContainer["rename_cpv"]).DefaultItem = true;
                    AddSeparator();
                    AddCommandItem(_content.CommandContainer["delete_cpv"]);
                    return;
                    }
                }
            }

        #endregion
        }
}
