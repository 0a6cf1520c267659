// Stand-in for the remote server that is not in this repository: a user of the server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer.UserManagement
{
	/// <summary>
	/// Keeps only a hash of the password. The user's rights are those of its groups.
	/// </summary>
	public sealed class User : TreeObject, IUser
	{
		private string _password;
		private string _firstname = "";
		private string _surname = "";
		private byte[] _image;

		internal User(string name, string password)
			: base(null, null, name)
		{
			_password = Encrypt(password);
		}

		private static string Encrypt(string password)
		{
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")));
		}

		/// <summary>
		/// Users are edited by those with the right to, and each user edits their own data.
		/// </summary>
		internal override void DemandChange(RelationRoleType role)
		{
			Server.Demand(Server.CurrentUser == this || Server.HasRole(UserGroupRoleType.EditUsers), "Benutzer bearbeiten");
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && (Server.FindUser(name) ?? this) == this;
		}

		private void Changed()
		{
			NotifyObservers();
			ObjectTreeRoot.UsersChanged();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Password"] = _password;
			values["Firstname"] = _firstname;
			values["Surname"] = _surname;
			values["Image"] = _image;
			return values;
		}

		#region data

		/// <summary>
		/// Reads the encrypted form; a plain password is encrypted when set.
		/// </summary>
		public string Password
		{
			get { return _password; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_password = Encrypt(value);
					Changed();
				}
			}
		}

		public string Firstname
		{
			get { return _firstname; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_firstname = value ?? "";
					Changed();
				}
			}
		}

		public string Surname
		{
			get { return _surname; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_surname = value ?? "";
					Changed();
				}
			}
		}

		public string Displayname
		{
			get
			{
				string display = (_firstname.Trim() + " " + _surname.Trim()).Trim();
				return display.Length == 0 ? Name : display + " (" + Name + ")";
			}
		}

		internal IList<UserGroup> Groups
		{
			get { return Server.UserGroups.Where(g => g.Members.Contains(this)).ToList(); }
		}

		public ICollection<IUserGroup> UserGroups
		{
			get
			{
				lock (Server.Sync)
					return Groups.Cast<IUserGroup>().ToList();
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
					Changed();
				}
			}
		}

		#endregion

		public bool CheckPassword(string password)
		{
			return !Deleted && Encrypt(password) == _password;
		}

		/// <summary>
		/// Takes a password that is encrypted already, as Password returns it.
		/// </summary>
		public void SetEncryptedPassword(string password)
		{
			lock (Server.Sync)
			{
				DemandChange();
				_password = password ?? "";
				Changed();
			}
		}

		#region groups

		public bool JoinGroupPossible(IUserGroup user_group)
		{
			return user_group != null && user_group.AddUserPossible(this);
		}

		public bool JoinGroup(IUserGroup user_group)
		{
			return user_group != null && user_group.AddUser(this);
		}

		public bool LeaveGroup(IUserGroup user_group)
		{
			return user_group != null && user_group.RemoveUser(this);
		}

		public bool IsInGroup(IUserGroup user_group)
		{
			lock (Server.Sync)
				return user_group is UserGroup && ((UserGroup)user_group).Members.Contains(this);
		}

		#endregion

		#region rights

		/// <summary>
		/// The rights on a reference model, language or model: those of all the user's groups,
		/// every right for an administrator.
		/// </summary>
		internal RelationRoleType RelationRoles(TreeObject target)
		{
			if (CheckRole(UserGroupRoleType.Admin))
				return RelationRoleType.Admin;
			RelationRoleType roles = RelationRoleType.None;
			foreach (UserGroup g in Groups)
				roles |= g.GetRelationRoles(target);
			return roles;
		}

		private bool CheckRelationRole(TreeObject target, RelationRoleType role)
		{
			lock (Server.Sync)
				return (RelationRoles(target) & role) == role;
		}

		public RelationRoleType RefModelGetAllRoles(IRefModel refmodel)
		{
			lock (Server.Sync)
				return RelationRoles(refmodel as TreeObject);
		}

		public bool RefModelCheckRole(IRefModel refmodel, RelationRoleType role)
		{
			return CheckRelationRole(refmodel as TreeObject, role);
		}

		public RelationRoleType LanguageGetAllRoles(ILanguage language)
		{
			lock (Server.Sync)
				return RelationRoles(language as TreeObject);
		}

		public bool LanguageCheckRole(ILanguage language, RelationRoleType role)
		{
			return CheckRelationRole(language as TreeObject, role);
		}

		public RelationRoleType ModelGetAllRoles(IModel model)
		{
			lock (Server.Sync)
				return RelationRoles(model as TreeObject);
		}

		public bool ModelCheckRole(IModel model, RelationRoleType role)
		{
			return CheckRelationRole(model as TreeObject, role);
		}

		public UserGroupRoleType GetAllRoles()
		{
			lock (Server.Sync)
			{
				UserGroupRoleType roles = UserGroupRoleType.None;
				foreach (UserGroup g in Groups)
					roles |= g.GetRoles();
				return roles;
			}
		}

		public bool CheckRole(UserGroupRoleType role)
		{
			return (GetAllRoles() & role) == role;
		}

		#endregion
	}
}
