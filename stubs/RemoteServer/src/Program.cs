// Stand-in for the remote server that is not in this repository. The client (016 RemoteClient) talks to it over
// .NET Remoting; it holds its object tree in memory and is written from the client's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

using RemoteObjects.Connection;
using Security;

namespace RemoteServer
{
	/// <summary>
	/// RemoteServer.exe [port] admin password [database ...]: listens on 127.0.0.1 (port 31337
	/// when none is given) and publishes the service layer as ServiceLayer.rem.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			List<string> rest = new List<string>(args);
			int port = 31337;
			if (rest.Count > 0 && int.TryParse(rest[0], out port))
				rest.RemoveAt(0);
			else
				port = 31337;
			if (rest.Count < 2)
			{
				Console.Error.WriteLine("Aufruf: RemoteServer.exe [Port] Administrator Passwort [Datenbank ...]");
				return 1;
			}
			if (rest.Count < 3)
				rest.Add("H2");

			Server.Setup(rest[0], rest[1], rest.GetRange(2, rest.Count - 2));
			Start(port);
			Console.WriteLine("RemoteServer bereit: tcp://127.0.0.1:" + port + "/ServiceLayer.rem");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>
		/// The security sink sits in front of the formatter so it sees the raw headers; the
		/// formatter takes full type filtering because clients send server objects back as
		/// arguments.
		/// </summary>
		private static void Start(int port)
		{
			Hashtable security = new Hashtable();
			security["authenticationHandler"] = new AuthenticationHandler();
			SecurityServerChannelSinkProvider provider = new SecurityServerChannelSinkProvider(security, null);
			BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
			formatter.TypeFilterLevel = TypeFilterLevel.Full;
			provider.Next = formatter;

			Hashtable channel = new Hashtable();
			channel["name"] = "RemoteServer";
			channel["port"] = port;
			channel["bindTo"] = "127.0.0.1";
			ChannelServices.RegisterChannel(new TcpServerChannel(channel, provider), false);
			RemotingServices.Marshal(new ServiceLayer(), "ServiceLayer.rem", typeof(IServiceLayer));
			ServerAuthenticationList.Instance.OnSessionRemove += new SessionRemoveEventHandler(Server.ReleaseLocks);
		}
	}
}
