// Stand-in for the remote server that is not in this repository: server-wide state of the in-memory object tree.
using System;
using System.Collections.Generic;
using System.Threading;

using RemoteObjects.Connection;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteServer.UserManagement;
using Security;

namespace RemoteServer
{
	/// <summary>
	/// Holds what the whole server shares: one lock for the tree, the ID counter, the databases,
	/// users and groups, and the rights and lock checks every object calls.
	/// </summary>
	internal static class Server
	{
		/// <summary>
		/// Every change and every collection read of the tree takes this lock.
		/// </summary>
		internal static readonly object Sync = new object();

		private static int _last_id;
		internal static int NewId()
		{
			return Interlocked.Increment(ref _last_id);
		}

		internal static readonly List<User> Users = new List<User>();
		internal static readonly List<UserGroup> UserGroups = new List<UserGroup>();
		internal static readonly List<ObjectTreeRoot> Roots = new List<ObjectTreeRoot>();
		internal static readonly List<EditorLock> Locks = new List<EditorLock>();

		/// <summary>
		/// One database per name from the command line, each with its own tree root; users and
		/// groups are shared by all of them.
		/// </summary>
		internal static void Setup(string admin, string password, IList<string> databases)
		{
			User user = new User(admin, password);
			Users.Add(user);
			UserGroup group = new UserGroup("Administratoren");
			group.SetRolesInternal(UserGroupRoleType.Admin);
			group.Members.Add(user);
			UserGroups.Add(group);
			for (int i = 0; i < databases.Count; i++)
				Roots.Add(new ObjectTreeRoot(new ModelDB_DTO(i + 1, databases[i])));
		}

		internal static IList<ModelDB_DTO> Databases
		{
			get
			{
				List<ModelDB_DTO> dbs = new List<ModelDB_DTO>();
				foreach (ObjectTreeRoot r in Roots)
					dbs.Add(r.Database);
				return dbs;
			}
		}

		internal static User FindUser(string name)
		{
			foreach (User u in Users)
				if (u.Name == name)
					return u;
			return null;
		}

		/// <summary>
		/// The security sink puts the caller's H2Principal on the thread of each call.
		/// </summary>
		internal static User CurrentUser
		{
			get
			{
				return FindUser(CallerName);
			}
		}

		internal static string CallerName
		{
			get
			{
				H2Principal p = Thread.CurrentPrincipal as H2Principal;
				return (p == null || p.Identity == null) ? null : ((H2Identity)p.Identity).Username;
			}
		}

		/// <summary>
		/// The security session of the caller; it tells which client made a change and who holds a
		/// lock.
		/// </summary>
		internal static Guid CallerSession
		{
			get
			{
				H2Principal p = Thread.CurrentPrincipal as H2Principal;
				return p == null ? Guid.Empty : p.SessionGuid;
			}
		}

		internal static bool HasRole(UserGroupRoleType role)
		{
			User u = CurrentUser;
			return u != null && u.CheckRole(role);
		}

		internal static bool HasRight(TreeObject target, RelationRoleType role)
		{
			User u = CurrentUser;
			return u != null && (u.CheckRole(UserGroupRoleType.Admin) || (u.RelationRoles(target) & role) == role);
		}

		internal static void Demand(bool allowed, string what)
		{
			if (!allowed)
				throw new InsufficientRightsRemotingException("Sie besitzen keine ausreichenden Benutzerrechte: " + what);
		}

		internal static void DemandRole(UserGroupRoleType role, string what)
		{
			Demand(HasRole(role), what);
		}

		internal static void DemandRight(TreeObject target, RelationRoleType role, string what)
		{
			Demand(target == null || HasRight(target, role), what);
		}

		/// <summary>
		/// Drops the rights every group holds on a deleted object.
		/// </summary>
		internal static void ForgetRights(TreeObject target)
		{
			foreach (UserGroup g in UserGroups)
				g.RelationRoles.Remove(target);
		}

		/// <summary>
		/// Called when the security sink drops a session (idle timeout): its locks go with it.
		/// </summary>
		internal static void ReleaseLocks(Guid session)
		{
			lock (Sync)
				foreach (EditorLock l in Locks)
					l.ReleaseOf(session);
		}
	}
}
