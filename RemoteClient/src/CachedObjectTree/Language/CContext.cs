/*
 * Keeps a client-side cache of one remote context in a language tree and serves its values lazily.
 * Any scalar property that has not been loaded triggers one bulk fetch that fills every scalar
 * field at once. Setters write to the remote object first and then to the cache. Context rules are
 * cached in an ID-keyed map that is built on first use and reused across refreshes. Rule creation
 * and deletion go to the remote first, then patch the map and notify observers. Ordering calls are
 * delegated to the owning language, and the nested Child base lets objects under a context reach
 * it and its language.
 */
namespace RemoteClient.CachedObjectTree.Language
{
    #region USING
    using RemoteObjects;
    using RemoteObjects.ObjectTree;
    using RemoteObjects.ObjectTree.Configuration;
    using RemoteObjects.ObjectTree.Language;
    using System;
    using System.Collections;    
    using System.Collections.Generic;
    using System.Drawing;
    #endregion

    using state_type = System.Collections.Generic.IDictionary<string, object>;

    /// <summary>
    /// Client-side counterpart of a remote IContext; Remote is the proxy every read and write goes
    /// through, and Language is the owning CLanguage.
    /// </summary>
    public sealed class CContext : CLanguage.Child<IContext>, IContext
    {
        #region MEMBER
        /// <summary>
        /// Null means not loaded yet; once built, it maps each rule's ID to its client-side
        /// CContextRule wrapper.
        /// </summary>
        private Dictionary<int, IContextRule> _context_rules;
        /// <summary>
        /// Null means not fetched yet; the remote term is stored as returned, without a client-side
        /// wrapper.
        /// </summary>
        private ITerm _term;
        //Cache.
        private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<int> _addWorkingTime = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<int> _numberOfModelers = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<int> _addInformationCosts = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<int> _toolModifyCosts = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<int> _exceedingDeadlineCosts = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<int> _laborCosts = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<int> _communicationCosts = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<string> _dateOfCreation = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<string> _dateOfCompletion = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<string> _timeLimit = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<bool> _hierarchy_required = new SynchronizedCachedValueObject<bool>();
        private SynchronizedCachedValueObject<Color> _color = new SynchronizedCachedValueObject<Color>();
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Reading any unloaded scalar runs Refresh(false), which loads all scalar fields in one
        /// remote call, so the first read of any property fills the others too; rules and term are
        /// not touched.
        /// </summary>
        public int ID
        {
            get
            {
                if (!_id.IsLoaded)
                {
                    Refresh(false);
                }
                return _id.Value;
            }
        }

        /// <summary>
        /// The setter writes the remote first, so if that call throws, the cached value stays as it
        /// was; observers are not notified here.
        /// </summary>
        public string Name
        {
            get
            {
                if (!_name.IsLoaded)
                {
                    Refresh(false);
                }
                return _name.Value;
            }
            set
            {
                Remote.Name = value;
                _name.Value = value;
            }
        }

        public int AddWorkingTime
        {
            get
            {
                if (!_addWorkingTime.IsLoaded)
                {
                    Refresh(false);
                }
                return _addWorkingTime.Value;
            }
            set
            {
                Remote.AddWorkingTime = value;
                _addWorkingTime.Value = value;
            }
        }

        public int NumberOfModelers
        {
            get
            {
                if (!_numberOfModelers.IsLoaded)
                {
                    Refresh(false);
                }
                return _numberOfModelers.Value;
            }
            set
            {
                Remote.NumberOfModelers = value;
                _numberOfModelers.Value = value;
            }
        }

        public int AddInformationCosts
        {
            get
            {
                if (!_addInformationCosts.IsLoaded)
                {
                    Refresh(false);
                }
                return _addInformationCosts.Value;
            }
            set
            {
                Remote.AddInformationCosts = value;
                _addInformationCosts.Value = value;
            }
        }

        public int ToolModifyCosts
        {
            get
            {
                if (!_toolModifyCosts.IsLoaded)
                {
                    Refresh(false);
                }
                return _toolModifyCosts.Value;
            }
            set
            {
                Remote.ToolModifyCosts = value;
                _toolModifyCosts.Value = value;
            }
        }

        public int ExceedingDeadlineCosts
        {
            get
            {
                if (!_exceedingDeadlineCosts.IsLoaded)
                {
                    Refresh(false);
                }
                return _exceedingDeadlineCosts.Value;
            }
            set
            {
                Remote.ExceedingDeadlineCosts = value;
                _exceedingDeadlineCosts.Value = value;
            }
        }

        public int LaborCosts
        {
            get
            {
                if (!_laborCosts.IsLoaded)
                {
                    Refresh(false);
                }
                return _laborCosts.Value;
            }
            set
            {
                Remote.LaborCosts = value;
                _laborCosts.Value = value;
            }
        }

        public int CommunicationCosts
        {
            get
            {
                if (!_communicationCosts.IsLoaded)
                {
                    Refresh(false);
                }
                return _communicationCosts.Value;
            }
            set
            {
                Remote.CommunicationCosts = value;
                _communicationCosts.Value = value;
            }
        }

        public string DateOfCreation
        {
            get
            {
                if (!_dateOfCreation.IsLoaded)
                {
                    Refresh(false);
                }
                return _dateOfCreation.Value;
            }
            set
            {
                Remote.DateOfCreation = value;
                _dateOfCreation.Value = value;
            }
        }

        public string DateOfCompletion
        {
            get
            {
                if (!_dateOfCompletion.IsLoaded)
                {
                    Refresh(false);
                }
                return _dateOfCompletion.Value;
            }
            set
            {
                Remote.DateOfCompletion = value;
                _dateOfCompletion.Value = value;
            }
         }

        public string TimeLimit
        {
            get
            {
                if (!_timeLimit.IsLoaded)
                {
                    Refresh(false);
                }
                return _timeLimit.Value;
            }
            set
            {
                Remote.TimeLimit = value;
                _timeLimit.Value = value;
            }
        }

        public string Description
        {
            get
            {
                if (!_description.IsLoaded)
                {
                    Refresh(false);
                }
                return _description.Value;
            }
            set
            {
                Remote.Description = value;
                _description.Value = value;
            }
        }

        public int ElementOrder
        {
            get
            {
                if (!_element_order.IsLoaded)
                {
                    Refresh(false);
                }
                return _element_order.Value;
            }
            set
            {
                Remote.ElementOrder = value;
                _element_order.Value = value;
            }
        }

        public bool HierarchyRequired
        {
            get
            {
                if (!_hierarchy_required.IsLoaded)
                {
                    Refresh(false);
                }
                return _hierarchy_required.Value;
            }
            set
            {
                Remote.HierarchyRequired = value;
                _hierarchy_required.Value = value;
            }
        }

        /// <summary>
        /// Returns the map's live Values view. A collection taken before RefreshContextRules still
        /// shows the replaced map, while one taken afterwards reflects later adds and removes.
        /// </summary>
        public ICollection<IContextRule> ContextRules
        {
            get
            {
                if (_context_rules == null)
                {
                    RefreshContextRules();
                }
                return _context_rules.Values;
            }
        }

        /// <summary>
        /// If the remote returns a null term, the field stays null and every later read asks the
        /// remote again.
        /// </summary>
        public ITerm Term
        {
            get
            {
                if (_term == null)
                {
                    RefreshTerm();
                }
                return _term;
            }
        }

        /// <summary>
        /// Loaded by the same bulk Refresh as the other scalars; the setter updates the remote
        /// before the cache.
        /// </summary>
        public Color Color
        {
            get
            {
                if (!_color.IsLoaded)
                {
                    Refresh(false);
                }
                return _color.Value;

            }
            set
            {
                Remote.Color = value;
                _color.Value = value;
            }
        }

        /// <summary>
        /// Position among the contexts is owned by the language, so both edge checks are delegated
        /// to it.
        /// </summary>
        public bool IsFirst
        {
            get
            {
                return Language.IsFirst(this);
            }
        }

        public bool IsLast
        {
            get
            {
                return Language.IsLast(this);
            }
        }
        #endregion

        #region CONSTRUCTION
        /// <summary>
        /// Nothing is loaded here; every value is fetched on first access.
        /// </summary>
        internal CContext(ClientUserSession cus, IContext remote, CLanguage l)
            : base(cus, remote, l)
        {
        }
        #endregion

        #region METHODES
        /// <summary>
        /// Reloads the rule map and the term, then asks each rule to load its own contents; scalar
        /// fields are left to lazy loading. The cast holds because this class only ever puts
        /// CContextRule instances into the map.
        /// </summary>
        public void LoadAll()
        {
            RefreshContextRules();
            RefreshTerm();
            foreach (CContextRule cr in _context_rules.Values)
            {
                cr.LoadAll();
            }
        }

        /// <summary>
        /// One remote call returns a name-keyed map of all cached values, and each entry is cast to
        /// its field type. A missing key throws KeyNotFoundException, and a value of another type
        /// throws InvalidCastException, both before the remaining fields are set.
        /// </summary>
        internal override void Refresh(bool all)
        {
           state_type m = ((ICacheable)Remote).GetAllValueObjects();
            SetToString((string)m["ToString"]);
            QualifiedName = (string)m["QualifiedName"];
            //The Deleted field is displayed when only partial information is available
           //because of the ID (e.g. a list of BMs which can be added as a part).
            Deleted = (bool)m["Deleted"];
            _id.Value = (int)m["ID"];
            _name.Value = (string)m["Name"];
            _addWorkingTime.Value = (int)m["AddWorkingTime"];
            _numberOfModelers.Value = (int)m["NumberOfModelers"];
            _addInformationCosts.Value = (int)m["AddInformationCosts"];
            _toolModifyCosts.Value = (int)m["ToolModifyCosts"];
            _exceedingDeadlineCosts.Value = (int)m["ExceedingDeadlineCosts"];
            _laborCosts.Value = (int)m["LaborCosts"];
            _communicationCosts.Value = (int)m["CommunicationCosts"];
            _dateOfCreation.Value = (string)m["DateOfCreation"];
            _dateOfCompletion.Value = (string)m["DateOfCompletion"];
            _timeLimit.Value = (string)m["TimeLimit"];
            _description.Value = (string)m["Description"];
            _element_order.Value = (int)m["ElementOrder"];
            _hierarchy_required.Value = (bool)m["HierarchyRequired"];
            _color.Value = (Color)m["Color"];            
            // With all set, only collections that are already loaded are reloaded; unloaded ones
            // stay lazy, so a refresh never pulls in data nobody has asked for.
            if (all)
            {
                if (_context_rules != null)
                {
                    RefreshContextRules();
                }
                if (_term != null)
                {
                    RefreshTerm();
                }
            }
        }

        /// <summary>
        /// Rebuilds the map from the remote list, reusing the existing wrapper for every ID already
        /// known so references held by callers stay valid. Example: old IDs {1, 2} and remote IDs
        /// {2, 3} give a map where 2 keeps its old wrapper, 3 gets a new one, and 1 is dropped.
        /// </summary>
        internal void RefreshContextRules()
        {
            // The previous map is kept only for wrapper reuse and is discarded when the loop ends.
            Dictionary<int, IContextRule> old_context_rules = _context_rules;
            _context_rules = new Dictionary<int, IContextRule>();

            int id;
            IObjectTypeDefinition otd;
            IObjectTypeDefinition parent_otd;
            foreach (IContextRule cr in Remote.ContextRules)
            {
                id = cr.ID;
                // On the first load the old map is null, so every rule gets a new wrapper.
                if (old_context_rules != null && old_context_rules.ContainsKey(id))
                {
                    _context_rules.Add(id, old_context_rules[id]);
                }
                else
                {
                    // Each remote definition is resolved by ID to the language's cached
                    // CObjectTypeDefinition, so the rule links to the same instances as the rest
                    // of the tree; a null definition stays null.
                    otd = cr.ParentObjectTypeDefinition;
                    parent_otd = cr.ChildObjectTypeDefinition;

                    // Dictionary.Add throws ArgumentException if the remote list repeats an ID.
                    _context_rules.Add(id, new CContextRule(this.Cus, cr, this, otd == null ? null : (CObjectTypeDefinition)Language.FindObjectTypeDefinition(otd.ID), parent_otd == null ? null : (CObjectTypeDefinition)Language.FindObjectTypeDefinition(parent_otd.ID)));
                }
            }
        }

        /// <summary>
        /// Replaces the cached term with whatever the remote currently returns, which may be null.
        /// </summary>
        internal void RefreshTerm()
        {
            _term = Remote.Term;
        }

        /// <summary>
        /// The client wrapper is unwrapped to its remote proxy before the call; a definition that
        /// is not a CObjectTypeDefinition throws InvalidCastException.
        /// </summary>
        public bool NewContextRulePossible(IObjectTypeDefinition otd, bool instantiation_definition)
        {
            IObjectTypeDefinition remote_otd = otd == null ? null : ((CObjectTypeDefinition)otd).Remote;
            return Remote.NewContextRulePossible(remote_otd, instantiation_definition);
        }

        /// <summary>
        /// Same check as the two-argument overload, with the parent definition unwrapped in the
        /// same way.
        /// </summary>
        public bool NewContextRulePossible(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
        {
            IObjectTypeDefinition remote_otd = otd == null ? null : ((CObjectTypeDefinition)otd).Remote;
            IObjectTypeDefinition remote_parent_otd = parent_otd == null ? null : ((CObjectTypeDefinition)parent_otd).Remote;
            return Remote.NewContextRulePossible(remote_otd, instantiation_definition, remote_parent_otd);
        }

        /// <summary>
        /// The map is loaded before the remote creates the rule. Loading it afterwards would
        /// already include the new rule, and the Add below would then throw for the duplicate ID;
        /// leaving it null would make Add throw a NullReferenceException.
        /// </summary>
        public IContextRule NewContextRule(IObjectTypeDefinition otd, bool instantiation_definition)
        {
            if (_context_rules == null)
            {
                RefreshContextRules();
            }

            CObjectTypeDefinition cotd = otd == null ? null : (CObjectTypeDefinition)otd;
            IObjectTypeDefinition remote_otd = cotd == null ? null : cotd.Remote;

            // A null result from the remote means no rule was created; the cache and observers are
            // left untouched.
            IContextRule cr = Remote.NewContextRule(remote_otd, instantiation_definition);
            if (cr != null)
            {
                // The given definition goes into the last constructor argument, the slot
                // RefreshContextRules fills from ChildObjectTypeDefinition, and the slot before it
                // gets null.
                IContextRule new_cr = new CContextRule(Cus, cr, this, null, cotd);
                _context_rules.Add(new_cr.ID, new_cr);
                // Observers are told only after both the remote and the local map hold the new
                // rule.
                NotifyObservers();
                return new_cr;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Like the two-argument overload, but the remote also receives the unwrapped parent
        /// definition.
        /// </summary>
        public IContextRule NewContextRule(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
        {
            if (_context_rules == null)
            {
                RefreshContextRules();
            }

            CObjectTypeDefinition cotd = otd == null ? null : (CObjectTypeDefinition)otd;
            IObjectTypeDefinition remote_otd = cotd == null ? null : cotd.Remote;

            CObjectTypeDefinition cparent_otd = parent_otd == null ? null : (CObjectTypeDefinition)parent_otd;
            IObjectTypeDefinition remote_parent_otd = cparent_otd == null ? null : cparent_otd.Remote;

            // Holds the same value as cparent_otd.
            CObjectTypeDefinition cotd2 = parent_otd == null ? null : (CObjectTypeDefinition)parent_otd;

            IContextRule cr = Remote.NewContextRule(remote_otd, instantiation_definition, remote_parent_otd);
            if (cr != null)
            {
                // The parent wrapper goes into the third constructor argument and the given
                // definition into the fourth, matching the slot order used in RefreshContextRules.
                IContextRule new_cr = new CContextRule(Cus, cr, this, cotd2, cotd);
                _context_rules.Add(new_cr.ID, new_cr);
                NotifyObservers();
                return new_cr;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The remote deletion runs first, and the local map is changed only when the remote
        /// reports success, so a false result leaves the cache as it was. The argument must be a
        /// CContextRule.
        /// </summary>
        public bool DeleteContextRule(IContextRule cr)
        {
            CContextRule ccr = (CContextRule)cr;           
            if (Remote.DeleteContextRule(ccr.Remote))
            {
                _context_rules.Remove(ccr.ID);
                NotifyObservers();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Ensures the map is loaded, then looks the ID up in it through the inherited FindObj.
        /// </summary>
        public IContextRule FindContextRule(int id)
        {
            if (_context_rules == null)
            {
                RefreshContextRules();
            }
            return FindObj(_context_rules, id);
        }

        /// <summary>
        /// The remote does the search, and the result is mapped back by ID to the cached wrapper,
        /// so the caller gets the same instance that ContextRules exposes rather than a bare remote
        /// proxy.
        /// </summary>
        public IContextRule FindContextRule(IObjectTypeDefinition otd, bool instantiation_definition)
        {            
            IObjectTypeDefinition remote_otd = otd == null ? null : ((CObjectTypeDefinition)otd).Remote;
            IContextRule remote_cr = Remote.FindContextRule(remote_otd, instantiation_definition);
            if (remote_cr == null)
            {
                return null;
            }
            //FindContextRule(id) checks if _context_rules is null, too!
            return FindContextRule(remote_cr.ID);
        }

        /// <summary>
        /// Same as the two-argument search, with the parent definition unwrapped and passed to the
        /// remote as well.
        /// </summary>
        public IContextRule FindContextRule(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
        {            
            IObjectTypeDefinition remote_otd = otd == null ? null : ((CObjectTypeDefinition)otd).Remote;
            IObjectTypeDefinition remote_parent_otd = parent_otd == null ? null : ((CObjectTypeDefinition)parent_otd).Remote;
            IContextRule remote_cr = Remote.FindContextRule(remote_otd, instantiation_definition, remote_parent_otd);
            if (remote_cr == null)
            {
                return null;
            }
            //FindContextRule(id) checks if _context_rules is null, too!
            return FindContextRule(remote_cr.ID);
        }

        /// <summary>
        /// A null parent definition is passed on, so this delegates to the three-argument overload
        /// without a parent.
        /// </summary>
        public bool ObjectTypeDefinitionAssigned(IObjectTypeDefinition otd, bool instantiation_definition)
        {
            return ObjectTypeDefinitionAssigned(otd, instantiation_definition, null);
        }

        /// <summary>
        /// True exactly when the remote search finds a rule, which goes through the cached map via
        /// FindContextRule(id).
        /// </summary>
        public bool ObjectTypeDefinitionAssigned(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
        {
            //FindContextRule(id) checks if _context_rules is null, too!
            return FindContextRule(otd, instantiation_definition, parent_otd) != null;
        }

        /// <summary>
        /// Filters the cached map by reference equality on ParentObjectTypeDefinition, so
        /// parent_otd must be the client-side wrapper the rules hold, not a remote proxy. A null
        /// argument selects the rules that have no parent definition. The result is a new map, so
        /// later changes to the cache do not show up in it.
        /// </summary>
        public IDictionary<int, IContextRule> FindContextRules(IObjectTypeDefinition parent_otd)
        {
            if (_context_rules == null)
            {
                RefreshContextRules();
            }

            IDictionary<int, IContextRule> cr_ass = new Dictionary<int, IContextRule>();
            foreach (IContextRule cr in _context_rules.Values)
            {
                if (cr.ParentObjectTypeDefinition == parent_otd)
                {
                    cr_ass.Add(cr.ID, cr);
                }
            }
            return cr_ass;
        }

        /// <summary>
        /// The language owns the order of its contexts, so every move is delegated to it and its
        /// boolean result is passed straight back.
        /// </summary>
        public bool MoveUp()
        {
            return Language.MoveUp(this);
        }

        /// <summary>
        /// Same as MoveUp(), but by n positions; the language interprets n.
        /// </summary>
        public bool MoveUp(int n)
        {
            return Language.MoveUp(this, n);
        }

        public bool MoveDown()
        {
            return Language.MoveDown(this);
        }

        /// <summary>
        /// Same as MoveDown(), but by n positions; the language interprets n.
        /// </summary>
        public bool MoveDown(int n)
        {
            return Language.MoveDown(this, n);
        }

        public bool MoveTop()
        {
            return Language.MoveTop(this);
        }

        public bool MoveBottom()
        {
            return Language.MoveBottom(this);
        }
        #endregion

        /// <summary>
        /// Base class for client objects that belong to a context. It fixes the context at
        /// construction and derives the owning language from it.
        /// </summary>
        [Serializable()]
        public abstract class Child<T> : CLanguage.Child<T> where T : IBaseTreeObject
        {
            #region MEMBER
            private IContext _context;
            #endregion

            #region PROPERTIES
            public IContext Context
            {
                get
                {
                    return _context;
                }
            }
            #endregion

            #region CONSTRUCTION
            /// <summary>
            /// The language comes from context.Language cast to CLanguage, so the context must
            /// belong to a client-side language; a null context throws NullReferenceException while
            /// the base arguments are evaluated.
            /// </summary>
            internal Child(ClientUserSession cus, T remote, IContext context)
                : base(cus, remote, (CLanguage)context.Language)
            {
                _context = context;
            }
            #endregion
        }
    }
}
