/*
 * Shows the reference model's value relations (exclusion and inclusion ontologies, each joining
 * two config param values) in a tree under two fixed root nodes, and lets the user create and
 * delete them. UpdateTreeViewCPVOs rebuilds the tree from RefModel.ConfigParamValueOntologies,
 * filtered by _cpvo_types and laid out according to _view. NotifyOnChange routes model
 * notifications to a full rebuild or a per-node refresh. A new relation takes two steps: a command
 * inserts red placeholder nodes tagged "<A>" and "<B>", then dragging values onto them fills a
 * placeholder or asks RefModel to create the relation. Root tags, placeholder tags and
 * model-object tags are how the handlers tell node kinds apart.
 */
namespace Configuration.ConfigParamEditor.Templates
{
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.GUI;
using BaseUI.Menu;
using Utils = BaseUI.GUI.Utils;
using Generation;
using Generation.TreeNodeGeneration;
using Session.AppData;
using Session.PlugIns;
using Configuration.ConfigParamEditor.Base;
using Configuration.ConfigParamEditor.PropertyWrappers;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;

using T = ContentConfigParamValueOntologies;

public partial class ContentConfigParamValueOntologies : ContentBase
{
  /// <summary>
  /// Context menu whose items are rebuilt on each opening from the node under the mouse, using the
  /// commands registered in InitCommands.
  /// </summary>
  private sealed class MyContextMenu : PlugInFriendlyContextMenu
  {
  	private T _content;
  	private TreeView _tree_view;

  	/// <summary>
  	/// Installs itself as the tree's ContextMenu, so the tree keeps it alive and InitContextMenu
  	/// need not store the reference.
  	/// </summary>
  	public MyContextMenu(T owner, TreeView target) : base(owner)
  	{
  		_content = owner;
  		_tree_view = target;
  		target.ContextMenu = this;
  	}

  	public override void RearrangeMenuItems()
  	{
  		MenuItems.Clear();

			// Selects the node under the cursor first, so that TryGetCPVO and the command
			// handlers, which read SelectedNode, act on the right-clicked node.
			_tree_view.SelectedNode = _tree_view.GetNodeAt(
				_tree_view.PointToClient(Control.MousePosition)
				);
  		TreeNode node = _tree_view.SelectedNode;

  		// Over empty space the menu offers new_ontology with the exclusion and inclusion commands
  		// as its subitems.
  		if(null == node)
  		{
  			MenuItem item = AddCommandItem(
  				_content.CommandContainer["new_ontology"]
  				);
  			AddCommandItem(
  				item,
  				_content.CommandContainer["new_exclusion"]
  				);
  			AddCommandItem(
  				item,
  				_content.CommandContainer["new_inclusion"]
  				);
  			return;
  		}

  		// Only root nodes and placeholders carry a string Tag, while value and relation nodes
  		// carry model objects, so a string Tag selects the "new" branch and otherwise delete is
  		// offered when a relation can be resolved.
  		string type_string = node.Tag as string;
  		IConfigParamValueOntology cpvo = _content.TryGetCPVO(node);
  		if(null != type_string)
  		{
  			ConfigParamValueOntologyType type;

  			type = ConfigParamValueOntologyTypeUtil.
  				String2Type(type_string);
  			// A root's type picks its matching "new" command as the default item; any other type
  			// adds nothing, leaving the menu empty.
  			switch(type)
  			{
  				case ConfigParamValueOntologyType.Exclusion:
  					AddCommandItem(
  						_content.CommandContainer["new_exclusion"]
  						).DefaultItem = true;
  					break;
  				case ConfigParamValueOntologyType.Inclusion:
  					AddCommandItem(
  						_content.CommandContainer["new_inclusion"]
  					).DefaultItem = true;
  					break;
  			}
  		}
  		else if(null != cpvo)
  		{
  			AddCommandItem(
  				_content.CommandContainer["delete_ontology"]
  				);
  		}
  	}
  } // MyContextMenu

  /// <summary>
  /// Runs InitializeComponent alone: no commands, root nodes or event handlers are set up.
  /// </summary>
  private ContentConfigParamValueOntologies()
  	: base(null, null)
  {
  	InitializeComponent();
  }

  public ContentConfigParamValueOntologies(ConfigParamEditorForm parent,
  	Workspace workspace) : base(parent, workspace)
  {
  	InitializeComponent();
  	OnConstruct();
  }

  /// <summary>
  /// Commands must exist before InitToolbar registers the toolbar items and the context menu looks
  /// them up. The two roots must be created and tagged before InitUI and UpdateTreeViewCPVOs add
  /// them to the tree and read their Tag.
  /// </summary>
  private void OnConstruct()
  {
  	_cpvo_types = ConfigParamValueOntologyType.Inclusion;
  	_node_exclusion = null;
  	_node_inclusion = null;
  	_view = View.Pairwise;

  	InitCommands();
  	InitToolbar();
  	InitContextMenu();

  	treeViewCPVOs.ImageList = H2Dyn.GetImageList(RefModel);
  	_node_exclusion = TreeNodeGenerator.
  		GetFrom("Ausschluss-Beziehungen", "exclusion", RefModel);
  	_node_inclusion = TreeNodeGenerator.
  		GetFrom("Bedingungs-Beziehungen", "inclusion", RefModel);
  	// The root Tag holds the type as a string. TryGetCPVO, TryGet and cmdNewOntology climb to the
  	// root and parse it back with String2Type to learn which kind of relation they are working on.
  	_node_exclusion.Tag = ConfigParamValueOntologyTypeUtil.
  		Type2String(ConfigParamValueOntologyType.Exclusion);
  	_node_inclusion.Tag = ConfigParamValueOntologyTypeUtil.
  		Type2String(ConfigParamValueOntologyType.Inclusion);

  	InitUI();
  	UpdateTreeViewCPVOs();
  	treeViewCPVOs.ExpandAll();

  	comboBoxCPVOTs.SelectedIndexChanged += new System.EventHandler(
  		comboBoxCPVOTs_SelectedIndexChanged);
  	treeViewCPVOs.Click += new EventHandler(treeViewCPVOs_Click);
  	treeViewCPVOs.AfterSelect += new TreeViewEventHandler(
  		treeViewCPVOs_AfterSelect);
  	treeViewCPVOs.ItemDrag += new ItemDragEventHandler(
  		treeViewCPVOs_ItemDrag);
  	treeViewCPVOs.DragOver += new DragEventHandler(
  		treeViewCPVOs_DragOver);
  	treeViewCPVOs.DragDrop += new DragEventHandler(
  		treeViewCPVOs_DragDrop);
  }

  /// <summary>
  /// The command names are the keys used by InitToolbar, MyContextMenu and OnUpdateUI; renaming one
  /// means changing every lookup.
  /// </summary>
  private void InitCommands()
  {
  	CommandContainer.Add(new Command(
  		"new_ontology",
  		new CommandHandler(this.cmdNewOntology),
  		"Neue Ontologie anlegen"
  		));
  	CommandContainer.Add(new Command(
  		"new_exclusion",
  		new CommandHandler(this.cmdNewExclusion),
  		"Neue Ausschluss-Beziehung anlegen"
  		));
  	CommandContainer.Add(new Command(
  		"new_inclusion",
  		new CommandHandler(this.cmdNewInclusion),
  		"Neue Bedingungs-Beziehung anlegen"
  		));
  	CommandContainer.Add(new Command(
  		"delete_ontology",
  		new CommandHandler(this.cmdDeleteOntology),
  		"Ontologie löschen"
  		));
  	CommandContainer.Add(new Command(
  		"view_pairwise",
  		new CommandHandler(this.cmdViewPairwise),
  		"Paarweise Ansicht"
  		));
  	CommandContainer.Add(new Command(
  		"view_value_wise",
  		new CommandHandler(this.cmdViewValueWise),
  		"Ausprägungsweise Ansicht"
  		));
  }

  private void InitToolbar()
  {
  	CommandContainer["new_ontology"].Register(tiNewOntology);
  	CommandContainer["new_exclusion"].Register(tiNewExclusion);
  	CommandContainer["new_inclusion"].Register(tiNewInclusion);
  	CommandContainer["delete_ontology"].Register(tiDeleteOntology);
  	CommandContainer["view_pairwise"].Register(tiViewPairwise);
  	CommandContainer["view_value_wise"].Register(tiViewValueWise);
  }

  /// <summary>
  /// The menu attaches itself to the tree in its constructor, so the local is not needed
  /// afterwards.
  /// </summary>
  private void InitContextMenu()
  {
  	MyContextMenu cm = new MyContextMenu(this, treeViewCPVOs);
  }

  /// <summary>
  /// The order of these entries is what comboBoxCPVOTs_SelectedIndexChanged switches on: index 0
  /// all, 1 exclusions, 2 inclusions.
  /// </summary>
  protected override void OnInitUI(object sender, EventArgs e)
  {
  	comboBoxCPVOTs.Items.Clear();
  	comboBoxCPVOTs.Items.Add("Alle Ontologien");
  	comboBoxCPVOTs.Items.Add("Nur Ausschluss-Beziehungen");
  	comboBoxCPVOTs.Items.Add("Nur Bedingungs-Beziehungen");
  	comboBoxCPVOTs.SelectedIndex = 0;

  	base.OnInitUI(sender, e);
  }

  protected override void OnUpdateUI(object sender, EventArgs e)
  {
  	CommandContainer["new_ontology"].Enabled = true;
  	CommandContainer["new_exclusion"].Enabled =
  		(0 == (int) ConfigParamValueOntologyType.Exclusion);
  	// Inclusion creation depends on the Inclusion bit being set in the current filter.
  	CommandContainer["new_inclusion"].Enabled =
  		(0 != ((int) (_cpvo_types & ConfigParamValueOntologyType.Inclusion)));
  	// Delete is enabled only when the selected node resolves to a relation through TryGetCPVO.
  	CommandContainer["delete_ontology"].Enabled =
  		(null != TryGetCPVO(treeViewCPVOs.SelectedNode));
  	CommandContainer["view_pairwise"].Enabled = true;
  	CommandContainer["view_value_wise"].Enabled = true;

  	base.OnUpdateUI(sender, e);
  }

  /// <summary>
  /// Dispatches on the runtime type of the changed object. A model or parameter change rebuilds the
  /// whole tree, a value change regenerates value nodes, and a relation change regenerates only the
  /// node tagged with that relation, if it is shown. Other objects are ignored.
  /// </summary>
  public override void NotifyOnChange(IObjectOfInterest ooi)
  {
  	Object obj;
  	IRefModel rm;
  	IConfigParam cp;
  	IConfigParamValue cpv;
  	IConfigParamValueOntology cpvo;

  	obj = ooi;
  	rm = obj as IRefModel;
  	cp = obj as IConfigParam;
  	cpv = obj as IConfigParamValue;
  	cpvo = obj as IConfigParamValueOntology;

  	if(null != rm)
  	{
  		UpdateTreeViewCPVOs();
  		return;
  	}
  	if(null != cp)
  	{
  		UpdateTreeViewCPVOs();
  		return;
  	}
  	if(null != cpv)
  	{
  		// Every node whose Tag is a value is regenerated, not just nodes for cpv, because the same
  		// value can appear under many relations.
  		Utils.TraverseFunction f = delegate(TreeNode x) {
				if(x.Tag is IConfigParamValue)
				{
					UpdateTreeNodeCPV(x);
				}
			};

  		Utils.TraversePreOrder(
  			treeViewCPVOs.Nodes,
  			f
  			);
  		return;
  	}
  	if(null != cpvo)
  	{
  		TreeNode node = Utils.FindTreeNodeByTag(
  				treeViewCPVOs.Nodes,
  				cpvo,
  				true
  				);
  		if(null != node)
  		{
  			UpdateTreeNodeCPVO(node);
  		}
  		return;
  	}
  }

  /// <summary>
  /// Builds the nodes under two detached scratch roots, then conforms them into the persistent
  /// roots _node_exclusion and _node_inclusion, so those root objects and their tags stay the same
  /// across rebuilds.
  /// </summary>
  private void UpdateTreeViewCPVOs()
  {
  	TreeNode node_exclusions = new TreeNode();
  	TreeNode node_inclusions = new TreeNode();

  	foreach(IConfigParamValueOntology cpvo in RefModel.ConfigParamValueOntologies)
  	{
  		TreeNodeGenerator ctg;
  		TreeNode node_cpv0;

  		// Bitwise filter: a relation is kept only if every bit of its type is also set in
  		// _cpvo_types.
  		if(cpvo.Type != (_cpvo_types & cpvo.Type))
  		{
  			continue;
  		}

  		TreeNode node_type = null;
  		switch(cpvo.Type)
  		{
  			case ConfigParamValueOntologyType.Exclusion:
  				node_type = node_exclusions;
  				break;
  			case ConfigParamValueOntologyType.Inclusion:
  				node_type = node_inclusions;
  				break;
  			default:
  				continue;
  		}

  		ctg = new ConfigParamValueTreeNodeGenerator(Workspace,
  			cpvo.ConfigParamValue2);
  		TreeNode node_cpv2 = ctg.Generate();
				
  		node_cpv0 = null;
  		// In the value-wise view, relations sharing a first value share one node. For example,
  		// relations (a,b) and (a,c) give a single node a with children b and c, while the pairwise
  		// view gives two relation nodes.
  		if(View.ValueWise == _view)
  		{
  			node_cpv0 = Utils.FindTreeNodeByTag(node_type.Nodes,
  				cpvo.ConfigParamValue1, false);
  		}
  		// A new first-value node is generated in pairwise mode or when no node for this value
  		// exists yet under the type's scratch root.
  		if(null == node_cpv0)
  		{
  			ctg = new ConfigParamValueTreeNodeGenerator(Workspace,
  				cpvo.ConfigParamValue1);
  			node_cpv0 = ctg.Generate();
  		}

  		switch(_view)
  		{
  			case View.Pairwise:
  				ctg = new ConfigParamValueOntologyTreeNodeGenerator(
  					Workspace, cpvo);
  				// The generated relation node holds its two values already.
  				TreeNode node_cpvo = ctg.Generate();
  				node_type.Nodes.Add(node_cpvo);
  				break;
  			case View.ValueWise:
  				node_cpv0.Nodes.Add(node_cpv2);
  				// A reused first-value node is already attached, so adding it again is avoided.
  				if(!node_type.Nodes.Contains(node_cpv0))
  				{
  					node_type.Nodes.Add(node_cpv0);
  				}
  				break;
  		}
  	}

  	// The tree is cleared and the roots re-added on every rebuild. The exclusion root is always
  	// shown, while the inclusion root appears only when the filter contains the Inclusion bit.
  	PreConformation(treeViewCPVOs);
  	treeViewCPVOs.Nodes.Clear();
  	Utils.ConformTreeNodeCollection(
  		node_exclusions.Nodes, _node_exclusion.Nodes,
  		true, false
  		);
  	Utils.ConformTreeNodeCollection(
  		node_inclusions.Nodes, _node_inclusion.Nodes,
  		true, false
  		);
  	treeViewCPVOs.Nodes.Add(_node_exclusion);
  	if(0 != (_cpvo_types & ConfigParamValueOntologyType.Inclusion))
  	{
  		treeViewCPVOs.Nodes.Add(_node_inclusion);
  	}
  	PostConformation(treeViewCPVOs);
  	UpdateUI();
  }

  /// <summary>
  /// Regenerates a fresh node for the value and conforms it into the existing node in place,
  /// leaving the node's position in the tree unchanged.
  /// </summary>
  private void UpdateTreeNodeCPV(TreeNode node)
  {
  	IConfigParamValue cpv;

  	cpv = node.Tag as IConfigParamValue;
  	TreeNodeGenerator g;

  	g = new ConfigParamValueTreeNodeGenerator(
  		Workspace, cpv);
  	TreeNode node2 = g.Generate();

  	PreConformation(treeViewCPVOs);
  	Utils.ConformTreeNode(node2, node, false, false);
  	PostConformation(treeViewCPVOs);
  	UpdateUI();
  }

  /// <summary>
  /// Same in-place regeneration as UpdateTreeNodeCPV, for a relation node.
  /// </summary>
  private void UpdateTreeNodeCPVO(TreeNode node)
  {
  	IConfigParamValueOntology cpvo;

  	cpvo = node.Tag as IConfigParamValueOntology;
  	TreeNodeGenerator g;

  	g = new ConfigParamValueOntologyTreeNodeGenerator(
  		Workspace, cpvo);
  	TreeNode node2 = g.Generate();

  	PreConformation(treeViewCPVOs);
  	Utils.ConformTreeNode(node2, node, false, false);
  	PostConformation(treeViewCPVOs);
  	UpdateUI();
  }

  private IConfigParamValue CastToCPV(TreeNode node)
  {
  	if(null == node)
  	{
  		return null;
  	}
  	if(null == node.Tag)
  	{
  		return null;
  	}
  	return node.Tag as IConfigParamValue;
  }

  private IConfigParamValueOntology CastToCPVO(TreeNode node)
  {
  	if(null == node)
  	{
  		return null;
  	}
  	if(null == node.Tag)
  	{
  		return null;
  	}
  	return node.Tag as IConfigParamValueOntology;
  }

  /// <summary>
  /// Resolves the relation a node stands for. A relation node returns its own Tag. A value node
  /// whose parent is also a value is looked up in RefModel by the parent value, the node's value
  /// and the root's type. For example, in the value-wise view, b under a under the exclusion root
  /// yields the exclusion relation (a,b). Other nodes give null.
  /// </summary>
  private IConfigParamValueOntology TryGetCPVO(TreeNode node)
  {
  	if(null == node)
  	{
  		return null;
  	}

  	IConfigParamValue cpvA = CastToCPV(node.Parent);
  	IConfigParamValue cpvB = CastToCPV(node);
  	IConfigParamValueOntology cpvo = CastToCPVO(node);

  	if(null == cpvo && null == cpvA && null == cpvB)
  	{
  		return null;
  	}

  	TreeNode node_root = node;
  	while(null != node_root.Parent)
  	{
  		node_root = node_root.Parent;
  	}

  	if(null == cpvo && null != cpvA && null != cpvB)
  	{
  		ConfigParamValueOntologyType type;
  		type = ConfigParamValueOntologyTypeUtil.
  			String2Type(node_root.Tag as string);
  		cpvo = RefModel.FindConfigParamValueOntology(cpvA, cpvB, type);
  	}

  	return cpvo;
  }

  /// <summary>
  /// Reads only the first format offered by the drag data; the result is true only when that object
  /// is a value.
  /// </summary>
  private bool TryGet(IDataObject data, out IConfigParamValue cpv)
  {
  	cpv = data.GetData(data.GetFormats()[0])
  		as IConfigParamValue;

  	return (null != cpv);
  }

  /// <summary>
  /// Finds the node under the mouse and the relation type from its root's Tag. It fails over empty
  /// space or when the root's Tag is not a string.
  /// </summary>
  private bool TryGet(out TreeNode node, out ConfigParamValueOntologyType type)
  {
  	node = null;
  	type = ConfigParamValueOntologyType.Exclusion;
  	node = treeViewCPVOs.GetNodeAt(
  		treeViewCPVOs.PointToClient(Control.MousePosition)
  		);
  	if(null == node)
  	{
  		return false;
  	}

  	TreeNode node_root = node;
  	while(null != node_root.Parent)
  	{
  		node_root = node_root.Parent;
  	}
  	string s = node_root.Tag as string;
  	if(null == s)
  	{
  		return false;
  	}
  	type = ConfigParamValueOntologyTypeUtil.
  		String2Type(s);

  	return true;
  }

  /// <summary>
  /// The node under the mouse must hold a value. If its parent holds one too, as a child in the
  /// value-wise view does, the parent's value is returned instead. So for b under a, cpv is a, the
  /// first value of the pair.
  /// </summary>
  private bool TryGet(out TreeNode node, out IConfigParamValue cpv)
  {
  	node = null;
  	cpv = null;
  	node = treeViewCPVOs.GetNodeAt(
  		treeViewCPVOs.PointToClient(Control.MousePosition)
  		);
  	if(null == node)
  	{
  		return false;
  	}
  	cpv = node.Tag as IConfigParamValue;
  	if(null == cpv)
  	{
  		return false;
  	}
  	if(null != node.Parent)
  	{
  		if(node.Parent.Tag is IConfigParamValue)
  		{
  			cpv = node.Parent.Tag as IConfigParamValue;
  		}
  	}

  	return true;
  }

  /// <summary>
  /// Handles drops on placeholders. For "&lt;A&gt;", the other end is its "&lt;B&gt;" sibling
  /// (pairwise) or first child (value-wise). For "&lt;B&gt;", the other end is the "&lt;A&gt;"
  /// sibling or the parent. cpv is the other end's Tag, which is null while that end is still a
  /// placeholder; the indexing relies on the layout built by PrepareNewOntology.
  /// </summary>
  private bool TryGet(out TreeNode node,
  	out TreeNode nodeA, out TreeNode nodeB,
  	out IConfigParamValue cpv)
  {
  	node = null;
  	nodeA = null;
  	nodeB = null;
  	cpv = null;
  	node = treeViewCPVOs.GetNodeAt(
  		treeViewCPVOs.PointToClient(Control.MousePosition)
  		);
  	if(null == node)
  	{
  		return false;
  	}

  	string s = node.Tag as string;
  	if(null == s)
  	{
  		return false;
  	}

  	TreeNode n = null;
  	if("<A>" == s)
  	{
  		nodeA = node;
  		TreeNode n2 = (View.Pairwise == _view)?
  			node.Parent.Nodes[1]
  			:node.Nodes[0];
  		n = n2;
  		nodeB = n2;
  	}
  	else if("<B>" == s)
  	{
  		TreeNode n1 = (View.Pairwise == _view)?
  			node.Parent.Nodes[0]
  			:node.Parent;
  		n = n1;
  		nodeA = n1;
  		nodeB = node;
  	}
  	else
  	{
  		return false;
  	}
  	cpv = n.Tag as IConfigParamValue;

  	return true;
  }

  /// <summary>
  /// Adds red placeholders under the root: a relation node with "&lt;A&gt;" and "&lt;B&gt;"
  /// children in the pairwise view, or an "&lt;A&gt;" node with a "&lt;B&gt;" child in the
  /// value-wise view. These string tags are what the four-output TryGet recognises.
  /// </summary>
  private void PrepareNewOntology(TreeNode root,
  	ConfigParamValueOntologyType type)
  {
  	TreeNode node;

  	switch(_view)
  	{
  		case View.Pairwise:
  			node = new TreeNode("<Neue Ontologie>");
  			node.ForeColor = Color.Red;
  			node.Nodes.Add("<A>").ForeColor = Color.Red;
  			node.Nodes.Add("<B>").ForeColor = Color.Red;
  			node.Nodes[0].Tag = "<A>";
  			node.Nodes[1].Tag = "<B>";
  			root.Nodes.Add(node);
  			break;
  		case View.ValueWise:
  			node = new TreeNode("<A>");
  			node.ForeColor = Color.Red;
  			node.Nodes.Add("<B>").ForeColor = Color.Red;
  			node.Tag = "<A>";
  			node.Nodes[0].Tag = "<B>";
  			root.Nodes.Add(node);
  			break;
  		default:
  			return;
  	}
  	node.ExpandAll();
  	node.EnsureVisible();

  	return;
  }

  /// <summary>
  /// The type comes from the root above the selected node, so the command works from any node under
  /// a root. Nothing happens when no node is selected.
  /// </summary>
  private void cmdNewOntology()
  {
  	if(IsEditing)
  	{
  		return;
  	}

  	TreeNode node = treeViewCPVOs.SelectedNode;
  	if(null == node)
  	{
  		return;
  	}
  	TreeNode root = node;
  	while(null != root.Parent)
  	{
  		root = root.Parent;
  	}

  	string s = root.Tag as string;
  	if(null == s)
  	{
  		return;
  	}

  	ConfigParamValueOntologyType type;
  	type = ConfigParamValueOntologyTypeUtil.String2Type(s);
  	PrepareNewOntology(root, type);
  }

  private void cmdNewExclusion()
  {
  	if(IsEditing)
  	{
  		return;
  	}

  	PrepareNewOntology(_node_exclusion, ConfigParamValueOntologyType.Exclusion);
  }

  private void cmdNewInclusion()
  {
  	if(IsEditing)
  	{
  		return;
  	}

  	PrepareNewOntology(_node_inclusion, ConfigParamValueOntologyType.Inclusion);
  }

  private void cmdDeleteOntology()
  {
  	IConfigParamValueOntology cpvo;

  	cpvo = TryGetCPVO(treeViewCPVOs.SelectedNode);
  	if(null == cpvo)
  	{
  		return;
  	}

  	// Only the model is changed here; this method does not touch the tree itself.
  	RefModel.DeleteConfigParamValueOntology(cpvo);
  }

  private void cmdViewPairwise()
  {
  	_view = View.Pairwise;

  	UpdateTreeViewCPVOs();
  }

  private void cmdViewValueWise()
  {
  	_view = View.ValueWise;

  	UpdateTreeViewCPVOs();
  }

  private void comboBoxCPVOTs_SelectedIndexChanged(object sender, EventArgs e)
  {
  	// This default covers indexes outside 0 to 2, such as -1 when the selection is cleared.
  	_cpvo_types = ConfigParamValueOntologyType.Exclusion;
  	switch(comboBoxCPVOTs.SelectedIndex)
  	{
  		case 0:
  			_cpvo_types = ConfigParamValueOntologyType.Inclusion;
  			break;
  		case 1:
  			_cpvo_types = ConfigParamValueOntologyType.Exclusion;
  			break;
  		case 2:
  			_cpvo_types = ConfigParamValueOntologyType.Inclusion;
  			break;
  	}

  	UpdateTreeViewCPVOs();
  }

  private void treeViewCPVOs_Click(object sender, EventArgs e)
  {
  	// Selects the node under the mouse explicitly, then shows a property wrapper for its value or
  	// relation. A value Tag is checked first, and any other node clears the grid.
  	Point point = treeViewCPVOs.PointToClient(Control.MousePosition);
  	TreeNode node = treeViewCPVOs.GetNodeAt(point.X, point.Y);
  	treeViewCPVOs.SelectedNode = node;

  	IConfigParamValue cpv = CastToCPV(treeViewCPVOs.SelectedNode);
  	IConfigParamValueOntology cpvo = CastToCPVO(treeViewCPVOs.SelectedNode);

  	if(null != cpv)
  	{
  		PropertyGrid.SelectedObject = new ConfigParamValuePropertyWrapper(cpv);
  	}
  	else if(null != cpvo)
  	{
  		PropertyGrid.SelectedObject = new ConfigParamValueOntologyPropertyWrapper(cpvo);
  	}
  	else
  	{
  		PropertyGrid.SelectedObject = null;
  	}
  }

  private void treeViewCPVOs_AfterSelect(object sender,
  	TreeViewEventArgs e)
  {
  	UpdateUI();
  }

  private void treeViewCPVOs_ItemDrag(object sender, ItemDragEventArgs e)
  {
    Point point = treeViewCPVOs.PointToClient(Control.MousePosition);
  	TreeNode node = treeViewCPVOs.GetNodeAt(point.X, point.Y);
  	if(null == node)
  	{
  		return;
  	}
  	
    // The node's Tag itself is the drag payload. It may be a value, a relation or a string, but
    // drop handling accepts only values.
    DoDragDrop(node.Tag, DragDropEffects.Link);
  }

  private void treeViewCPVOs_DragOver(object sender, DragEventArgs e)
  {
  	// The Link effect is allowed only when the target lies under a typed root, is a value node or
  	// a placeholder, and the dragged data is a value.
  	e.Effect = DragDropEffects.None;

  	IConfigParamValue cpvA = null;
  	IConfigParamValue cpvB = null;
  	ConfigParamValueOntologyType type;
   	IConfigParamValue s = null;
  	IConfigParamValue t = null;
  	TreeNode node;
  	if(!TryGet(out node, out type))
  	{
  		return;
  	}

  	TreeNode nodeA = null;
  	TreeNode nodeB = null;
  	bool src_pair_wise;
  	if(TryGet(out node, out cpvB))
  	{
  		src_pair_wise = false;
  	}
  	else if(TryGet(out node, out nodeA, out nodeB, out cpvB))
  	{
  	  // Dropped on a value node or on "<A>", the existing value becomes s and the dragged one t.
  	  // Dropped on "<B>", the dragged value becomes s and the "<A>" value t.
  	  src_pair_wise = !(node == nodeA);
  	}
  	else
  	{
  		return;
  	}

  	bool check = false;
  	check |= TryGet(e.Data, out cpvA);
  	if(check)
  	{
  		s = (src_pair_wise)?cpvA:cpvB;
  		t = (src_pair_wise)?cpvB:cpvA;
  		// If the other end is still a placeholder, only the placeholder structure is required.
  		// Otherwise RefModel decides whether the pair may become a relation of this type.
  		if(null == cpvB)
  		{
  			check &= ((null != nodeA) && (null != nodeB));
  		}
  		else
  		{
  			check &= RefModel.
  				NewConfigParamValueOntologyPossible(
  				s, t, type
  				);
  		}
  	}

  	if(check)
  	{
  		e.Effect = DragDropEffects.Link;
  	}
  }

  /// <summary>
  /// Repeats the target resolution of DragOver. A first drop into a new pair fills the placeholder;
  /// a drop that completes a pair asks RefModel for the relation.
  /// </summary>
  private void treeViewCPVOs_DragDrop(object sender, DragEventArgs e)
  {
  	if(DragDropEffects.Link != e.Effect)
  	{
  		return;
  	}

  	IConfigParamValue cpv0 = null;
  	IConfigParamValue cpvB = null;
  	ConfigParamValueOntologyType type;
   	IConfigParamValue s = null;
  	IConfigParamValue t = null;
  	TreeNode node;
  	if(!TryGet(out node, out type))
  	{
  		return;
  	}

  	TreeNode node0 = null;
  	TreeNode nodeB = null;
  	bool src_pair_wise;
  	if(TryGet(out node, out cpvB))
  	{
  		src_pair_wise = false;
  	}
  	else if(TryGet(out node, out node0, out nodeB, out cpvB))
  	{
  		src_pair_wise = !(node == node0);
  	}
  	else
  	{
  		return;
  	}

  	bool check = false;
  	check |= TryGet(e.Data, out cpv0);
  	if(check)
  	{
  		s = (src_pair_wise)?cpv0:cpvB;
  		t = (src_pair_wise)?cpvB:cpv0;
  		if(null == cpvB)
  		{
  			// The placeholder is turned into a value node in place: its Tag becomes the value, so
  			// later drags treat it as a value node, while staying red as part of an unfinished
  			// pair.
  			TreeNodeGenerator g = new ConfigParamValueTreeNodeGenerator(
  				Workspace, cpv0);
  			Utils.ConformTreeNode(g.Generate(), node, false, false);
  			node.ForeColor = Color.Red;
  			node.Tag = cpv0;
  		}
  		else
  		{
  			// check stays true only when RefModel returns a new relation.
  			check &= (null != RefModel.NewConfigParamValueOntology(
  				s, t, type
  				));
  		}
  	}

  	if(check)
  	{
  		// Reuses the click handler so the property grid shows the dropped-on node; that handler
  		// selects the node under the mouse, which is this target.
  		treeViewCPVOs.SelectedNode = node;
  		treeViewCPVOs_Click(this, new System.EventArgs());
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

  private void InitializeComponent()
  {
  	System.ComponentModel.ComponentResourceManager resources =
  		new System.ComponentModel.ComponentResourceManager(typeof(ContentConfigParamValueOntologies));
  	this.groupBoxCPVOs = new System.Windows.Forms.GroupBox();
  	this.treeViewCPVOs = new System.Windows.Forms.TreeView();
  	this.comboBoxCPVOTs = new System.Windows.Forms.ComboBox();
  	this.toolStripCPVOs = new System.Windows.Forms.ToolStrip();
  	this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
  	this.tiNewOntology = new System.Windows.Forms.ToolStripSplitButton();
  	this.tiNewExclusion = new System.Windows.Forms.ToolStripMenuItem();
  	this.tiNewInclusion = new System.Windows.Forms.ToolStripMenuItem();
  	this.tiDeleteOntology = new System.Windows.Forms.ToolStripButton();
  	this.tiView = new System.Windows.Forms.ToolStripSplitButton();
  	this.tiViewPairwise = new System.Windows.Forms.ToolStripMenuItem();
  	this.tiViewValueWise = new System.Windows.Forms.ToolStripMenuItem();
  	this.groupBoxCPVOs.SuspendLayout();
  	this.toolStripCPVOs.SuspendLayout();
  	this.SuspendLayout();
  	// 
  	// groupBoxCPVOs
  	// 
  	this.groupBoxCPVOs.Controls.Add(this.treeViewCPVOs);
  	this.groupBoxCPVOs.Controls.Add(this.comboBoxCPVOTs);
  	this.groupBoxCPVOs.Controls.Add(this.toolStripCPVOs);
  	this.groupBoxCPVOs.Dock = System.Windows.Forms.DockStyle.Fill;
  	this.groupBoxCPVOs.Location = new System.Drawing.Point(0, 0);
  	this.groupBoxCPVOs.Name = "groupBoxCPVOs";
  	this.groupBoxCPVOs.Size = new System.Drawing.Size(256, 256);
  	this.groupBoxCPVOs.TabIndex = 0;
  	this.groupBoxCPVOs.TabStop = false;
  	this.groupBoxCPVOs.Text = "Ontologien";
  	// 
  	// treeViewCPVOs
  	// 
  	this.treeViewCPVOs.AllowDrop = true;
  	this.treeViewCPVOs.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
  					| System.Windows.Forms.AnchorStyles.Left)
  					| System.Windows.Forms.AnchorStyles.Right)));
  	this.treeViewCPVOs.Location = new System.Drawing.Point(3, 64);
  	this.treeViewCPVOs.Name = "treeViewCPVOs";
  	this.treeViewCPVOs.Size = new System.Drawing.Size(250, 189);
  	this.treeViewCPVOs.TabIndex = 2;
  	// 
  	// comboBoxCPVOTs
  	// 
  	this.comboBoxCPVOTs.Dock = System.Windows.Forms.DockStyle.Top;
  	this.comboBoxCPVOTs.FormattingEnabled = true;
  	this.comboBoxCPVOTs.Location = new System.Drawing.Point(3, 41);
  	this.comboBoxCPVOTs.Name = "comboBoxCPVOTs";
  	this.comboBoxCPVOTs.Size = new System.Drawing.Size(250, 21);
  	this.comboBoxCPVOTs.TabIndex = 1;
  	// 
  	// toolStripCPVOs
  	// 
  	this.toolStripCPVOs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
  	this.toolStripCPVOs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewOntology,
            this.tiDeleteOntology,
            this.tiSeparator1,
            this.tiView});
  	this.toolStripCPVOs.Location = new System.Drawing.Point(3, 16);
  	this.toolStripCPVOs.Name = "toolStripCPVOs";
  	this.toolStripCPVOs.Size = new System.Drawing.Size(250, 25);
  	this.toolStripCPVOs.TabIndex = 0;
  	this.toolStripCPVOs.Text = "toolStripCPVOs";
  	// 
  	// tiSeparator1
  	// 
  	this.tiSeparator1.Name = "tiSeparator1";
  	this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
  	// 
  	// tiNewOntology
  	// 
  	this.tiNewOntology.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
  	this.tiNewOntology.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewExclusion,
            this.tiNewInclusion});
  	this.tiNewOntology.Image = global::Configuration.Properties.Resources.ontology_new;
  	this.tiNewOntology.ImageTransparentColor = System.Drawing.Color.Magenta;
  	this.tiNewOntology.Name = "tiNewOntology";
  	this.tiNewOntology.Size = new System.Drawing.Size(32, 22);
  	this.tiNewOntology.Text = "Neue Ontology anlegen";
  	// 
  	// tiNewExclusion
  	// 
  	this.tiNewExclusion.Image = global::Configuration.Properties.Resources.exclusion_new;
  	this.tiNewExclusion.Name = "tiNewExclusion";
  	this.tiNewExclusion.Size = new System.Drawing.Size(262, 22);
  	this.tiNewExclusion.Text = "Neue Ausschluss-Beziehung anlegen";
  	// 
  	// tiNewInclusion
  	// 
  	this.tiNewInclusion.Image = global::Configuration.Properties.Resources.inclusion_new;
  	this.tiNewInclusion.Name = "tiNewInclusion";
  	this.tiNewInclusion.Size = new System.Drawing.Size(262, 22);
  	this.tiNewInclusion.Text = "Neue Bedingungs-Beziehung anlegen";
  	// 
  	// tiDeleteOntology
  	// 
  	this.tiDeleteOntology.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
  	this.tiDeleteOntology.Image = global::Configuration.Properties.Resources.ontology_delete;
  	this.tiDeleteOntology.ImageTransparentColor = System.Drawing.Color.Magenta;
  	this.tiDeleteOntology.Name = "tiDeleteOntology";
  	this.tiDeleteOntology.Size = new System.Drawing.Size(23, 22);
  	this.tiDeleteOntology.Text = "Ontology löschen";
  	// 
  	// tiView
  	// 
  	this.tiView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
  	this.tiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiViewPairwise,
            this.tiViewValueWise});
  	this.tiView.Image = ((System.Drawing.Image)(resources.GetObject("tiView.Image")));
  	this.tiView.ImageTransparentColor = System.Drawing.Color.Magenta;
  	this.tiView.Name = "tiView";
  	this.tiView.Size = new System.Drawing.Size(32, 22);
  	this.tiView.Text = "Ansicht";
  	// 
  	// tiViewPairwise
  	// 
  	this.tiViewPairwise.Name = "tiViewPairwise";
  	this.tiViewPairwise.Size = new System.Drawing.Size(175, 22);
  	this.tiViewPairwise.Text = "Paarweise";
  	// 
  	// tiViewValueWise
  	// 
  	this.tiViewValueWise.Name = "tiViewValueWise";
  	this.tiViewValueWise.Size = new System.Drawing.Size(175, 22);
  	this.tiViewValueWise.Text = "Ausprägungsweise";
  	// 
  	// ContentConfigParamValueOntologies
  	// 
  	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
  	this.Controls.Add(this.groupBoxCPVOs);
  	this.Name = "ContentConfigParamValueOntologies";
  	this.groupBoxCPVOs.ResumeLayout(false);
  	this.groupBoxCPVOs.PerformLayout();
  	this.toolStripCPVOs.ResumeLayout(false);
  	this.toolStripCPVOs.PerformLayout();
  	this.ResumeLayout(false);

  }

}}
