using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using Security;
using Security.Exceptions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The remote server stand-in as a child process on a free loopback port, shared by the tests.
	/// </summary>
	public sealed class RemoteServerProcess : IDisposable
	{
		internal readonly int Port;
		private readonly Process _process;

		public RemoteServerProcess()
		{
			// Port 0 makes the OS pick a free loopback port. The probe is stopped at once so that
			// the child process can bind that port itself.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			ProcessStartInfo start = new ProcessStartInfo("mono",
				"\"" + typeof(RemoteServer.Program).Assembly.Location + "\" " + Port + " admin geheim Modelle Archiv");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			_process = Process.Start(start);
			// This blocks until the child writes its first line. The constructor returns only
			// after the server has reported "bereit", so no test connects before it is listening.
			string line = _process.StandardOutput.ReadLine();
			Assert.Contains("bereit", line);
		}

		public void Dispose()
		{
			// WaitForExit after Kill makes sure the child is gone before the fixture's disposal
			// ends.
			_process.Kill();
			_process.WaitForExit();
		}
	}

	public partial class RemoteServerTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly RemoteServerProcess _server;
		private readonly List<IRemotingConnection> _connections = new List<IRemotingConnection>();

		public RemoteServerTests(RemoteServerProcess server)
		{
			_server = server;
		}

		public void Dispose()
		{
			// Calls go out under the thread's principal. Each connection's own principal is
			// therefore put back before its session is shut down.
			foreach (IRemotingConnection c in _connections)
			{
				Use(c);
				c.ClientUserSession.ShutDown();
				c.Disconnect();
			}
		}

		/// <summary>
		/// Logs on as the program does: a principal on the thread, then a connection of the
		/// provider reading the program's shipped remoting settings.
		/// </summary>
		private IRemotingConnection Connect(string user, string password)
		{
			H2Principal principal = new H2Principal(new H2Identity(user, password, "127.0.0.1"));
			// The principal has to be on the thread before the connection is created. It is passed
			// by ref, so later calls take connection.Principal rather than this local.
			Thread.CurrentPrincipal = principal;
			// The path climbs two folders up from the test assembly to reach the program's shipped
			// client settings.
			RemotingConnectionProvider provider = new RemotingConnectionProvider(Path.Combine(Path.GetDirectoryName(typeof(RemoteServerTests).Assembly.Location),
				"..", "..", "H2Toolset", "Settings", "ClientRemotingConfig.ini"));
			IRemotingConnection connection = provider.CreateConnection(_server.Port, RemotingChannel.TCP, ref principal);
			connection.Connect();
			_connections.Add(connection);
			return connection;
		}

		private static void Use(IRemotingConnection connection)
		{
			Thread.CurrentPrincipal = connection.Principal;
		}

		private static IObjectTreeRoot Root(IRemotingConnection connection)
		{
			Use(connection);
			// This always takes the first database, which is "Modelle", as the fixture's arguments
			// order them and the first test asserts.
			return connection.ClientUserSession.GetObjectTreeRoot(connection.ClientUserSession.GetDBs()[0], false);
		}

		private static void Poll(IRemotingConnection connection)
		{
			Use(connection);
			// Another session's changes become visible to this connection only through this call.
			// They are not pushed.
			connection.ClientUserSession.GetRemoteChangesSynchronously(null, EventArgs.Empty);
		}

		[Fact]
		public void LogOnListsDatabasesAndCurrentUser()
		{
			IRemotingConnection c = Connect("admin", "geheim");

			Assert.Equal(new[] { "Modelle", "Archiv" }, c.ClientUserSession.GetDBs().Select(db => db.Name));
			Assert.Equal("admin", Root(c).GetCurrentUser().Name);
		}

		[Fact]
		public void WrongPasswordOrUnknownUserRefused()
		{
			Assert.Throws<SecuritySinkInvalidCredentialsException>(() => Connect("admin", "falsch"));
			Assert.Throws<SecuritySinkInvalidCredentialsException>(() => Connect("niemand", "geheim"));
		}

		[Fact]
		public void CreatedObjectsReachSecondConnectionAfterItsPoll()
		{
			IRemotingConnection c1 = Connect("admin", "geheim");
			IRemotingConnection c2 = Connect("admin", "geheim");
			IObjectTreeRoot root1 = Root(c1);
			IObjectTreeRoot root2 = Root(c2);
			int users = root2.Users.Count;
			Assert.Null(root2.FindRefModel("Referenz"));
			Assert.Null(root2.FindUserGroup("Modellierer"));

			Use(c1);
			Assert.NotNull(root1.NewRefModel("Referenz"));
			// Creating a second reference model with the same name returns null instead of
			// throwing.
			Assert.Null(root1.NewRefModel("Referenz"));
			var user = root1.NewUser("maria", "passwort");
			var group = root1.NewUserGroup("Modellierer");
			Assert.True(group.AddUser(user));

			Use(c2);
			// Before the poll, the second connection still shows the old user count.
			Assert.Equal(users, root2.Users.Count);
			Poll(c2);
			Assert.NotNull(root2.FindRefModel("Referenz"));
			Assert.Equal(users + 1, root2.Users.Count);
			Assert.Equal(new[] { "maria" }, root2.FindUserGroup("Modellierer").Users.Select(u => u.Name));

			// the new user logs on with the password given; without rights the server refuses
			IRemotingConnection c3 = Connect("maria", "passwort");
			IObjectTreeRoot root3 = Root(c3);
			// Refusal comes from the server as InsufficientRightsRemotingException, both for
			// creating and for renaming.
			Assert.Throws<InsufficientRightsRemotingException>(() => root3.NewRefModel("Fremd"));
			Assert.Throws<InsufficientRightsRemotingException>(() => root3.FindRefModel("Referenz").Name = "Anders");
		}

		[Fact]
		public void EditorLockHeldByOneSessionRefusesAnother()
		{
			IRemotingConnection c1 = Connect("admin", "geheim");
			IRemotingConnection c2 = Connect("admin", "geheim");
			IObjectTreeRoot root1 = Root(c1);
			IObjectTreeRoot root2 = Root(c2);

			Use(c1);
			ILanguage language1 = root1.NewRefModel("Gesperrt").NewLanguage("Sprache");
			Assert.True(language1.AcquireEditorLock());
			Assert.True(language1.IsEditorLockHeld);

			Poll(c2);
			ILanguage language2 = root2.FindRefModel("Gesperrt").FindLanguage("Sprache");
			Assert.True(language2.HasEditorLock);
			Assert.False(language2.IsEditorLockHeld);
			Assert.False(language2.EditorLockPossible);
			Assert.False(language2.AcquireEditorLock());
			Assert.Equal("admin", language2.EditorLockOwner);
			Assert.Throws<LockingNotPossibleRemotingException>(() => language2.Protected = true);

			Use(c1);
			language1.ReleaseEditorLock();
			Use(c2);
			Assert.True(language2.AcquireEditorLock());
			language2.Protected = true;
			Assert.True(language2.Protected);
		}
	}
}
