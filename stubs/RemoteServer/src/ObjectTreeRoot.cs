// Stand-in for the remote server that is not in this repository: the root of one database's object tree.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteServer.Configuration;
using RemoteServer.UserManagement;

namespace RemoteServer
{
	/// <summary>
	/// One per database: its reference models, and the server's users and groups, which all
	/// databases share.
	/// </summary>
	public sealed class ObjectTreeRoot : ServerObject, IObjectTreeRoot
	{
		private readonly ModelDB_DTO _database;
		private readonly List<RefModel> _ref_models = new List<RefModel>();
		private int _references;

		internal ObjectTreeRoot(ModelDB_DTO database)
		{
			_database = database;
		}

		internal ModelDB_DTO Database
		{
			get { return _database; }
		}

		public override string ToString()
		{
			return _database.Name;
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["ReferenceCounter"] = _references;
			return values;
		}

		/// <summary>
		/// Users and groups are shared by all databases: a change shows in every root.
		/// </summary>
		internal static void UsersChanged()
		{
			foreach (ObjectTreeRoot r in Server.Roots)
				r.NotifyObservers();
		}

		private static bool ValidName(string name)
		{
			return name != null && name.Trim().Length > 0;
		}

		#region data

		public int ReferenceCounter
		{
			get { return _references; }
		}

		public ICollection<IUser> Users
		{
			get
			{
				lock (Server.Sync)
					return Server.Users.Cast<IUser>().ToList();
			}
		}

		public ICollection<IUserGroup> UserGroups
		{
			get
			{
				lock (Server.Sync)
					return Server.UserGroups.Cast<IUserGroup>().ToList();
			}
		}

		public ICollection<IRefModel> RefModels
		{
			get
			{
				lock (Server.Sync)
					return _ref_models.Cast<IRefModel>().ToList();
			}
		}

		#endregion

		public int AddReference()
		{
			return Interlocked.Increment(ref _references);
		}

		public int Release()
		{
			return Interlocked.Decrement(ref _references);
		}

		#region users

		public bool NewUserPossible(string name)
		{
			lock (Server.Sync)
				return ValidName(name) && Server.FindUser(name) == null && Server.HasRole(UserGroupRoleType.CreateUsers);
		}

		public IUser NewUser(string name, string password)
		{
			lock (Server.Sync)
			{
				Server.DemandRole(UserGroupRoleType.CreateUsers, "Benutzer anlegen");
				if (!ValidName(name) || Server.FindUser(name) != null)
					return null;
				User user = new User(name, password);
				Server.Users.Add(user);
				UsersChanged();
				return user;
			}
		}

		public bool DeleteUser(IUser user)
		{
			lock (Server.Sync)
			{
				Server.DemandRole(UserGroupRoleType.DeleteUsers, "Benutzer löschen");
				User u = user as User;
				if (u == null || !Server.Users.Remove(u))
					return false;
				foreach (UserGroup g in Server.UserGroups)
					if (g.Members.Remove(u))
						g.NotifyObservers();
				u.Delete();
				UsersChanged();
				return true;
			}
		}

		public bool RenameUser(IUser user, string name)
		{
			lock (Server.Sync)
			{
				User u = user as User;
				if (u == null)
					return false;
				u.DemandChange();
				if (!u.NameFree(name))
					return false;
				u.SetName(name);
				UsersChanged();
				return true;
			}
		}

		public IUser FindUser(int id)
		{
			lock (Server.Sync)
				return Server.Users.FirstOrDefault(u => u.ID == id);
		}

		public IUser FindUser(string username)
		{
			lock (Server.Sync)
				return Server.FindUser(username);
		}

		public IUser GetCurrentUser()
		{
			lock (Server.Sync)
				return Server.CurrentUser;
		}

		#endregion

		#region user groups

		private static UserGroup FindGroup(string name)
		{
			return Server.UserGroups.FirstOrDefault(g => g.Name == name);
		}

		public bool NewUserGroupPossible(string name)
		{
			lock (Server.Sync)
				return ValidName(name) && FindGroup(name) == null && Server.HasRole(UserGroupRoleType.CreateUserGroups);
		}

		public IUserGroup NewUserGroup(string name)
		{
			lock (Server.Sync)
			{
				Server.DemandRole(UserGroupRoleType.CreateUserGroups, "Benutzergruppen anlegen");
				if (!ValidName(name) || FindGroup(name) != null)
					return null;
				UserGroup group = new UserGroup(name);
				Server.UserGroups.Add(group);
				UsersChanged();
				return group;
			}
		}

		public bool DeleteUserGroup(IUserGroup user_group)
		{
			lock (Server.Sync)
			{
				Server.DemandRole(UserGroupRoleType.DeleteUserGroups, "Benutzergruppen löschen");
				UserGroup g = user_group as UserGroup;
				if (g == null || !Server.UserGroups.Remove(g))
					return false;
				List<User> members = new List<User>(g.Members);
				g.Members.Clear();
				g.Delete();
				foreach (User u in members)
					u.NotifyObservers();
				UsersChanged();
				return true;
			}
		}

		public bool RenameUserGroup(IUserGroup user_group, string name)
		{
			lock (Server.Sync)
			{
				UserGroup g = user_group as UserGroup;
				if (g == null)
					return false;
				g.DemandChange();
				if (!g.NameFree(name))
					return false;
				g.SetName(name);
				UsersChanged();
				return true;
			}
		}

		public IUserGroup FindUserGroup(int id)
		{
			lock (Server.Sync)
				return Server.UserGroups.FirstOrDefault(g => g.ID == id);
		}

		public IUserGroup FindUserGroup(string name)
		{
			lock (Server.Sync)
				return FindGroup(name);
		}

		#endregion

		#region reference models

		public IRefModel NewRefModel(string name)
		{
			lock (Server.Sync)
			{
				Server.DemandRole(UserGroupRoleType.CreateProjects, "Referenzmodelle anlegen");
				if (!ValidName(name) || _ref_models.Any(r => r.Name == name))
					return null;
				RefModel ref_model = new RefModel(this, name);
				_ref_models.Add(ref_model);
				NotifyObservers();
				return ref_model;
			}
		}

		public bool DeleteRefModel(IRefModel ref_model)
		{
			lock (Server.Sync)
			{
				RefModel r = ref_model as RefModel;
				if (r == null || !_ref_models.Contains(r))
					return false;
				r.DemandChange(RelationRoleType.Delete);
				_ref_models.Remove(r);
				r.Delete();
				NotifyObservers();
				return true;
			}
		}

		public IRefModel FindRefModel(int id)
		{
			lock (Server.Sync)
				return _ref_models.FirstOrDefault(r => r.ID == id);
		}

		public IRefModel FindRefModel(string name)
		{
			lock (Server.Sync)
				return _ref_models.FirstOrDefault(r => r.Name == name);
		}

		public IModel FindModel(string refmodelName, string languageName, string modelName)
		{
			IRefModel r = FindRefModel(refmodelName);
			RemoteObjects.ObjectTree.Language.ILanguage l = r == null ? null : r.FindLanguage(languageName);
			return l == null ? null : l.FindModel(modelName);
		}

		#endregion
	}
}
