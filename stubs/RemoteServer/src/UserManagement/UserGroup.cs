// Stand-in for the remote server that is not in this repository: a user group, its members and its rights.
using System.Collections.Generic;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer.UserManagement
{
	/// <summary>
	/// Holds the group's roles on the server (UserGroupRoleType) and, per reference model,
	/// language or model, its rights there (RelationRoleType), as the rights page sets them.
	/// </summary>
	public sealed class UserGroup : TreeObject, IUserGroup
	{
		internal readonly List<User> Members = new List<User>();
		internal readonly Dictionary<TreeObject, RelationRoleType> RelationRoles = new Dictionary<TreeObject, RelationRoleType>();
		private UserGroupRoleType _roles = UserGroupRoleType.None;
		private byte[] _image;

		internal UserGroup(string name)
			: base(null, null, name)
		{ }

		internal override void DemandChange(RelationRoleType role)
		{
			Server.DemandRole(UserGroupRoleType.EditUserGroups, "Benutzergruppen bearbeiten");
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && !Server.UserGroups.Any(g => g != this && g.Name == name);
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Image"] = _image;
			return values;
		}

		public ICollection<IUser> Users
		{
			get
			{
				lock (Server.Sync)
					return Members.Cast<IUser>().ToList();
			}
		}

		public byte[] Image
		{
			get { return _image; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_image = value;
					NotifyObservers();
				}
			}
		}

		#region members

		public bool AddUserPossible(IUser user)
		{
			lock (Server.Sync)
				return user is User && !Members.Contains((User)user) && Server.HasRole(UserGroupRoleType.EditUserGroups);
		}

		public bool AddUser(IUser user)
		{
			lock (Server.Sync)
			{
				DemandChange();
				User u = user as User;
				if (u == null || u.Deleted || Members.Contains(u))
					return false;
				Members.Add(u);
				NotifyObservers();
				u.NotifyObservers();
				return true;
			}
		}

		public bool RemoveUser(IUser user)
		{
			lock (Server.Sync)
			{
				DemandChange();
				User u = user as User;
				if (u == null || !Members.Remove(u))
					return false;
				NotifyObservers();
				u.NotifyObservers();
				return true;
			}
		}

		public bool ContainsUser(IUser user)
		{
			lock (Server.Sync)
				return user is User && Members.Contains((User)user);
		}

		#endregion

		#region rights on reference models, languages and models

		internal RelationRoleType GetRelationRoles(TreeObject target)
		{
			RelationRoleType roles;
			return target != null && RelationRoles.TryGetValue(target, out roles) ? roles : RelationRoleType.None;
		}

		/// <summary>
		/// Administrators and those with the right to grant on the object set the rights there.
		/// </summary>
		private void SetRelationRoles(object target, RelationRoleType roles)
		{
			TreeObject t = target as TreeObject;
			if (t == null)
				return;
			lock (Server.Sync)
			{
				Server.Demand(Server.HasRight(t, RelationRoleType.Grant), "Rechte vergeben an " + t.QualifiedName);
				if (roles == RelationRoleType.None)
					RelationRoles.Remove(t);
				else
					RelationRoles[t] = roles;
				NotifyObservers();
			}
		}

		private bool CheckRelationRole(object target, RelationRoleType role)
		{
			lock (Server.Sync)
				return (GetRelationRoles(target as TreeObject) & role) == role;
		}

		public RelationRoleType RefModelGetRoles(IRefModel refmodel)
		{
			lock (Server.Sync)
				return GetRelationRoles(refmodel as TreeObject);
		}

		public bool RefModelCheckRole(IRefModel refmodel, RelationRoleType role)
		{
			return CheckRelationRole(refmodel, role);
		}

		public void RefModelSetRoles(IRefModel refmodel, RelationRoleType roles)
		{
			SetRelationRoles(refmodel, roles);
		}

		public void RefModelAddRole(IRefModel refmodel, RelationRoleType roles)
		{
			SetRelationRoles(refmodel, RefModelGetRoles(refmodel) | roles);
		}

		public void RefModelRemoveRole(IRefModel refmodel, RelationRoleType roles)
		{
			SetRelationRoles(refmodel, RefModelGetRoles(refmodel) & ~roles);
		}

		public RelationRoleType LanguageGetRoles(ILanguage language)
		{
			lock (Server.Sync)
				return GetRelationRoles(language as TreeObject);
		}

		public bool LanguageCheckRole(ILanguage language, RelationRoleType role)
		{
			return CheckRelationRole(language, role);
		}

		public void LanguageSetRoles(ILanguage language, RelationRoleType roles)
		{
			SetRelationRoles(language, roles);
		}

		public void LanguageAddRole(ILanguage language, RelationRoleType roles)
		{
			SetRelationRoles(language, LanguageGetRoles(language) | roles);
		}

		public void LanguageRemoveRole(ILanguage language, RelationRoleType roles)
		{
			SetRelationRoles(language, LanguageGetRoles(language) & ~roles);
		}

		public RelationRoleType ModelGetRoles(IModel model)
		{
			lock (Server.Sync)
				return GetRelationRoles(model as TreeObject);
		}

		public bool ModelCheckRole(IModel model, RelationRoleType role)
		{
			return CheckRelationRole(model, role);
		}

		public void ModelSetRoles(IModel model, RelationRoleType roles)
		{
			SetRelationRoles(model, roles);
		}

		public void ModelAddRole(IModel model, RelationRoleType roles)
		{
			SetRelationRoles(model, ModelGetRoles(model) | roles);
		}

		public void ModelRemoveRole(IModel model, RelationRoleType roles)
		{
			SetRelationRoles(model, ModelGetRoles(model) & ~roles);
		}

		#endregion

		#region roles on the server

		public UserGroupRoleType GetRoles()
		{
			return _roles;
		}

		public bool CheckRole(UserGroupRoleType role)
		{
			return (_roles & role) == role;
		}

		internal void SetRolesInternal(UserGroupRoleType roles)
		{
			_roles = roles;
		}

		/// <summary>
		/// Server roles are set by those who may grant rights.
		/// </summary>
		public void SetRoles(UserGroupRoleType roles)
		{
			lock (Server.Sync)
			{
				Server.DemandRole(UserGroupRoleType.Grant, "Rechte vergeben");
				_roles = roles;
				NotifyObservers();
				foreach (User u in Members)
					u.NotifyObservers();
			}
		}

		public void AddRole(UserGroupRoleType roles)
		{
			SetRoles(_roles | roles);
		}

		public void RemoveRole(UserGroupRoleType roles)
		{
			SetRoles(_roles & ~roles);
		}

		#endregion
	}
}
