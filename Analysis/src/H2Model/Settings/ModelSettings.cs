/*
 * Holds, for one model and its language, the object type definitions chosen as dimension,
 * indicator, report and addressee types. The constructor preselects them by looking up short lists
 * of candidate type names in the language. Each setter and PreselectTypes forward a change notice
 * to the owning Settings, and only when a value actually differs.
 */
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Language;
using BaseGeneric.Observer;


namespace Analysis.H2Model.Settings
{
internal class ModelSettings
{

  private Settings _settings;

  private ILanguage _language;
  private IModel _model;

  private IObjectTypeDefinition _dimension_otd;
  private IObjectTypeDefinition _indicator_otd;
  private IObjectTypeDefinition _report_otd;
  private IObjectTypeDefinition _addressee_otd;


  /// <summary>
  /// Fields start null, so PreselectTypes treats every type it finds as a change; if at least one
  /// lookup succeeds, observers of the Settings are notified during construction.
  /// </summary>
  public ModelSettings(
    Settings settings, IModel model)
  {
    _settings = settings;

    _language = model.Language;
    _model = model;
    _dimension_otd = null;
    _indicator_otd = null;
    _report_otd = null;
    _addressee_otd = null;

    // try to preselect types
    PreselectTypes();
  }

  public Settings Settings
  {
    get
    {
      return _settings;
    }
  }

  public ILanguage Language
  {
    get
    {
      return _language;
    }
  }

  public IModel Model
  {
    get
    {
      return _model;
    }
  }

  public IObjectTypeDefinition DimensionOTD
  {
    get
    {
      return _dimension_otd;
    }
    set
    {
      // == on interface types compares references, so assigning the same definition again sends no
      // notice; null is an accepted value.
      if (value == _dimension_otd)
      {
        // nothing to change
        return;
      }

      _dimension_otd = value;

      NotifyObservers();
    }
  }

  public IObjectTypeDefinition IndicatorOTD
  {
    get
    {
      return _indicator_otd;
    }
    set
    {
      if (value == _indicator_otd)
      {
        // nothing to change
        return;
      }

      _indicator_otd = value;

      NotifyObservers();
    }
  }

  public IObjectTypeDefinition ReportOTD
  {
    get
    {
      return _report_otd;
    }
    set
    {
      if (value == _report_otd)
      {
        // nothing to change
        return;
      }

      _report_otd = value;

      NotifyObservers();
    }
  }

  public IObjectTypeDefinition AddresseeOTD
  {
    get
    {
      return _addressee_otd;
    }
    set
    {
      if (value == _addressee_otd)
      {
        // nothing to change
        return;
      }

      _addressee_otd = value;

      NotifyObservers();
    }
  }

  /// <summary>
  /// Versucht bekannte, für diese Analysen nützlich partielle
  /// Applikationstypen-Beschreibungen vorauszuwählen.
  /// </summary>
  public void PreselectTypes()
  {
    string[] dimension_partial_applications = 
      new string[] {"Dimensionsausschnitt", "Dimension", "Dimensionsobjekt"};
    string[] indicator_partial_applications =
      new string[] {"Kennzahl", "Kennzahlensystem"};
    string[] report_partial_applications =
      new string[] {"Teilbericht", "Bericht", "Informationsobjekt"};
    string[] addressee_partial_applications =
      new string[] {"Empfänger", "Adressat"};

    IObjectTypeDefinition dim_otd = FindSuitableObjectType(dimension_partial_applications);
    IObjectTypeDefinition ind_otd = FindSuitableObjectType(indicator_partial_applications);
    IObjectTypeDefinition rpt_otd = FindSuitableObjectType(report_partial_applications);
    IObjectTypeDefinition adr_otd = FindSuitableObjectType(addressee_partial_applications);

    // If any of the four differs, all four are replaced with the fresh lookup results, which also
    // overwrites types chosen earlier through the setters, and observers are notified once rather
    // than up to four times.
    if ((dim_otd != _dimension_otd) || (ind_otd != _indicator_otd) ||
      (rpt_otd != _report_otd) || (adr_otd != _addressee_otd))
    {
      _dimension_otd = dim_otd;
      _indicator_otd = ind_otd;
      _report_otd = rpt_otd;
      _addressee_otd = adr_otd;

      NotifyObservers();
    }

  }

  /// <summary>
  /// Returns the first name the language resolves, in array order: if both Kennzahl and
  /// Kennzahlensystem are defined, Kennzahl wins; no match, or an empty array, gives null.
  /// </summary>
  private IObjectTypeDefinition FindSuitableObjectType(string[] names)
  {
    for (int ns_i = 0; ns_i < names.Length; ns_i++)
    {
      IObjectTypeDefinition otd = _language.FindObjectTypeDefinition(names[ns_i]);
      if (otd != null)
      {
        return otd;
      }
    }
    return null;
  }

  /// <summary>
  /// Forwards to the owning Settings, so observers registered on that object hear about changes to
  /// any of its ModelSettings.
  /// </summary>
  public void NotifyObservers()
  {
    _settings.NotifyObservers();
  }

}


}
