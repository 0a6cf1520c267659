/*
 * Sets up and tears down a .NET Remoting client connection to a service layer. The constructor
 * validates its inputs, checks that the host resolves, and derives the endpoint URL and
 * credentials from the principal's identity. Connect builds a binary formatter sink chained to a
 * security sink and registers an HTTP or TCP client channel. It then obtains an IServiceLayer
 * proxy, checks the local library versions against the server and opens a user session. That
 * session's presence is the connected state; Disconnect clears it after unregistering the channel.
 */
using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Principal;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

using RemoteObjects.Connection;

namespace RemoteClient {
	internal class RemotingConnection : IRemotingConnection {

		public event OnConnectEventHandler OnConnect;
		public event OnDisconnectEventHandler OnDisconnect;

		private ClientUserSession _clientUserSession;
		private String _adress;
		private RemotingChannel _remotingChannel;
		private IChannel _channel;
		private RemotingConnectionProvider _remotingConnectionProvider;
		private NetworkCredential _credentials;
		private Security.H2Principal _principal;

		/// <summary>
		/// Only stored and exposed through CachingEnabled; this class does not read it itself.
		/// </summary>
		private bool _cachingEnabled = true;

		internal RemotingConnection(int port, RemotingChannel remotingChannel, ref Security.H2Principal principal, bool cachingEnabled, RemotingConnectionProvider remotingConnectionProvider) {
			if (principal == null || remotingConnectionProvider == null) {
				throw new ArgumentNullException("Parameter d\x00fcrfen nicht null oder leer sein!");
			}

			// ParseRemotingAdress checks the same range again, so from this constructor it always
			// receives a valid port.
			if (port < RemoteClientConstants.Remoting_PortRangeMin || port > RemoteClientConstants.Remoting_PortRangeMax) {
				throw new ArgumentException("Der angegebene Port liegt nicht innerhalb des zul\x00e4ssigen Bereich von " + RemoteClientConstants.Remoting_PortRangeMin + " bis " + RemoteClientConstants.Remoting_PortRangeMax);
			}

			// The resolved addresses only confirm that the host resolves; the URL keeps the host
			// name as given.
			IPAddress[] _ipAddresses = Dns.GetHostAddresses(((Security.H2Identity)principal.Identity).Host);

			if (_ipAddresses.Length < 1) {
				throw new RemotingException("Kann den angegebenen Host nicht auflösen!");
			}

			_principal = principal;
			_remotingConnectionProvider = remotingConnectionProvider;
			_remotingChannel = remotingChannel;

			_adress = ParseRemotingAdress(((Security.H2Identity)principal.Identity).Host, port, remotingChannel);
			// The endpoint address is passed as the credential's domain argument.
			_credentials = new NetworkCredential(((Security.H2Identity)principal.Identity).Username, ((Security.H2Identity)principal.Identity).Password, _adress);

			_cachingEnabled = cachingEnabled;
		}

		public void Connect() {
			// Does nothing when a session already exists, so a second call registers no second
			// channel.
			if (!(this.IsConnected)) {

				IClientChannelSinkProvider _provider = new BinaryClientFormatterSinkProvider(_remotingConnectionProvider.BinaryClientFormatterProperties, null);

				// ImpersonationLevel auslesen
				String impersonationLevel = (String)_remotingConnectionProvider.AuthenticationClientChannelProperties["impersonationLevel"];
				// Only for impersonation level identify are the user name and password copied into
				// the provider's shared authentication properties, which the security sink below
				// receives. The dictionary is changed in place, so the entries remain there for
				// later connects.
				if (!(String.IsNullOrEmpty(impersonationLevel)) && impersonationLevel.Equals("identify")) {
					_remotingConnectionProvider.AuthenticationClientChannelProperties["username"] = _credentials.UserName;
					_remotingConnectionProvider.AuthenticationClientChannelProperties["password"] = _credentials.Password;
				}

				// Outgoing messages pass through the binary formatter first and then the security
				// sink before reaching the transport channel.
				_provider.Next = new Security.SecurityClientChannelSinkProvider(_remotingConnectionProvider.AuthenticationClientChannelProperties, null);

				// Any channel value other than HTTP yields a TCP channel.
				if (_remotingChannel == RemotingChannel.HTTP) {
					_channel = new HttpClientChannel(_remotingConnectionProvider.HttpClientChannelProperties, _provider);
				} else {
					_channel = new TcpClientChannel(_remotingConnectionProvider.TcpClientChannelProperties, _provider);
				}

				// The channel is registered process-wide before the proxy is created; the catch
				// below unregisters it so a failed connect leaves no channel registered.
				ChannelServices.RegisterChannel(_channel, false);

				try {
					// Activator.GetObject only builds a proxy; the server is first contacted by
					// CheckClientLibraries.
					IServiceLayer _serviceLayer = Activator.GetObject(typeof(IServiceLayer), _adress) as IServiceLayer;

					if (_serviceLayer == null) {
						throw new RemotingException("Kann nicht zu Host verbinden!");
					}

					if (!_serviceLayer.CheckClientLibraries(CreateListOfClientLibraries())) {
						throw new RemotingException("Diese Client-Version ist nicht für die Server-Version der H2-Toolset-Solution geeignet!" + "\n" + "Bitte wenden Sie sich an Ihren Administrator!");
					}

					_clientUserSession = new ClientUserSession(_serviceLayer.CreateRemoteUserSession(), this);
				} catch {
					ChannelServices.UnregisterChannel(_channel);
					throw;
				}

				// The event fires only after the session exists, so handlers already see
				// IsConnected as true.
				if (OnConnect != null) {
					OnConnect();
				}

				// The stored principal is replaced with the thread's current principal; the as
				// cast yields null if that principal is not an H2Principal.
				_principal = Thread.CurrentPrincipal as Security.H2Principal;
			}
		}

		/// <summary>
		/// Reports the name, version and public key token of five assemblies: this client's, the
		/// ones defining IRemoteUserSession and H2Identity, and two loaded by name. Assembly.Load
		/// throws if either named assembly cannot be found.
		/// </summary>
		private IList<LibraryInformation> CreateListOfClientLibraries() {
			IList<LibraryInformation> _libraries = new List<LibraryInformation>();

			Assembly _libraryAssembly = Assembly.GetAssembly(typeof(RemotingConnection));

			LibraryInformation LibraryClient = default(LibraryInformation);
			LibraryClient.FullName = _libraryAssembly.FullName;
			LibraryClient.Version = _libraryAssembly.GetName().Version;
			LibraryClient.AssemblyPublicKeyToken = _libraryAssembly.GetName().GetPublicKeyToken();

			_libraries.Add(LibraryClient);

			_libraryAssembly = Assembly.GetAssembly(typeof(IRemoteUserSession));

			LibraryInformation LibraryRemoteObjects = default(LibraryInformation);
			LibraryRemoteObjects.FullName = _libraryAssembly.FullName;
			LibraryRemoteObjects.Version = _libraryAssembly.GetName().Version;
			LibraryRemoteObjects.AssemblyPublicKeyToken = _libraryAssembly.GetName().GetPublicKeyToken();

			_libraries.Add(LibraryRemoteObjects);

			_libraryAssembly = Assembly.GetAssembly(typeof(Security.H2Identity));

			LibraryInformation LibraryOwnTools = default(LibraryInformation);
			LibraryOwnTools.FullName = _libraryAssembly.FullName;
			LibraryOwnTools.Version = _libraryAssembly.GetName().Version;
			LibraryOwnTools.AssemblyPublicKeyToken = _libraryAssembly.GetName().GetPublicKeyToken();

			_libraries.Add(LibraryOwnTools);

			_libraryAssembly = Assembly.Load("BaseGeneric");

			LibraryInformation LibraryBaseGeneric = default(LibraryInformation);
			LibraryBaseGeneric.FullName = _libraryAssembly.FullName;
			LibraryBaseGeneric.Version = _libraryAssembly.GetName().Version;
			LibraryBaseGeneric.AssemblyPublicKeyToken = _libraryAssembly.GetName().GetPublicKeyToken();

			_libraries.Add(LibraryBaseGeneric);

			_libraryAssembly = Assembly.Load("Win32");

			LibraryInformation LibraryWin32 = default(LibraryInformation);
			LibraryWin32.FullName = _libraryAssembly.FullName;
			LibraryWin32.Version = _libraryAssembly.GetName().Version;
			LibraryWin32.AssemblyPublicKeyToken = _libraryAssembly.GetName().GetPublicKeyToken();

			_libraries.Add(LibraryWin32);

			return _libraries;
		}

		public void Disconnect() {
			if (this.IsConnected) {

				// Handlers run before the channel is unregistered and the session cleared, so they
				// can still use the connection.
				if (OnDisconnect != null) {
					OnDisconnect();
				}

				ChannelServices.UnregisterChannel(_channel);

				_clientUserSession = null;
			}
		}

		public ClientUserSession ClientUserSession {
			get {
				return _clientUserSession;
			}
		}

		public Security.H2Principal Principal {
			get {
				return _principal;
			}
		}

		public bool IsConnected {
			get {
				// A non-null session is the only connected flag; Connect sets it once the session
				// is created, and Disconnect clears it.
				return !(_clientUserSession == null);
			}
		}

		public RemotingConnectionProvider RemotingConnectionProvider {
			get {
				return _remotingConnectionProvider;
			}
		}

		public string Adress {
			get {
				return _adress;
			}
		}

		public bool CachingEnabled {
			get {
				return _cachingEnabled;
			}
		}

		private String ParseRemotingAdress(String host, int port, RemotingChannel channel) {
			if (String.IsNullOrEmpty(host) || port < RemoteClientConstants.Remoting_PortRangeMin || port > RemoteClientConstants.Remoting_PortRangeMax) {
				return null;
			}

			string url = null;

			if (channel == RemotingChannel.TCP) {
				url = "tcp://";
			}

			if (channel == RemotingChannel.HTTP) {
				url = "http://";
			}

			url = url + host + ":" + port + "/" + (string)_remotingConnectionProvider.BaseRemotingProperties["remoteUrl"];

			return url;
		}
	}
}
