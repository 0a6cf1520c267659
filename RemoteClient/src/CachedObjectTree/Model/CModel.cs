/*
 * Client-side caching proxy for a remote model. It keeps scalar attributes, the model's context
 * instances, object definitions and object occurrences, and its term, each loaded from the server
 * on first use. Refresh fills every scalar cache from one remote dictionary, and the Refresh*
 * methods rebuild each association from the server's current list. The rebuild reuses wrapper
 * objects held in per-ID reference maps, which the Load* methods fill one ID at a time, resolving
 * related objects through the language and through further Load* calls. Create, delete and move
 * operations first unwrap client wrappers to their Remote counterparts and call the server. On
 * success they rebuild the affected collection and notify observers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Configuration;
using RemoteClient.CachedObjectTree.Language;
namespace RemoteClient.CachedObjectTree.Model
{
    /// <summary>
    /// Wraps a remote IModel and also implements IModel, so callers can use it in place of the
    /// remote object. Arguments typed as interfaces are cast to the concrete client classes
    /// (CContext, CObjectOccurrence, CContextRule and so on) before unwrapping, so they must be
    /// wrappers produced by this client tree or the cast throws InvalidCastException.
    /// </summary>
    public sealed class CModel : CLanguage.Child<IModel>, IModel {
        #region Attributes
            /// <summary>
            /// ID has no setter; it is only ever filled by Refresh.
            /// </summary>
            private SynchronizedCachedValueObject<Int32>  _id = new SynchronizedCachedValueObject<Int32> ();
            public Int32  ID {
                get {
                    // On a cache miss this calls Refresh(false), which fills every scalar cache
                    // from a single remote call, not just this one. The first read of any
                    // attribute therefore also loads all the others, and later reads of them cost
                    // no round trip.
                    if (_id.IsLoaded) {
                        return _id.Value;
                    }
                    Refresh(false);
                    return _id.Value;
                }
            }
            private SynchronizedCachedValueObject<Boolean>  _protected = new SynchronizedCachedValueObject<Boolean> ();
            public Boolean  Protected {
                get {
                    // Same lazy pattern as ID, written with a negated test.
                    if (! _protected.IsLoaded) {
                        Refresh(false);
                    }
                    return _protected.Value;
                }
                set {
                    // The server is written before the cache, so if the remote assignment throws,
                    // the cached value stays as it was.
                    Remote.Protected = value;
                    _protected.Value = value;
                }
            }
            private SynchronizedCachedValueObject<String>  _name = new SynchronizedCachedValueObject<String> ();
            public String  Name {
                get {
                    if (_name.IsLoaded) {
                        return _name.Value;
                    }
                    Refresh(false);
                    return _name.Value;
                }
                set {
                    // Same write-through order as Protected: remote first, then the local cache.
                    Remote.Name = value;
                    _name.Value = value;
                }
            }
            private SynchronizedCachedValueObject<Int32>  _version_id = new SynchronizedCachedValueObject<Int32> ();
            public Int32  VersionID {
                get {
                    if (_version_id.IsLoaded) {
                        return _version_id.Value;
                    }
                    Refresh(false);
                    return _version_id.Value;
                }
                set {
                    // Write-through like Name; the cache mirrors what was sent, not a value read
                    // back from the server.
                    Remote.VersionID = value;
                    _version_id.Value = value;
                }
            }
            private SynchronizedCachedValueObject<String>  _updated = new SynchronizedCachedValueObject<String> ();
            public String  Updated {
                get {
                    if (_updated.IsLoaded) {
                        return _updated.Value;
                    }
                    Refresh(false);
                    return _updated.Value;
                }
                set {
                    // Write-through; the string is passed to the server as given, with no parsing
                    // or formatting here.
                    Remote.Updated = value;
                    _updated.Value = value;
                }
            }

            /// <summary>
            /// Null means not loaded yet. The key is the ID of each instance's Context, not of the
            /// instance, so the map holds at most one instance per context.
            /// </summary>
            private Dictionary<int, IContextInstance>  _context_instances;
            /// <summary>
            /// Returns the Values view of the current dictionary. A Refresh replaces the dictionary
            /// with a new one, so a collection obtained earlier keeps showing the old contents.
            /// </summary>
            public ICollection<IContextInstance>  ContextInstances {
                get {
                    if (_context_instances == null) {
                        RefreshContextInstances();
                    }
                    return _context_instances.Values;
                }
            }
            /// <summary>
            /// Null until first loaded; keyed by each object definition's own ID.
            /// </summary>
            private Dictionary<int, IObjectDefinition>  _object_definitions;
            public ICollection<IObjectDefinition>  ObjectDefinitions {
                get {
                    if (_object_definitions == null) {
                        RefreshObjectDefinitions();
                    }
                    return _object_definitions.Values;
                }
            }
            /// <summary>
            /// Holds only the model's top-level occurrences as reported by the server, keyed by
            /// occurrence ID; nested ones are reached through each occurrence's ChildOccurrences.
            /// </summary>
            private Dictionary<int, IObjectOccurrence>  _object_occurrences;
            public ICollection<IObjectOccurrence>  ObjectOccurrences {
                get {
                    if (_object_occurrences == null) {
                        RefreshObjectOccurrences();
                    }
                    return _object_occurrences.Values;
                }
            }
            /// <summary>
            /// Not cached: each read walks the whole occurrence tree again through
            /// GetAllObjectOccurrences.
            /// </summary>
            public ICollection<IObjectOccurrence> AllObjectOccurrences { get { return GetAllObjectOccurrences().Values; } }
            /// <summary>
            /// Stores the remote term as returned, with no client wrapper. Null means not loaded,
            /// so if the server's Term is null, every read queries the server again.
            /// </summary>
            private ITerm  _term;
            public ITerm  Term {
                get {
                    if (_term == null) {
                        RefreshTerm();
                    }
                    return _term;
                }
            }
            /// <summary>
            /// The four editor-lock properties are not cached; each read is a separate remote call,
            /// so they reflect the server's current lock state.
            /// </summary>
            public String  EditorLockOwner { get { return Remote.EditorLockOwner; } }
            public Boolean  HasEditorLock { get { return Remote.HasEditorLock; } }
            public Boolean  IsEditorLockHeld { get { return Remote.IsEditorLockHeld; } }
            public Boolean  EditorLockPossible { get { return Remote.EditorLockPossible; } }
            private SynchronizedCachedValueObject<Int32>  _addWorkingTime = new SynchronizedCachedValueObject<Int32> ();
            /// <summary>
            /// Same lazy read and write-through pattern as Name, for an Int32 value.
            /// </summary>
            public Int32  AddWorkingTime {
                get {
                    if (_addWorkingTime.IsLoaded) {
                        return _addWorkingTime.Value;
                    }
                    Refresh(false);
                    return _addWorkingTime.Value;
                }
                set {
                    Remote.AddWorkingTime = value;
                    _addWorkingTime.Value = value;
                }
            }
            private SynchronizedCachedValueObject<Int32>  _addInformationCosts = new SynchronizedCachedValueObject<Int32> ();
            /// <summary>
            /// Lazy read through Refresh(false), write-through to the server on set.
            /// </summary>
            public Int32  AddInformationCosts {
                get {
                    if (_addInformationCosts.IsLoaded) {
                        return _addInformationCosts.Value;
                    }
                    Refresh(false);
                    return _addInformationCosts.Value;
                }
                set {
                    Remote.AddInformationCosts = value;
                    _addInformationCosts.Value = value;
                }
            }
            private SynchronizedCachedValueObject<Int32>  _communicationCreationCosts = new SynchronizedCachedValueObject<Int32> ();
            /// <summary>
            /// Lazy read through Refresh(false), write-through to the server on set.
            /// </summary>
            public Int32  CommunicationCreationCosts {
                get {
                    if (_communicationCreationCosts.IsLoaded) {
                        return _communicationCreationCosts.Value;
                    }
                    Refresh(false);
                    return _communicationCreationCosts.Value;
                }
                set {
                    Remote.CommunicationCreationCosts = value;
                    _communicationCreationCosts.Value = value;
                }
            }
            private SynchronizedCachedValueObject<String>  _dateOfCreation = new SynchronizedCachedValueObject<String> ();
            /// <summary>
            /// Kept as a string; no date parsing is done on either the read or the write path.
            /// </summary>
            public String  DateOfCreation {
                get {
                    if (_dateOfCreation.IsLoaded) {
                        return _dateOfCreation.Value;
                    }
                    Refresh(false);
                    return _dateOfCreation.Value;
                }
                set {
                    Remote.DateOfCreation = value;
                    _dateOfCreation.Value = value;
                }
            }
            private SynchronizedCachedValueObject<String>  _dateOfCompletion = new SynchronizedCachedValueObject<String> ();
            /// <summary>
            /// String-valued like DateOfCreation; lazy read, write-through on set.
            /// </summary>
            public String  DateOfCompletion {
                get {
                    if (_dateOfCompletion.IsLoaded) {
                        return _dateOfCompletion.Value;
                    }
                    Refresh(false);
                    return _dateOfCompletion.Value;
                }
                set {
                    Remote.DateOfCompletion = value;
                    _dateOfCompletion.Value = value;
                }
            }
            private SynchronizedCachedValueObject<String>  _timeLimit = new SynchronizedCachedValueObject<String> ();
            /// <summary>
            /// String-valued; lazy read through Refresh(false), write-through on set.
            /// </summary>
            public String  TimeLimit {
                get {
                    if (_timeLimit.IsLoaded) {
                        return _timeLimit.Value;
                    }
                    Refresh(false);
                    return _timeLimit.Value;
                }
                set {
                    Remote.TimeLimit = value;
                    _timeLimit.Value = value;
                }
            }
        #endregion Attributes

        #region References
            /// <summary>
            /// Identity map of context-instance wrappers, keyed by context ID. The Load* methods
            /// create one wrapper per ID, and nothing in this class removes entries, so a wrapper
            /// stays cached even after it drops out of ContextInstances.
            /// </summary>
            private Dictionary<Int32, CContextInstance>  _context_instances_reference;
            /// <summary>
            /// Identity map of object-definition wrappers by definition ID. It lets every lookup
            /// path (refresh, find, occurrence loading) return the same wrapper instance for an ID.
            /// </summary>
            private Dictionary<Int32, CObjectDefinition>  _object_definitions_reference;
            /// <summary>
            /// Identity map of object-occurrence wrappers by occurrence ID, covering nested
            /// occurrences as well as top-level ones. It is filled by LoadObjectOccurrence from any
            /// lookup path.
            /// </summary>
            private Dictionary<Int32, CObjectOccurrence>  _object_occurences_reference;
        #endregion References

        #region Constructors
            /// <summary>
            /// Only the reference maps are created here. The association dictionaries and the term
            /// stay null so their first access triggers a load.
            /// </summary>
            internal CModel (ClientUserSession cus, IModel remote, CLanguage l) : base(cus,remote,l) { 

                _context_instances_reference = new Dictionary<int, CContextInstance> ();
                _object_definitions_reference = new Dictionary<int, CObjectDefinition> ();
                _object_occurences_reference = new Dictionary<int, CObjectOccurrence> ();
            }
        #endregion Constructors

        #region Methods
            #region Serialization-Methods
            /// <summary>
            /// Eagerly loads all four associations, then asks each object definition and each
            /// top-level occurrence to load its own data. Scalars are not loaded here; they still
            /// load on first read. The association Refresh calls must come first, because the loops
            /// read _object_definitions and _object_occurrences directly and would fail on null.
            /// </summary>
            public void  LoadAll () {
                RefreshContextInstances();
                RefreshObjectDefinitions();
                RefreshObjectOccurrences();
                RefreshTerm();
                foreach (CObjectDefinition c in _object_definitions.Values) {
                    c.LoadAll();
                }
                foreach (CObjectOccurrence c in _object_occurrences.Values) {
                    c.LoadAll();
                }
            }

            /// <summary>
            /// Pulls all scalar values in one remote call through ICacheable. Each key must be
            /// present and hold the exact boxed type being cast to, otherwise the dictionary lookup
            /// throws KeyNotFoundException or the unboxing cast throws InvalidCastException.
            /// </summary>
            internal override void Refresh(Boolean all) {
                IDictionary<String,Object> _obj = ((ICacheable)Remote).GetAllValueObjects();

                // State kept by the base class (display text, qualified name, deleted flag) is
                // refreshed from the same snapshot as this class's own fields.
                SetToString((String)_obj["ToString"]);
                QualifiedName = (String)_obj["QualifiedName"];
                Deleted = (Boolean)_obj["Deleted"];
                
                _id.Value = (Int32)_obj["ID"];
                _protected.Value = (Boolean)_obj["Protected"];
                _name.Value = (String)_obj["Name"];
                _version_id.Value = (Int32)_obj["VersionID"];
                _updated.Value = (String)_obj["Updated"];
                _addWorkingTime.Value = (Int32)_obj["AddWorkingTime"];
                _addInformationCosts.Value = (Int32)_obj["AddInformationCosts"];
                _communicationCreationCosts.Value = (Int32)_obj["CommunicationCreationCosts"];
                _dateOfCreation.Value = (String)_obj["DateOfCreation"];
                _dateOfCompletion.Value = (String)_obj["DateOfCompletion"];
                _timeLimit.Value = (String)_obj["TimeLimit"];

                // With all set, only associations that were already loaded are rebuilt. Unloaded
                // ones stay null and load lazily later, so a full refresh never fetches data
                // nobody has asked for.
                if (all) {
                    if (_context_instances != null) { RefreshContextInstances(); }
                    if (_object_definitions != null) { RefreshObjectDefinitions(); }
                    if (_object_occurrences != null) { RefreshObjectOccurrences(); }
                    if (_term != null) { RefreshTerm(); }
                }
            }
            #endregion Serialization-Methods

            #region Model-Methods
            #region associations-related methods
            /// <summary>
            /// Builds a fresh dictionary from the server's current list, then swaps it in. Example:
            /// cached keys {3,5} while the server now reports contexts {5,7}. The new map reuses
            /// the existing wrapper for 5, gets one for 7 through LoadContextInstance, and no
            /// longer lists 3. The wrapper for 3 stays in _context_instances_reference.
            /// </summary>
            public void  RefreshContextInstances () {
                 Dictionary<int,IContextInstance> old_cis = _context_instances;
                _context_instances = new Dictionary<int,IContextInstance> ();
                // The server list is read through the IModel_Data view of Remote. A context ID
                // repeated in that list would make Add throw ArgumentException.
                foreach (IContextInstance ci in ((IModel_Data) Remote).ContextInstances) {
                    int id = ((IContextInstance_Data) ci).Context.ID;
                    if (   old_cis != null
                        && old_cis.ContainsKey(id) ) {
                        _context_instances.Add(id, old_cis[id]);
                    }
                    else {
                        // A miss in the old map still goes through LoadContextInstance, which
                        // returns a wrapper from the reference map if one was created earlier by
                        // another path.
                        _context_instances.Add(id, LoadContextInstance(ci));
                    }
                }
            }
            /// <summary>
            /// Same rebuild-and-reuse scheme as RefreshContextInstances, keyed by the definition's
            /// own ID.
            /// </summary>
            public void  RefreshObjectDefinitions () {
                 Dictionary<int,IObjectDefinition> old_ods = _object_definitions;
                _object_definitions = new Dictionary<int,IObjectDefinition> ();
                foreach (IObjectDefinition od in ((IModel_Data) Remote).ObjectDefinitions) {
                    int id = od.ID;
                    if (   old_ods != null
                        && old_ods.ContainsKey(id) ) {
                        _object_definitions.Add(id, old_ods[id]);
                    }
                    else {
                        _object_definitions.Add(id, LoadObjectDefinition(od));
                    }
                }
            }
            /// <summary>
            /// Same rebuild-and-reuse scheme for top-level occurrences. The order of the new
            /// dictionary follows the order of the server's list, which the move operations depend
            /// on to show a new ordering.
            /// </summary>
            public void  RefreshObjectOccurrences () {
                 Dictionary<int,IObjectOccurrence> old_ooos = _object_occurrences;
                _object_occurrences = new Dictionary<int,IObjectOccurrence> ();
                foreach (IObjectOccurrence oo in ((IModel_Data) Remote).ObjectOccurrences) {
                    int id = oo.ID;
                    if (   old_ooos != null
                        && old_ooos.ContainsKey(id) ) {
                        _object_occurrences.Add(id, old_ooos[id]);
                    }
                    else {
                        _object_occurrences.Add(id, LoadObjectOccurrence(oo));
                    }
                }
            }
            /// <summary>
            /// Unlike the other associations, the term is stored as returned by the server, with no
            /// lookup or wrapping.
            /// </summary>
            internal void  RefreshTerm () {
                _term = ((IModel_Data) Remote).Term;
            }
            #endregion associations-related methods
            
            #region loading-methods
            /// <summary>
            /// The id is a context ID. On a miss, the method resolves the client context through
            /// the language, passes its Remote to the server to get the instance, and wraps the
            /// result through the overload below.
            /// </summary>
            internal CContextInstance LoadContextInstance (int id) {
                if (_context_instances_reference.ContainsKey(id)) {
                    return _context_instances_reference[id];
                }
                return LoadContextInstance( ((IModel_BusinessLogic)Remote).GetContextInstance(((CContext)Language.FindContext(id)).Remote) );
            }
            /// <summary>
            /// Returns null for a null input. Otherwise it creates the wrapper once per context ID
            /// and returns the cached one after that.
            /// </summary>
            internal CContextInstance LoadContextInstance (IContextInstance obj) {
                if (obj == null) { return null; }
                
                int id = ((IContextInstance_Data) obj).Context.ID;
                if (!_context_instances_reference.ContainsKey(id)) {
                    // The wrapper is linked to the language's client-side context object, found by
                    // ID, rather than to the remote context.
                    CContext local_ctxt = (((IContextInstance_Data) obj).Context != null) 
                                            ? (CContext)Language.FindContext(((IContextInstance_Data) obj).Context.ID)
                                            : null;
                    _context_instances_reference.Add(id, new CContextInstance(Cus, obj, this, local_ctxt) );
                }
                return _context_instances_reference[id];
            }
            /// <summary>
            /// On a miss, asks the server for the definition by ID. A null reply passes through to
            /// the overload below, which returns null.
            /// </summary>
            internal CObjectDefinition LoadObjectDefinition (int id) {
                if (_object_definitions_reference.ContainsKey(id)) {
                    return _object_definitions_reference[id];
                }
                return LoadObjectDefinition( ((IModel_BusinessLogic)Remote).FindObjectDefinition(id) );
            }
            /// <summary>
            /// Null in gives null out. The object type definition is resolved by ID through the
            /// language, so the new wrapper points at the client-side type object.
            /// </summary>
            internal CObjectDefinition LoadObjectDefinition (IObjectDefinition obj) {
                if (obj == null) { return null; }
                
                int id = obj.ID;
                if (!_object_definitions_reference.ContainsKey(id)) {
                    CObjectTypeDefinition local_objt = (((IObjectDefinition_Data) obj).ObjectTypeDefinition != null) 
                                            ? (CObjectTypeDefinition)Language.FindObjectTypeDefinition(((IObjectDefinition_Data) obj).ObjectTypeDefinition.ID)
                                            : null;
                    _object_definitions_reference.Add(id, new CObjectDefinition(Cus, obj, this, local_objt) );
                }
                return _object_definitions_reference[id];
            }
            /// <summary>
            /// On a miss this asks the server with FindObjectOccurrenceAll, so nested occurrences
            /// can be found by ID, not just top-level ones.
            /// </summary>
            internal CObjectOccurrence LoadObjectOccurrence (int id) {
                if (_object_occurences_reference.ContainsKey(id)) {
                    return _object_occurences_reference[id];
                }
                return LoadObjectOccurrence( ((IModel_BusinessLogic)Remote).FindObjectOccurrenceAll(id) );
            }
            /// <summary>
            /// Builds the wrapper's related objects before creating it: context through the
            /// language, then its context instance through GetContextInstance, then the object
            /// definition, the parent and the defining occurrence through recursive Load calls, and
            /// the context rule through the language. Example: loading occurrence 12 whose parent
            /// is 4 first creates and caches the wrapper for 4, then builds 12 pointing at it.
            /// </summary>
            internal CObjectOccurrence LoadObjectOccurrence (IObjectOccurrence obj) {
                if (obj == null) { return null; }
                
                int id = obj.ID;
                if (!_object_occurences_reference.ContainsKey(id)) {
                    CContext local_ctxt = (((IObjectOccurrence_Data) obj).Context != null) 
                                            ? (CContext)Language.FindContext(((IObjectOccurrence_Data) obj).Context.ID)
                                            : null;
                    CContextInstance local_ctxti = (CContextInstance)GetContextInstance(local_ctxt);

                    CObjectDefinition local_obj = (((IObjectOccurrence_Data) obj).ObjectDefinition != null) 
                                            ? (CObjectDefinition)LoadObjectDefinition( ((IObjectOccurrence_Data) obj).ObjectDefinition )
                                            : null;

                    CObjectOccurrence local_parent = (((IObjectOccurrence_Data) obj).ParentOccurrence != null)
                                            ? (CObjectOccurrence)LoadObjectOccurrence( ((IObjectOccurrence_Data) obj).ParentOccurrence )
                                            : null;
                    CContextRule local_contextRule = (((IObjectOccurrence_Data) obj).ContextRule != null)
                                            ? (CContextRule) Language.FindContextRule ( ((IObjectOccurrence_Data) obj).ContextRule.ID )
                                            : null; 
                    CObjectOccurrence local_defining = (((IObjectOccurrence_Data) obj).DefiningOccurrence != null)
                                            ? (CObjectOccurrence)LoadObjectOccurrence( ((IObjectOccurrence_Data) obj).DefiningOccurrence )
                                            : null;
                    // The new wrapper enters the map only after all its related wrappers are
                    // built, so while they load, this ID has no entry yet.
                    _object_occurences_reference.Add(id, new CObjectOccurrence(Cus, obj, this, local_ctxti, local_obj, local_parent, local_contextRule, local_defining) );
                }
                return _object_occurences_reference[id];
            }
            #endregion loading-methods

            #region others
            /// <summary>
            /// Null gives null. Otherwise the context's ID is read through IInducible and used as
            /// the key for LoadContextInstance, matching the context-ID keying of the instance
            /// maps.
            /// </summary>
            public IContextInstance  GetContextInstance (IContext ct) {
                 return ct == null ? null : LoadContextInstance(((IInducible) ct).ID);
            }
            /// <summary>
            /// This and the following NewObjectDefinitionPossible overloads only unwrap non-null
            /// arguments to their Remote objects and return the server's answer; null arguments are
            /// passed on as null.
            /// </summary>
            public Boolean  NewObjectDefinitionPossible (IObjectTypeDefinition otd, IContext ct) {
                 IObjectTypeDefinition objtdef_ =  otd == null ? null : ((CObjectTypeDefinition) otd).Remote;
                 IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;

                return Remote.NewObjectDefinitionPossible(objtdef_, ctxt_);
            }
            public Boolean  NewObjectDefinitionPossible (IObjectTypeDefinition otd, IContext ct, IObjectOccurrence parent_oo) {
                 IObjectTypeDefinition objtdef_ =  otd == null ? null : ((CObjectTypeDefinition) otd).Remote;
                 IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;
                 IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                return Remote.NewObjectDefinitionPossible(objtdef_, ctxt_, parentoccurrence_);
            }
            public Boolean  NewObjectDefinitionPossible (IContextRule ctr) {
                 IContextRule contextrule_ =  ctr == null ? null : ((CContextRule) ctr).Remote;

                return Remote.NewObjectDefinitionPossible(contextrule_);
            }
            public Boolean  NewObjectDefinitionPossible (IContextRule ctr, IObjectOccurrence parent_oo) {
                 IContextRule contextrule_ =  ctr == null ? null : ((CContextRule) ctr).Remote;
                 IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                return Remote.NewObjectDefinitionPossible(contextrule_, parentoccurrence_);
            }
            public Boolean  NewObjectDefinitionPossible (IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo) {
                 IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                 IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;
                 IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                return Remote.NewObjectDefinitionPossible(sourceoccurrence_, ctxt_, parentoccurrence_);
            }
            public IObjectOccurrence  NewObjectDefinition (string name, IObjectTypeDefinition otd, IContext ct) {
                return NewObjectDefinition(name, otd, ct, null);
            }
            /// <summary>
            /// Finds the context rule for the type in the given context, passing the parent
            /// occurrence's type definition when there is one, so the chosen rule depends on where
            /// the new object is nested. It then creates the object through the context-rule
            /// overload.
            /// </summary>
            public IObjectOccurrence  NewObjectDefinition (string name, IObjectTypeDefinition otd, IContext ct, IObjectOccurrence parent_oo) {
                IObjectTypeDefinition parent_otd = null;
                if (parent_oo != null) {
                    parent_otd = ((IObjectOccurrence_Data) parent_oo).ObjectDefinition.ObjectTypeDefinition;
                }
                IContextRule ctxr = ((IContext_BusinessLogic)ct).FindContextRule(otd, true, parent_otd);
                
                return NewObjectDefinition(name, ctxr, parent_oo);
            }
            /// <summary>
            /// Brings the client caches up to date after a create. A null server result is returned
            /// as null with no refresh. Object definitions are rebuilt because a new definition was
            /// made. A top-level result is found after rebuilding the model's occurrences. A nested
            /// one is found after rebuilding the parent's child list and notifying the parent's
            /// observers. Model observers are notified last.
            /// </summary>
            private IObjectOccurrence  NewObjectDefinitionHelper (IObjectOccurrence newremote, IObjectOccurrence parent_oo) {
                if (newremote == null) {
                    return null;
                }

                IObjectOccurrence result=null;

                RefreshObjectDefinitions();
                if (parent_oo == null) {
                    RefreshObjectOccurrences();
                    result = FindObjectOccurrence(newremote.ID);
                }
                else {
                    ((CObjectOccurrence)parent_oo).RefreshChildOccurrences();
                    parent_oo.NotifyObservers();
                    result = ((IObjectOccurrence_BusinessLogic) parent_oo).FindChildObjectOccurrence(newremote.ID);
                }
                NotifyObservers();
                return result;
            }
            
            public IObjectOccurrence  NewObjectDefinition (string name, IContextRule ctr) {
                return NewObjectDefinition(name, ctr, null);
            }
            public IObjectOccurrence  NewObjectDefinition (string name, IContextRule ctr, IObjectOccurrence parent_oo) {
                // Both arguments may be null and are passed to the server as null; the returned
                // remote occurrence is then mapped to its client wrapper by the helper.
                IContextRule contextrule_ =  ctr == null ? null : ((CContextRule) ctr).Remote;
                IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                IObjectOccurrence newremote = Remote.NewObjectDefinition(name, contextrule_, parentoccurrence_);
                return NewObjectDefinitionHelper(newremote, parent_oo);
            }
            /// <summary>
            /// Creates the definition from a source occurrence instead of a context rule; the
            /// post-create cache handling is the same.
            /// </summary>
            public IObjectOccurrence  NewObjectDefinition (IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;
                IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                IObjectOccurrence newremote = Remote.NewObjectDefinition(sourceoccurrence_, ctxt_, parentoccurrence_);
                return NewObjectDefinitionHelper(newremote, parent_oo);
            }
            
            /// <summary>
            /// Passes the unwrapped occurrence to the server and returns its index as computed
            /// there; nothing is cached.
            /// </summary>
            public int GetIndex (IObjectOccurrence oo) {
               IObjectOccurrence object_occurrence_ =  oo == null ? null : ((CObjectOccurrence) oo).Remote;

                return Remote.GetIndex(object_occurrence_);
            }
            /// <summary>
            /// Filters the model's top-level occurrences, loading them if needed, by context ID.
            /// Nested occurrences are not searched. A null context gives an empty list.
            /// </summary>
            public ICollection<IObjectOccurrence>  GetContextualObjectOccurrences (IContext ct) {
                IList<IObjectOccurrence>  result = new List<IObjectOccurrence> ();
                if (ct != null) {
                    foreach (IObjectOccurrence oo in ObjectOccurrences) {
                        if (oo.Context.ID == ct.ID) { result.Add(oo); }
                    }
                }
                return result;
            }
            /// <summary>
            /// This and the following NewObjectOccurrencePossible overloads unwrap arguments and
            /// defer to the server, for either a context or a context instance, with an optional
            /// parent.
            /// </summary>
            public Boolean  NewObjectOccurrencePossible (IObjectOccurrence src_oo, IContext ct) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;

                return Remote.NewObjectOccurrencePossible(sourceoccurrence_, ctxt_);
            }
            public Boolean  NewObjectOccurrencePossible (IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;
                IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                return Remote.NewObjectOccurrencePossible(sourceoccurrence_, ctxt_, parentoccurrence_);
            }
            public Boolean  NewObjectOccurrencePossible (IObjectOccurrence src_oo, IContextInstance cti) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContextInstance contextinstance_ =  cti == null ? null : ((CContextInstance) cti).Remote;

                return Remote.NewObjectOccurrencePossible(sourceoccurrence_, contextinstance_);
            }
            public Boolean  NewObjectOccurrencePossible (IObjectOccurrence src_oo, IContextInstance cti, IObjectOccurrence parent_oo) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContextInstance contextinstance_ =  cti == null ? null : ((CContextInstance) cti).Remote;
                IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                return Remote.NewObjectOccurrencePossible(sourceoccurrence_, contextinstance_, parentoccurrence_);
            }
            /// <summary>
            /// Convenience overload with no parent, so the result is looked up among the model's
            /// top-level occurrences.
            /// </summary>
            public IObjectOccurrence  NewObjectOccurrence (IObjectOccurrence src_oo, IContext ct) {
                return NewObjectOccurrence(src_oo, ct, null);
            }
            public IObjectOccurrence  NewObjectOccurrence (IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContext ctxt_ =  ct == null ? null : ((CContext) ct).Remote;
                IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                IObjectOccurrence newremote = Remote.NewObjectOccurrence(sourceoccurrence_, ctxt_, parentoccurrence_);
                return NewObjectOccurrenceHelper(newremote,parent_oo);
            }
            /// <summary>
            /// Convenience overload taking a context instance and no parent.
            /// </summary>
            public IObjectOccurrence  NewObjectOccurrence (IObjectOccurrence src_oo, IContextInstance cti) {
                return NewObjectOccurrence(src_oo, cti, null);
            }
            public IObjectOccurrence  NewObjectOccurrence (IObjectOccurrence src_oo, IContextInstance cti, IObjectOccurrence parent_oo) {
                IObjectOccurrence sourceoccurrence_ =  src_oo == null ? null : ((CObjectOccurrence) src_oo).Remote;
                IContextInstance contextinstance_ =  cti == null ? null : ((CContextInstance) cti).Remote;
                IObjectOccurrence parentoccurrence_ =  parent_oo == null ? null : ((CObjectOccurrence) parent_oo).Remote;

                IObjectOccurrence newremote = Remote.NewObjectOccurrence(sourceoccurrence_, contextinstance_, parentoccurrence_);
                return NewObjectOccurrenceHelper(newremote,parent_oo);
            }
            /// <summary>
            /// Same flow as NewObjectDefinitionHelper, except that ObjectDefinitions is not rebuilt
            /// here.
            /// </summary>
            private IObjectOccurrence  NewObjectOccurrenceHelper (IObjectOccurrence newremote, IObjectOccurrence parent_oo) {
                if (newremote == null) {
                    return null;
                }

                IObjectOccurrence result=null;

                if (parent_oo == null) {
                    RefreshObjectOccurrences();
                    result = FindObjectOccurrence(newremote.ID);
                }
                else {
                    ((CObjectOccurrence)parent_oo).RefreshChildOccurrences();
                    parent_oo.NotifyObservers();
                    result = ((IObjectOccurrence_BusinessLogic) parent_oo).FindChildObjectOccurrence(newremote.ID);
                }
                NotifyObservers();
                return result;
            }
            
            /// <summary>
            /// Unwraps the occurrence and, if the server reports success, rebuilds whichever list
            /// held it: the model's top-level map when it has no parent, otherwise the parent's
            /// child list, whose observers are notified. Object definitions are rebuilt as well,
            /// then model observers are told. The deleted wrapper remains in the reference map. A
            /// false reply changes nothing locally.
            /// </summary>
            public Boolean  DeleteObjectOccurrence (IObjectOccurrence oo) {
                IObjectOccurrence obj_ =  oo == null ? null : ((CObjectOccurrence) oo).Remote;
                if (Remote.DeleteObjectOccurrence(obj_)) {
                    if (oo.ParentOccurrence == null) {
                        RefreshObjectOccurrences();
                    }
                    else {
                        ((CObjectOccurrence) oo.ParentOccurrence).RefreshChildOccurrences();
                        ((IObjectOccurrence_BusinessLogic) oo.ParentOccurrence).NotifyObservers();
                    }
                    RefreshObjectDefinitions();
                    NotifyObservers();
                    return true;
                }
                else {
                    return false;
                }
            }

            /// <summary>
            /// Moves by one position.
            /// </summary>
            public Boolean MoveUp (IObjectOccurrence oo) {
                return MoveUp(oo,1);
            }
            /// <summary>
            /// On success only the model's top-level occurrence map is rebuilt, so the new order
            /// shows up there; a parent's child list is not refreshed by this method.
            /// </summary>
            public Boolean MoveUp (IObjectOccurrence oo, int n) {
                IObjectOccurrence obj_ =  oo == null ? null : ((CObjectOccurrence) oo).Remote;
                if (Remote.MoveUp(obj_, n)) {
                    RefreshObjectOccurrences();
                    NotifyObservers();
                    return true;
                }
                else {
                    return false;
                }
            }
            /// <summary>
            /// Moves by one position.
            /// </summary>
            public Boolean MoveDown (IObjectOccurrence oo) {
                return MoveDown(oo,1);
            }
            /// <summary>
            /// Mirror of MoveUp(oo, n): server call first, then a rebuild of top-level occurrences
            /// and observer notification only on success.
            /// </summary>
            public Boolean MoveDown (IObjectOccurrence oo, int n) {
                IObjectOccurrence obj_ =  oo == null ? null : ((CObjectOccurrence) oo).Remote;
                if (Remote.MoveDown(obj_, n)) {
                    RefreshObjectOccurrences();
                    NotifyObservers();
                    return true;
                }
                else {
                    return false;
                }
            }
            /// <summary>
            /// Same success handling as MoveUp, with no step count.
            /// </summary>
            public Boolean MoveTop (IObjectOccurrence oo) {
                IObjectOccurrence obj_ =  oo == null ? null : ((CObjectOccurrence) oo).Remote;
                if (Remote.MoveTop(obj_)) {
                    RefreshObjectOccurrences();
                    NotifyObservers();
                    return true;
                }
                else {
                    return false;
                }
            }
            /// <summary>
            /// Same success handling as MoveTop, toward the end of the list.
            /// </summary>
            public Boolean MoveBottom (IObjectOccurrence oo) {
                IObjectOccurrence obj_ =  oo == null ? null : ((CObjectOccurrence) oo).Remote;
                if (Remote.MoveBottom(obj_)) {
                    RefreshObjectOccurrences();
                    NotifyObservers();
                    return true;
                }
                else {
                    return false;
                }
            }
            
            /// <summary>
            /// A null list from the server is treated as empty. Each entry is mapped to its shared
            /// client wrapper, so the same occurrence returns the same object as other lookups.
            /// </summary>
            public IList<IObjectOccurrence>  GetSubmodels () {
                IList<IObjectOccurrence>  res = Remote.GetSubmodels();
                IList<IObjectOccurrence>  result = new List<IObjectOccurrence> ();
                if (res != null) {
                    foreach (IObjectOccurrence oo in res) {
                        result.Add(LoadObjectOccurrence(oo));
                    }
                }
                return result;
            }
            /// <summary>
            /// Served from the definition identity map, asking the server only on a miss.
            /// </summary>
            public IObjectDefinition FindObjectDefinition (int id) {
                return LoadObjectDefinition (id);
            }
            /// <summary>
            /// Goes through LoadObjectOccurrence(int), whose miss path uses the server's
            /// FindObjectOccurrenceAll, so this overload behaves the same as
            /// FindObjectOccurrenceAll below.
            /// </summary>
            public IObjectOccurrence FindObjectOccurrence (int id) {
                return LoadObjectOccurrence (id);
            }
            public IObjectOccurrence FindObjectOccurrenceAll (int id) {
                return LoadObjectOccurrence (id);
            }
            
            /// <summary>
            /// A null or empty rule name returns an empty list without calling the server. Results
            /// are mapped to shared wrappers.
            /// </summary>
            public ICollection<IObjectOccurrence> FindObjectOccurrences (string contextRuleName) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                if (string.IsNullOrEmpty(contextRuleName)) {
                    return result;
                }

                foreach (IObjectOccurrence oo in Remote.FindObjectOccurrences(contextRuleName)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            /// <summary>
            /// Unlike the name overload there is no guard; any ID is sent to the server.
            /// </summary>
            public ICollection<IObjectOccurrence> FindObjectOccurrences (int contextRuleId) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                foreach (IObjectOccurrence oo in Remote.FindObjectOccurrences(contextRuleId)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            /// <summary>
            /// A null occurrence gives an empty list with no remote call; otherwise its Remote is
            /// passed and each hit is wrapped.
            /// </summary>
            public ICollection<IObjectOccurrence> FindObjectOccurrencesAllRelated (IObjectOccurrence objectOccurrence) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                if (objectOccurrence == null) { return result; }
                
                foreach (IObjectOccurrence oo in Remote.FindObjectOccurrencesAllRelated(((CObjectOccurrence) objectOccurrence).Remote)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            /// <summary>
            /// Returns empty if either the occurrence or the type name is null or empty, without
            /// calling the server.
            /// </summary>
            public ICollection<IObjectOccurrence> FindObjectOccurrencesAllRelated (IObjectOccurrence objectOccurrence, string objectTypeDefinitionName) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                if (objectOccurrence == null || string.IsNullOrEmpty(objectTypeDefinitionName)) { return result; }
                
                foreach (IObjectOccurrence oo in Remote.FindObjectOccurrencesAllRelated(((CObjectOccurrence) objectOccurrence).Remote,objectTypeDefinitionName)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            /// <summary>
            /// Null gives an empty list; the server's child list is mapped to shared wrappers.
            /// </summary>
            public ICollection<IObjectOccurrence> FindObjectOccurrenceChildsAll (IObjectOccurrence objectOccurrence) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                if (objectOccurrence == null) { return result; }
                
                foreach (IObjectOccurrence oo in Remote.FindObjectOccurrenceChildsAll(((CObjectOccurrence) objectOccurrence).Remote)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            /// <summary>
            /// Same guards as the name-filtered related search: a null occurrence or an empty type
            /// name gives an empty list.
            /// </summary>
            public ICollection<IObjectOccurrence> FindObjectOccurrenceChildsAll (IObjectOccurrence objectOccurrence, string objectTypeDefinitionName) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                if (objectOccurrence == null || string.IsNullOrEmpty(objectTypeDefinitionName)) { return result; }
                
                foreach (IObjectOccurrence oo in Remote.FindObjectOccurrenceChildsAll(((CObjectOccurrence) objectOccurrence).Remote,objectTypeDefinitionName)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            
            /// <summary>
            /// A null definition is passed on as null. A null reply from the server comes back as
            /// null through LoadObjectOccurrence.
            /// </summary>
            public IObjectOccurrence FindDefiningObjectOccurrence (IObjectDefinition od) {
                IObjectDefinition obj_ =  od == null ? null : ((CObjectDefinition) od).Remote;
                return LoadObjectOccurrence(Remote.FindDefiningObjectOccurrence(obj_)); 
            }
            /// <summary>
            /// Empty or null names short-circuit to an empty list, like
            /// FindObjectOccurrences(string).
            /// </summary>
            public ICollection<IObjectOccurrence> FindDefiningObjectOccurrences (string contextRuleName) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                if (string.IsNullOrEmpty(contextRuleName)) {
                    return result;
                }

                foreach (IObjectOccurrence oo in Remote.FindDefiningObjectOccurrences(contextRuleName)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            /// <summary>
            /// No guard; the ID goes straight to the server.
            /// </summary>
            public ICollection<IObjectOccurrence> FindDefiningObjectOccurrences (int contextRuleId) {
                ICollection<IObjectOccurrence> result = new List<IObjectOccurrence>();
                foreach (IObjectOccurrence oo in Remote.FindDefiningObjectOccurrences(contextRuleId)) {
                    result.Add(LoadObjectOccurrence(oo));
                }
                return result;
            }
            
            /// <summary>
            /// Resolves the context by name through the language, then returns the first top-level
            /// occurrence in that context whose definition name equals the given string by ordinal
            /// comparison, or null if none matches.
            /// </summary>
            public IObjectOccurrence FindObjectOccurrence (string contextName, string objectDefinitionName) {
                IObjectOccurrence result = null;
                IContext ctxt = Language.FindContext(contextName);
                foreach (IObjectOccurrence oo in GetContextualObjectOccurrences(ctxt)) {
                    if (oo.ObjectDefinition.Name == objectDefinitionName) {
                        result = oo;
                        break;
                    }
                }
                return result;
            }
            /// <summary>
            /// Same search as the name overload, matching on the definition ID instead.
            /// </summary>
            public IObjectOccurrence FindObjectOccurrence (string contextName, int objectDefinitionID) {
                IObjectOccurrence result = null;
                IContext ctxt = Language.FindContext(contextName);
                foreach (IObjectOccurrence oo in GetContextualObjectOccurrences(ctxt)) {
                    if (oo.ObjectDefinition.ID == objectDefinitionID) {
                        result = oo;
                        break;
                    }
                }
                return result;
            }
            
            /// <summary>
            /// If the language resolves no context for the name, the result is an empty list, since
            /// the IContext overload returns empty for null.
            /// </summary>
            public ICollection<IObjectOccurrence> GetContextualObjectOccurrences (string contextName) {
                IContext ctxt = Language.FindContext(contextName);
                return GetContextualObjectOccurrences(ctxt);
            }

            /// <summary>
            /// Builds a new flat map of every occurrence, walking each top-level occurrence and its
            /// descendants depth first. Example: top-level 1 with children 2 and 3, and 3 with
            /// child 4, gives keys added in the order 1, 2, 3, 4.
            /// </summary>
            internal Dictionary<int, IObjectOccurrence>  GetAllObjectOccurrences() {
                if (_object_occurrences == null) {
                    RefreshObjectOccurrences();
                }

                Dictionary<int, IObjectOccurrence> result = new Dictionary<int,IObjectOccurrence>();

                foreach (IObjectOccurrence oo in _object_occurrences.Values) {
                    GetAllObjectOccurrences_rec(oo, result);
                }

                return result;
            }
            /// <summary>
            /// Add throws ArgumentException if the same ID is reached twice in the tree.
            /// </summary>
            private void GetAllObjectOccurrences_rec (IObjectOccurrence oo, Dictionary<int, IObjectOccurrence> oos) {
                oos.Add(oo.ID, oo);
                foreach(IObjectOccurrence x in oo.ChildOccurrences) {
                    GetAllObjectOccurrences_rec(x,oos);
                }
            }

            /// <summary>
            /// Observers are notified only when the server grants the lock.
            /// </summary>
            public Boolean AcquireEditorLock() {
                Boolean result = Remote.AcquireEditorLock();
                if (result) {
                    NotifyObservers();
                }
                return result;
            }
            /// <summary>
            /// Notifies observers after every release call, whatever the prior lock state.
            /// </summary>
            public void ReleaseEditorLock() {
                Remote.ReleaseEditorLock();
                NotifyObservers();
            }
            #endregion others
            #endregion Model-Methods

            #region Methods: Object Support + Base Methods + BusinessLogic + etc.
            /// <summary>
            /// Base for wrappers that belong to a model. It passes the model's language, cast to
            /// CLanguage, on to the language-level base, so each such wrapper shares the model's
            /// language.
            /// </summary>
            [Serializable]
            public abstract class Child<T> : CLanguage.Child<T> where T : IBaseTreeObject {
                /// <summary>
                /// Kept as IModel; exposed read-only through Model and set once in the constructor.
                /// </summary>
                private IModel _model;
                internal Child (ClientUserSession cus, T remote, CModel model) : base(cus, remote, (CLanguage) model.Language) {
                    _model = model;
                }
                public IModel Model { get { return _model; } }
            }
            #endregion Methods: Object Support + Base Methods + BusinessLogic + etc.
        #endregion Methods
    }
}   
