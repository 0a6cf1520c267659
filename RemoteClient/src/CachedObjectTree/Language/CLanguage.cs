/*
 * Keeps a client-side cache of one remote language object, so reads do not have to cross the
 * connection each time. All scalar properties are loaded together by one GetAllValueObjects call
 * in Refresh. Each child collection is fetched lazily on first access, and existing client
 * wrappers are reused by ID, so a refresh keeps object identity. Edits go to the remote object
 * first. Collection edits change the local cache only when the remote call reports success and
 * then notify observers, while reordering calls rebuild the affected list from the remote side
 * instead. The nested Child<T> class is the base for wrappers that belong to a language and holds
 * the reference back to it.
 */
namespace RemoteClient.CachedObjectTree.Language
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Net.Sockets;
	using System.Drawing;

	using RemoteObjects;
	using RemoteObjects.ObjectTree;
	using RemoteObjects.ObjectTree.Language;
	using RemoteObjects.ObjectTree.Configuration;
	using RemoteObjects.ObjectTree.Model;
	using RemoteClient.CachedObjectTree.Configuration;
	using RemoteClient.CachedObjectTree.Model;

using RemoteClient.CachedObjectTree.Language;
	
	/// <summary>
	/// Client wrapper of a remote ILanguage reached through Remote. Nine collections are each null
	/// until first requested, and a null collection is what tells the getters and Refresh(true)
	/// that it was never loaded.
	/// </summary>
	public sealed class CLanguage : CRefModel.Child<ILanguage>, ILanguage
	{





		#region Private Type Data

		// data types
		private SynchronizedCachedValueObject<System.Int32> _id = new SynchronizedCachedValueObject<System.Int32>();
		private SynchronizedCachedValueObject<System.Boolean> _protected = new SynchronizedCachedValueObject<System.Boolean>();
		private SynchronizedCachedValueObject<System.String> _name = new SynchronizedCachedValueObject<System.String>();
		private SynchronizedCachedValueObject<System.Boolean> _configuration_parameter = new SynchronizedCachedValueObject<System.Boolean>();
		/// <summary>
		/// Models keyed by their inducible ID, with no ordered view. A null value means not yet
		/// loaded, and an empty dictionary means loaded with no entries.
		/// </summary>
		private Dictionary<int, IModel> _models;
		/// <summary>
		/// The six *_Cache dictionaries give ID lookup for the ordered kinds. They are rebuilt
		/// together with the matching SortedList below, and both always hold the same wrapper
		/// instances.
		/// </summary>
		private Dictionary<int, IObjectTypeDefinition> _object_type_definitions_Cache;
		private Dictionary<int, IContext> _contexts_Cache;
		private Dictionary<int, IEdgeType> _edge_types_Cache;
		private Dictionary<int, IDataType> _data_types_Cache;
		private Dictionary<int, IAttributeType> _attribute_types_Cache;
		private Dictionary<int, IAttributeTypeGroup> _attribute_type_groups_Cache;
		/// <summary>
		/// Like _models, these two kinds keep only an ID dictionary, so their enumeration order
		/// carries no meaning.
		/// </summary>
		private Dictionary<int, IHierarchyLevelSet> _hierarchy_level_sets;
		private Dictionary<int, IImageSet> _image_sets;
		/// <summary>
		/// Ordered views of the six sortable kinds, filled only through AddToList. The getters and
		/// the null checks in Refresh(true) test these lists, not the caches, to decide whether a
		/// kind is loaded.
		/// </summary>
		private SortedList<int, IObjectTypeDefinition> _object_type_definitions;
		private SortedList<int, IContext> _contexts;
		private SortedList<int, IEdgeType> _edge_types;
		private SortedList<int, IDataType> _data_types;
		private SortedList<int, IAttributeType> _attribute_types;
		private SortedList<int, IAttributeTypeGroup> _attribute_type_groups;
		/// <summary>
		/// A null value means not loaded. If the remote term itself is null, every read of Term
		/// asks the remote side again.
		/// </summary>
		private ITerm _term = null;
		private SynchronizedCachedValueObject<System.Drawing.Image> _edge_type_group_symbol = new SynchronizedCachedValueObject<System.Drawing.Image>();
#endregion
#region Public Properties
		/// <summary>
		/// On a cache miss, Refresh(false) pulls every scalar in one remote call, after which _id
		/// is loaded and the second return reads it.
		/// </summary>
		public System.Int32 ID
		{
			get
			{
				if (_id.IsLoaded)
					return _id.Value;
				Refresh(false);
				return _id.Value;
			}
		}
		public System.Boolean Protected
		{
			get
			{
				if (!_protected.IsLoaded)
					Refresh(false);
				return _protected.Value;
			}
			// Writes the remote object before the cache. If the remote setter throws, the cached
			// value stays as it was.
			set
			{
				(Remote).Protected = value;
				_protected.Value = value;
			}
		}
		public System.String Name
		{
			get
			{
				if (_name.IsLoaded)
					return _name.Value;
				Refresh(false);
				return _name.Value;
			}
			set
			{
				((INameable)Remote).Name = value;
				_name.Value = value;
			}
		}
		public System.Boolean ConfigurationParameter
		{
			get
			{
				if (_configuration_parameter.IsLoaded)
					return _configuration_parameter.Value;
				Refresh(false);
				return _configuration_parameter.Value;
			}
			set
			{
				(Remote).ConfigurationParameter = value;
				_configuration_parameter.Value = value;
			}
		}
		/// <summary>
		/// Dictionary.Values is a live view, but each RefreshModels call swaps in a new dictionary.
		/// A collection obtained before a refresh therefore keeps showing the old set.
		/// </summary>
		public ICollection<IModel> Models
		{
			get
			{
				if (_models == null)
					RefreshModels();
				return _models.Values;
			}
		}
		/// <summary>
		/// Returns the SortedList values, so unlike Models the order here is the list's key order.
		/// </summary>
		public ICollection<IObjectTypeDefinition> ObjectTypeDefinitions
		{
			get
			{
				if (_object_type_definitions == null)
					RefreshObjectTypeDefinitions();
				return _object_type_definitions.Values;
			}
		}
		public ICollection<IEdgeType> EdgeTypes
		{
			get
			{
				if (_edge_types == null)
					RefreshEdgeTypes();
				return _edge_types.Values;
			}
		}
		public ICollection<IDataType> DataTypes
		{
			get
			{
				if (_data_types == null)
					RefreshDataTypes();
				return _data_types.Values;
			}
		}
		public ICollection<IContext> Contexts
		{
			get
			{
				if (_contexts == null)
					RefreshContexts();
				return _contexts.Values;
			}
		}
		/// <summary>
		/// Hierarchy level sets and image sets come from plain dictionaries, so callers must not
		/// rely on their order.
		/// </summary>
		public ICollection<IHierarchyLevelSet> HierarchyLevelSets
		{
			get
			{
				if (_hierarchy_level_sets == null)
					RefreshHierarchyLevelSets();
				return _hierarchy_level_sets.Values;
			}
		}
		public ICollection<IAttributeType> AttributeTypes
		{
			get
			{
				if (_attribute_types == null)
					RefreshAttributeTypes();
				return _attribute_types.Values;
			}
		}
		public ICollection<IAttributeTypeGroup> AttributeTypeGroups
		{
			get
			{
				if (_attribute_type_groups == null)
					RefreshAttributeTypeGroups();
				return _attribute_type_groups.Values;
			}
		}
		public ICollection<IImageSet> ImageSets
		{
			get
			{
				if (_image_sets == null)
					RefreshImageSets();
				return _image_sets.Values;
			}
		}
		/// <summary>
		/// Returns the remote term object itself, with no client wrapper around it.
		/// </summary>
		public ITerm Term
		{
			get
			{
				if (_term == null)
					RefreshTerm();
				return _term;
			}
			// Stores the value exactly as given. It is not wrapped and not re-read from the remote
			// side.
			set
			{
				(Remote).Term = value;
				_term = value;
			}
		}
		public System.Drawing.Image EdgeTypeGroupSymbol
		{
			get
			{
				if (_edge_type_group_symbol.IsLoaded)
					return _edge_type_group_symbol.Value;
				Refresh(false);
				return _edge_type_group_symbol.Value;
			}
			set
			{
				(Remote).EdgeTypeGroupSymbol = value;
				_edge_type_group_symbol.Value = value;
			}
		}
    /// <summary>
    /// The four editor-lock members read the remote object on every call and are never cached, so
    /// they always reflect the current remote state.
    /// </summary>
    public string EditorLockOwner
    {
      get
      {
        return ((IEditorLockable)Remote).EditorLockOwner;
      }
    }
    public bool HasEditorLock
    {
      get
      {
        return ((IEditorLockable)Remote).HasEditorLock;
      }
    }
    public bool IsEditorLockHeld
    {
      get
      {
        return ((IEditorLockable)Remote).IsEditorLockHeld;
      }
    }
    public bool EditorLockPossible
    {
      get
      {
        return ((IEditorLockable)Remote).EditorLockPossible;
      }
    }
		#endregion

		#region Constructor, Initialization
		#endregion

		#region Public Methods

		#region IObjectOfInterest Methods
		#endregion

		#region IInducible Methods
		#endregion

		#region IConfigurationParameter Methods
		#endregion

		#region ILanguage Methods

    #region implementation support
		/// <summary>
		/// Loads nothing. Scalars and collections are all fetched on first use or through LoadAll.
		/// </summary>
		internal CLanguage(ClientUserSession cus, ILanguage remote, CRefModel rm) : base(cus, remote, rm)
    {
    }
    #endregion

		/// <summary>
		/// Eagerly fills every collection and the term, then recurses into the child wrappers, so
		/// later reads need no remote calls. The per-child loop has to come after the refreshes
		/// because it enumerates the freshly built collections.
		/// </summary>
		public void LoadAll()
		{
			RefreshModels();
			RefreshObjectTypeDefinitions();
			RefreshContexts();
			RefreshEdgeTypes();
			RefreshDataTypes();
			RefreshAttributeTypes();
			RefreshAttributeTypeGroups();
			RefreshHierarchyLevelSets();
			RefreshImageSets();
			RefreshTerm();
			// Only models, object type definitions, contexts, attribute type groups, hierarchy
			// level sets and image sets get a deep LoadAll. Edge types, data types and attribute
			// types are refreshed but not recursed into.
			foreach (CModel m in _models.Values)
				m.LoadAll();
			foreach (CObjectTypeDefinition otd in _object_type_definitions.Values)
				otd.LoadAll();
			foreach (CContext o in _contexts.Values)
				o.LoadAll();
			foreach (CAttributeTypeGroup at in _attribute_type_groups.Values)
				at.LoadAll();
			foreach (CHierarchyLevelSet  hls in _hierarchy_level_sets.Values)
				hls.LoadAll();
			foreach (CImageSet i in _image_sets.Values)
				i.LoadAll();
		}
    /// <summary>
    /// Re-reads the scalar state in one call. With all set, it also re-fetches the collections and
    /// the term that were loaded before. Collections never requested stay null, so Refresh(true)
    /// does not widen the cache.
    /// </summary>
    internal override void Refresh(bool all)
    {
      // One round trip returns every value keyed by property name, which is why the scalar getters
      // share a single loader.
      IDictionary<string, object> vos = ((ICacheable)Remote).GetAllValueObjects();
      // The values are cast directly, so a missing key throws KeyNotFoundException and a value of
      // another type throws InvalidCastException. In either case, the entries after it are not
      // updated.
      SetToString(((string)(vos["ToString"])));
			// QualifiedName, Deleted and the text set by SetToString belong to the base wrapper,
			// so they are kept current here as well.
			QualifiedName = ((System.String)(vos["QualifiedName"]));
			Deleted = ((System.Boolean)(vos["Deleted"]));
			_id.Value = (System.Int32)vos["ID"];
			_protected.Value = (System.Boolean)vos["Protected"];
			_name.Value = (System.String)vos["Name"];
			_configuration_parameter.Value = (System.Boolean)vos["ConfigurationParameter"];
			_edge_type_group_symbol.Value = (System.Drawing.Image)vos["EdgeTypeGroupSymbol"];
			// The tests are against the ordered lists and the plain dictionaries, matching how the
			// getters decide that a kind was loaded.
			if (all)
			{
				if (_models != null)
					RefreshModels();
				if (_object_type_definitions != null)
					RefreshObjectTypeDefinitions();
				if (_contexts != null)
					RefreshContexts();
				if (_edge_types != null)
					RefreshEdgeTypes();
				if (_data_types != null)
					RefreshDataTypes();
				if (_attribute_types != null)
					RefreshAttributeTypes();
				if (_attribute_type_groups != null)
					RefreshAttributeTypeGroups();
				if (_hierarchy_level_sets != null)
					RefreshHierarchyLevelSets();
				if (_image_sets != null)
					RefreshImageSets();
				// A term that is still null is left for the Term getter to load.
				if (_term != null)
					RefreshTerm();
			}
     }

#region GetSets
/// <summary>
/// Rebuilds the model dictionary from the remote list and keeps existing wrappers by ID. For
/// example, with old entries {1:A, 2:B} and remote IDs 2 and 3, the result is {2:B as the same
/// instance, 3:new CModel}, and 1 is dropped. Reused wrappers are not refreshed here.
/// </summary>
public void RefreshModels()
{
	int id;
	Dictionary<int, IModel> old_models = _models;
	// The old dictionary is kept in a local so that wrappers can be carried over while the field
	// is replaced. An empty remote list leaves an empty dictionary rather than null.
	_models = new Dictionary<int, IModel>();
	foreach (IModel m in (Remote).Models)
	{
		id = ((IInducible)m).ID;
		if (old_models != null && old_models.ContainsKey(id))
			_models.Add(id, old_models[id]);
		else
			_models.Add(id, new CModel(Cus, m, this) as IModel);
	}
}
/// <summary>
/// Same ID-preserving rebuild as RefreshModels, but the old wrappers are found in the cache
/// dictionary. Each wrapper, reused or new, is then refreshed, so its scalars match the remote side
/// after a reorder.
/// </summary>
internal void RefreshObjectTypeDefinitions()
{
	int id;
	Dictionary<int, IObjectTypeDefinition> old_object_type_definitions = _object_type_definitions_Cache;
	_object_type_definitions_Cache = new Dictionary<int, IObjectTypeDefinition>();
	// The list is always rebuilt from scratch, so its contents follow the order and membership of
	// the remote list through AddToList.
	_object_type_definitions = new SortedList<int, IObjectTypeDefinition>();
	foreach (IObjectTypeDefinition _otd in (Remote).ObjectTypeDefinitions)
	{
		id = ((IInducible)_otd).ID;
		IObjectTypeDefinition otd = null;
		if (old_object_type_definitions != null && old_object_type_definitions.ContainsKey(id))
			otd = old_object_type_definitions[id];
		else
			otd = new CObjectTypeDefinition(Cus, _otd, this);
		((CObjectTypeDefinition)otd).Refresh(false);
		// The same instance goes into both the cache and the list, so a lookup by ID and a
		// position query return the same object.
		_object_type_definitions_Cache.Add(id, otd);
		AddToList<IObjectTypeDefinition>(_object_type_definitions, otd);
	}
}
/// <summary>
/// Same rebuild pattern as RefreshObjectTypeDefinitions, applied to contexts.
/// </summary>
internal void RefreshContexts()
{
	int id;
	Dictionary<int, IContext> old_contexts = _contexts_Cache;
	_contexts_Cache = new Dictionary<int, IContext>();
	_contexts = new SortedList<int, IContext>();
	foreach (IContext _o in (Remote).Contexts)
	{
		id = ((IInducible)_o).ID;
		IContext o = null;
		if (old_contexts != null && old_contexts.ContainsKey(id))
			o = old_contexts[id];
		else
			o = new CContext(Cus, _o, this);
		((CContext)o).Refresh(false);
		_contexts_Cache.Add(id, o);
		AddToList<IContext>(_contexts, o);
	}
}
/// <summary>
/// Same rebuild pattern, applied to edge types.
/// </summary>
internal void RefreshEdgeTypes()
{
	int id;
	Dictionary<int, IEdgeType> old_edge_types = _edge_types_Cache;
	_edge_types_Cache = new Dictionary<int, IEdgeType>();
	_edge_types = new SortedList<int, IEdgeType>();
	foreach (IEdgeType _et in (Remote).EdgeTypes)
	{
		id = ((IInducible)_et).ID;
		IEdgeType et = null;
		if (old_edge_types != null && old_edge_types.ContainsKey(id))
			et = old_edge_types[id];
		else
			et = new CEdgeType(Cus, _et, this);
		((CEdgeType)et).Refresh(false);
		_edge_types_Cache.Add(id, et);
		AddToList<IEdgeType>(_edge_types, et);
	}
}
/// <summary>
/// Same rebuild pattern, applied to data types.
/// </summary>
internal void RefreshDataTypes()
{
	int id;
	Dictionary<int, IDataType> old_data_types = _data_types_Cache;
	_data_types_Cache = new Dictionary<int, IDataType>();
	_data_types = new SortedList<int, IDataType>();
	foreach (IDataType _dt in (Remote).DataTypes)
	{
		id = ((IInducible)_dt).ID;
		IDataType dt = null;
		if (old_data_types != null && old_data_types.ContainsKey(id))
			dt = old_data_types[id];
		else
			dt = new CDataType(Cus, _dt, this);
		((CDataType)dt).Refresh(false);
		_data_types_Cache.Add(id, dt);
		AddToList<IDataType>(_data_types, dt);
	}
}
/// <summary>
/// Same rebuild pattern, applied to attribute types.
/// </summary>
internal void RefreshAttributeTypes()
{
	int id;
	Dictionary<int, IAttributeType> old_attribute_types = _attribute_types_Cache;
	_attribute_types_Cache = new Dictionary<int, IAttributeType>();
	_attribute_types = new SortedList<int, IAttributeType>();
	foreach (IAttributeType _at in (Remote).AttributeTypes)
	{
		id = ((IInducible)_at).ID;
		IAttributeType at = null;
		if (old_attribute_types != null && old_attribute_types.ContainsKey(id))
			at = old_attribute_types[id];
		else
			at = new CAttributeType(Cus, _at, this);
		((CAttributeType)at).Refresh(false);
		_attribute_types_Cache.Add(id, at);
		AddToList<IAttributeType>(_attribute_types, at);
	}
}
/// <summary>
/// Same rebuild pattern, applied to attribute type groups.
/// </summary>
internal void RefreshAttributeTypeGroups()
{
	int id;
	Dictionary<int, IAttributeTypeGroup> old_attribute_type_groups = _attribute_type_groups_Cache;
	_attribute_type_groups_Cache = new Dictionary<int, IAttributeTypeGroup>();
	_attribute_type_groups = new SortedList<int, IAttributeTypeGroup>();
	foreach (IAttributeTypeGroup _atg in (Remote).AttributeTypeGroups)
	{
		id = ((IInducible)_atg).ID;
		IAttributeTypeGroup atg = null;
		if (old_attribute_type_groups != null && old_attribute_type_groups.ContainsKey(id))
			atg = old_attribute_type_groups[id];
		else
			atg = new CAttributeTypeGroup(Cus, _atg, this);
		((CAttributeTypeGroup)atg).Refresh(false);
		_attribute_type_groups_Cache.Add(id, atg);
		AddToList<IAttributeTypeGroup>(_attribute_type_groups, atg);
	}
}
/// <summary>
/// Works like RefreshModels: a dictionary only, wrappers reused by ID, and no per-item Refresh.
/// </summary>
internal void RefreshHierarchyLevelSets()
{
	int id;
	Dictionary<int, IHierarchyLevelSet> old_hierarchy_level_sets = _hierarchy_level_sets;
	_hierarchy_level_sets = new Dictionary<int, IHierarchyLevelSet>();
	foreach (IHierarchyLevelSet h in (Remote).HierarchyLevelSets)
	{
		id = ((IInducible)h).ID;
		if (old_hierarchy_level_sets != null && old_hierarchy_level_sets.ContainsKey(id))
			_hierarchy_level_sets.Add(id, old_hierarchy_level_sets[id]);
		else
			_hierarchy_level_sets.Add(id, new CHierarchyLevelSet(Cus, h, this) as IHierarchyLevelSet);
	}
}
/// <summary>
/// Works like RefreshModels, applied to image sets.
/// </summary>
internal void RefreshImageSets()
{
	int id;
	Dictionary<int, IImageSet> old_image_sets = _image_sets;
	_image_sets = new Dictionary<int, IImageSet>();
	foreach (IImageSet i in (Remote).ImageSets)
	{
		id = ((IInducible)i).ID;
		if (old_image_sets != null && old_image_sets.ContainsKey(id))
			_image_sets.Add(id, old_image_sets[id]);
		else
			_image_sets.Add(id, new CImageSet(Cus, i, this) as IImageSet);
	}
}
/// <summary>
/// Fetches the term reference on every call. No comparison with the previous value is made.
/// </summary>
internal void RefreshTerm()
{
		_term = (Remote).Term;
}
#endregion

		/// <summary>
		/// The collection is loaded before the remote object is created. If the load ran afterwards
		/// and the remote list already held the new ID, the Add below would throw on the duplicate
		/// key.
		/// </summary>
		public  IModel NewModel(string name)
		{
			if (_models == null)
				RefreshModels();
			IModel msrM = (Remote).NewModel(name);
			// A null result means the remote side created nothing. The cache is left untouched and
			// no observers are notified.
			if (msrM != null)
			{
				IModel clM = new CModel(Cus, msrM, this);
				_models.Add(((IInducible)clM).ID, clM);
				NotifyObservers();
				return clM;
			}
			return null;
		}

		/// <summary>
		/// Expects the CModel wrapper handed out by this class, because the cast throws
		/// InvalidCastException for any other IModel.
		/// </summary>
		public  bool DeleteModel(IModel model)
		{
			CModel clM = (CModel)model;
			bool b = (Remote).DeleteModel(clM.Remote);
			if (b)
			{
				// The entry is removed by ID only after the remote delete succeeded, so a failed
				// delete leaves the cache unchanged.
				_models.Remove(clM.ID);
				NotifyObservers();
	  		return true;
			}
			return false;
		}
		/// <summary>
		/// Reads the ordered list as it is currently loaded and does not trigger a load itself.
		/// </summary>
		public int GetIndex(IObjectTypeDefinition otd)
		{
			return GetIndexInList<IObjectTypeDefinition>(_object_type_definitions, otd);
		}
		/// <summary>
		/// Asked of the remote side on every call, so the answer reflects the current remote state
		/// rather than the cache.
		/// </summary>
		public bool NewObjectTypeDefinitionPossible(string name)
		{
			return (Remote).NewObjectTypeDefinitionPossible(name);
		}

		/// <summary>
		/// Adds the new wrapper to both the ID cache and the ordered list, keeping the two in step
		/// as RefreshObjectTypeDefinitions does.
		/// </summary>
		public  IObjectTypeDefinition NewObjectTypeDefinition(string name)
		{
			if (_object_type_definitions == null)
				RefreshObjectTypeDefinitions();
			IObjectTypeDefinition msrOTD = (Remote).NewObjectTypeDefinition(name);
			if (msrOTD != null)
			{
				IObjectTypeDefinition clOTD = new CObjectTypeDefinition(Cus, msrOTD, this);
				_object_type_definitions_Cache.Add(((IInducible)clOTD).ID, clOTD);
				AddToList<IObjectTypeDefinition>(_object_type_definitions, clOTD);
				NotifyObservers();
				return clOTD;
			}
			return null;
		}

		/// <summary>
		/// On a successful remote delete, finds the contexts whose rules mention the removed
		/// definition before dropping it from the cache and list. This keeps their cached rules
		/// from holding a definition that no longer exists.
		/// </summary>
		public  bool DeleteObjectTypeDefinition(IObjectTypeDefinition otd)
		{
			CObjectTypeDefinition clOTD = (CObjectTypeDefinition)otd;
			bool b = (Remote).DeleteObjectTypeDefinition(clOTD.Remote);
			if (b)
			{
				// Going through the Contexts property loads the contexts if needed, so the scan
				// covers all of them.
				foreach (IContext c in Contexts)
				{
					CContext cC = c as CContext;
					if (cC != null)
					{
						bool modified = false;
						// The loop only sets a flag. The rules are re-fetched once per context
						// after the scan, which also avoids changing the collection while it is
						// being enumerated.
						foreach (IContextRule cr in ((IContext_Data)c).ContextRules)
						{
							// A rule matches when either its child or its parent definition has
							// the deleted ID, and null sides are skipped. A context with one
							// matching rule and ten others gets one RefreshContextRules call.
							if ((((IContextRule_Data)cr).ChildObjectTypeDefinition != null &&
								((IInducible)((IContextRule_Data)cr).ChildObjectTypeDefinition).ID == clOTD.ID) ||
								(((IContextRule_Data)cr).ParentObjectTypeDefinition != null &&
								((IInducible)((IContextRule_Data)cr).ParentObjectTypeDefinition).ID == clOTD.ID))
							{
								modified = true;
							}
						}
						if (modified)
						{
							cC.RefreshContextRules();
							cC.NotifyObservers();
						}
					}
				}
				// Uses the ID read from the wrapper after the remote delete, matching the key
				// under which the refresh stored it.
				_object_type_definitions_Cache.Remove(clOTD.ID);
				RemoveFromList<IObjectTypeDefinition>(_object_type_definitions, clOTD);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		/// <summary>
		/// The remote side does the sorting with the given comparer. The whole list is then rebuilt
		/// so that the local order matches the remote one.
		/// </summary>
		public  bool SortObjectTypeDefinitions(IComparer<IObjectTypeDefinition> comparer)
		{
			bool b = (Remote).SortObjectTypeDefinitions(comparer);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IObjectTypeDefinition otd)
		{
			// A null argument is passed on as null rather than causing a cast, and the remote call
			// decides what a null move means.
			IObjectTypeDefinition msrOTD = (otd == null) ? null : ((CObjectTypeDefinition)otd).Remote;
			// On success, the list is rebuilt from the remote side instead of being shifted
			// locally, so the local order always comes from the remote order.
			bool b = (Remote).MoveUp(msrOTD);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		/// <summary>
		/// Same as the single-step MoveUp, with n forwarded to the remote side unchecked.
		/// </summary>
		public  bool MoveUp(IObjectTypeDefinition otd, int n)
		{
			IObjectTypeDefinition msrOTD = (otd == null) ? null : ((CObjectTypeDefinition)otd).Remote;
			bool b = (Remote).MoveUp(msrOTD, n);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IObjectTypeDefinition otd)
		{
			IObjectTypeDefinition msrOTD = (otd == null) ? null : ((CObjectTypeDefinition)otd).Remote;
			bool b = (Remote).MoveDown(msrOTD);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IObjectTypeDefinition otd, int n)
		{
			IObjectTypeDefinition msrOTD = (otd == null) ? null : ((CObjectTypeDefinition)otd).Remote;
			bool b = (Remote).MoveDown(msrOTD, n);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		/// <summary>
		/// MoveTop and MoveBottom follow the same remote-first, rebuild-on-success pattern.
		/// </summary>
		public  bool MoveTop(IObjectTypeDefinition otd)
		{
			IObjectTypeDefinition msrOTD = (otd == null) ? null : ((CObjectTypeDefinition)otd).Remote;
			bool b = (Remote).MoveTop(msrOTD);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveBottom(IObjectTypeDefinition otd)
		{
			IObjectTypeDefinition msrOTD = (otd == null) ? null : ((CObjectTypeDefinition)otd).Remote;
			bool b = (Remote).MoveBottom(msrOTD);
			if (!b)
				return false;
			RefreshObjectTypeDefinitions();
			NotifyObservers();
	  	return true;
		}

		/// <summary>
		/// Works against the current ordered list and does not load it first.
		/// </summary>
		public bool IsFirst(IObjectTypeDefinition otd)
		{
			return IsFirstInList<IObjectTypeDefinition>(_object_type_definitions, otd);
		}

		public bool IsLast(IObjectTypeDefinition otd)
		{
			return IsLastInList<IObjectTypeDefinition>(_object_type_definitions, otd);
		}

	
		/// <summary>
		/// The context members below mirror the object type definition members one for one, using
		/// _contexts and _contexts_Cache.
		/// </summary>
		public int GetIndex(IContext c)
		{
			return GetIndexInList<IContext>(_contexts, c);
		}
		public bool NewContextPossible(string name)
		{
			return (Remote).NewContextPossible(name);
		}

		public  IContext NewContext(string name)
		{
			if (_contexts == null)
				RefreshContexts();
			IContext msrC = (Remote).NewContext(name);
			if (msrC != null)
			{
				IContext clC = new CContext(Cus, msrC, this);
				_contexts_Cache.Add(((IInducible)clC).ID, clC);
				AddToList<IContext>(_contexts, clC);
				NotifyObservers();
				return clC;
			}
			return null;
		}

		/// <summary>
		/// Only this language's lists are updated. Rules held by other objects are not re-fetched
		/// here.
		/// </summary>
		public  bool DeleteContext(IContext context)
		{
			CContext clC = (CContext)context;
			bool b = (Remote).DeleteContext(clC.Remote);
			if (b)
			{
				_contexts_Cache.Remove(clC.ID);
				RemoveFromList<IContext>(_contexts, clC);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		public  bool SortContexts(IComparer<IContext> comparer)
		{
			bool b = (Remote).SortContexts(comparer);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IContext c)
		{
			IContext msrC = (c == null) ? null : ((CContext)c).Remote;
			bool b = (Remote).MoveUp(msrC);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IContext c, int n)
		{
			IContext msrC = (c == null) ? null : ((CContext)c).Remote;
			bool b = (Remote).MoveUp(msrC, n);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IContext c)
		{
			IContext msrC = (c == null) ? null : ((CContext)c).Remote;
			bool b = (Remote).MoveDown(msrC);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IContext c, int n)
		{
			IContext msrC = (c == null) ? null : ((CContext)c).Remote;
			bool b = (Remote).MoveDown(msrC, n);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveTop(IContext c)
		{
			IContext msrC = (c == null) ? null : ((CContext)c).Remote;
			bool b = (Remote).MoveTop(msrC);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveBottom(IContext c)
		{
			IContext msrC = (c == null) ? null : ((CContext)c).Remote;
			bool b = (Remote).MoveBottom(msrC);
			if (!b)
				return false;
			RefreshContexts();
			NotifyObservers();
	  	return true;
		}

		public bool IsFirst(IContext c)
		{
			return IsFirstInList<IContext>(_contexts, c);
		}

		public bool IsLast(IContext c)
		{
			return IsLastInList<IContext>(_contexts, c);
		}

	
		/// <summary>
		/// The edge type members follow the same pattern, using _edge_types and _edge_types_Cache.
		/// </summary>
		public int GetIndex(IEdgeType et)
		{
			return GetIndexInList<IEdgeType>(_edge_types, et);
		}
		public bool NewEdgeTypePossible(string name)
		{
			return (Remote).NewEdgeTypePossible(name);
		}

		public  IEdgeType NewEdgeType(string name)
		{
			if (_edge_types == null)
				RefreshEdgeTypes();
			IEdgeType msrET = (Remote).NewEdgeType(name);
			if (msrET != null)
			{
				IEdgeType clET = new CEdgeType(Cus, msrET, this);
				_edge_types_Cache.Add(((IInducible)clET).ID, clET);
				AddToList<IEdgeType>(_edge_types, clET);
				NotifyObservers();
				return clET;
			}
			return null;
		}

		public  bool DeleteEdgeType(IEdgeType edge_type)
		{
			CEdgeType clET = (CEdgeType)edge_type;
			bool b = (Remote).DeleteEdgeType(clET.Remote);
			if (b)
			{
				_edge_types_Cache.Remove(clET.ID);
				RemoveFromList<IEdgeType>(_edge_types, clET);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		public  bool SortEdgeTypes(IComparer<IEdgeType> comparer)
		{
			bool b = (Remote).SortEdgeTypes(comparer);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IEdgeType et)
		{
			IEdgeType msrET = (et == null) ? null : ((CEdgeType)et).Remote;
			bool b = (Remote).MoveUp(msrET);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IEdgeType et, int n)
		{
			IEdgeType msrET = (et == null) ? null : ((CEdgeType)et).Remote;
			bool b = (Remote).MoveUp(msrET, n);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IEdgeType et)
		{
			IEdgeType msrET = (et == null) ? null : ((CEdgeType)et).Remote;
			bool b = (Remote).MoveDown(msrET);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IEdgeType et, int n)
		{
			IEdgeType msrET = (et == null) ? null : ((CEdgeType)et).Remote;
			bool b = (Remote).MoveDown(msrET, n);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveTop(IEdgeType et)
		{
			IEdgeType msrET = (et == null) ? null : ((CEdgeType)et).Remote;
			bool b = (Remote).MoveTop(msrET);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveBottom(IEdgeType et)
		{
			IEdgeType msrET = (et == null) ? null : ((CEdgeType)et).Remote;
			bool b = (Remote).MoveBottom(msrET);
			if (!b)
				return false;
			RefreshEdgeTypes();
			NotifyObservers();
	  	return true;
		}

		public bool IsFirst(IEdgeType et)
		{
			return IsFirstInList<IEdgeType>(_edge_types, et);
		}

		public bool IsLast(IEdgeType et)
		{
			return IsLastInList<IEdgeType>(_edge_types, et);
		}

	
		/// <summary>
		/// The data type members follow the same pattern, using _data_types and _data_types_Cache.
		/// </summary>
		public int GetIndex(IDataType dt)
		{
			return GetIndexInList<IDataType>(_data_types, dt);
		}
		public bool NewDataTypePossible(string name)
		{
			return (Remote).NewDataTypePossible(name);
		}

		public  IDataType NewDataType(string name)
		{
			if (_data_types == null)
				RefreshDataTypes();
			IDataType msrDT = (Remote).NewDataType(name);
			if (msrDT != null)
			{
				IDataType clDT = new CDataType(Cus, msrDT, this);
				_data_types_Cache.Add(((IInducible)clDT).ID, clDT);
				AddToList<IDataType>(_data_types, clDT);
				NotifyObservers();
				return clDT;
			}
			return null;
		}

		public  bool DeleteDataType(IDataType data_type)
		{
			CDataType clDT = (CDataType)data_type;
			bool b = (Remote).DeleteDataType(clDT.Remote);
			if (b)
			{
				_data_types_Cache.Remove(clDT.ID);
				RemoveFromList<IDataType>(_data_types, clDT);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		public  bool SortDataTypes(IComparer<IDataType> comparer)
		{
			bool b = (Remote).SortDataTypes(comparer);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IDataType dt)
		{
			IDataType msrDT = (dt == null) ? null : ((CDataType)dt).Remote;
			bool b = (Remote).MoveUp(msrDT);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IDataType dt, int n)
		{
			IDataType msrDT = (dt == null) ? null : ((CDataType)dt).Remote;
			bool b = (Remote).MoveUp(msrDT, n);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IDataType dt)
		{
			IDataType msrDT = (dt == null) ? null : ((CDataType)dt).Remote;
			bool b = (Remote).MoveDown(msrDT);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IDataType dt, int n)
		{
			IDataType msrDT = (dt == null) ? null : ((CDataType)dt).Remote;
			bool b = (Remote).MoveDown(msrDT, n);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveTop(IDataType dt)
		{
			IDataType msrDT = (dt == null) ? null : ((CDataType)dt).Remote;
			bool b = (Remote).MoveTop(msrDT);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveBottom(IDataType dt)
		{
			IDataType msrDT = (dt == null) ? null : ((CDataType)dt).Remote;
			bool b = (Remote).MoveBottom(msrDT);
			if (!b)
				return false;
			RefreshDataTypes();
			NotifyObservers();
	  	return true;
		}

		public bool IsFirst(IDataType dt)
		{
			return IsFirstInList<IDataType>(_data_types, dt);
		}

		public bool IsLast(IDataType dt)
		{
			return IsLastInList<IDataType>(_data_types, dt);
		}

	
		/// <summary>
		/// The attribute type members follow the same pattern, using _attribute_types and
		/// _attribute_types_Cache.
		/// </summary>
		public int GetIndex(IAttributeType at)
		{
			return GetIndexInList<IAttributeType>(_attribute_types, at);
		}
		public bool NewAttributeTypePossible(string name)
		{
			return (Remote).NewAttributeTypePossible(name);
		}

		public  IAttributeType NewAttributeType(string name)
		{
			if (_attribute_types == null)
				RefreshAttributeTypes();
			IAttributeType msrAT = (Remote).NewAttributeType(name);
			if (msrAT != null)
			{
				IAttributeType clAT = new CAttributeType(Cus, msrAT, this);
				_attribute_types_Cache.Add(((IInducible)clAT).ID, clAT);
				AddToList<IAttributeType>(_attribute_types, clAT);
				NotifyObservers();
				return clAT;
			}
			return null;
		}

		public  bool DeleteAttributeType(IAttributeType attr)
		{
			CAttributeType clAT = (CAttributeType)attr;
			bool b = (Remote).DeleteAttributeType(clAT.Remote);
			if (b)
			{
				_attribute_types_Cache.Remove(clAT.ID);
				RemoveFromList<IAttributeType>(_attribute_types, clAT);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		public  bool SortAttributeTypes(IComparer<IAttributeType> comparer)
		{
			bool b = (Remote).SortAttributeTypes(comparer);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IAttributeType at)
		{
			IAttributeType msrAT = (at == null) ? null : ((CAttributeType)at).Remote;
			bool b = (Remote).MoveUp(msrAT);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IAttributeType at, int n)
		{
			IAttributeType msrAT = (at == null) ? null : ((CAttributeType)at).Remote;
			bool b = (Remote).MoveUp(msrAT, n);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IAttributeType at)
		{
			IAttributeType msrAT = (at == null) ? null : ((CAttributeType)at).Remote;
			bool b = (Remote).MoveDown(msrAT);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IAttributeType at, int n)
		{
			IAttributeType msrAT = (at == null) ? null : ((CAttributeType)at).Remote;
			bool b = (Remote).MoveDown(msrAT, n);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveTop(IAttributeType at)
		{
			IAttributeType msrAT = (at == null) ? null : ((CAttributeType)at).Remote;
			bool b = (Remote).MoveTop(msrAT);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveBottom(IAttributeType at)
		{
			IAttributeType msrAT = (at == null) ? null : ((CAttributeType)at).Remote;
			bool b = (Remote).MoveBottom(msrAT);
			if (!b)
				return false;
			RefreshAttributeTypes();
			NotifyObservers();
	  	return true;
		}

		public bool IsFirst(IAttributeType at)
		{
			return IsFirstInList<IAttributeType>(_attribute_types, at);
		}

		public bool IsLast(IAttributeType at)
		{
			return IsLastInList<IAttributeType>(_attribute_types, at);
		}

	
		/// <summary>
		/// The attribute type group members follow the same pattern, using _attribute_type_groups
		/// and _attribute_type_groups_Cache.
		/// </summary>
		public int GetIndex(IAttributeTypeGroup atg)
		{
			return GetIndexInList<IAttributeTypeGroup>(_attribute_type_groups, atg);
		}
		public bool NewAttributeTypeGroupPossible(string name)
		{
			return (Remote).NewAttributeTypeGroupPossible(name);
		}

		public  IAttributeTypeGroup NewAttributeTypeGroup(string name)
		{
			if (_attribute_type_groups == null)
				RefreshAttributeTypeGroups();
			IAttributeTypeGroup msrATG = (Remote).NewAttributeTypeGroup(name);
			if (msrATG != null)
			{
				IAttributeTypeGroup clATG = new CAttributeTypeGroup(Cus, msrATG, this);
				_attribute_type_groups_Cache.Add(((IInducible)clATG).ID, clATG);
				AddToList<IAttributeTypeGroup>(_attribute_type_groups, clATG);
				NotifyObservers();
				return clATG;
			}
			return null;
		}

		public  bool DeleteAttributeTypeGroup(IAttributeTypeGroup attr_group)
		{
			CAttributeTypeGroup clATG = (CAttributeTypeGroup)attr_group;
			bool b = (Remote).DeleteAttributeTypeGroup(clATG.Remote);
			if (b)
			{
				_attribute_type_groups_Cache.Remove(clATG.ID);
				RemoveFromList<IAttributeTypeGroup>(_attribute_type_groups, clATG);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		public  bool SortAttributeTypeGroups(IComparer<IAttributeTypeGroup> comparer)
		{
			bool b = (Remote).SortAttributeTypeGroups(comparer);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IAttributeTypeGroup atg)
		{
			IAttributeTypeGroup msrATG = (atg == null) ? null : ((CAttributeTypeGroup)atg).Remote;
			bool b = (Remote).MoveUp(msrATG);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveUp(IAttributeTypeGroup atg, int n)
		{
			IAttributeTypeGroup msrATG = (atg == null) ? null : ((CAttributeTypeGroup)atg).Remote;
			bool b = (Remote).MoveUp(msrATG, n);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IAttributeTypeGroup atg)
		{
			IAttributeTypeGroup msrATG = (atg == null) ? null : ((CAttributeTypeGroup)atg).Remote;
			bool b = (Remote).MoveDown(msrATG);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveDown(IAttributeTypeGroup atg, int n)
		{
			IAttributeTypeGroup msrATG = (atg == null) ? null : ((CAttributeTypeGroup)atg).Remote;
			bool b = (Remote).MoveDown(msrATG, n);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveTop(IAttributeTypeGroup atg)
		{
			IAttributeTypeGroup msrATG = (atg == null) ? null : ((CAttributeTypeGroup)atg).Remote;
			bool b = (Remote).MoveTop(msrATG);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public  bool MoveBottom(IAttributeTypeGroup atg)
		{
			IAttributeTypeGroup msrATG = (atg == null) ? null : ((CAttributeTypeGroup)atg).Remote;
			bool b = (Remote).MoveBottom(msrATG);
			if (!b)
				return false;
			RefreshAttributeTypeGroups();
			NotifyObservers();
	  	return true;
		}

		public bool IsFirst(IAttributeTypeGroup atg)
		{
			return IsFirstInList<IAttributeTypeGroup>(_attribute_type_groups, atg);
		}

		public bool IsLast(IAttributeTypeGroup atg)
		{
			return IsLastInList<IAttributeTypeGroup>(_attribute_type_groups, atg);
		}

		/// <summary>
		/// Hierarchy level sets have no ordering operations, so creation and deletion touch only
		/// the dictionary.
		/// </summary>
		public bool NewHierarchyLevelSetPossible(string name)
		{
			return (Remote).NewHierarchyLevelSetPossible(name);
		}

		/// <summary>
		/// Loads the dictionary before the remote creation, for the same duplicate-key reason given
		/// in NewModel.
		/// </summary>
		public  IHierarchyLevelSet NewHierarchyLevelSet(string name)
		{
			if (_hierarchy_level_sets == null)
				RefreshHierarchyLevelSets();
			IHierarchyLevelSet msrHlS = (Remote).NewHierarchyLevelSet(name);
			if (msrHlS != null)
			{
				IHierarchyLevelSet clHlS = new CHierarchyLevelSet(Cus, msrHlS, this);
				_hierarchy_level_sets.Add(((IInducible)clHlS).ID, clHlS);
				NotifyObservers();
				return clHlS;
			}
			return null;
		}

		public  bool DeleteHierarchyLevelSet(IHierarchyLevelSet hls)
		{
			CHierarchyLevelSet clHlS = (CHierarchyLevelSet)hls;
			bool b = (Remote).DeleteHierarchyLevelSet(clHlS.Remote);
			if (b)
			{
				_hierarchy_level_sets.Remove(clHlS.ID);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		/// <summary>
		/// Image sets have create and delete only, with no possibility check or ordering here.
		/// </summary>
		public  IImageSet NewImageSet(string name)
		{
			if (_image_sets == null)
				RefreshImageSets();
			IImageSet msrI = (Remote).NewImageSet(name);
			if (msrI != null)
			{
				IImageSet clI = new CImageSet(Cus, msrI, this);
				_image_sets.Add(((IInducible)clI).ID, clI);
				NotifyObservers();
				return clI;
			}
			return null;
		}

		/// <summary>
		/// The cast requires the CImageSet wrapper handed out by this class.
		/// </summary>
		public  bool DeleteImageSet(IImageSet image_set)
		{
			CImageSet clI = (CImageSet)image_set;
			bool b = (Remote).DeleteImageSet(clI.Remote);
			if (b)
			{
				_image_sets.Remove(clI.ID);
				NotifyObservers();
	  		return true;
			}
			return false;
		}

		/// <summary>
		/// The lookup by ID runs on the cached dictionary after a lazy load, so it makes no remote
		/// call once the models are loaded.
		/// </summary>
		public IModel FindModel(int id)
		{
			if (_models == null)
				RefreshModels();
			return FindObj<IModel>(_models, id);
		}

		/// <summary>
		/// The name search walks the dictionary values in their unspecified order. If two models
		/// shared a name, which one is returned would depend on that order and on FindObjByName.
		/// </summary>
		public IModel FindModel(string name)
		{
			if (_models == null)
				RefreshModels();
			return FindObjByName<IModel>(_models.Values.GetEnumerator(), name);
		}

		/// <summary>
		/// Tests the ordered list for loading but searches the ID cache. This holds only because
		/// the refresh and the create and delete methods keep both structures filled together.
		/// </summary>
		public IObjectTypeDefinition FindObjectTypeDefinition(int id)
		{
			if (_object_type_definitions == null)
				RefreshObjectTypeDefinitions();
			return FindObj<IObjectTypeDefinition>(_object_type_definitions_Cache, id);
		}

		public IObjectTypeDefinition FindObjectTypeDefinition(string name)
		{
			if (_object_type_definitions == null)
				RefreshObjectTypeDefinitions();
			// The dictionary's value enumerator implements IEnumerator<T>, so this cast hands the
			// name search a boxed enumerator over the cached wrappers.
			return FindObjByName<IObjectTypeDefinition>((IEnumerator<IObjectTypeDefinition>)_object_type_definitions_Cache.Values.GetEnumerator(), name);
		}

		public IContext FindContext(int id)
		{
			if (_contexts == null)
				RefreshContexts();
			return FindObj<IContext>(_contexts_Cache, id);
		}

		public IContext FindContext(string name)
		{
			if (_contexts == null)
				RefreshContexts();
			return FindObjByName<IContext>((IEnumerator<IContext>)_contexts_Cache.Values.GetEnumerator(), name);
		}

		/// <summary>
		/// Asks each context in turn and returns the first rule found. It returns null when no
		/// context has one. Reading Contexts loads the contexts if they were never loaded.
		/// </summary>
		public IContextRule FindContextRule(int id)
		{
			foreach (IContext c in Contexts)
			{
				IContextRule cr = c.FindContextRule(id);
				if (cr != null)
					return cr;
			}
			return null;
		}

		public IEdgeType FindEdgeType(int id)
		{
			if (_edge_types == null)
				RefreshEdgeTypes();
			return FindObj<IEdgeType>(_edge_types_Cache, id);
		}

		public IEdgeType FindEdgeType(string name)
		{
			if (_edge_types == null)
				RefreshEdgeTypes();
			return FindObjByName<IEdgeType>((IEnumerator<IEdgeType>)_edge_types_Cache.Values.GetEnumerator(), name);
		}

		public IDataType FindDataType(int id)
		{
			if (_data_types == null)
				RefreshDataTypes();
			return FindObj<IDataType>(_data_types_Cache, id);
		}

		public IDataType FindDataType(string name)
		{
			if (_data_types == null)
				RefreshDataTypes();
			return FindObjByName<IDataType>((IEnumerator<IDataType>)_data_types_Cache.Values.GetEnumerator(), name);
		}

		public IAttributeType FindAttributeType(int id)
		{
			if (_attribute_types == null)
				RefreshAttributeTypes();
			return FindObj<IAttributeType>(_attribute_types_Cache, id);
		}

		public IAttributeType FindAttributeType(string name)
		{
			if (_attribute_types == null)
				RefreshAttributeTypes();
			return FindObjByName<IAttributeType>((IEnumerator<IAttributeType>)_attribute_types_Cache.Values.GetEnumerator(), name);
		}

		public IAttributeTypeGroup FindAttributeTypeGroup(int id)
		{
			if (_attribute_type_groups == null)
				RefreshAttributeTypeGroups();
			return FindObj<IAttributeTypeGroup>(_attribute_type_groups_Cache, id);
		}

		public IAttributeTypeGroup FindAttributeTypeGroup(string name)
		{
			if (_attribute_type_groups == null)
				RefreshAttributeTypeGroups();
			return FindObjByName<IAttributeTypeGroup>((IEnumerator<IAttributeTypeGroup>)_attribute_type_groups_Cache.Values.GetEnumerator(), name);
		}


		/// <summary>
		/// The hierarchy level set lookups search the plain dictionary, as the model lookups do.
		/// </summary>
		public IHierarchyLevelSet FindHierarchyLevelSet(int id)
		{
			if (_hierarchy_level_sets == null)
				RefreshHierarchyLevelSets();
			return FindObj<IHierarchyLevelSet>(_hierarchy_level_sets, id);
		}

		public IHierarchyLevelSet FindHierarchyLevelSet(string name)
		{
			if (_hierarchy_level_sets == null)
				RefreshHierarchyLevelSets();
			return FindObjByName<IHierarchyLevelSet>((IEnumerator<IHierarchyLevelSet>)_hierarchy_level_sets.Values.GetEnumerator(), name);
		}


    /// <summary>
    /// Observers are told only when the lock was actually acquired, because a failed attempt
    /// changes nothing they could see.
    /// </summary>
    public bool AcquireEditorLock()
    {
      bool b = ((IEditorLockable)Remote).AcquireEditorLock();
      if (b)
        NotifyObservers();
      return b;
    }
    /// <summary>
    /// Always notifies after the release, because the remote-backed lock properties may now read
    /// differently.
    /// </summary>
    public void ReleaseEditorLock()
    {
      ((IEditorLockable)Remote).ReleaseEditorLock();
      NotifyObservers();
    }
		#endregion

		#endregion
		#region Nested type: Child

		/// <summary>
		/// Base for wrappers owned by a language. It adds the owning CLanguage on top of the
		/// reference-model child base.
		/// </summary>
		[Serializable()]
		public abstract class Child<T> : CRefModel.Child<T> where T : IBaseTreeObject
		{
			#region Private Type Data
			#endregion
			#region Constructor, Initialization
			#endregion
		#region Private Type Data
		/// <summary>
		/// The owning language, set once in the constructor and never changed.
		/// </summary>
		private ILanguage _language;
		#endregion
		#region Public Properties
		#endregion
		#region Constructor, Initialization
		/// <summary>
		/// Takes the reference model from the given language, so a child always shares its
		/// language's reference model. A null language throws before the base constructor runs.
		/// </summary>
		internal Child(ClientUserSession cus, T remote, CLanguage language) : base(cus, remote, (CRefModel)language.RefModel)
		{
			_language = language;
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Returns the language passed at construction, which is the same CLanguage instance whose
		/// Refresh methods created this wrapper.
		/// </summary>
		public ILanguage Language
		{
			get
			{
				return _language;
			}
		}
		#region IObjectOfInterest Methods
		#endregion
		#region IBaseTreeObject Methods
		#endregion
		#region ISuperBaseObj methods
		#endregion
		#endregion
		}

		#endregion
	}
}
