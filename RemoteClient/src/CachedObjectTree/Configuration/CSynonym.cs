/*
 * Keeps a client-side cache of one remote synonym node. ID and name are read from the remote
 * object the first time either is asked for. Child synonyms and the term are fetched only by
 * LoadAll or the two refresh helpers. Until those run, `_child_synonyms` and `_term` stay null.
 * Refresh(true) re-reads the scalar values and re-syncs only the child and term data that were
 * already loaded.
 */
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree.Configuration {
	public class CSynonym : CRefModel.Child<ISynonym>, ISynonym {

        ISynonym _parent_synonym;
        /// <summary>
        /// Keyed by the remote ID. Null here also tells Refresh(true) that children were never
        /// loaded, so it skips them.
        /// </summary>
        Dictionary<int, ISynonym> _child_synonyms;
        ITerm _term;

        SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
        SynchronizedCachedValueObject<string> _synonym_name = new SynchronizedCachedValueObject<string>();

        internal CSynonym(ClientUserSession cus, ISynonym remote, CRefModel rm, CSynonym parentSynonym) : base(cus, remote, rm) {
            _parent_synonym = parentSynonym;
        }

		#region State accessors
		public int ID {
			get {
				// The first read calls Refresh(false), which fills both ID and name at once, so a
				// later SynonymName read hits the cache.
				if (_id.IsLoaded) return _id.Value;
				Refresh(false);
				return _id.Value;
			}
		}
        public string SynonymName {
			get {
				if (_synonym_name.IsLoaded) return _synonym_name.Value;
				Refresh(false);
				return _synonym_name.Value;
			}
            // The remote is written first, so if that call throws the cached name is left
            // unchanged.
            set {
                ((ISynonym_Data)Remote).SynonymName = value;
				_synonym_name.Value = value;
			}
        }
        public ISynonym ParentSynonym {
            get { return _parent_synonym; }
        }
        public ICollection<ISynonym> ChildSynonyms {
            get { return _child_synonyms.Values; }
        }
        public ITerm Term {
            get { return _term; }
        }
		#endregion
        #region RefModel-specific business logic

        /// <summary>
        /// Recurses depth-first. Each child wrapper loads its own children and term, so the whole
        /// subtree is cached after one call.
        /// </summary>
        public void LoadAll() {
            RefreshChildSynonyms();
            RefreshTerm();
            foreach (CSynonym child in _child_synonyms.Values) {
                child.LoadAll();
            }
        }
        #endregion

        #region ICache member implementations
        internal override void Refresh(bool all) {
            base.Refresh(all);
            _id.Value = ((IInducible)Remote).ID;
            _synonym_name.Value = ((ISynonym_Data)Remote).SynonymName;
            if (all && _child_synonyms != null) RefreshChildSynonyms();
            if (all && _term != null) RefreshTerm();
        }
        internal void RefreshChildSynonyms() {
            // Wrappers are reused by ID so existing references stay valid. Example: the old IDs
            // are {3,5} and the remote returns 5,7. Then 5 keeps its wrapper, 7 gets a new one and
            // 3 is dropped. A repeated ID from the remote makes Add throw.
            Dictionary<int, ISynonym> oldSynonyms = _child_synonyms;
            _child_synonyms = new Dictionary<int,ISynonym>();
            int id;
            foreach (ISynonym s in ((ISynonym_Data)Remote).ChildSynonyms) {
                id = ((IInducible) s).ID;
                if (oldSynonyms != null && oldSynonyms.ContainsKey(id)) {
                    _child_synonyms.Add(id, oldSynonyms[id]);
                }
                else {
                    _child_synonyms.Add(id, new CSynonym(Cus, s, (CRefModel) RefModel, this));
                }
            }
        }
        internal void RefreshTerm() {
            _term = ((ISynonym_Data) Remote).Term;
        }
        #endregion
    }
}
