/*
 * Client-side cache of the object-tree root. It wraps a remote IObjectTreeRoot and keeps three
 * lazily loaded dictionaries, keyed by ID, of wrapped users, user groups and reference models.
 * Each dictionary stays null until a getter, lookup or create method first needs it; the matching
 * Refresh method then pulls the list from Remote and wraps every entry. The text and the reference
 * counter come from a single GetAllValueObjects call in Refresh. Create, delete and rename calls
 * go to the server first, and only on success does the local cache change and NotifyObservers run;
 * FindModel skips the caches and builds fresh wrappers on every call.
 */
using System.Collections;
using System.Collections.Generic;


using RemoteObjects;
using RemoteObjects.ObjectTree;

using RemoteObjects.ObjectTree.Configuration;

using RemoteObjects.ObjectTree.UserManagement;

using RemoteObjects.Connection;

namespace RemoteClient.CachedObjectTree
{
    /// <summary>
    /// Implements the same IObjectTreeRoot interface as the remote object it wraps, so callers can
    /// hold either one through the interface.
    /// </summary>
    public sealed class CObjectTreeRoot : CObjectOfInterest<RemoteObjects.ObjectTree.IObjectTreeRoot>, RemoteObjects.ObjectTree.IObjectTreeRoot
    {
        /// <summary>
        /// All three arguments go straight to the base constructor; no collection is loaded here.
        /// </summary>
        internal CObjectTreeRoot(ClientUserSession cus, IObjectTreeRoot remote, ModelDB_DTO modelDb_DTO) :
            base(cus, remote, modelDb_DTO)
	    {
        }

        // IObjectTreeRoot implementation

        SynchronizedCachedValueObject<int> _reference_counter = new SynchronizedCachedValueObject<int>();
        public int ReferenceCounter
        {
            get
            {
                // When nothing is cached, Refresh(false) fills the counter from the server's value
                // map; later reads return the cached number until AddReference or Release
                // overwrites it.
                if (_reference_counter.IsLoaded)
                    return _reference_counter.Value;

                Refresh(false);
                return _reference_counter.Value;
            }
        }
        private ModelDB_DTO _modelDb_DTO;

        private Dictionary<int, IUser> _users;

        public ICollection<IUser> Users
        {
            get
            {
                // The getter returns the live Values view of the current dictionary, so Add and
                // Remove on it show up there. A caller keeps a view of the old dictionary after
                // RefreshUsers swaps in a new one.
                if (_users == null)
                    RefreshUsers();

                return _users.Values;
            }
        }

        private Dictionary<int, IUserGroup> _userGroups;

        public ICollection<IUserGroup> UserGroups
        {
            get
            {
                // Same lazy load and live-view behaviour as Users.
                if (_userGroups == null)
                    RefreshUserGroups();

                return _userGroups.Values;
            }
        }

        private Dictionary<int, IRefModel> _ref_models;

        public ICollection<IRefModel> RefModels
        {
            get
            {
                // Same lazy load and live-view behaviour as Users.
                if (_ref_models == null)
                    RefreshRefModels();

                return _ref_models.Values;
            }
        }


        // other implementation

        public void LoadAll()
        {
            // Reloads all three lists unconditionally, even when they are already cached.
            RefreshUsers();

            RefreshUserGroups();

            RefreshRefModels();

            // The cast holds because every entry put into _ref_models in this class is a
            // CRefModel, whether it comes from RefreshRefModels or from NewRefModel.
            foreach (RemoteClient.CachedObjectTree.Configuration.CRefModel r in _ref_models.Values)
                r.LoadAll();

            return;
        }

        internal override void Refresh(bool all)
        {
            // One server round trip returns all scalar values keyed by name; a missing key or a
            // value of another type makes the lookup or the cast throw.
            IDictionary<string, object> obj_dic = Remote.GetAllValueObjects();
            this.SetToString((string)obj_dic["ToString"]);
            this._reference_counter.Value = (int)obj_dic["ReferenceCounter"];

            // With all set, only collections already loaded are reloaded, so ones never requested
            // stay lazy and cost no server call.
            if (all)
            {
                if (_users != null)
                    RefreshUsers();
                if (_userGroups != null)
                    RefreshUserGroups();
                if (_ref_models != null)
                    RefreshRefModels();
            }
            return;
        }        

        public void RefreshUsers()
        {

            // Existing wrappers are reused by ID, so objects already handed out stay the same
            // instances, and IDs no longer on the server drop out. For example, a cached {3, 5}
            // and a server reply of 5 and 7 gives 5 reused, 7 newly wrapped, and 3 gone. A
            // duplicate ID from the server makes Add throw.
            Dictionary<int, IUser> old_list = _users;
            _users = new Dictionary<int, IUser>();
            foreach (IUser u in Remote.Users)
            {
                int c_id = u.ID;
                if (old_list != null && old_list.ContainsKey(c_id))
                    _users.Add(c_id, old_list[c_id]);
                else
                    _users.Add(c_id, new RemoteClient.CachedObjectTree.UserManagement.CUser(Cus, u, this));
            }
            return;
        }
      
        public void RefreshUserGroups()
        {
            // Same ID-based reuse of existing wrappers as RefreshUsers.
            Dictionary<int, IUserGroup> old_list = _userGroups;
            _userGroups = new Dictionary<int, IUserGroup>();
            foreach (IUserGroup u in Remote.UserGroups)
            {
                int c_id = u.ID;
                if (old_list != null && old_list.ContainsKey(c_id))
                    _userGroups.Add(u.ID, old_list[c_id]);
                else
                    _userGroups.Add(u.ID, new RemoteClient.CachedObjectTree.UserManagement.CUserGroup(Cus, u, this));
            }
            return;
        }

        public void RefreshRefModels()
        {
            // Same ID-based reuse of existing wrappers as RefreshUsers.
            Dictionary<int, IRefModel> old_list = _ref_models;
            _ref_models = new Dictionary<int, IRefModel>();
            foreach (IRefModel m in Remote.RefModels)
            {
                int c_id = m.ID;
                if (old_list != null && old_list.ContainsKey(c_id))
                    _ref_models.Add(c_id, old_list[c_id]);
                else
                    _ref_models.Add(c_id, new RemoteClient.CachedObjectTree.Configuration.CRefModel(Cus, m, this));
            }
        }

        public int AddReference()
        {
            // The server returns the new count, and that replaces the cached value without another
            // round trip.
            _reference_counter.Value = Remote.AddReference();
            return _reference_counter.Value;
        }

        public int Release()
        {
            _reference_counter.Value = Remote.Release();
            return _reference_counter.Value;
        }

        public bool NewUserPossible(string name)
        {
            return Remote.NewUserPossible(name);
        }

        public IUser NewUser(string name, string password)
        {
            // The cache is loaded first so the new wrapper is added to a filled dictionary and not
            // a null one, and the list afterwards still holds the users that existed before.
            if (_users == null)
                RefreshUsers();

            IUser newUser = Remote.NewUser(name, password);
            // A null reply from the server leaves the cache untouched and notifies no observer.
            if (newUser != null)
            {
                IUser newCUser = new RemoteClient.CachedObjectTree.UserManagement.CUser(Cus, newUser, this);
                _users.Add(newCUser.ID, newCUser);

                // Notify
                NotifyObservers();

                return newCUser;
            }

            return null;
        }

        public bool DeleteUser(IUser user)
        {
            // The cast throws InvalidCastException for any IUser that is not this cache's CUser
            // wrapper; the wrapper's Remote is what the server call receives.
            RemoteClient.CachedObjectTree.UserManagement.CUser cUser = (RemoteClient.CachedObjectTree.UserManagement.CUser)user;
            // The local entry is removed, and observers are notified, only after the server
            // confirms the delete.
            if (Remote.DeleteUser(cUser.Remote))
            {
                // change collections
                _users.Remove(cUser.ID);

                // Notify
                NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool RenameUser(IUser user, string name)
        {
            RemoteClient.CachedObjectTree.UserManagement.CUser cUser = (RemoteClient.CachedObjectTree.UserManagement.CUser)user;
            // A rename keeps the user's ID, so the dictionary is left as it is and only the
            // wrapper itself is refreshed.
            if (Remote.RenameUser(cUser.Remote, name))
            {
                // Notify
                NotifyObservers();
                // refresh local user
                cUser.Refresh(false);
                return true;
            }
            else
                return false;
        }

        public IUser FindUser(int id)
        {
            if (_users == null)
                RefreshUsers();

            return FindObj<IUser>(_users, id);
        }

        public IUser FindUser(string name)
        {
            if (_users == null)
                RefreshUsers();

            // The lookup runs over the cached values only, so it does not see users added on the
            // server since the last refresh.
            return FindObjByName<IUser>(_users.Values.GetEnumerator(), name);
        }

        public IUser GetCurrentUser()
        {
            // Takes the user name from the thread's current principal and looks it up in the
            // cached user list by name. The cast throws unless the identity is a
            // Security.H2Identity.
            string username = ((Security.H2Identity)(System.Threading.Thread.CurrentPrincipal.Identity)).Username;

            return this.FindUser(username);
        }

        public bool NewUserGroupPossible(string name)
        {
            return Remote.NewUserGroupPossible(name);
        }

        public IUserGroup NewUserGroup(string name)
        {
            if (_userGroups == null)
                RefreshUserGroups();

            IUserGroup newUserGroup = Remote.NewUserGroup(name);
            if (newUserGroup != null)
            {
                IUserGroup newCUserGroup = new RemoteClient.CachedObjectTree.UserManagement.CUserGroup(Cus, newUserGroup, this);
                _userGroups.Add(newCUserGroup.ID, newCUserGroup);

                // Notify
                NotifyObservers();
                return newCUserGroup;
            }

            return null;
        }

        public bool DeleteUserGroup(IUserGroup user_group)
        {
            // Same cast rule as DeleteUser: only this cache's CUserGroup wrappers are accepted.
            RemoteClient.CachedObjectTree.UserManagement.CUserGroup cUserGroup = (RemoteClient.CachedObjectTree.UserManagement.CUserGroup)user_group;
            if (Remote.DeleteUserGroup(cUserGroup.Remote))
            {
                // change collections
                _userGroups.Remove(cUserGroup.ID);

                // Notify
                NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public bool RenameUserGroup(IUserGroup user_group, string name)
        {
            RemoteClient.CachedObjectTree.UserManagement.CUserGroup cUserGroup = (RemoteClient.CachedObjectTree.UserManagement.CUserGroup)user_group;
            // As with RenameUser, the dictionary is unchanged and only the group wrapper is
            // refreshed.
            if (Remote.RenameUserGroup(cUserGroup.Remote, name))
            {
                // Notify
                NotifyObservers();
                // refresh local user group
                cUserGroup.Refresh(false);
                return true;
            }
            else
                return false;
        }

        public IUserGroup FindUserGroup(int id)
        {
            if (_userGroups == null)
                RefreshUserGroups();

            return FindObj<IUserGroup>(_userGroups, id);            
        }

        public IUserGroup FindUserGroup(string name)
        {
            if (_userGroups == null)
                RefreshUserGroups();

            return FindObjByName<IUserGroup>(_userGroups.Values.GetEnumerator(), name);
        }


        public IRefModel NewRefModel(string name)
        {
            // Loads the cache first, for the same reason as in NewUser.
            if (_ref_models == null)
                RefreshRefModels();

            IRefModel newRefModel = Remote.NewRefModel(name);
            if (newRefModel != null)
            {
                IRefModel newCRefModel = new RemoteClient.CachedObjectTree.Configuration.CRefModel(Cus, newRefModel, this);
                _ref_models.Add(newCRefModel.ID, newCRefModel);

                // Notify
                NotifyObservers();
                return newCRefModel;
            }

            return null;
        }

        public bool DeleteRefModel(IRefModel ref_model)
        {
            RemoteClient.CachedObjectTree.Configuration.CRefModel cRefModel = (RemoteClient.CachedObjectTree.Configuration.CRefModel)ref_model;
            // The local entry is removed only after the server confirms the delete.
            if (Remote.DeleteRefModel(cRefModel.Remote))
            {
                // change collections
                _ref_models.Remove(cRefModel.ID);

                // Notify
                NotifyObservers();
                return true;
            }
            else
                return false;
        }

        public IRefModel FindRefModel(int id)
        {
            if (_ref_models == null)
                RefreshRefModels();

            return FindObj<IRefModel>(_ref_models, id);
        }

        public IRefModel FindRefModel(string name)
        {
            if (_ref_models == null)
                RefreshRefModels();

            return FindObjByName<IRefModel>(_ref_models.Values.GetEnumerator(), name);
        }

        public RemoteObjects.ObjectTree.Model.IModel FindModel(string refmodelName, string languageName, string modelName)
        {
            // Each level is fetched from the server by name and wrapped in a new CRefModel,
            // CLanguage and CModel. None of these is added to _ref_models, so repeated calls
            // return wrappers distinct from those in RefModels.
            IRefModel rm = Remote.FindRefModel(refmodelName);
            RemoteClient.CachedObjectTree.Configuration.CRefModel crm =
                new RemoteClient.CachedObjectTree.Configuration.CRefModel(Cus, rm, this);
            RemoteObjects.ObjectTree.Language.ILanguage l = rm.FindLanguage(languageName);
            RemoteClient.CachedObjectTree.Language.CLanguage cl =
                new RemoteClient.CachedObjectTree.Language.CLanguage(Cus, l, crm);
            RemoteObjects.ObjectTree.Model.IModel m = l.FindModel(modelName);
            RemoteClient.CachedObjectTree.Model.CModel cm = new RemoteClient.CachedObjectTree.Model.CModel(Cus, m, cl);

            return cm;
        }
    }
}
