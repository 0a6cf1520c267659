// Stand-in for the remote server that is not in this repository: the entry object published as ServiceLayer.rem.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using RemoteObjects.Connection;
using Security;

namespace RemoteServer
{
	/// <summary>
	/// Checks the client's contract libraries and hands out one user session per connection.
	/// </summary>
	public sealed class ServiceLayer : MarshalByRefObject, IServiceLayer
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// The assemblies both sides share on the wire (the remote contracts and the security
		/// sinks) must be sent with the same name, version and public key token as the server's.
		/// </summary>
		public bool CheckClientLibraries(IList<LibraryInformation> libraries)
		{
			if (libraries == null)
				return false;
			foreach (Assembly shared in new Assembly[] { typeof(IServiceLayer).Assembly, typeof(H2Identity).Assembly })
			{
				AssemblyName name = shared.GetName();
				byte[] token = name.GetPublicKeyToken() ?? new byte[0];
				if (!libraries.Any(l => l.FullName == shared.FullName && Equals(l.Version, name.Version)
					&& (l.AssemblyPublicKeyToken ?? new byte[0]).SequenceEqual(token)))
					return false;
			}
			return true;
		}

		public IRemoteUserSession CreateRemoteUserSession()
		{
			return new RemoteUserSession();
		}
	}

	/// <summary>
	/// Asked by 018's server sink: user name and password against the server's users.
	/// </summary>
	internal sealed class AuthenticationHandler : IAuthenticationHandler
	{
		public bool IsConnectingIdentityAuthorized(string username, string password, out IDictionary<int, string> databases, out string[] roles)
		{
			databases = new Dictionary<int, string>();
			roles = new string[0];
			lock (Server.Sync)
			{
				UserManagement.User user = Server.FindUser(username);
				if (user == null || !user.CheckPassword(password))
					return false;
				foreach (ModelDB_DTO db in Server.Databases)
					databases[db.ID] = db.Name;
				roles = user.Groups.Select(g => g.Name).ToArray();
				return true;
			}
		}

		public bool IsConnectingEndpointAuthorized(System.Net.EndPoint endpoint)
		{
			return true;
		}
	}
}
