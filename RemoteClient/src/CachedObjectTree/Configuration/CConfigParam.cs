/*
 * Keeps a client-side cache of a remote configuration parameter. Each scalar property is read from
 * a synchronized cached value; on a miss, one bulk fetch fills every field. Setters write the
 * remote object first and the local cache second, so the cache changes only when the remote call
 * returns. The collection of parameter values loads lazily, and later reloads keep existing
 * wrappers for IDs already seen. Create, delete, rename and find calls go straight to the remote
 * object and leave the cached collection untouched.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;

namespace RemoteClient.CachedObjectTree.Configuration {
  public sealed class CConfigParam : CRefModel.Child<IConfigParam>, IConfigParam {
    private SynchronizedCachedValueObject<Int32> _id = new SynchronizedCachedValueObject<Int32>();
    private SynchronizedCachedValueObject<String> _name = new SynchronizedCachedValueObject<String>();
    private SynchronizedCachedValueObject<String> _description = new SynchronizedCachedValueObject<String>();
    private SynchronizedCachedValueObject<String> _mnemonic = new SynchronizedCachedValueObject<String>();
    private SynchronizedCachedValueObject<ConfigParamType> _type = new SynchronizedCachedValueObject<ConfigParamType>();
    private SynchronizedCachedValueObject<Image> _image = new SynchronizedCachedValueObject<Image>();

    
    internal CConfigParam(ClientUserSession cus, IConfigParam remote, CRefModel rm) : base(cus, remote, rm) {
    }

    public Int32 ID {
      get {
        if (_id.IsLoaded) {
          return _id.Value;
        } else {
          // A miss loads every scalar field at once through Refresh(false). The child-value
          // collection is not reloaded.
          Refresh(false);
          return _id.Value;
        }
      }
    }

    public String Name {
      get {
        if (_name.IsLoaded) {
          return _name.Value;
        } else {
          Refresh(false);
          return _name.Value;
        }
      }
      set {
        // Remote is written before the cache, so if the remote call throws, the old cached value
        // stays in place.
        Remote.Name = value;
        _name.Value = value;
      }
    }

    public String Description {
      get {
        if (_description.IsLoaded) {
          return _description.Value;
        } else {
          Refresh(false);
          return _description.Value;
        }
      }
      set {
        Remote.Description = value;
        _description.Value = value;
      }
    }

    public String Mnemonic {
      get {
        if (_mnemonic.IsLoaded) {
          return _mnemonic.Value;
        } else {
          Refresh(false);
          return _mnemonic.Value;
        }
      }
      set {
        Remote.Mnemonic = value;
        _mnemonic.Value = value;
      }
    }

    public Image Image {
      get {
        if (_image.IsLoaded) {
          return _image.Value;
        } else {
          Refresh(false);
          return _image.Value;
        }
      }
      set {
        Remote.Image = value;
        _image.Value = value;
      }
    }

    public ConfigParamType Type {
      get {
        if (_type.IsLoaded) {
          return _type.Value;
        } else {
          Refresh(false);
          return _type.Value;
        }
      }
      set {
        Remote.Type = value;
        _type.Value = value;
      }
    }

    /// <summary>
    /// Null means the values are not loaded yet. Values and LoadAll build the map on demand, and
    /// Refresh(true) reloads it only once it exists.
    /// </summary>
    private Dictionary<Int32, IConfigParamValue> _config_param_values = null;

    public void LoadAll() {
      RefreshValues();
    }

    /// <summary>
    /// Copies one dictionary of remote values into the caches. A missing key or a mismatched type
    /// throws partway, leaving the fields set before it updated.
    /// </summary>
    override internal void Refresh(bool all) {
      IDictionary<String, Object> values = ((ICacheable)Remote).GetAllValueObjects();
      SetToString((String)values["ToString"]);
      QualifiedName = (String)values["QualifiedName"];
      Deleted = (Boolean)values["Deleted"];
      _id.Value = (Int32)values["ID"];
      _name.Value = (String)values["Name"];
      _description.Value = (String)values["Description"];
      _mnemonic.Value = (String)values["Mnemonic"];
      _image.Value = (Image)values["Image"];
      _type.Value = (ConfigParamType)values["Type"];
      if (all && _config_param_values != null) {
        RefreshValues();
      }
    }

    internal void RefreshValues() {
      Int32 id;
      // Rebuilds the map from the remote list and reuses old wrappers by ID. For example, if old
      // holds IDs 1 and 2 and the remote now lists 2 and 3, ID 2 keeps its wrapper, ID 3 gets a
      // new one and ID 1 drops out. A duplicate ID in the remote list makes Add throw.
      Dictionary<Int32, IConfigParamValue> old = _config_param_values;
      _config_param_values = new Dictionary<Int32, IConfigParamValue>();
      foreach (IConfigParamValue r in Remote.Values) {
        id = r.ID;
        if (old != null && old.ContainsKey(id)) {
          _config_param_values.Add(id, old[id]);
        } else {
          _config_param_values.Add(id, new CConfigParamValue(Cus, r, (CRefModel)RefModel, this));
        }
      }
    }

    public ICollection<IConfigParamValue> Values {
      get {
        if (_config_param_values == null) {
          RefreshValues();
        }
        // Returns the dictionary's live value view; a later RefreshValues swaps in a new
        // dictionary, so this view is not updated.
        return _config_param_values.Values;
      }
    }

    public bool NewConfigParamValuePossible(String name, String mnemonic) {
      return Remote.NewConfigParamValuePossible(name, mnemonic);
    }

    /// <summary>
    /// Returns the remote result rather than a cached wrapper, and Values is not refreshed, so the
    /// new value appears there only after a reload.
    /// </summary>
    public IConfigParamValue NewConfigParamValue(String name, String mnemonic) {
      return Remote.NewConfigParamValue(name, mnemonic);
    }

    public bool DeleteConfigParamValue(IConfigParamValue cpv) {
      return Remote.DeleteConfigParamValue(cpv);
    }

    public bool RenameConfigParamValue(IConfigParamValue cpv, String name, String mnemonic) {
      return Remote.RenameConfigParamValue(cpv, name, mnemonic);
    }

    public IConfigParamValue FindConfigParamValue(Int32 id) {
      return Remote.FindConfigParamValue(id);
    }

    public IConfigParamValue FindConfigParamValue(String mnemonic_or_name) {
      return Remote.FindConfigParamValue(mnemonic_or_name);
    }
  }
}
