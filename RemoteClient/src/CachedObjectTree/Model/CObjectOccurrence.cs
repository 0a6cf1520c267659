/*
 * Keeps a client-side cached copy of one remote object occurrence (a node in an occurrence tree)
 * and forwards every change to the remote object. Scalar values such as ID, version, root flag,
 * element order and submodel flag are filled together by a single Refresh(false) round trip the
 * first time any of them is read. Attributes, edges and child occurrences are built on first use
 * into ID-keyed dictionaries, and each Refresh* method reuses wrappers whose IDs it already holds.
 * Each mutating call goes to Remote first and, if it succeeds, patches or rebuilds the local cache
 * and then calls NotifyObservers. Moving an occurrence without a target is handed to its parent
 * occurrence, or to the model for top-level occurrences.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using IBaseTreeObject = RemoteObjects.ObjectTree.IBaseTreeObject;

using RemoteClient.CachedObjectTree.Language;
using RemoteObjects.ObjectTree.Configuration;
using CModel = RemoteClient.CachedObjectTree.Model.CModel;
using IFlushable = RemoteObjects.ObjectTree.IFlushable;

using ISortableD = RemoteObjects.ObjectTree.ISortable_Data;
using ISortableBL = RemoteObjects.ObjectTree.ISortable_BusinessLogic;
using ISortable = RemoteObjects.ObjectTree.ISortable;

namespace RemoteClient.CachedObjectTree.Model
{
  /// <summary>
  /// Occurrences with a null parent are top-level; IsFirst, IsLast and the Move* overloads without
  /// a target use the model's list for them instead of a parent's children.
  /// </summary>
  public sealed class CObjectOccurrence
    : CModel.Child<IObjectOccurrence>, IObjectOccurrence
  {
    /// <summary>
    /// Reads of ID, Version, IsRoot, ElementOrder and IsSubmodel check IsLoaded on their own field,
    /// but Refresh sets all five at once, so the first read of any of them also loads the other
    /// four.
    /// </summary>
    private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
    private SynchronizedCachedValueObject<int> _version = new SynchronizedCachedValueObject<int>();
    private SynchronizedCachedValueObject<bool> _is_root = new SynchronizedCachedValueObject<bool>();
    private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
    /// <summary>
    /// Each of these three dictionaries is null until its first use, and it is keyed by the ID of
    /// the remote item; Refresh(true) reloads only the ones that are already built.
    /// </summary>
    private Dictionary<int, IAttribute> _attributes;
    private Dictionary<int, IEdge> _edges;
    private Dictionary<int, IObjectOccurrence> _child_occurrences;
    /// <summary>
    /// The context, rule, instance, definition, parent and defining occurrence are fixed by the
    /// constructor; _term alone is loaded lazily.
    /// </summary>
    private IContext _context;
    private IContextRule _context_rule;
    private IContextInstance _context_instance;
    private IObjectDefinition _object_definition;
    private IObjectOccurrence _parent_occurrence;
    private IObjectOccurrence _defining_occurrence;
    private ITerm _term;
    private SynchronizedCachedValueObject<bool> _is_submodel = new SynchronizedCachedValueObject<bool>();

    /// <summary>
    /// contextInstance must not be null, because its Context is read at once; parentOccurrence may
    /// be null for a top-level occurrence.
    /// </summary>
    internal CObjectOccurrence(ClientUserSession cus, IObjectOccurrence remote, CModel m, CContextInstance contextInstance, CObjectDefinition objectDefinition, CObjectOccurrence parentOccurrence, CContextRule contextRule, CObjectOccurrence definingOccurrence)
      : base(cus, remote, m) {
      _context = contextInstance.Context;
      _context_rule = contextRule;
      _context_instance = contextInstance;
      _object_definition = objectDefinition;
      _parent_occurrence = parentOccurrence;
      _defining_occurrence = definingOccurrence;
    }

    /// <summary>
    /// A getter that finds the value unloaded calls Refresh(false), which fetches every scalar in
    /// one remote call rather than just this one.
    /// </summary>
    public int ID {
      get {
        if (_id.IsLoaded)
          return _id.Value;
        else {
          Refresh(false);
          return _id.Value;
        }
      }
    }

    public int Version {
      get {
        if (_version.IsLoaded)
          return _version.Value;
        else {
          Refresh(false);
          return _version.Value;
        }
      }
      // The remote object is written first, so if that call throws, the cached version keeps its
      // old value.
      set {
        Remote.Version = value;
        _version.Value = value;
      }
    }

    public bool IsRoot {
      get {
        if (_is_root.IsLoaded)
          return _is_root.Value;
        else {
          Refresh(false);
          return _is_root.Value;
        }
      }
    }

    public int ElementOrder {
      get {
        if (_element_order.IsLoaded)
          return _element_order.Value;
        else {
          Refresh(false); 
          return _element_order.Value;
        }
      }
      set {
        Remote.ElementOrder = value;
        _element_order.Value = value;
      }
    }

    /// <summary>
    /// Name is not cached on the occurrence; both get and set go through the object definition.
    /// </summary>
    public string Name {
      get {
        return _object_definition.Name;
      }
      set {
        _object_definition.Name = value;
      }
    }

    /// <summary>
    /// Finds this occurrence's position among its siblings by comparing IDs, stopping at the first
    /// match. Example: sibling IDs [7, 3, 9] give true for ID 7 (pos 0) and false for ID 3 (pos 1);
    /// an ID not in the list leaves pos at -1 and also gives false. Reading the parent's
    /// ChildOccurrences may load that parent's child cache.
    /// </summary>
    public bool IsFirst {
      get {
        int pos = -1;
        int curr = 0;
        IEnumerator<IObjectOccurrence> enumerator;
        if (_parent_occurrence != null) {
          enumerator = _parent_occurrence.ChildOccurrences.GetEnumerator();
        }
        else {
          enumerator = Model.ObjectOccurrences.GetEnumerator();
        }

        while (enumerator.MoveNext()) {

          if (enumerator.Current.ID == this.ID) {
            pos = curr;
            break;
          }
          curr++;
        }
        return pos == 0;
      }
    }

    /// <summary>
    /// Unlike IsFirst, the loop runs to the end, so curr finishes as the sibling count and pos
    /// holds the last index whose ID matched. Example: with [7, 3, 9] and ID 9, pos is 2 and curr
    /// is 3, so 2 == 3 - 1 is true.
    /// </summary>
    public bool IsLast {
      get {
        int pos = -1;
        int curr = 0;
        
        IEnumerator<IObjectOccurrence> enumerator;
        if (_parent_occurrence != null) {
          enumerator = _parent_occurrence.ChildOccurrences.GetEnumerator();
        }
        else {
          enumerator = Model.ObjectOccurrences.GetEnumerator();
        }

        while (enumerator.MoveNext()) {
          if (enumerator.Current.ID == this.ID) {
            pos = curr;
          }
          curr++;
        }
        return pos == curr - 1;
      }
    }

    public bool IsSubmodel {
      get {
        if (_is_submodel.IsLoaded)
          return _is_submodel.Value;
        else {
          Refresh(false);
          return _is_submodel.Value;
        }
      }
    }

    /// <summary>
    /// Returns the Values view of the current dictionary. A later RefreshAttributes swaps in a new
    /// dictionary, so a collection fetched earlier keeps showing the old set.
    /// </summary>
    public ICollection<IAttribute> Attributes {
      get {
        if (_attributes == null)
          RefreshAttributes();
        return _attributes.Values;
      }
    }

    public ICollection<IEdge> Edges {
      get {
        if (_edges == null)
          RefreshEdges();
        return _edges.Values;
      }
    }

    public ICollection<IObjectOccurrence> ChildOccurrences {
      get {
        if (_child_occurrences == null)
          RefreshChildOccurrences();
        return _child_occurrences.Values;
      }
    }

    public IContext Context {
      get {
        return _context;
      }
    }

    public IContextRule ContextRule {
      get {
        return _context_rule;
      }
    }

    public IContextInstance ContextInstance {
      get {
        return _context_instance;
      }
    }

    public IObjectDefinition ObjectDefinition {
      get {
        return _object_definition;
      }
    }

    public IObjectOccurrence ParentOccurrence {
      get {
        return _parent_occurrence;
      }
    }


    public IObjectOccurrence DefiningOccurrence {
      get {
        return _defining_occurrence;
      }
    }

    /// <summary>
    /// A null term counts as not loaded, so each read re-queries the remote object until it returns
    /// a non-null term.
    /// </summary>
    public ITerm Term {
      get {
        if (_term == null)
          RefreshTerm();
        return _term;
      }
    }
    #region EditorLock

    /// <summary>
    /// The four editor-lock properties are not cached: every read is a direct call on the remote
    /// object.
    /// </summary>
    public string EditorLockOwner {
      get {
        return Remote.EditorLockOwner;
      }
    }

    public bool HasEditorLock {
      get {
        return Remote.HasEditorLock;
      }
    }

    public bool IsEditorLockHeld {
      get {
        return Remote.IsEditorLockHeld;
      }
    }

    public bool EditorLockPossible {
      get {
        return Remote.EditorLockPossible;
      }
    }

    #endregion // EditorLock
    #region Loader
    // Load object of interest and all it's components.
    // Doesn't issue a notify in the end.
    public void LoadAll() {
      RefreshAttributes();
      RefreshEdges();
      RefreshChildOccurrences();
      RefreshTerm();

      // The cast assumes every cached child is a CObjectOccurrence. The recursion goes as deep as
      // the occurrence tree does.
      foreach (CObjectOccurrence coo in _child_occurrences.Values)
        coo.LoadAll();
    }
    #endregion // Loader
    /// <summary>
    /// Fetches all scalar properties in one call as a name-to-value map; a missing key or a value
    /// of another type throws while the map is read. With all set, only collections that are
    /// already built are reloaded, and unbuilt ones stay lazy.
    /// </summary>
    internal override void Refresh(bool all) {
      IDictionary<string, object> all_prop = Remote.GetAllValueObjects();

      SetToString((string)(all_prop["ToString"]));
      QualifiedName = (string)(all_prop["QualifiedName"]);
      Deleted = (bool)(all_prop["Deleted"]);

      _id.Value = (int)all_prop["ID"];
      _version.Value = (int)all_prop["Version"];
      _is_root.Value = (bool)all_prop["IsRoot"];
      _element_order.Value = (int)all_prop["ElementOrder"];
      _is_submodel.Value = (bool)all_prop["IsSubmodel"];

      if (all) {
        if (_attributes != null)
          RefreshAttributes();
        if (_edges != null)
          RefreshEdges();
        if (_child_occurrences != null)
          RefreshChildOccurrences();
        if (_term != null)
          RefreshTerm();
      }
    }


    /// <summary>
    /// Rebuilds the cache in remote order and keeps the existing wrapper for every ID still
    /// present, so references held by callers and observers stay valid. Example: cached IDs {1, 2}
    /// with remote {2, 5} give {2 (same wrapper), 5 (new)}, and 1 drops out. A repeated remote ID
    /// would make Add throw.
    /// </summary>
    internal void RefreshAttributes() {
      // We don't refresh names of attribute type, object occurrence, context rule
      // because they never change.
      int id;
      Dictionary<int, IAttribute> old_attributes = _attributes;
      _attributes = new Dictionary<int, IAttribute>();

      CAttributeType cat;
      CAttributeTypeGroup catg;
      CContextRule ctr;

      foreach (IAttribute att in Remote.Attributes) {
        id = att.ID;

        if (old_attributes != null && old_attributes.ContainsKey(id))
          _attributes.Add(id, old_attributes[id]);
        else {
          // New wrappers resolve their attribute type, type group and context rule from Language
          // by ID; a null remote reference gives a null.
          cat = att.AttributeType == null ? null : (CAttributeType)Language.FindAttributeType(att.AttributeType.ID);
          catg = att.AttributeTypeGroup == null ? null : (CAttributeTypeGroup)Language.FindAttributeTypeGroup(att.AttributeTypeGroup.ID);
          ctr = att.ContextRule == null ? null : (CContextRule)Language.FindContextRule(att.ContextRule.ID);
          _attributes.Add(id, new CAttribute(Cus, att, this, cat, catg, ctr));
        }
      }
    }

    /// <summary>
    /// Same rebuild rule as RefreshAttributes: wrappers for surviving edge IDs are kept, and new
    /// IDs get a CEdge with its edge type resolved from Language.
    /// </summary>
    internal void RefreshEdges() {
      // We don't refresh names of edge type, object occurrence
      // because they never change.
      int id;
      Dictionary<int, IEdge> old_edges = _edges;
      _edges = new Dictionary<int, IEdge>();

     
      CEdgeType cet;

      foreach (IEdge edge in Remote.Edges) {
        id = edge.ID;

        if (old_edges != null && old_edges.ContainsKey(id))
          _edges.Add(id, old_edges[id]);
        else {
          cet = edge.EdgeType == null ? null : (CEdgeType)Language.FindEdgeType(edge.EdgeType.ID);
          _edges.Add(id, new CEdge(Cus, edge, this, cet));
        }
      }
    }

    /// <summary>
    /// New children are created through the model's LoadObjectOccurrence; existing child wrappers
    /// are kept.
    /// </summary>
    internal void RefreshChildOccurrences() {
      int id;
      Dictionary<int, IObjectOccurrence> old_oos = _child_occurrences;
      _child_occurrences = new Dictionary<int, IObjectOccurrence>();
      foreach (IObjectOccurrence oo in Remote.ChildOccurrences) {
        id = oo.ID;
        // we need to preserve Contexts, no other way to get them
        if (old_oos != null && old_oos.ContainsKey(id))
          _child_occurrences.Add(id, old_oos[id]);
        else
          _child_occurrences.Add(id, ((CModel)Model).LoadObjectOccurrence(oo));
      }
    }

    /// <summary>
    /// Stores whatever the remote returns; a null result leaves Term to query again on its next
    /// read.
    /// </summary>
    internal void RefreshTerm() {
      _term = Remote.Term;
    }


    #region BusinessLogic
    //**************
    // Business methods
    //**************
    public int GetIndex(IObjectOccurrence oo) {
      // Arguments are unwrapped to their Remote before the call, so they must be the cached
      // wrapper types; any other IObjectOccurrence implementation makes the cast throw. The same
      // rule holds for every unwrapping below.
      IObjectOccurrence remote_oo = oo == null ? null : ((CObjectOccurrence)oo).Remote;
      return Remote.GetIndex(remote_oo);
    }

    public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo) {
      IObjectOccurrence remote_oo = src_oo == null ? null : ((CObjectOccurrence)src_oo).Remote;
      return Remote.NewObjectOccurrencePossible(remote_oo);
    }

    public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo) {
      // Creation is handed to the model, which gets this occurrence's context and this occurrence
      // as the parent.
      return Model.NewObjectOccurrence(src_oo, _context, this);
    }

    public bool DeleteObjectOccurrence(IObjectOccurrence oo) {
      return Model.DeleteObjectOccurrence(oo);
    }


    public bool SortObjectOccurrences(IComparer<IObjectOccurrence> comparer) {
      // On success the child cache is rebuilt from the remote list, so ChildOccurrences follows
      // the new order before observers are notified.
      if (Remote.SortObjectOccurrences(comparer)) {
        RefreshChildOccurrences();
        NotifyObservers();
        return true;
      }
      return false;
    }

    public bool MoveUp() {
      return MoveUp(1);
    }

    /// <summary>
    /// A child is moved by its container: the parent's MoveUp(oo, n) runs on the parent, or the
    /// model's MoveUp for a top-level occurrence, so the container updates its own child cache.
    /// </summary>
    public bool MoveUp(int n) {
      if (_parent_occurrence != null)
        return _parent_occurrence.MoveUp(this, n);
      else
        return Model.MoveUp(this, n);
    }

    public bool MoveUp(IObjectOccurrence oo) {
      return MoveUp(oo, 1);
    }

    /// <summary>
    /// Here this occurrence is the container, and oo is one of its children; only this container's
    /// child cache is rebuilt and notified.
    /// </summary>
    public bool MoveUp(IObjectOccurrence oo, int n) {
      IObjectOccurrence remote_oo = oo == null ? null : ((CObjectOccurrence)oo).Remote;
      if (Remote.MoveUp(remote_oo, n)) {
        RefreshChildOccurrences();
        NotifyObservers();
        return true;
      }
      return false;
    }

    public bool MoveDown() {
      return MoveDown(1);
    }

    /// <summary>
    /// Mirrors MoveUp(int): the parent, or the model at top level, performs the move.
    /// </summary>
    public bool MoveDown(int n) {
      if (_parent_occurrence != null)
        return _parent_occurrence.MoveDown(this, n);
      else
        return Model.MoveDown(this, n);
    }

    public bool MoveDown(IObjectOccurrence oo) {
      return MoveDown(oo, 1);
    }

    /// <summary>
    /// On success the child cache is rebuilt so its order follows the remote order.
    /// </summary>
    public bool MoveDown(IObjectOccurrence oo, int n) {
      IObjectOccurrence remote_oo = oo == null ? null : ((CObjectOccurrence)oo).Remote;
      if (Remote.MoveDown(remote_oo, n)) {
        RefreshChildOccurrences();
        NotifyObservers();
        return true;
      }
      return false;
    }

    /// <summary>
    /// MoveTop and MoveBottom with no argument follow the same rule of letting the container move
    /// this occurrence.
    /// </summary>
    public bool MoveTop() {
      if (_parent_occurrence != null)
        return _parent_occurrence.MoveTop(this);
      else
        return Model.MoveTop(this);
    }

    /// <summary>
    /// On success the child cache is rebuilt before observers are notified.
    /// </summary>
    public bool MoveTop(IObjectOccurrence oo) {
      IObjectOccurrence remote_oo = oo == null ? null : ((CObjectOccurrence)oo).Remote;
      if (Remote.MoveTop(remote_oo)) {
        RefreshChildOccurrences();
        NotifyObservers();
        return true;
      }
      return false;
    }

    public bool MoveBottom() {
      if (_parent_occurrence != null)
        return _parent_occurrence.MoveBottom(this);
      else
        return Model.MoveBottom(this);
    }

    /// <summary>
    /// On success the child cache is rebuilt before observers are notified.
    /// </summary>
    public bool MoveBottom(IObjectOccurrence oo) {
      IObjectOccurrence remote_oo = oo == null ? null : ((CObjectOccurrence)oo).Remote;
      if (Remote.MoveBottom(remote_oo)) {
        RefreshChildOccurrences();
        NotifyObservers();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Filters the model-wide submodel list, making one remote IsSubmodelOf call per candidate, and
    /// returns a new list that may be empty.
    /// </summary>
    public IList<IObjectOccurrence> GetSubmodels() {
      List<IObjectOccurrence> oo_ret = new List<IObjectOccurrence>();
      IList<IObjectOccurrence> submodels = Model.GetSubmodels();
      foreach (IObjectOccurrence oo in submodels) {
        if (oo.IsSubmodelOf(this))
          oo_ret.Add(oo);
      }
      return oo_ret;
    }

    public bool IsSubmodelOf(IObjectOccurrence oo) {
      IObjectOccurrence remote_oo = oo == null ? null : ((CObjectOccurrence)oo).Remote;
      return Remote.IsSubmodelOf(remote_oo);
    }

    public bool NewAttributePossible(IAttributeType at) {
      IAttributeType remote_att = at == null ? null : ((CAttributeType)at).Remote;
      return Remote.NewAttributePossible(remote_att);
    }

    public IAttribute NewAttribute(IAttributeType at) {
      // The cache must be built before the remote creation. Building it afterwards would already
      // include the new attribute, and the Add below would then throw on the duplicate ID.
      if (_attributes == null)
        RefreshAttributes();

      // The caller's type wrapper is reused directly; only the group and the context rule are
      // looked up from Language.
      CAttributeType attType = at == null ? null : (CAttributeType)at;
      IAttributeType remote_at = attType == null ? null : attType.Remote;
      IAttribute attribute = Remote.NewAttribute(remote_at);
      if (attribute != null) {
        CAttributeTypeGroup atgType = attribute.AttributeTypeGroup == null ? null : (CAttributeTypeGroup)Language.FindAttributeTypeGroup(attribute.AttributeTypeGroup.ID);
        CContextRule ctrType = attribute.ContextRule == null ? null : (CContextRule)Language.FindContextRule(attribute.ContextRule.ID);

        IAttribute attr = new CAttribute(Cus, attribute, this, attType, atgType, ctrType);
        _attributes.Add(attr.ID, attr);

        NotifyObservers();

        return attr;
      }
      return null;

    }

    public bool DeleteAttribute(IAttributeType at)
    {
        // A null context rule is passed on as null to the remote delete.
        return DeleteAttribute(at, null);
    }
    public bool DeleteAttribute(IAttributeType at, IContextRule ctr) {
      IContextRule remote_ctr = ctr == null ? null : ((CContextRule)ctr).Remote;
      IAttributeType remote_at = at == null ? null : ((CAttributeType)at).Remote;
      // Which attribute was removed is not known locally, so the whole cache is rebuilt instead of
      // removing one entry.
      if (Remote.DeleteAttribute(remote_at, remote_ctr)) {
        RefreshAttributes();
        NotifyObservers();

        return true;
      }

      return false;
    }

    public bool DeleteAttribute(IAttribute attribute) {

      CAttribute c_attribute = (CAttribute)attribute;
      // Removes the entry by ID after the remote delete succeeds. If the cache was unbuilt, the
      // rebuild already leaves the attribute out, and Remove then finds nothing.
      if (Remote.DeleteAttribute(c_attribute.Remote)) {
        if (_attributes == null)
          RefreshAttributes();
        _attributes.Remove(c_attribute.ID);
        NotifyObservers();
        return true;
      }
      return false;
    }

    public bool NewAttributeGroupPossible(IAttributeTypeGroup atg) {
      IAttributeTypeGroup remote_atg = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      return Remote.NewAttributeGroupPossible(remote_atg);
    }

    public IList<IAttribute> NewAttributeGroup(IAttributeTypeGroup atg) {
      IAttributeTypeGroup remote_atg = atg == null ? null : ((CAttributeTypeGroup)atg).Remote;
      // A null result means failure and is returned as null, which is not the same as an empty
      // list.
      IList<IAttribute> new_group = Remote.NewAttributeGroup(remote_atg);

      IList<IAttribute> ret_attributes = new List<IAttribute>();

      if (new_group != null) {
        // The cache is rebuilt first so that each new remote attribute can be mapped to its cached
        // wrapper by ID in the loop below.
        RefreshAttributes();
        NotifyObservers();

        foreach (IAttribute attr in new_group)
          ret_attributes.Add(FindAttribute(attr.ID));

        return ret_attributes;
      }
      return null;
    }

    public bool NewEdgePossible(IEdgeType et) {
      IEdgeType remote_et = et == null ? null : ((CEdgeType)et).Remote;
      return Remote.NewEdgePossible(remote_et);
    }

    public IEdge NewEdge(IEdgeType et) {
      // As in NewAttribute, the cache is built before the remote call so that adding the new edge
      // cannot clash with a rebuilt entry.
      if (_edges == null)
        RefreshEdges();

      CEdgeType cType = et == null ? null : (CEdgeType)et;
      IEdgeType remote_et = cType == null ? null : cType.Remote;
      IEdge edge = Remote.NewEdge(remote_et);
      if (edge != null) {
        IEdge _edge = new CEdge(Cus, edge, this, cType);
        _edges.Add(_edge.ID, _edge);
        NotifyObservers();

        return _edge;
      }
      return null;
    }

    public bool DeleteEdge(IEdge e) {
      IEdge remote_e = e == null ? null : ((CEdge)e).Remote;
      // After a successful remote delete the edge cache is rebuilt from the remote list.
      if (Remote.DeleteEdge(remote_e)) {
        RefreshEdges();
        NotifyObservers();

        return true;
      }
      return false;
    }

    public bool DeleteEdge(IEdgeType et) {
      IEdgeType remote_et = et == null ? null : ((CEdgeType)et).Remote;
      // Deleting by edge type may remove edges not known locally, so the whole edge cache is
      // rebuilt.
      if (Remote.DeleteEdge(remote_et)) {
        RefreshEdges();
        NotifyObservers();
        return true;
      }
      return false;
    }

    public bool AcquireEditorLock() {
      // Observers are notified only when the lock is acquired; a failed attempt is silent.
      bool ret = Remote.AcquireEditorLock();
      if (ret) NotifyObservers();
      return ret;
    }

    public void ReleaseEditorLock() {
      // Release always notifies, whatever the remote call changed.
      Remote.ReleaseEditorLock();
      NotifyObservers();
    }

    #endregion // BusinessLogic
    #region FindLogic

    public int GetIndex() {
      return Remote.GetIndex();
    }

    /// <summary>
    /// Looks up the cached wrapper by ID, building the attribute cache first if needed.
    /// </summary>
    public IAttribute FindAttribute(int id) {
      if (_attributes == null)
        RefreshAttributes();
      return FindObj<IAttribute>(_attributes, id);
    }

    /// <summary>
    /// The match is made remotely and then mapped to the cached wrapper by ID, so callers get the
    /// same instance that Attributes holds.
    /// </summary>
    public IAttribute FindAttribute(IAttributeType at, IContextRule ctr) {
      if (_attributes == null)
        RefreshAttributes();

      IAttributeType remote_at = at == null ? null : ((CAttributeType)at).Remote;
      IContextRule remote_ctr = ctr == null ? null : ((CContextRule)ctr).Remote;
      IAttribute attribute = Remote.FindAttribute(remote_at, remote_ctr);
      if (attribute == null)
        return null;
      return FindAttribute(attribute.ID);
    }

    public IObjectOccurrence FindChildObjectOccurrence(int id) {
      if (_child_occurrences == null)
        RefreshChildOccurrences();
      return FindObj<IObjectOccurrence>(_child_occurrences, id);
    }

    /// <summary>
    /// The result is re-keyed by attribute type ID, whatever keys the remote map uses. Two
    /// attributes of the same type would make Add throw.
    /// </summary>
    public IDictionary<int, IAttribute> GetContextualAttributes(IContextRule ctr)
    {

        if (_attributes == null)
            RefreshAttributes();

        IContextRule remote_ctr = ctr == null ? null : ((CContextRule)ctr).Remote;
        IDictionary<int, IAttribute> remote_atts = Remote.GetContextualAttributes(remote_ctr);


        IDictionary<int, IAttribute> attrs = new Dictionary<int, IAttribute>();
        IAttribute attr;
        foreach (KeyValuePair<int,IAttribute> it in remote_atts)
        {
            attr = FindAttribute(it.Value.ID);
            attrs.Add(attr.AttributeType.ID, attr);
        }

        return attrs;
    }

    public bool EdgeTypeAssigned(IEdgeType et) {
      IEdgeType remote_et = et == null ? null : ((CEdgeType)et).Remote;
      return Remote.EdgeTypeAssigned(remote_et);
    }

    /// <summary>
    /// The remote finds the edge and the cached wrapper with the same ID is returned, so edge
    /// identity stays stable across calls.
    /// </summary>
    public IEdge FindEdge(IEdgeType et) {
      if (_edges == null)
        RefreshEdges();

      IEdgeType remote_et = et == null ? null : ((CEdgeType)et).Remote;
      IEdge edge = Remote.FindEdge(remote_et);
      if (edge == null)
        return null;
      return FindObj<IEdge>(_edges, edge.ID);
    }
    public string getLastChildOccurenceModification() 
    {
        return Remote.getLastChildOccurenceModification();

    }

    /// <summary>
    /// Returns the first child, in cached order, whose object definition name matches exactly, or
    /// null when none does; reading ChildOccurrences may load the child cache.
    /// </summary>
    public IObjectOccurrence FindChildObjectOccurrence(String objectDefinitionName) {

        IObjectOccurrence context = null;
      foreach (IObjectOccurrence oo in ChildOccurrences) {
        if (oo.ObjectDefinition.Name == objectDefinitionName) {
          context = oo;
          break;
        }
      }
      return context;

    }
    #endregion // FindLogic
    /// <summary>
    /// Collects every child whose context rule name matches exactly; with no match the list is
    /// empty, not null.
    /// </summary>
    public IList<IObjectOccurrence> FindObjectOccurrences(String contextRuleName) {

      IList<IObjectOccurrence> context = new List<IObjectOccurrence>();
      foreach (IObjectOccurrence oo in ChildOccurrences) {
        if (oo.ContextRule.Name == contextRuleName) {
          context.Add(oo);
        }
      }
      return context;

    }

    /// <summary>
    /// Searches the cached attributes by name, loading them first through the Attributes getter if
    /// needed.
    /// </summary>
    public IAttribute FindAttribute(string name)
    {
      return FindObjByName<IAttribute>(Attributes.GetEnumerator(), name);
    }
    /// <summary>
    /// Base for objects owned by an occurrence, such as its attributes and edges: it gives them the
    /// occurrence's model through the CModel base and keeps a back-reference to the owning
    /// occurrence.
    /// </summary>
    [System.Serializable()]
    public abstract class Child<T> : CModel.Child<T>
        where T : IBaseTreeObject {
      
      private IObjectOccurrence _object_occurrence;

      internal Child(ClientUserSession cus, T remote, CObjectOccurrence oo) : base(cus, remote, (CModel)oo.Model)
      {
        _object_occurrence = oo;
      }

      public IObjectOccurrence ObjectOccurrence {
        get {
          return _object_occurrence;
        }
      }
    }
  }
}
