/*
 * Caches a remote IRefModel on the client and forwards most calls to it. ID, Name and Coining are
 * filled lazily: the first read runs Refresh(false), which fetches every scalar in one remote
 * call. Languages, config params, config param values, ontologies, terms and synonyms are fetched
 * on first access and kept until refreshed. Languages are wrapped in CLanguage objects keyed by
 * ID, so the same wrappers survive refreshes. Only language creation and deletion update the local
 * cache and notify observers; every other change goes straight to Remote. Child<T> is the base for
 * nested objects that link back to their ref model.
 */
using System;
using System.Collections.Generic;
using RemoteClient.CachedObjectTree.Language;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Configuration
{
  public sealed class CRefModel : CBaseTreeObject<IRefModel>, IRefModel
  {

    #region Data fields

    /// <summary>
    /// IsLoaded tells whether Refresh has filled the value yet; setters also fill it.
    /// </summary>
    SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
    SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
    SynchronizedCachedValueObject<bool> _coining = new SynchronizedCachedValueObject<bool>();
    /// <summary>
    /// Null means not fetched yet. Keyed by language ID so that RefreshLanguages can reuse the
    /// CLanguage wrappers it already made.
    /// </summary>
    Dictionary<int, ILanguage> _languages;
    /// <summary>
    /// Null means not fetched yet. These collections hold whatever Remote returns, with no
    /// client-side wrapping.
    /// </summary>
    ICollection<IConfigParam> _config_params;
    ICollection<IConfigParamValue> _all_config_param_values;
    ICollection<IConfigParamValueOntology> _config_param_value_ontologies;
    ICollection<ITerm> _terms;
    ICollection<ISynonym> _synonyms;

    #endregion


    #region Properties

    public int ID
    {
      get
      {
        if(_id.IsLoaded)
          return _id.Value;
        // A single Refresh loads ID, Name, Coining, ToString, QualifiedName and Deleted together,
        // so later reads of the other scalars skip the remote call.
        Refresh(false);
        return _id.Value;
      }
    }

    public string Name
    {
      get
      {
        if(_name.IsLoaded)
          return _name.Value;
        Refresh(false);
        return _name.Value;
      }
      set
      {
        // The remote is written first, so if it throws, the cached value stays as it was.
        Remote.Name = value;
        _name.Value = value;
      }
    }

    public bool Coining
    {
      get
      {
        if(_coining.IsLoaded)
          return _coining.Value;
        Refresh(false);
        return _coining.Value;
      }
      set
      {
        Remote.Coining = value;
        _coining.Value = value;
      }
    }

    public ICollection<ILanguage> Languages
    {
      get
      {
        if(_languages == null)
          RefreshLanguages();
        // Returns the Values view of the current dictionary. RefreshLanguages replaces the
        // dictionary, so a view held from before a refresh does not see the new set.
        return _languages.Values;
      }
    }

    public ICollection<IConfigParam> ConfigParams
    {
      get 
      { 
        if(_config_params == null)
          RefreshConfigParams();
        return _config_params; 
      }
    }

    public ICollection<IConfigParamValue> AllConfigParamValues
    {
      get 
      {
        if(_all_config_param_values == null)
          RefreshAllConfigParamValues();
        return _all_config_param_values; 
      }
    }

    public ICollection<IConfigParamValueOntology> ConfigParamValueOntologies
    {
      get 
      {
        if(_config_param_value_ontologies == null)
          RefreshConfigParamValueOntologies();
        return _config_param_value_ontologies; 
      }
    }

    public ICollection<ITerm> Terms
    {
      get
      {
        if(_terms == null)
          RefreshTerms();
        return _terms; 
      }
    }

    public ICollection<ISynonym> Synonyms
    {
      get
      {
        if(_synonyms == null)
          RefreshSynonyms();
        return _synonyms; 
      }
    }

    #endregion


    internal CRefModel(ClientUserSession cus, IRefModel remote, CObjectTreeRoot root)
      : base(cus, remote, root) { }


    /// <summary>
    /// Loads languages, terms and synonyms, then asks each CLanguage to load its own children.
    /// Config params, their values and ontologies stay lazy.
    /// </summary>
    public void LoadAll()
    {
      RefreshLanguages();
      RefreshTerms();
      RefreshSynonyms();
      foreach (CLanguage obj in _languages.Values)
        obj.LoadAll();
    }

    internal override void Refresh(bool all)
    {
      // One round trip fetches all scalars. A missing key or a value of the wrong type throws
      // here, before any later field is set.
      IDictionary<string, object> vos = ((ICacheable)Remote).GetAllValueObjects();
      SetToString( (string)vos["ToString"] );
      QualifiedName = (string)vos["QualifiedName"];
      Deleted = (bool)vos["Deleted"];
      _id.Value = (int)vos["ID"];
      _name.Value = (string)vos["Name"];
      _coining.Value = (bool)vos["Coining"];
      // With all set, only collections that were already fetched are fetched again; unfetched ones
      // stay null and lazy.
      if(all) 
      {
        if(_languages != null)
          RefreshLanguages();
        if(_config_params != null)
          RefreshConfigParams();
        if(_all_config_param_values != null)
          RefreshAllConfigParamValues();
        if(_config_param_value_ontologies != null)
          RefreshConfigParamValueOntologies();
        if(_terms != null)
          RefreshTerms();
        if(_synonyms != null)
          RefreshSynonyms();
      }
    }

    public void RefreshLanguages()
    {
      int id;
      // The old dictionary is kept so wrappers can be reused. Example: the cache holds IDs {1,2}
      // and the remote now returns {2,3}. The wrapper for 2 is reused, 3 gets a new CLanguage, and
      // 1 is dropped. A duplicate ID from the remote would make Add throw.
      Dictionary<int, ILanguage> old_languages = _languages;
      _languages = new Dictionary<int, ILanguage>();
      foreach (ILanguage language in Remote.Languages)
      {
        id = language.ID;
        if(old_languages != null && old_languages.ContainsKey(id))
          _languages.Add(id, old_languages[id]);
        else
          _languages.Add(id, new CLanguage(Cus, language, this));
      }
    }

    internal void RefreshConfigParams()
    {
      // The remote's collection is stored as returned, and a later Refresh call replaces it.
      _config_params = Remote.ConfigParams;
    }

    internal void RefreshAllConfigParamValues()
    {
      _all_config_param_values = Remote.AllConfigParamValues;
    }

    internal void RefreshConfigParamValueOntologies()
    {
      _config_param_value_ontologies = Remote.ConfigParamValueOntologies;
    }

    internal void RefreshTerms()
    {
      _terms = Remote.Terms;
    }

    internal void RefreshSynonyms()
    {
      _synonyms = Remote.Synonyms;
    }

    public ILanguage NewLanguage(string name)
    {
      // The dictionary must exist before the new wrapper is added to it below.
      if(_languages == null)
        RefreshLanguages();
      ILanguage language = Remote.NewLanguage(name);
      // A null from the remote means no language was created, so nothing is cached and observers
      // are not notified.
      if(language != null)
      {
        CLanguage client_language = new CLanguage(Cus, language, this);
        // Add throws if the cache already holds a language with this ID.
        _languages.Add(client_language.ID, client_language);
        NotifyObservers();
        return client_language;
      }
      return null;
    }

    public bool DeleteLanguage(ILanguage language)
    {
      if(_languages == null)
        RefreshLanguages();
      // The argument must be a CLanguage from this client tree; any other ILanguage implementation
      // throws InvalidCastException.
      CLanguage client_language = (CLanguage)language;
      if(Remote.DeleteLanguage(client_language.Remote))
      {
        // Removing an ID that is not cached does nothing.
        _languages.Remove(client_language.ID);
        NotifyObservers();
        return true;
      }
      return false;
    }

    public bool NewConfigParamPossible(string name, string mnemonic)
    {
      return Remote.NewConfigParamPossible(name, mnemonic);
    }

    public IConfigParam NewConfigParam(string name, string mnemonic, ConfigParamType type)
    {
      // This forwards to Remote and does not touch _config_params. The cached collection stays
      // stale until RefreshConfigParams or Refresh(true) runs; the other config and term methods
      // below behave the same way.
      return Remote.NewConfigParam(name, mnemonic, type);
    }

    public bool DeleteConfigParam(IConfigParam cp)
    {
      return Remote.DeleteConfigParam(cp);
    }

    public bool RenameConfigParam(IConfigParam cp, string name, string mnemonic)
    {
      return Remote.RenameConfigParam(cp, name, mnemonic);
    }

    public bool NewConfigParamValuePossible(IConfigParam cp, string name, string mnemonic)
    {
      return Remote.NewConfigParamValuePossible(cp, name, mnemonic);
    }

    public IConfigParamValue NewConfigParamValue(IConfigParam cp, string name, string mnemonic)
    {
      return Remote.NewConfigParamValue(cp, name, mnemonic);
    }

    public bool DeleteConfigParamValue(IConfigParamValue cpv)
    {
      return Remote.DeleteConfigParamValue(cpv);
    }

    public bool RenameConfigParamValue(IConfigParamValue cpv, string name, string mnemonic)
    {
      return Remote.RenameConfigParamValue(cpv, name, mnemonic);
    }

    public bool NewConfigParamValueOntologyPossible(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type)
    {
      return Remote.NewConfigParamValueOntologyPossible(cpv1, cpv2, type);
    }

    public IConfigParamValueOntology NewConfigParamValueOntology(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type)
    {
      return Remote.NewConfigParamValueOntology(cpv1, cpv2, type);
    }

    public bool DeleteConfigParamValueOntology(IConfigParamValueOntology cpvo)
    {
      return Remote.DeleteConfigParamValueOntology(cpvo);
    }

    public bool NewTermPossible(string name)
    {
      return Remote.NewTermPossible(name);
    }

    public ITerm NewTerm(string name)
    {
      return Remote.NewTerm(name);
    }

    public bool DeleteTerm(ITerm term)
    {
      return Remote.DeleteTerm(term);
    }

    public bool RenameTerm(ITerm term, string name)
    {
      return Remote.RenameTerm(term, name);
    }

    public ILanguage FindLanguage(int id)
    {
      if(_languages == null)
        RefreshLanguages();
      // Looks in the local language cache rather than asking the remote.
      return FindObj<ILanguage>(_languages, id);
    }

    public ILanguage FindLanguage(string name)
    {
      if(_languages == null)
        RefreshLanguages();
      // Matches by name over the cached CLanguage wrappers.
      return FindObjByName<ILanguage>(_languages.Values.GetEnumerator(), name);
    }

    public IConfigParam FindConfigParam(int id)
    {
      // The Find methods below ask the remote directly and ignore the cached collections.
      return Remote.FindConfigParam(id);
    }

    public IConfigParam FindConfigParam(string mnemonic_or_name)
    {
      return Remote.FindConfigParam(mnemonic_or_name);
    }

    public IConfigParamValue FindConfigParamValue(int id)
    {
      return Remote.FindConfigParamValue(id);
    }

    public IConfigParamValue FindConfigParamValue(IConfigParam cp, int id)
    {
      return Remote.FindConfigParamValue(cp, id);
    }

    public IConfigParamValue FindConfigParamValue(IConfigParam cp, string mnemonic_or_name)
    {
      return Remote.FindConfigParamValue(cp, mnemonic_or_name);
    }

    public IConfigParamValueOntology FindConfigParamValueOntology(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type)
    {
      return Remote.FindConfigParamValueOntology(cpv1, cpv2, type);
    }

    public IList<IConfigParamValueOntology> FindConfigParamValueOntologies(IConfigParamValue cpv1, IConfigParamValue cpv2)
    {
      return Remote.FindConfigParamValueOntologies(cpv1, cpv2);
    }

    public ITerm FindTerm(int id)
    {
      return Remote.FindTerm(id);
    }

    public ITerm FindTerm(string name)
    {
      return Remote.FindTerm(name);
    }

    /// <summary>
    /// Base for tree objects owned by a ref model. It shares the ref model's tree root and exposes
    /// the owner through RefModel.
    /// </summary>
    [Serializable]
    public abstract class Child<T> : CBaseTreeObject<T> where T : IBaseTreeObject
    {
      IRefModel _ref_model;
	
      /// <summary>
      /// The root returned by refModel.IObjectTreeRoot is cast to CObjectTreeRoot; a root of any
      /// other type throws here.
      /// </summary>
      internal Child(ClientUserSession cus, T remote, CRefModel refModel) : base(cus, remote, (CObjectTreeRoot)refModel.IObjectTreeRoot)
      {
        _ref_model = refModel;
      }

      public IRefModel RefModel { get { return _ref_model; } }
    }
    

  }
}
