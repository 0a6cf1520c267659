/*
 * Client-side cached proxy for an object type definition that lives in a remote object tree.
 * Scalar values load lazily: the first read of any unloaded one calls Refresh, which fetches every
 * value in one GetAllValueObjects call and fills all the caches together. Setters write to the
 * remote object first and then update the local cache. The attribute type and group collections
 * are built on demand by mapping remote items to the owning language's cached instances by ID.
 * Mutating operations unwrap client wrappers to their remote counterparts and call the remote
 * business logic; on success they rebuild the affected collection and notify observers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;

using Remote = RemoteObjects.ObjectTree.Language.IObjectTypeDefinition;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

namespace RemoteClient.CachedObjectTree.Language {
  public sealed class CObjectTypeDefinition
    : CLanguage.Child<IObjectTypeDefinition>, IObjectTypeDefinition
  {
    /// <summary>
    /// ID has no setter, so this cache is only ever filled by Refresh.
    /// </summary>
    private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
    public int ID {
      get {
        // Refresh(false) fills all six scalar caches at once, so reading ID here also loads Name,
        // Description and the rest without further remote calls; the two collections are left
        // untouched.
        if (_id.IsLoaded == false) Refresh(false);
        return _id.Value;
      }
    }

    private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
    public string Name {
      get {
        if (_name.IsLoaded == false) Refresh(false);
        return _name.Value;
      }
      // The remote write comes first, so if it throws, the local cache keeps its old value and
      // stays consistent with the server.
      set {
        ((IObjectTypeDefinition_Data)Remote).Name = value;
        _name.Value = value;
      }
    }

    private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
    public string Description {
      get {
        if (_description.IsLoaded == false) Refresh(false);
        return _description.Value;
      }
      set {
        ((IObjectTypeDefinition_Data)Remote).Description = value;
        _description.Value = value;
      }
    }

    private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
    public int ElementOrder {
      get {
        if (_element_order.IsLoaded == false) Refresh(false);
        return _element_order.Value;
      }
      set {
        ((IObjectTypeDefinition_Data)Remote).ElementOrder = value;
        _element_order.Value = value;
      }
    }

    private SynchronizedCachedValueObject<bool> _define_submodels = new SynchronizedCachedValueObject<bool>();
    public bool DefineSubmodels {
      get {
        if (_define_submodels.IsLoaded == false) Refresh(false);
        return _define_submodels.Value;
      }
      set {
        // When the flag goes from true to false, this collects every submodel occurrence, across
        // all models of the language, whose object definition uses this type. The collection
        // happens before the remote write, so the list reflects the submodels found while the flag
        // was still true. The comparison reads the cached value directly rather than going through
        // the getter.
        List <IObjectOfInterest> changed_occurrences = new List<IObjectOfInterest>();
        if (value == false && _define_submodels.Value != value) {
          foreach (IModel m in Language.Models) {
            foreach (IObjectOccurrence occ in m.GetSubmodels()) {
              // Equals is compared against this cached instance, so matching depends on
              // occurrences resolving their type definition to the same client object.
              if (occ.ObjectDefinition.ObjectTypeDefinition.Equals(this)) {
                changed_occurrences.Add(occ);
              }
            }
          }
        }

        ((IObjectTypeDefinition_Data)Remote).DefineSubmodels = value;
        _define_submodels.Value = value;

        // Observers of the affected occurrences are notified only after both the remote flag and
        // the local cache hold the new value, so they read the updated state. When the flag is set
        // to true, or stays false, nothing is collected and nobody is notified.
        if (value == false) {
          foreach (IObjectOfInterest obj in changed_occurrences) {
            ((IObjectOfInterest_BusinessLogic)obj).NotifyObservers();
          }
        }
      }
    }

    private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();
    public byte[] Image {
      get {
        if (_image.IsLoaded == false) Refresh(false);
        return _image.Value;
      }
      set {
        ((IObjectTypeDefinition_Data)Remote).Image = value;
        _image.Value = value;
      }
    }

    /// <summary>
    /// Null means "not loaded yet". RefreshAttributeTypes always assigns a new list, so a caller
    /// holding the old collection keeps the stale list rather than seeing it change.
    /// </summary>
    private ICollection<IAttributeType> _attribute_types = null;
    public ICollection<IAttributeType> AttributeTypes {
      get {
        if (_attribute_types == null) RefreshAttributeTypes();
        return _attribute_types;
      }
    }

    private ICollection<IAttributeTypeGroup> _attribute_type_groups = null;
    public ICollection<IAttributeTypeGroup> AttributeTypeGroups {
      get {
        if (_attribute_type_groups == null) RefreshAttributeTypeGroups();
        return _attribute_type_groups;
      }
    }

    /// <summary>
    /// The position is decided by the owning language, not by anything cached here.
    /// </summary>
    public bool IsFirst { get { return Language.IsFirst(this); } }

    public bool IsLast { get { return Language.IsLast(this); } }

    internal CObjectTypeDefinition(ClientUserSession cus, Remote remote, CLanguage l)
      : base(cus, remote, l)
    {
    }

    /// <summary>
    /// LoadAll eagerly builds both collections; the scalar values still load on their first read.
    /// </summary>
    public void LoadAll() {
      RefreshAttributeTypes();
      RefreshAttributeTypeGroups();
    }

    /// <summary>
    /// With all set to true, only collections that were already loaded are re-read; unloaded ones
    /// stay null and remain lazy until first accessed.
    /// </summary>
    internal override void Refresh(bool all) {
      // One remote call returns every value keyed by name. Each cast below must match the type the
      // server stores under that key, or the refresh throws before the later fields are assigned.
      IDictionary<string, object> vals = ((ICacheable)Remote).GetAllValueObjects();

      // The base-class state (display string, qualified name, deleted flag) is refreshed in the
      // same pass.
      SetToString((string)vals["ToString"]); QualifiedName = (string)vals["QualifiedName"]; Deleted = (bool)vals["Deleted"];

      _id.Value = (int)vals["ID"];
      _name.Value = (string)vals["Name"];
      _description.Value = (string)vals["Description"];
      _element_order.Value = (int)vals["ElementOrder"];
      _image.Value = (byte[])vals["Image"];
      _define_submodels.Value = (bool)vals["DefineSubmodels"];

      if (all) {
        if (_attribute_types != null) RefreshAttributeTypes();
        if (_attribute_type_groups != null) RefreshAttributeTypeGroups();
      }
    }

    /// <summary>
    /// Each remote attribute type is replaced by the language's cached instance with the same ID.
    /// As a result, the collection holds client objects that can be passed back into methods such
    /// as AddAttributeType, which cast to CAttributeType.
    /// </summary>
    internal void RefreshAttributeTypes() {
      _attribute_types = new List<IAttributeType>();
      foreach (IAttributeType at in ((IObjectTypeDefinition_Data)Remote).AttributeTypes) {
        _attribute_types.Add(Language.FindAttributeType(at.ID));
      }
    }

    /// <summary>
    /// This works the same way as RefreshAttributeTypes, but for groups, resolved through
    /// FindAttributeTypeGroup.
    /// </summary>
    internal void RefreshAttributeTypeGroups() {
      _attribute_type_groups = new List<IAttributeTypeGroup>();
      foreach (IAttributeTypeGroup atg in ((IObjectTypeDefinition_Data)Remote).AttributeTypeGroups) {
        _attribute_type_groups.Add(Language.FindAttributeTypeGroup(atg.ID));
      }
    }

    /// <summary>
    /// The overloads without a context rule pass null for it to the remote check.
    /// </summary>
    public bool AddAttributeTypePossible(IAttributeType at) {
      return AddAttributeTypePossible(at, null);
    }

    public bool AddAttributeTypePossible(IAttributeType at, IContextRule ctr) {
      // A non-null argument must be the client wrapper type; any other IAttributeType
      // implementation makes the cast throw InvalidCastException. Null is passed on to the server
      // as null.
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).AddAttributeTypePossible(at_remote, ctr_remote);
    }

    public bool AddAttributeType(IAttributeType at) {
      return AddAttributeType(at, null);
    }

    public bool AddAttributeType(IAttributeType at, IContextRule ctr) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      // Only on success are the attribute types re-read from the server and observers notified. On
      // false, neither the cache nor the observers are touched.
      if(((IObjectTypeDefinition_BusinessLogic)Remote).AddAttributeType(at_remote, ctr_remote)) {
        RefreshAttributeTypes(); NotifyObservers(); return true;
      } else {
        return false;
      }
    }

    public bool RemoveAttributeType(IAttributeType at) {
      return RemoveAttributeType(at, null);
    }

    public bool RemoveAttributeType(IAttributeType at, IContextRule ctr) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      if(((IObjectTypeDefinition_BusinessLogic)Remote).RemoveAttributeType(at_remote, ctr_remote)) {
        RefreshAttributeTypes(); NotifyObservers(); return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// Unlike RemoveAttributeType, this takes no context rule and calls the remote
    /// force-all-contexts removal; the local handling of success and failure is the same.
    /// </summary>
    public bool RemoveAttributeTypeForceAllContexts(IAttributeType at) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      if(((IObjectTypeDefinition_BusinessLogic)Remote).RemoveAttributeTypeForceAllContexts(at_remote)) {
        RefreshAttributeTypes(); NotifyObservers(); return true;
      } else {
        return false;
      }
    }

    public bool SetContextRelationPossible(IAttributeType at, IContextRule ctr_old, IContextRule ctr_new) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule ctr_old_remote = ctr_old == null ? null : ((CContextRule)ctr_old).Remote;
      IContextRule ctr_new_remote = ctr_new == null ? null : ((CContextRule)ctr_new).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).SetContextRelationPossible(at_remote, ctr_old_remote, ctr_new_remote);
    }

    /// <summary>
    /// There is no result to check, so the attribute types are re-read and observers notified each
    /// time the remote call returns without throwing.
    /// </summary>
    public void SetContextRelation(IAttributeType at, IContextRule ctr_old, IContextRule ctr_new) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule ctr_old_remote = ctr_old == null ? null : ((CContextRule)ctr_old).Remote;
      IContextRule ctr_new_remote = ctr_new == null ? null : ((CContextRule)ctr_new).Remote;
      ((IObjectTypeDefinition_BusinessLogic)Remote).SetContextRelation(at_remote, ctr_old_remote, ctr_new_remote);
      RefreshAttributeTypes();
      NotifyObservers();
    }

    public bool AddAttributeTypeGroupPossible(IAttributeTypeGroup atg) {
      return AddAttributeTypeGroupPossible(atg, null);
    }

    public bool AddAttributeTypeGroupPossible(IAttributeTypeGroup atg, IContextRule ctr) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).AddAttributeTypeGroupPossible(atg_remote, ctr_remote);
    }

    public bool AddAttributeTypeGroup(IAttributeTypeGroup atg) {
      return AddAttributeTypeGroup(atg, null);
    }

    /// <summary>
    /// On success, only the group collection is rebuilt. The attribute type collection is left as
    /// cached, even if the group change affects which types apply.
    /// </summary>
    public bool AddAttributeTypeGroup(IAttributeTypeGroup atg, IContextRule ctr) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      if(((IObjectTypeDefinition_BusinessLogic)Remote).AddAttributeTypeGroup(atg_remote, ctr_remote)) {
        RefreshAttributeTypeGroups(); NotifyObservers(); return true;
      } else {
        return false;
      }       
    }

    public bool RemoveAttributeTypeGroup(IAttributeTypeGroup atg) {
      return RemoveAttributeTypeGroup(atg, null);
    }

    public bool RemoveAttributeTypeGroup(IAttributeTypeGroup atg, IContextRule ctr) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      if(((IObjectTypeDefinition_BusinessLogic)Remote).RemoveAttributeTypeGroup(atg_remote, ctr_remote)) {
        RefreshAttributeTypeGroups(); NotifyObservers(); return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// This is the group counterpart of RemoveAttributeTypeForceAllContexts, and it refreshes only
    /// the group collection on success.
    /// </summary>
    public bool RemoveAttributeTypeGroupForceAllContexts(IAttributeTypeGroup atg) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      if(((IObjectTypeDefinition_BusinessLogic)Remote).RemoveAttributeTypeGroupForceAllContexts(atg_remote)) {
        RefreshAttributeTypeGroups(); NotifyObservers(); return true;
      } else {
        return false;
      }
    }

    public bool SetContextRelationPossible(IAttributeTypeGroup atg, IContextRule ctr_old, IContextRule ctr_new) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      IContextRule ctr_old_remote = ctr_old == null ? null : ((CContextRule)ctr_old).Remote;
      IContextRule ctr_new_remote = ctr_new == null ? null : ((CContextRule)ctr_new).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).SetContextRelationPossible(atg_remote, ctr_old_remote, ctr_new_remote);
    }

    /// <summary>
    /// As with the attribute-type overload, the group collection is refreshed and observers
    /// notified after every call that returns without throwing.
    /// </summary>
    public void SetContextRelation(IAttributeTypeGroup atg, IContextRule ctr_old, IContextRule ctr_new) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      IContextRule ctr_old_remote = ctr_old == null ? null : ((CContextRule)ctr_old).Remote;
      IContextRule ctr_new_remote = ctr_new == null ? null : ((CContextRule)ctr_new).Remote;
      ((IObjectTypeDefinition_BusinessLogic)Remote).SetContextRelation(atg_remote, ctr_old_remote, ctr_new_remote);
      RefreshAttributeTypeGroups();
      NotifyObservers();
    }

    /// <summary>
    /// The overloads default to no context rule and imply_groups false, and all end in the
    /// four-argument version.
    /// </summary>
    public bool AttributeTypeAssigned(IAttributeType at) {
      return AttributeTypeAssigned(at, null, false);
    }

    public bool AttributeTypeAssigned(IAttributeType at, IContextRule ctr) {
      return AttributeTypeAssigned(at, ctr, false);
    }

    public bool AttributeTypeAssigned(IAttributeType at, bool imply_groups) {
      return AttributeTypeAssigned(at, null, imply_groups);
    }

    /// <summary>
    /// This is a pure query; imply_groups is passed straight to the server, and no cache is
    /// changed.
    /// </summary>
    public bool AttributeTypeAssigned(IAttributeType at, IContextRule ctr, bool imply_groups) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).AttributeTypeAssigned(at_remote, ctr_remote, imply_groups);
    }

    /// <summary>
    /// This asks the remote force-all-contexts check and takes no context rule.
    /// </summary>
    public bool AttributeTypeAssignedForceAllContexts(IAttributeType at) {
      IAttributeType at_remote = at == null ? null : ((CAttributeType)at).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).AttributeTypeAssignedForceAllContexts(at_remote);
    }

    public bool AttributeTypeGroupAssigned(IAttributeTypeGroup atg) {
      return AttributeTypeGroupAssigned(atg, null);
    }

    public bool AttributeTypeGroupAssigned(IAttributeTypeGroup atg, IContextRule ctr) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).AttributeTypeGroupAssigned(atg_remote, ctr_remote);
    }

    public bool AttributeTypeGroupAssignedForceAllContexts(IAttributeTypeGroup atg) {
      IAttributeTypeGroup atg_remote = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      return ((IObjectTypeDefinition_BusinessLogic)Remote).AttributeTypeGroupAssignedForceAllContexts(atg_remote);
    }

    /// <summary>
    /// Each remote key is swapped for the cached instance with the same ID, while the integer value
    /// is copied unchanged; for example, a remote entry (type with ID 7, 2) becomes (cached type 7,
    /// 2). If two remote keys resolved to the same cached instance, Add would throw
    /// ArgumentException.
    /// </summary>
    public IDictionary<IAttributeType, int> GetContextualAttributeTypes(IContextRule ctr) {
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      IDictionary<IAttributeType, int> retVal = new Dictionary<IAttributeType, int>();
      foreach(KeyValuePair<IAttributeType, int> kvp in ((IObjectTypeDefinition_BusinessLogic)Remote).GetContextualAttributeTypes(ctr_remote)) {
        retVal.Add(Language.FindAttributeType(kvp.Key.ID), kvp.Value);
      }
      return retVal;
    }

    /// <summary>
    /// This maps group keys the same way as GetContextualAttributeTypes maps attribute type keys.
    /// </summary>
    public IDictionary<IAttributeTypeGroup, int> GetContextualAttributeTypeGroups(IContextRule ctr) {
      IContextRule ctr_remote = ctr == null ? null : ((CContextRule)ctr).Remote;
      IDictionary<IAttributeTypeGroup, int> retVal = new Dictionary<IAttributeTypeGroup, int>();
      foreach(KeyValuePair<IAttributeTypeGroup, int> kvp in ((IObjectTypeDefinition_BusinessLogic)Remote).GetContextualAttributeTypeGroups(ctr_remote)) {
        retVal.Add(Language.FindAttributeTypeGroup(kvp.Key.ID), kvp.Value);
      }
      return retVal;
    }

    /// <summary>
    /// All reordering is done by the owning language, which receives this instance. No cached value
    /// here, including ElementOrder, is refreshed by these calls.
    /// </summary>
    public bool MoveUp() { return Language.MoveUp(this); }

    /// <summary>
    /// The count n is passed through unchanged to the language.
    /// </summary>
    public bool MoveUp(int n) { return Language.MoveUp(this, n); }

    public bool MoveDown() { return Language.MoveDown(this); }

    public bool MoveDown(int n) { return Language.MoveDown(this, n); }

    public bool MoveTop() { return Language.MoveTop(this); }

    public bool MoveBottom() { return Language.MoveBottom(this); }
  }
}
