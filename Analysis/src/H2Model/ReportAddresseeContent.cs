/*
 * Shows two trees side by side for the parent form's model. The left tree lists each definition
 * returned by FindReports, with the occurrences FindAddresseeObjects returns for it as children.
 * The right tree shows the same links inverted: each definition of those occurrences, with the
 * defining occurrences of the reports that reach it as children. UpdateAnalysis first fills the
 * two dictionaries, deriving the second entirely from the first, and then rebuilds both trees from
 * them. Both trees sort their nodes by text through TreeNodeSorter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using RemoteObjects.ObjectTree.Model;
using Generation;
using Analysis.H2Model.BaseClasses;


namespace Analysis.H2Model
{
internal class ReportAddresseeContent : BaseContent
{

  /// <summary>
  /// Der Komparator für die Sortierung innerhalb der TreeView.
  /// </summary>
  public class TreeNodeSorter : IComparer 
  {

    /// <summary>
    /// Orders nodes by Text with string.CompareTo, so the order follows the current culture; if
    /// either argument is not a TreeNode, the pair counts as equal and 0 is returned.
    /// </summary>
    public int Compare(Object x, Object y) 
    {

      TreeNode node_x = x as TreeNode;
      TreeNode node_y = y as TreeNode;

      if ((node_x == null) || (node_y == null))
      {
        return 0;
      }

      return node_x.Text.CompareTo(node_y.Text);
    }

  }


  private System.ComponentModel.IContainer components;
  private SplitContainer splitContainer;
  private TreeView treeViewReports;
  private TreeView treeViewAddressees;

  /// <summary>
  /// Keys are the definitions from FindReports, each mapped to the occurrences FindAddresseeObjects
  /// returned for it; the second dictionary is its inverse, keyed by those occurrences'
  /// definitions.
  /// </summary>
  private Dictionary<IObjectDefinition,  // Ziel-Objekt
    List<IObjectOccurrence>> _addressees_of_reports; // Instanzen der Quell-Objekte
  private Dictionary<IObjectDefinition,  // Ziel-Objekt
    List<IObjectOccurrence>> _reports_for_addressees; // Instanzen der Quell-Objekte


  /// <summary>
  /// Creates the controls only: both dictionaries and both tree sorters stay unset, as only the
  /// public constructor prepares them.
  /// </summary>
  private ReportAddresseeContent() : base(null)
  {
    InitializeComponent();
  }

  public ReportAddresseeContent(MainForm parent) : base(parent)
  {
    InitializeComponent();
    _addressees_of_reports = new Dictionary<IObjectDefinition, List<IObjectOccurrence>>();
    _reports_for_addressees = new Dictionary<IObjectDefinition, List<IObjectOccurrence>>();

    // setup treeviews
    treeViewAddressees.TreeViewNodeSorter = new TreeNodeSorter();
    treeViewReports.TreeViewNodeSorter = new TreeNodeSorter();
  }

  public override void UpdateContent()
  {
    base.UpdateContent();
  }

  /// <summary>
  /// SnapAddressees reads only the map SnapReports has just filled, so these two calls must stay in
  /// this order, and both must finish before the trees are rebuilt.
  /// </summary>
  public override void UpdateAnalysis()
  {
    SnapReports();
    SnapAddressees();

    UpdateReports();
    UpdateAddressees();

    base.UpdateAnalysis();
  }

  private void SnapReports()
  {
    // Cleared first so definitions no longer found disappear; Dictionary.Add throws if FindReports
    // returns the same definition twice.
    _addressees_of_reports.Clear();

    List<IObjectDefinition> reports = FindReports();
    foreach (IObjectDefinition report in reports)
    {
      List<IObjectOccurrence> lst_addressees_of_reports = FindAddresseeObjects(report, true);
      _addressees_of_reports.Add(report, lst_addressees_of_reports);
    }
  }

  private void SnapAddressees()
  {
    _reports_for_addressees.Clear();

    foreach (IObjectDefinition addressee in _addressees_of_reports.Keys)
    {
      // The key's defining occurrence is the value appended under every linked definition.
      // Example: if report R maps to occurrences of A1 and A2, then A1 and A2 each get R's
      // occurrence; an A1 reached from two reports lists both of them.
      IObjectOccurrence report = Model.FindDefiningObjectOccurrence(addressee);

      foreach (IObjectOccurrence indicator in _addressees_of_reports[addressee])
      {
        IObjectDefinition od_indicator = indicator.ObjectDefinition;

        // The list is created the first time a definition is met, so later reports append to that
        // same list.
        if (!_reports_for_addressees.ContainsKey(od_indicator))
        {
          _reports_for_addressees.Add(od_indicator, new List<IObjectOccurrence>());
        }
        _reports_for_addressees[od_indicator].Add(report);
      }
    }
  }

  private void UpdateReports()
  {
    UpdateTreeView(treeViewReports, _addressees_of_reports);
  }

  private void UpdateAddressees()
  {
    UpdateTreeView(treeViewAddressees, _reports_for_addressees);
  }

  /// <summary>
  /// Rebuilds from scratch: each key becomes a top-level node tagged with its definition, and each
  /// listed occurrence becomes a child tagged with the occurrence and labelled with its
  /// definition's name; dictionary order does not matter because the sorter orders the nodes.
  /// </summary>
  private void UpdateTreeView(TreeView tree_view,
    Dictionary<IObjectDefinition, List<IObjectOccurrence>> objects_of_instances)
  {
    // clear tree view
    tree_view.Nodes.Clear();

    // try to set setting icons
    tree_view.ImageList = H2Dyn.GetImageList(Model.Language);

    // show all
    foreach (IObjectDefinition obj_def in objects_of_instances.Keys)
    {
      // set up parent section
      TreeNode parent_node = new TreeNode(obj_def.Name);
      parent_node.Tag = obj_def;
      parent_node.ImageIndex = H2Dyn.GetImageIndex(obj_def);
      // The selected icon is set equal to the normal icon, so selecting a node does not swap its
      // image.
      parent_node.SelectedImageIndex = parent_node.ImageIndex;

      // set up child sections
      foreach (IObjectOccurrence obj in objects_of_instances[obj_def])
      {
        TreeNode child_node = new TreeNode(obj.ObjectDefinition.Name);
        child_node.Tag = obj;
        child_node.ImageIndex = H2Dyn.GetImageIndex(obj);
        child_node.SelectedImageIndex = child_node.ImageIndex;

        parent_node.Nodes.Add(child_node);
      }

      tree_view.Nodes.Add(parent_node);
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

  #region Vom Komponenten-Designer generierter Code

  /// <summary> 
  /// Erforderliche Methode für die Designerunterstützung. 
  /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
  /// </summary>
  private void InitializeComponent()
  {
    this.splitContainer = new System.Windows.Forms.SplitContainer();
    this.treeViewReports = new System.Windows.Forms.TreeView();
    this.treeViewAddressees = new System.Windows.Forms.TreeView();
    this.splitContainer.Panel1.SuspendLayout();
    this.splitContainer.Panel2.SuspendLayout();
    this.splitContainer.SuspendLayout();
    this.SuspendLayout();
    // 
    // splitContainer
    // 
    this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
    this.splitContainer.Location = new System.Drawing.Point(0, 0);
    this.splitContainer.Name = "splitContainer";
    // 
    // splitContainer.Panel1
    // 
    this.splitContainer.Panel1.Controls.Add(this.treeViewReports);
    // 
    // splitContainer.Panel2
    // 
    this.splitContainer.Panel2.Controls.Add(this.treeViewAddressees);
    this.splitContainer.Size = new System.Drawing.Size(256, 256);
    this.splitContainer.SplitterDistance = 126;
    this.splitContainer.TabIndex = 0;
    // 
    // treeViewReports
    // 
    this.treeViewReports.Dock = System.Windows.Forms.DockStyle.Fill;
    this.treeViewReports.Location = new System.Drawing.Point(0, 0);
    this.treeViewReports.Name = "treeViewReports";
    this.treeViewReports.Size = new System.Drawing.Size(126, 256);
    this.treeViewReports.TabIndex = 0;
    // 
    // treeViewAddressees
    // 
    this.treeViewAddressees.Dock = System.Windows.Forms.DockStyle.Fill;
    this.treeViewAddressees.Location = new System.Drawing.Point(0, 0);
    this.treeViewAddressees.Name = "treeViewAddressees";
    this.treeViewAddressees.Size = new System.Drawing.Size(126, 256);
    this.treeViewAddressees.TabIndex = 0;
    // 
    // ReportAddresseeContent
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.Controls.Add(this.splitContainer);
    this.Name = "ReportAddresseeContent";
    this.splitContainer.Panel1.ResumeLayout(false);
    this.splitContainer.Panel2.ResumeLayout(false);
    this.splitContainer.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  #endregion

}


}
