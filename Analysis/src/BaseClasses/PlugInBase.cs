using System;
using System.Windows.Forms;

using BaseUI.Menu;
using H2Toolset.PlugIns;
using H2Toolset.DatabaseExplorer;
using RemoteObjects.ObjectTree.Model;

namespace Analysis.BaseClasses
{
/// <summary>
/// Abstrakte Basisklasse für alle PlugIns, identifiziert nicht-statische Plugins.
/// </summary>
public abstract class PlugInBase : GenericPlugIn
{

  /// <summary>
  /// The string works as a marker in the Tag of the shared "Analyse" menu entry. All plug-ins
  /// deriving from this class find the same entry, so it is added once and not once per plug-in.
  /// Tags compare by reference: a copy, not the interned literal that other plug-ins' tags share.
  /// </summary>
  private static readonly string _Me_Myself_and_I = String.Copy("Me, Myself and I --");

  private MenuItem _model_menu_item;
  private IModel _model;


  internal PlugInBase() : base()
  {
  }

  protected object MeMyselfAndI
  {
    get 
    {
      return _Me_Myself_and_I;
    }
  }

  #region PlugIn Member

  public override PlugIns.Version Version
  {
    get
    {
      return new PlugIns.Version("1.0");
    }
  }

  public override string Author
  {
    get
    {
      return "Max Mustermann";
    }
  }

  public override string Description
  {
    get
    {
      return "";
    }
  }

  #endregion

  #region Properties

  /// <summary>
  /// Kontextmenü von '_Me_Myself_and_I'
  /// </summary>
  protected MenuItem ModelMenuItem
  {
    get
    {
      return _model_menu_item;
    }
  }

  /// <summary>
  /// Das selektierte Objektmodell im 'DatabaseExplorer'.
  /// </summary>
  protected IModel Model
  {
    get
    {
      return _model;
    }
  }

  #endregion

  #region Events


  /// <summary>
  /// Runs AfterInit only when base initialisation succeeded; the same holds in reverse for shutting
  /// down.
  /// </summary>
  public override bool Init(PlugIns.Interfaces.IHost host)
  {
    if (!base.Init(host))
    {
      return false;
    }

    return AfterInit();
  }

  public override bool ShutDown()
  {
    if (!BeforeShutDown())
    {
      return false;
    }

    return base.ShutDown();
  }

  protected virtual bool AfterInit()
  {
    if (Host == null)
    {
      return false;
    }

    return true;
  }

  protected virtual bool BeforeShutDown()
  {
    if (Host == null)
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Sets ModelMenuItem and Model only when a model node is selected. Otherwise they keep the
  /// values from the last popup, so subclasses must not rely on them being current.
  /// </summary>
  protected override void OnDatabaseExplorerContextMenuPopup(
    DatabaseExplorer db_explorer,
    Session.PlugIns.PlugInFriendlyContextMenu context_menu)
  {
    TreeNode selected_node = db_explorer.TreeView.SelectedNode;

    IModel model = selected_node == null ? null : selected_node.Tag as IModel;
    if (model == null)
    {
      return;
    }

    MenuItem mi = BaseUI.Menu.Utils.FindMenuItemByTag(
      context_menu.MenuItems, _Me_Myself_and_I, false);

    if (mi == null)
    {
      mi = new MenuItem("Analyse");
      mi.Tag = _Me_Myself_and_I;

      // Adds the separator only together with a new entry, so it appears once per menu.
      context_menu.AddSeparator();
      context_menu.MenuItems.Add(mi);
    }

    _model_menu_item = mi;
    _model = model;
  }

  #endregion

}


}
