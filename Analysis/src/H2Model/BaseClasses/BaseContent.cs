using System.Collections.Generic;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

using Analysis.H2Model.Settings;


namespace Analysis.H2Model.BaseClasses
{
/// <summary>
/// Base of the analysis tabs: the model, its settings and the queries over the model that the tabs
/// share. Two objects are linked when an occurrence of one is the parent or a child of an
/// occurrence of the other.
/// </summary>
internal class BaseContent : Session.PlugIns.PlugInFriendlyUserControl
{

  private MainForm _parent;
  private ModelSettings _model_settings;


  public BaseContent(MainForm parent) : base(parent)
  {
    _parent = parent;
    // Taken here, before the window observes the settings: creating them notifies the observers.
    _model_settings = parent == null ? null : parent.Stock.Settings[parent.Model];
  }

  public IModel Model
  {
    get
    {
      return _parent.Model;
    }
  }

  public ModelSettings ModelSettings
  {
    get
    {
      return _model_settings;
    }
  }

  /// <summary>
  /// Refills the content from the model; ends in UpdateAnalysis.
  /// </summary>
  public virtual void UpdateContent()
  {
    UpdateAnalysis();
  }

  public virtual void UpdateAnalysis()
  {
  }

  /// <summary>
  /// The object definitions of the model of the given type.
  /// </summary>
  private List<IObjectDefinition> FindObjectDefinitions(IObjectTypeDefinition otd)
  {
    List<IObjectDefinition> result = new List<IObjectDefinition>();
    if (otd == null)
    {
      return result;
    }
    foreach (IObjectDefinition od in Model.ObjectDefinitions)
    {
      if (od.ObjectTypeDefinition != null && od.ObjectTypeDefinition.ID == otd.ID)
      {
        result.Add(od);
      }
    }
    return result;
  }

  public List<IObjectDefinition> FindReports()
  {
    return FindObjectDefinitions(ModelSettings.ReportOTD);
  }

  public List<IObjectDefinition> FindIndicators()
  {
    return FindObjectDefinitions(ModelSettings.IndicatorOTD);
  }

  /// <summary>
  /// The occurrences of objects of the given type linked to the object: to its defining
  /// occurrence only, or to each of its occurrences. An object linked twice is in the list twice.
  /// </summary>
  public List<IObjectOccurrence> FindObjects(IObjectTypeDefinition otd, IObjectDefinition od,
    bool all_occurrences)
  {
    List<IObjectOccurrence> result = new List<IObjectOccurrence>();
    if (otd == null || od == null)
    {
      return result;
    }

    ICollection<IObjectOccurrence> occurrences = all_occurrences ? od.FindObjectOccurrences() :
      new IObjectOccurrence[] { Model.FindDefiningObjectOccurrence(od) };
    foreach (IObjectOccurrence oo in occurrences)
    {
      if (oo == null)
      {
        continue;
      }
      List<IObjectOccurrence> linked = new List<IObjectOccurrence>(oo.ChildOccurrences);
      if (!oo.IsRoot && oo.ParentOccurrence != null)
      {
        linked.Add(oo.ParentOccurrence);
      }
      foreach (IObjectOccurrence linked_oo in linked)
      {
        IObjectDefinition linked_od = linked_oo.ObjectDefinition;
        if (linked_od != null && linked_od.ObjectTypeDefinition != null &&
          linked_od.ObjectTypeDefinition.ID == otd.ID)
        {
          result.Add(linked_oo);
        }
      }
    }
    return result;
  }

  /// <summary>
  /// The report occurrences linked to the key figure.
  /// </summary>
  public List<IObjectOccurrence> FindReportsWith(IObjectDefinition indicator, bool all_occurrences)
  {
    return FindObjects(ModelSettings.ReportOTD, indicator, all_occurrences);
  }

  /// <summary>
  /// The recipient occurrences linked to the report.
  /// </summary>
  public List<IObjectOccurrence> FindAddresseeObjects(IObjectDefinition report, bool all_occurrences)
  {
    return FindObjects(ModelSettings.AddresseeOTD, report, all_occurrences);
  }

}


}
