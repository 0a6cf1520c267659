/*
 * Client-side cache for a remote user group. ID, name and image are loaded together on first read,
 * and the member list is built lazily into a dictionary keyed by user ID. Membership changes go to
 * the remote group, then rebuild the member list, notify this object's observers and make the
 * affected CUser reload its own groups, so both sides of the relation stay in step. Role methods
 * for reference models, languages and models unwrap client objects to their remote proxies and
 * forward the call, notifying observers after each change. The group-wide role methods forward
 * without notifying.
 */
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using System.Collections.Generic;
namespace RemoteClient.CachedObjectTree.UserManagement
{
    public sealed class CUserGroup : CBaseTreeObject<IUserGroup>, IUserGroup
    {
        #region value objects

        /// <summary>
        /// Stays unloaded until Refresh runs. Reading ID, Name or Image loads all three in one
        /// remote call.
        /// </summary>
        private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
        public new int ID
        {
            get
            {
                if (_id.IsLoaded) return _id.Value;

                Refresh(false);
                return _id.Value;
            }
        }

        private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
        public new string Name
        {
            get
            {
                if (_name.IsLoaded) return _name.Value;

                Refresh(false);
                return _name.Value;
            }
            set
            {
                // Unlike the other setters here, the cache is filled by reading Remote.Name back
                // after the write. This costs a second remote call but stores the name as the
                // remote side reports it.
                Remote.Name = value;
                _name.Value = Remote.Name;
            }
        }
        #endregion

        #region inherited object and object lists

        /// <summary>
        /// Null means the member list has not been fetched yet. Users, ContainsUser and LoadAll
        /// build it on demand, and Refresh rebuilds it only when it already exists.
        /// </summary>
        private Dictionary<int, IUser> _users;
        public ICollection<IUser> Users
        {
            get
            {
                if (_users == null) RefreshUsers();

                
                // Returns the dictionary's live value collection. A later RefreshUsers replaces
                // the dictionary, so a collection obtained earlier keeps showing the old members.
                return _users.Values;
            }
        }

        #endregion

        // atomic data

        private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();
        public new byte[] Image
        {
            get
            {
                if (_image.IsLoaded) return _image.Value;

                Refresh(false);
                return _image.Value;
            }
            set
            {
                // As with Name, a remote failure leaves the cached image unchanged because the
                // remote write runs first.
                Remote.Image = value;
                _image.Value = value;
            }
        }

        internal CUserGroup(ClientUserSession cus, IUserGroup remote, CObjectTreeRoot root) : base(cus, remote, root) { }

        /// <summary>
        /// Fetches the member list again even if it was loaded before.
        /// </summary>
        public void LoadAll()
        {
            RefreshUsers();
        }

        /// <summary>
        /// Always refreshes the scalar values. With all set, the member list is refetched only if
        /// it was already loaded, so an unread list stays lazy. Missing keys or wrongly typed
        /// entries throw.
        /// </summary>
        internal override void Refresh(bool all)
        {
            IDictionary<string, object> cv = Remote.GetAllValueObjects();
            
            SetToString((string)cv["ToString"]);
            QualifiedName = (string)cv["QualifiedName"];
            Deleted = (bool)cv["Deleted"];
            _id.Value = (int)cv["ID"];
            _name.Value = (string)cv["Name"];
            _image.Value = (byte[])cv["Image"];

            if (all && _users != null)
            {
                RefreshUsers();
            }
        }
        #region refresh

        /// <summary>
        /// Builds a fresh dictionary from Remote.Users, reading each remote user's ID and storing
        /// the object IObjectTreeRoot.FindUser returns for it rather than the remote proxy. Two
        /// remote users with the same ID make Add throw ArgumentException.
        /// </summary>
        internal void RefreshUsers()
        {
            _users = new Dictionary<int, IUser>();
            foreach (IUser user in Remote.Users)
            {
                int id = user.ID;
                _users.Add(id, IObjectTreeRoot.FindUser(id));
            }
        }
        #endregion


        #region data manipulation
        public bool AddUserPossible(IUser user)
        {
            
            // Null passes through as null; any other argument must be a CUser or the cast throws
            // InvalidCastException.
            IUser tempremote = user==null?null:((CUser)user).Remote;
            return Remote.AddUserPossible(tempremote);
        }
        public bool AddUser(IUser user)
        {
            
            IUser tempremote = user==null?null:((CUser)user).Remote;
            // Caches are rebuilt only when the remote side succeeds. This group's member list is
            // rebuilt first, then observers are told, then the user's group list is reloaded, so
            // each side shows the new membership.
            if (Remote.AddUser(tempremote))
            {
                RefreshUsers();
                NotifyObservers();
                ((CUser)user).RefreshUserGroups();
                return true;
            }
            return false;
        }
        
        public bool RemoveUser(IUser user)
        {
            
            IUser tempremote = user==null?null:((CUser)user).Remote;
            // Mirrors AddUser; a false result from the remote side leaves every cache untouched.
            if (Remote.RemoveUser(tempremote))
            {
                RefreshUsers();
                NotifyObservers();
                ((CUser)user).RefreshUserGroups();
                return true;
            }
            return false;
        }
        public bool ContainsUser(IUser user)
        {
            if (_users == null) RefreshUsers();
            // Whatever FindObj returns for the ID is compared by reference with user, so the
            // result is true only for the very instance held in the member list.
            return (FindObj(_users, user.ID) == user);
        }
        public void RefModelSetRoles(IRefModel refmodel, RelationRoleType roles)
        {
            // A null reference model makes set and remove no-ops, with no remote call and no
            // notification.
            if (refmodel==null) return;
            
            IRefModel tempremote = refmodel==null?null:((Configuration.CRefModel)refmodel).Remote;
            Remote.RefModelSetRoles(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public void RefModelAddRole(IRefModel refmodel, RelationRoleType roles)
        {
            // Adding None, or adding to a null reference model, returns at once, so observers are
            // notified only for a real request.
            if (roles==RelationRoleType.None || refmodel==null) return;
            
            IRefModel tempremote = refmodel==null?null:((Configuration.CRefModel)refmodel).Remote;
            Remote.RefModelAddRole(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public void RefModelRemoveRole(IRefModel refmodel, RelationRoleType roles)
        {
            if (refmodel==null) return;
            
            IRefModel tempremote = refmodel==null?null:((Configuration.CRefModel)refmodel).Remote;
            Remote.RefModelRemoveRole(tempremote, roles);
            NotifyObservers();
            return ;
        }
        /// <summary>
        /// Queries forward straight to the remote group and leave observers alone; a null reference
        /// model is sent as null.
        /// </summary>
        public RelationRoleType RefModelGetRoles(IRefModel refmodel)
        {
            
            IRefModel tempremote = refmodel==null?null:((Configuration.CRefModel)refmodel).Remote;
            return Remote.RefModelGetRoles(tempremote);
        }
        public bool RefModelCheckRole(IRefModel refmodel, RelationRoleType role)
        {
            
            IRefModel tempremote = refmodel==null?null:((Configuration.CRefModel)refmodel).Remote;
            return Remote.RefModelCheckRole(tempremote, role);
        }
        public void LanguageSetRoles(ILanguage language, RelationRoleType roles)
        {
            if (language==null) return;
            
            ILanguage tempremote = language==null?null:((Language.CLanguage)language).Remote;
            Remote.LanguageSetRoles(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public void LanguageAddRole(ILanguage language, RelationRoleType roles)
        {
            if (roles==RelationRoleType.None || language==null) return;
            
            ILanguage tempremote = language==null?null:((Language.CLanguage)language).Remote;
            Remote.LanguageAddRole(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public void LanguageRemoveRole(ILanguage language, RelationRoleType roles)
        {
            if (language==null) return;
            
            ILanguage tempremote = language==null?null:((Language.CLanguage)language).Remote;
            Remote.LanguageRemoveRole(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public RelationRoleType LanguageGetRoles(ILanguage language)
        {
            
            ILanguage tempremote = language==null?null:((Language.CLanguage)language).Remote;
            return Remote.LanguageGetRoles(tempremote);
        }
        public bool LanguageCheckRole(ILanguage language, RelationRoleType role)
        {
            
            ILanguage tempremote = language==null?null:((Language.CLanguage)language).Remote;
            return Remote.LanguageCheckRole(tempremote, role);
        }
        public void ModelSetRoles(IModel model, RelationRoleType roles)
        {
            if (model==null) return;
            
            IModel tempremote = model==null?null:((Model.CModel)model).Remote;
            Remote.ModelSetRoles(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public void ModelAddRole(IModel model, RelationRoleType roles)
        {
            if (roles==RelationRoleType.None || model==null) return;
            
            IModel tempremote = model==null?null:((Model.CModel)model).Remote;
            Remote.ModelAddRole(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public void ModelRemoveRole(IModel model, RelationRoleType roles)
        {
            if (model==null) return;
            
            IModel tempremote = model==null?null:((Model.CModel)model).Remote;
            Remote.ModelRemoveRole(tempremote, roles);
            NotifyObservers();
            return ;
        }
        public RelationRoleType ModelGetRoles(IModel model)
        {
            
            IModel tempremote = model==null?null:((Model.CModel)model).Remote;
            return Remote.ModelGetRoles(tempremote);
        }
        public bool ModelCheckRole(IModel model, RelationRoleType role)
        {
            
            IModel tempremote = model==null?null:((Model.CModel)model).Remote;
            return Remote.ModelCheckRole(tempremote, role);
        }
        /// <summary>
        /// Group-wide roles are not cached here, and changing them does not notify observers.
        /// </summary>
        public UserGroupRoleType GetRoles()
        {
            
            return Remote.GetRoles();
        }
        public bool CheckRole(UserGroupRoleType role)
        {
            
            return Remote.CheckRole(role);
        }
        public void SetRoles(UserGroupRoleType role)
        {
            
            Remote.SetRoles(role);
            return ;
        }
        public void AddRole(UserGroupRoleType role)
        {
            
            Remote.AddRole(role);
            return ;
        }
        public void RemoveRole(UserGroupRoleType role)
        {
            
            Remote.RemoveRole(role);
            return ;
        }
        #endregion

    }
}
