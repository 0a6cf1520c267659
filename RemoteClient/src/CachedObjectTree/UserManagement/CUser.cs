/*
 * Client cache of a remote user: profile fields sit in synchronized caches filled by one
 * GetAllValueObjects call, which a getter triggers when its field is not loaded. Setters write to
 * the remote object first and then update the cache. Group membership is a lazily built dictionary
 * of cached groups resolved through the tree root, rebuilt after joining or leaving a group and on
 * full refreshes. Password and role checks go straight to the remote business logic, unwrapping
 * cached arguments to their remote proxies.
 */
using System.Collections.Generic;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteClient.CachedObjectTree.UserManagement {
  public sealed class CUser
    : CBaseTreeObject<IUser>
    , IUser
    {
      /// <summary>
      /// When a field is not loaded, Refresh(false) reloads every cached field at once, not just
      /// the one asked for.
      /// </summary>
      private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
      public int ID
      {
        get
        {
          if (_id.IsLoaded)
            return _id.Value;
          else
          {
            Refresh(false);
            return _id.Value;
          }
        }
      }

      private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
      public string Name
      {
        get {
          if (_name.IsLoaded)
            return _name.Value;
          else
          {
            Refresh(false);
            return _name.Value;
          }
        }
        set
        {
              ((INameable) Remote).Name = value;
          // The name is read back from the remote rather than taken from value, so the cache holds
          // whatever the remote stored.
          _name.Value = ((INameable)Remote).Name;
        }
      }

      private SynchronizedCachedValueObject<string> _password = new SynchronizedCachedValueObject<string>();
      public string Password
      {
        get {
          if (_password.IsLoaded)
            return _password.Value;
          else
          {
            Refresh(false);
            return _password.Value;
          }
        }
        set
        {
          ((IUser_Data) Remote).Password = value;
          // Unlike Name, the value passed in is cached without reading it back from the remote.
          _password.Value = value;
        }
      }
      private SynchronizedCachedValueObject<string> _firstname = new SynchronizedCachedValueObject<string>();
      public string Firstname
      {
        get {
          if (_firstname.IsLoaded)
            return _firstname.Value;
          else
          {
            Refresh(false);
            return _firstname.Value;
          }
        }
        set
        {
          ((IUser_Data) Remote).Firstname = value;
          _firstname.Value = value;
        }
      }
      private SynchronizedCachedValueObject<string> _surname = new SynchronizedCachedValueObject<string>();
      public string Surname
      {
        get {
          if (_surname.IsLoaded)
            return _surname.Value;
          else
          {
            Refresh(false);
            return _surname.Value;
          }
        }
        set
        {
          ((IUser_Data) Remote).Surname = value;
          _surname.Value = value;
        }
      }

      /// <summary>
      /// Joins the trimmed names with one space and appends Name in brackets; e.g. Firstname " A ",
      /// Surname "B", Name "ab" gives "A B (ab)". A blank first name adds no leading space, and if
      /// both names are blank only Name is returned.
      /// </summary>
      public string Displayname
      {
        get
        {
          string display = Firstname.Trim();
          if (display.Length > 0)
            display += " ";
          display += Surname.Trim();
          if (display.Length == 0)
            return Name;
          return display + " (" + Name + ")";
        }
      }

      /// <summary>
      /// Null means not loaded yet; keyed by group ID, the values are the cached group objects from
      /// the tree root rather than remote proxies.
      /// </summary>
      private Dictionary<int, IUserGroup> _user_groups = null;
      public ICollection<IUserGroup> UserGroups
      {
        get
        {
          if (_user_groups == null)
            RefreshUserGroups();
          // Returns the live Values view; because RefreshUserGroups replaces the dictionary, a
          // view fetched earlier keeps the old groups.
          return _user_groups.Values;
        }
      }
      
      private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();
      public byte[] Image
      {
        get {
          if (_image.IsLoaded)
            return _image.Value;
          else
          {
            Refresh(false);
            return _image.Value;
          }
        }
        set
        {
          ((IUser_Data) Remote).Image = value;
          _image.Value = value;
        }
      }

      internal CUser(ClientUserSession cus, IUser remote, CObjectTreeRoot root)
        : base(cus, remote, root)
      {
      }

      public void LoadAll()
      {
        RefreshUserGroups();
      }

      /// <summary>
      /// Does not call base and re-reads every inherited field as well. With all set, groups are
      /// reloaded only if they were loaded before, so a remote change never causes the first group
      /// load.
      /// </summary>
      internal override void Refresh(bool all)
      {
        IDictionary<string, object> val_obs = ((ICacheable)Remote).GetAllValueObjects();

        SetToString((string)val_obs["ToString"]);
        QualifiedName = (string)val_obs["QualifiedName"];
        Deleted = (bool)val_obs["Deleted"];
        _id.Value = (int)val_obs["ID"];
        _name.Value = (string)val_obs["Name"];
        _password.Value = (string)val_obs["Password"];
        _firstname.Value = (string)val_obs["Firstname"];
        _surname.Value = (string)val_obs["Surname"];
        _image.Value = (byte[])val_obs["Image"];

        if (all && _user_groups != null)
        {
          RefreshUserGroups();
        }
      }

      internal void RefreshUserGroups()
      {
        // A new dictionary is built instead of clearing the old one, so earlier readers are
        // unaffected; Add throws if the remote lists the same group ID twice.
        _user_groups = new Dictionary<int, IUserGroup>();
        foreach (IUserGroup ug in ((IUser_Data)Remote).UserGroups)
        {
          int id = ((IInducible)ug).ID;
          // Each remote group is replaced by its cached counterpart, looked up by ID through the
          // tree root.
          _user_groups.Add(id, 
                           ((IObjectTreeRoot_BusinessLogic) IObjectTreeRoot).FindUserGroup(id));
        }
      }

      public bool JoinGroupPossible(IUserGroup user_group)
      {
        // The argument must be a CUserGroup; its remote proxy is what gets passed on.
        IUserGroup iug = (user_group == null) ? null : ((CUserGroup)user_group).Remote;
        return ((IUserGroup_BusinessLogic)iug).AddUserPossible(Remote);
      }

      /// <summary>
      /// On success the order is: reload this user's groups, notify this user's observers, then
      /// have the group reload its users, so both sides show the new membership.
      /// </summary>
      public bool JoinGroup(IUserGroup user_group)
      {
        IUserGroup iug = (user_group == null) ? null : ((CUserGroup)user_group).Remote;
        if (((IUserGroup_BusinessLogic)iug).AddUser(Remote))
        {
          RefreshUserGroups();
          NotifyObservers();
          ((CUserGroup)user_group).RefreshUsers();
          return true;
        }
        else
          return false;
      }
      public bool LeaveGroup(IUserGroup user_group)
      {
        IUserGroup iug = (user_group == null) ? null : ((CUserGroup)user_group).Remote;
        if (((IUserGroup_BusinessLogic)iug).RemoveUser(Remote))
        {
          RefreshUserGroups();
          NotifyObservers();
          ((CUserGroup)user_group).RefreshUsers();
          return true;
        }
        else
          return false;
      }

      /// <summary>
      /// Reference comparison: true only when the entry cached under the group's ID is the very
      /// instance passed in; a different object with the same ID gives false.
      /// </summary>
      public bool IsInGroup(IUserGroup user_group)
      {
        if (_user_groups == null)
          RefreshUserGroups();
        // FindObj<T>关于查找指定数值(UgID)相等的字典类对象
        // _user_groups中value为user_group
        return (FindObj(_user_groups, ((IInducible)user_group).ID) == user_group);
      }
      /// <summary>
      /// Checked by the remote; the cached Password is not used.
      /// </summary>
      public bool CheckPassword(string password)
      {
        return ((IUser_BusinessLogic)Remote).CheckPassword(password);
      }
      public void SetEncryptedPassword(string password)
      {
        ((IUser_BusinessLogic)Remote).SetEncryptedPassword(password);
      }
      /// <summary>
      /// Each role query unwraps the cached argument to its remote proxy, passes null through, and
      /// returns the remote answer without caching it.
      /// </summary>
      public RelationRoleType RefModelGetAllRoles(IRefModel refmodel)
      {
        IRefModel iref = (refmodel == null) ? null : ((Configuration.CRefModel)refmodel).Remote;
        return ((IUser_BusinessLogic)Remote).RefModelGetAllRoles(iref);
      }
      public bool RefModelCheckRole(IRefModel refmodel, RelationRoleType role)
      {
        IRefModel iref = (refmodel == null) ? null : ((Configuration.CRefModel)refmodel).Remote;
        return ((IUser_BusinessLogic)Remote).RefModelCheckRole(iref, role);
      }
      public RelationRoleType LanguageGetAllRoles(ILanguage language)
      {
        ILanguage ila = (language == null) ? null : ((Language.CLanguage)language).Remote;
        return ((IUser_BusinessLogic)Remote).LanguageGetAllRoles(ila);
      }
      public bool LanguageCheckRole(ILanguage language, RelationRoleType role)
      {
        ILanguage ila = (language == null) ? null : ((Language.CLanguage)language).Remote;
        return ((IUser_BusinessLogic)Remote).LanguageCheckRole(ila, role);
      }
      public RelationRoleType ModelGetAllRoles(IModel model)
      {
        IModel imo = (model == null) ? null : ((Model.CModel)model).Remote;
        return ((IUser_BusinessLogic)Remote).ModelGetAllRoles(imo);
      }
      public bool ModelCheckRole(IModel model, RelationRoleType role)
      {
        IModel imo = (model == null) ? null : ((Model.CModel)model).Remote;
        return ((IUser_BusinessLogic)Remote).ModelCheckRole(imo, role);
      }
      public UserGroupRoleType GetAllRoles()
      {
        return ((IUser_BusinessLogic)Remote).GetAllRoles();
      }
      public bool CheckRole(UserGroupRoleType role)
      {
        return ((IUser_BusinessLogic)Remote).CheckRole(role);
      }



   }

}
