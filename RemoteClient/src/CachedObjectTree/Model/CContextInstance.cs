/*
 * Client-side cache of one context instance inside a model. It wraps a remote IContextInstance,
 * takes its name from the CContext it belongs to, and keeps a lazily loaded dictionary of object
 * occurrences. Creating and deleting occurrences goes through the owning model with this context
 * filled in. Sorting and moving go to the remote instance and, on success, reload the occurrence
 * list and then notify observers. Text, qualified name, deleted flag and ID all come from one
 * GetAllValueObjects call in Refresh.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;

using RemoteClient;

using RemoteClient.CachedObjectTree;
using RemoteClient.CachedObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Model
{
    /// <summary>
    /// Typed through the generic base to the same remote IContextInstance interface that it also
    /// implements.
    /// </summary>
    internal class CContextInstance : CModel.Child<IContextInstance>, IContextInstance
    {
        SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
        public int ID
        {
            get
            {
                // The first read with nothing cached runs Refresh(false), which loads the ID
                // together with the other scalar values.
                if (_id.IsLoaded)
                    return _id.Value;

                Refresh(false);
                return _id.Value;
            }
        }

        public string Name
        {
            // The name is not cached here; it is read from the context on every call.
            get
            {
                return _context.Name;
            }
        }

        private RemoteObjects.ObjectTree.Language.IContext _context;

        public RemoteObjects.ObjectTree.Language.IContext Context
        {
            get
            {
                return _context;
            }
        }

        /// <summary>
        /// Keyed by occurrence ID and filled in the server's order, which ObjectOccurrences
        /// enumerates. It stays null until first requested.
        /// </summary>
        private Dictionary<int, IObjectOccurrence> _object_occurrences;

        public ICollection<IObjectOccurrence> ObjectOccurrences
        {
            get
            {
                if (_object_occurrences == null)
                    RefreshObjectOccurrences();

                return _object_occurrences.Values;
            }
        }

        /// <summary>
        /// The context is stored as given, and this same reference is what the ownership checks
        /// below compare against.
        /// </summary>
        internal CContextInstance(ClientUserSession cus, RemoteObjects.ObjectTree.Model.IContextInstance remote, CModel m, CContext context) :
            base(cus, remote, m)
        {
            this._context = context;
        }

        public void LoadAll()
        {
            RefreshObjectOccurrences();

            // Recurses into each occurrence after a forced reload; the loop cast throws if an
            // entry is not a CObjectOccurrence.
            foreach (CObjectOccurrence oo in _object_occurrences.Values)
                oo.LoadAll();

            return;
        }


        internal override void Refresh(bool all)
        {
            IDictionary<string, object> obj_dic = Remote.GetAllValueObjects();
            this.SetToString((string)obj_dic["ToString"]);
            this.QualifiedName = (string) obj_dic["QualifiedName"];
            this.Deleted = (bool) obj_dic["Deleted"];
            this._id.Value = (int) obj_dic["ID"];

            // With all set, the occurrences are reloaded only if they were already loaded, so an
            // untouched list stays lazy.
            if (all)
            {
                if (_object_occurrences != null)
                    RefreshObjectOccurrences();
            }
            return;
        }


        internal void RefreshObjectOccurrences()
        {
            // The new dictionary is built in a local and assigned to the field only at the end, so
            // an exception partway through leaves the previous cache in place.
            Dictionary<int, IObjectOccurrence> new_object_occurrences;
            Dictionary<int, IObjectOccurrence> old_list = _object_occurrences;

            new_object_occurrences = new Dictionary<int, IObjectOccurrence>();

            foreach (IObjectOccurrence oo in Remote.ObjectOccurrences)
            {
                int c_id = oo.ID;
                // Wrappers are reused by ID, so a cached {3, 5} and a server reply of 5 and 7
                // keeps the 5 object, adds a wrapper for 7 and drops 3. A duplicate ID from the
                // server makes Add throw.
                if (old_list != null && old_list.ContainsKey(c_id))
                    new_object_occurrences.Add(c_id, old_list[c_id]);
                else
                    new_object_occurrences.Add(c_id, (IObjectOccurrence)((CModel)Model).LoadObjectOccurrence(oo));
            }
            _object_occurrences = new_object_occurrences;

            return;
        }

        public int GetIndex(IObjectOccurrence oo)
        {
            // Unwraps to the remote object the server expects, passing null through as null. An
            // occurrence that is not a CObjectOccurrence fails with a NullReferenceException on
            // Remote.
            IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;
            return Remote.GetIndex(remote_oo);
        }

        public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo)
        {
            // Passes this instance's context and a null parent, and leaves everything else to the
            // model.
            return Model.NewObjectOccurrencePossible(src_oo, _context, null);
        }

        public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo,
                                                IObjectOccurrence parent_oo)
        {
            return Model.NewObjectOccurrencePossible(src_oo, _context, parent_oo);
        }

        public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo)
        {
            return Model.NewObjectOccurrence(src_oo, _context, null);
        }

        public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo,
                                                     IObjectOccurrence parent_oo)
        {
            return Model.NewObjectOccurrence(src_oo, _context, parent_oo);
        }

        public bool DeleteObjectOccurrence(IObjectOccurrence oo)
        {
            // The cast to object makes the check a reference comparison, so it only passes when
            // the occurrence's Context is this very context object.
            if (oo == null)
                return false;
            // check whether this oo belongs to this context, since delete does not check
            if ((object)oo.Context != this._context)
                return false;

            return this.Model.DeleteObjectOccurrence(oo);
        }

        public bool SortObjectOccurrences(IComparer<IObjectOccurrence> comparer)
        {
            // The comparer is handed to the remote call; a false result leaves the local list and
            // the observers untouched.
            if (Remote.SortObjectOccurrences(comparer))
            {
                // After a sort or move the occurrences are reloaded before observers are notified,
                // so observers read the new order.
                RefreshObjectOccurrences();

                // Notify
                this.NotifyObservers();

                return true;
            }
            else
                return false;
        }

        public bool MoveUp(IObjectOccurrence oo)
        {
            // Same null and ownership guard as DeleteObjectOccurrence; a failed guard returns
            // false without contacting the server.
            if (oo == null)
                return false;
            // check whether this oo belongs to this context
            if ((object)oo.Context != this._context)
                return false;

            // get remote 
            RemoteObjects.ObjectTree.Model.IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;

            // The list is rebuilt from the server only on success, and wrappers are reused by ID,
            // so occurrence objects keep their identity after the move.
            if (Remote.MoveUp(remote_oo))
            {
                RefreshObjectOccurrences();
                // Notify
                this.NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool MoveUp(IObjectOccurrence oo, int n)
        {
            if (oo == null)
                return false;
            // check whether this oo belongs to this context
            if ((object)oo.Context != this._context)
                return false;

            // get remote 
            RemoteObjects.ObjectTree.Model.IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;

            // n is passed to the server unchanged; the client does no range check on it.
            if (Remote.MoveUp(remote_oo, n))
            {
                RefreshObjectOccurrences();
                // Notify
                this.NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool MoveDown(IObjectOccurrence oo)
        {
            if (oo == null)
                return false;
            // check whether this oo belongs to this context
            if ((object)oo.Context != this._context)
                return false;

            // get remote 
            RemoteObjects.ObjectTree.Model.IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;

            // Same guard, refresh and notify sequence as MoveUp.
            if (Remote.MoveDown(remote_oo))
            {
                RefreshObjectOccurrences();
                // Notify
                this.NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool MoveDown(IObjectOccurrence oo, int n)
        {
            if (oo == null)
                return false;
            // check whether this oo belongs to this context
            if ((object)oo.Context != this._context)
                return false;

            // get remote 
            RemoteObjects.ObjectTree.Model.IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;

            // n goes to the server unchanged, as in MoveUp(oo, n).
            if (Remote.MoveDown(remote_oo, n))
            {
                RefreshObjectOccurrences();
                // Notify
                this.NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool MoveTop(IObjectOccurrence oo)
        {
            if (oo == null)
                return false;
            // check whether this oo belongs to this context
            if ((object)oo.Context != this._context)
                return false;

            // get remote 
            RemoteObjects.ObjectTree.Model.IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;

            // Same guard, refresh and notify sequence as MoveUp.
            if (Remote.MoveTop(remote_oo))
            {
                RefreshObjectOccurrences();
                // Notify
                this.NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool MoveBottom(IObjectOccurrence oo)
        {
            if (oo == null)
                return false;
            // check whether this oo belongs to this context
            if ((object)oo.Context != this._context)
                return false;

            // get remote 
            RemoteObjects.ObjectTree.Model.IObjectOccurrence remote_oo = (oo != null) ?
                (oo as CObjectOccurrence).Remote : null;

            // Same guard, refresh and notify sequence as MoveUp.
            if (Remote.MoveBottom(remote_oo))
            {
                RefreshObjectOccurrences();
                // Notify
                this.NotifyObservers();
                return true;
            }
            else
                return false;
        }
    }
}
