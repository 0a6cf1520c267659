/*
 * Plug-in that adds an entry for the report analysis dialog under the Analyse menu, which the base
 * class adds to the database explorer's context menu. It keeps one Settings object, which the
 * dialogs it opens read through the Settings property.
 */
using System;
using System.Windows.Forms;

using BaseUI;
using H2Toolset.PlugIns;
using H2Toolset.DatabaseExplorer;
using RemoteObjects;
using RemoteObjects.ObjectTree.Model;

using Analysis.BaseClasses;
using Analysis.H2Model.Settings;
using Analysis.H2Model.BaseClasses;


namespace Analysis
{
public class H2ModelAnalysis : PlugInBase
{

  private H2Model.Settings.Settings _settings;


  public H2ModelAnalysis() : base()
  {
    _settings = new H2Model.Settings.Settings();
  }

  internal H2Model.Settings.Settings Settings
  {
    get
    {
      return _settings;
    }
  }

  #region PlugIn Member

  public override string Name
  {
    get
    {
      return "Analysis";
    }
  }

  public override string Description
  {
    get
    {
      return "";
    }
  }

  protected override void OnDatabaseExplorerContextMenuPopup(
    DatabaseExplorer db_explorer,
    Session.PlugIns.PlugInFriendlyContextMenu context_menu)
  {
    base.OnDatabaseExplorerContextMenuPopup(db_explorer, context_menu);

    // ModelMenuItem stays null until the base handler has seen a selected model node, so no entry
    // is added before then.
    if (ModelMenuItem == null)
    {
      return;
    }

    MenuItem mi = new MenuItem("H2 for Reporting - Berichtsanalyse");
    // The node selected at popup time travels in the Tag, so the click handler uses that node even
    // if the selection changes before the click.
    mi.Tag = db_explorer.TreeView.SelectedNode;

    mi.Click += new EventHandler(MenuItem_Click);

    ModelMenuItem.MenuItems.Add(mi);
  }

  private void MenuItem_Click(object sender, EventArgs e)
  {
    MenuItem mi = sender as MenuItem;
    if (mi == null)
    {
      return;
    }

    TreeNode tn = mi.Tag as TreeNode;
    if (tn == null)
    {
      return;
    }

    IModel model = tn.Tag as IModel;
    if (model == null)
    {
      return;
    }

    Analysis.H2Model.MainForm mainf = new Analysis.H2Model.MainForm(this, model);
    // Modal: the context menu handler does not return until the analysis dialog closes.
    mainf.ShowDialog();
  }

  #endregion

}


}
