/*
 * Caches a server-side context rule on the client and forwards its edits to the server. Scalar
 * values are loaded together by Refresh when a getter first finds its value not loaded; edge
 * types, data types and the term are fetched only on first access or by LoadAll, and the defining
 * context and rule are resolved on demand. Edge types, data types and the defining context and
 * rule are mapped back by ID to the client tree's own instances through Language or the defining
 * context. The type and defining-context mutators unwrap client arguments to their remote objects,
 * call the server, then refresh the affected cache and notify observers.
 */
using System;
using System.Collections.Generic;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Configuration;


namespace RemoteClient.CachedObjectTree.Language
{
   /// <summary>
   /// Client-side representation of server-side ContextRule
   /// </summary>
   public sealed class CContextRule : CContext.Child<IContextRule>, IContextRule
   {
      #region Private fields
      private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
      private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
      private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
      private SynchronizedCachedValueObject<int> _max_cardinality = new SynchronizedCachedValueObject<int>();
      private SynchronizedCachedValueObject<int> _min_cardinality = new SynchronizedCachedValueObject<int>();
      private SynchronizedCachedValueObject<InstantiationType> _instantiation =
         new SynchronizedCachedValueObject<InstantiationType>();
      /// <summary>
      /// The parent and child type definitions are set only by the constructor; Refresh never
      /// reloads them.
      /// </summary>
      private IObjectTypeDefinition _parent_object_type_definition;
      private IObjectTypeDefinition _child_object_type_definition;
      /// <summary>
      /// Null means not yet resolved; when the server has no defining context this stays null and
      /// each read of DefiningContext asks the server again.
      /// </summary>
      private IContext _defining_context;
      private IContextRule _defining_context_rule;
      /// <summary>
      /// Null until first requested; Refresh(true) reloads these only when they are already
      /// non-null.
      /// </summary>
      private ICollection<IEdgeType> _edge_types;
      private ICollection<IDataType> _data_types;
      private ITerm _term;
      #endregion
      #region Public properties
      public new int ID
      {
         get
         {
            if (_id.IsLoaded)
               return _id.Value;
            Refresh(false);
            return _id.Value;
         }
      }
      public new string Name
      {
         get
         {
            if (!_name.IsLoaded)
               Refresh(false);
            // An empty stored name means the rule takes its child type's name: with child type
            // Person and stored name "", the getter returns Person.
            if ((_name.Value == null || _name.Value.Length == 0)
                && _child_object_type_definition != null)
            {
               return _child_object_type_definition.Name;
            }
            return _name.Value;
         }
         set
         {
            // Storing the child type's own name as empty keeps the two in step: naming the rule
            // Person with child type Person stores "", so the getter then follows the type's
            // current name.
            if (_child_object_type_definition != null
                && _child_object_type_definition.Name.Equals(value))
            {
               value = "";
            }
            Remote.Name = value;
            _name.Value = value;
         }
      }
      public string Description
      {
         get
         {
            if (_description.IsLoaded)
               return _description.Value;
            Refresh(false);
            return _description.Value;
         }
         set
         {
            Remote.Description = value;
            _description.Value = value;
         }
      }
      public int MaxCardinality
      {
         get
         {
            if (_max_cardinality.IsLoaded)
               return _max_cardinality.Value;
            Refresh(false);
            return _max_cardinality.Value;
         }
         set
         {
            Remote.MaxCardinality = value;
            _max_cardinality.Value = value;
         }
      }
      public int MinCardinality
      {
         get
         {
            if (_min_cardinality.IsLoaded)
               return _min_cardinality.Value;
            Refresh(false);
            return _min_cardinality.Value;
         }
         set
         {
            Remote.MinCardinality = value;
            _min_cardinality.Value = value;
         }
      }
      public IObjectTypeDefinition ParentObjectTypeDefinition
      {
         get
         {
            return _parent_object_type_definition;
         }
      }
      public IObjectTypeDefinition ChildObjectTypeDefinition
      {
         get
         {
            return _child_object_type_definition;
         }
      }
      public IContext DefiningContext
      {
         get
         {
            if (_defining_context == null)
               RefreshDefiningContext();
            return _defining_context;
         }
      }
      public IContextRule DefiningContextRule
      {
         get
         {
            // Resolving the rule reads DefiningContext, which loads the context first if needed.
            if (_defining_context_rule == null)
               RefreshDefiningContextRule();
            return _defining_context_rule;
         }
      }
      public InstantiationType Instantiation
      {
         get
         {
            if (_instantiation.IsLoaded)
               return _instantiation.Value;
            Refresh(false);
            return _instantiation.Value;
         }
         set
         {
            Remote.Instantiation = value;
            // Reloads the instantiation from the server, together with the defining context and
            // rule, instead of caching the value given.
            RefreshInstantiation();
         }
      }
      public bool InstantiationDefinition
      {
         get
         {
            // These flags are not cached; each read goes to the server.
            return Remote.InstantiationDefinition;
         }
         set
         {
            Remote.InstantiationDefinition = value;
            RefreshInstantiation();
         }
      }
      public bool InstantiationOccurrence
      {
         get
         {
            return Remote.InstantiationOccurrence;
         }
         set
         {
            Remote.InstantiationOccurrence = value;
            RefreshInstantiation();
         }
      }
      public bool CopySubtree
      {
         get
         {
            return Remote.CopySubtree;
         }
         set
         {
            Remote.CopySubtree = value;
            RefreshInstantiation();
            RefreshDefiningContext();
         }
      }
      public ICollection<IEdgeType> EdgeTypes
      {
         get
         {
            if (_edge_types == null)
               RefreshEdgeTypes();
            return _edge_types;
         }
      }
      public ICollection<IDataType> DataTypes
      {
         get
         {
            if (_data_types == null)
               RefreshDataTypes();
            return _data_types;
         }
      }
      public ITerm Term
      {
         get
         {
            if (_term == null)
               RefreshTerm();
            return _term;
         }
      }
      #endregion
      #region Construction
      internal CContextRule(ClientUserSession cus, IContextRule remote, CContext c,
         CObjectTypeDefinition parentOTD, CObjectTypeDefinition childOTD)
         : base(cus, remote, c)
      {
         _parent_object_type_definition = parentOTD;
         _child_object_type_definition = childOTD;
      }
      #endregion
      #region Public methods
      /// <summary>
      /// Loads the three lazy collections up front, replacing any cached ones.
      /// </summary>
      public void LoadAll()
      {
         RefreshEdgeTypes();
         RefreshDataTypes();
         RefreshTerm();
      }
      #endregion
      #region Refresh functions
      internal override void Refresh(bool all)
      {
         IDictionary<string, object> values = Remote.GetAllValueObjects();
         SetToString((string)values["ToString"]);
         QualifiedName = (string)values["QualifiedName"];
         Deleted = (bool)values["Deleted"];
         _id.Value = (int)values["ID"];
         // A name equal to the child type's name is cached as empty, as the setter stores it.
         string name = Remote.Name;
         if (_child_object_type_definition != null
             && _child_object_type_definition.Name.Equals(name))
         {
            name = "";
         }
         _name.Value = name;
         _description.Value = (string)values["Description"];
         _max_cardinality.Value = (int)values["MaxCardinality"];
         _min_cardinality.Value = (int)values["MinCardinality"];
         _instantiation.Value = (InstantiationType)values["Instantiation"];
         // Collections that were never requested stay null and lazy; only those already loaded are
         // fetched again, while the defining context and rule are always re-resolved.
         if (all)
         {
            if (_edge_types != null)
               RefreshEdgeTypes();
            if (_data_types != null)
               RefreshDataTypes();
            if (_term != null)
               RefreshTerm();
            // The context must be resolved before the rule, since the rule lookup goes through
            // DefiningContext.
            RefreshDefiningContext();
            RefreshDefiningContextRule();
         }
      }
      internal void RefreshEdgeTypes()
      {
         // A new list is built on each call, so a collection handed out earlier is not changed by
         // later refreshes; each remote item is replaced by the language's client-side instance
         // with the same ID.
         _edge_types = new List<IEdgeType>();
         foreach (IEdgeType et in Remote.EdgeTypes)
            _edge_types.Add(Language.FindEdgeType(et.ID));
      }
      internal void RefreshDataTypes()
      {
         // Same mapping as RefreshEdgeTypes, through the language's data types.
         _data_types = new List<IDataType>();
         foreach (IDataType dt in Remote.DataTypes)
            _data_types.Add(Language.FindDataType(dt.ID));
      }
      internal void RefreshDefiningContext()
      {
         IContext dc = Remote.DefiningContext;
         if (dc != null)
         {
            int dc_id = dc.ID;
            // The client object is kept when the ID is unchanged, which avoids a lookup and keeps
            // the instance callers may already hold.
            if (_defining_context == null || dc_id != _defining_context.ID)
            {
               _defining_context = Language.FindContext(dc_id);
            }
         }
         else
         {
            _defining_context = null;
         }
      }
      internal void RefreshDefiningContextRule()
      {
         // A null defining rule from the server clears the cached one.
         IContextRule dcr = Remote.DefiningContextRule;
         if (dcr != null)
         {
            if (_defining_context_rule == null || dcr.ID != _defining_context_rule.ID)
            {
               // The rule is looked up by the server's ID in the defining context.
               _defining_context_rule = DefiningContext.FindContextRule(dcr.ID);
            }
         }
         else
         {
            _defining_context_rule = null;
         }
      }
      internal void RefreshInstantiation()
      {
         // After the instantiation is reloaded, both defining links are re-resolved, the context
         // first because the rule lookup depends on it.
         _instantiation.Value = Remote.Instantiation;
         RefreshDefiningContext();
         RefreshDefiningContextRule();
      }
      internal void RefreshTerm()
      {
         // The server's term is stored as returned, with no lookup of a client-side instance.
         _term = Remote.Term;
      }
      #endregion
      #region Public methods
      public bool SetDefiningContextPossible(IContext context)
      {
         // Client contexts are unwrapped to their remote objects and null is passed through; any
         // non-null argument must be a CContext, or the cast throws InvalidCastException.
         IContext dc = (context == null ? null : ((CContext)context).Remote);
         return Remote.SetDefiningContextPossible(dc);
      }
      public bool SetDefiningContext(IContext context)
      {
         IContext dc = (context == null ? null : ((CContext)context).Remote);
         bool success = Remote.SetDefiningContext(dc);
         // The cache and the owning context's rule list are refreshed even when the server reports
         // failure, and then observers of the context and of the language are notified.
         RefreshDefiningContext();
         ((CContext)Context).RefreshContextRules();
         ((CContext)Context).NotifyObservers();
         ((CLanguage)Language).NotifyObservers();
         return success;
      }
      public bool ClearDefiningContext()
      {
         bool success = Remote.ClearDefiningContext();
         // Same refresh as SetDefiningContext, but only the context's observers are notified.
         RefreshDefiningContext();
         ((CContext)Context).RefreshContextRules();
         ((CContext)Context).NotifyObservers();
         return success;
      }
      public bool AddEdgeType(IEdgeType et)
      {
         IEdgeType et_temp = (et == null ? null : ((CEdgeType)et).Remote);
         // Local state is refreshed and observers notified only when the server reports success;
         // otherwise false is returned and the cache is left as it was.
         if (Remote.AddEdgeType(et_temp))
         {
            RefreshEdgeTypes();
            NotifyObservers();
            return true;
         }
         return false;
      }
      public bool RemoveEdgeType(IEdgeType et)
      {
         IEdgeType et_temp = (et == null ? null : ((CEdgeType)et).Remote);
         if (Remote.RemoveEdgeType(et_temp))
         {
            RefreshEdgeTypes();
            NotifyObservers();
            return true;
         }
         return false;
      }
      public bool AddDataType(IDataType dt)
      {
         // Same success-gated pattern as the edge-type methods, refreshing the data type list.
         IDataType dt_temp = (dt == null ? null : ((CDataType)dt).Remote);
         if (Remote.AddDataType(dt_temp))
         {
            RefreshDataTypes();
            NotifyObservers();
            return true;
         }
         return false;
      }
      public bool RemoveDataType(IDataType dt)
      {
         IDataType dt_temp = (dt == null ? null : ((CDataType)dt).Remote);
         if (Remote.RemoveDataType(dt_temp))
         {
            RefreshDataTypes();
            NotifyObservers();
            return true;
         }
         return false;
      }
      /// <summary>
      /// Queries go straight to the server and leave the cache unchanged.
      /// </summary>
      public bool EdgeTypeAssigned(IEdgeType et)
      {
         IEdgeType et_temp = (et == null ? null : ((CEdgeType)et).Remote);
         return Remote.EdgeTypeAssigned(et_temp);
      }
      public bool DataTypeAssigned(IDataType dt)
      {
         IDataType dt_temp = (dt == null ? null : ((CDataType)dt).Remote);
         return Remote.DataTypeAssigned(dt_temp);
      }
      #endregion
   }
}
