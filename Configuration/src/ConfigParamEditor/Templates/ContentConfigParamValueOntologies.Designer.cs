namespace Configuration.ConfigParamEditor.Templates
{
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;

partial class ContentConfigParamValueOntologies
{
  private enum View
  {
    Pairwise,
    ValueWise
  }
  
  private ConfigParamValueOntologyType _cpvo_types;
  private TreeNode _node_exclusion;
  private TreeNode _node_inclusion;
  private View _view;
  
  private System.ComponentModel.IContainer components = null; 
	
  private System.Windows.Forms.GroupBox groupBoxCPVOs;
  private System.Windows.Forms.TreeView treeViewCPVOs;
  private System.Windows.Forms.ComboBox comboBoxCPVOTs;
  private System.Windows.Forms.ToolStrip toolStripCPVOs;
  private System.Windows.Forms.ToolStripSplitButton tiNewOntology;
  private System.Windows.Forms.ToolStripMenuItem tiNewExclusion;
  private System.Windows.Forms.ToolStripMenuItem tiNewInclusion;
  private System.Windows.Forms.ToolStripButton tiDeleteOntology;
  private System.Windows.Forms.ToolStripSeparator tiSeparator1;
  private System.Windows.Forms.ToolStripSplitButton tiView;
  private System.Windows.Forms.ToolStripMenuItem tiViewPairwise;
  private System.Windows.Forms.ToolStripMenuItem tiViewValueWise;
}
}
