/*
 * Sends remoting calls through the security channel sinks on the loopback address. The server
 * chain puts SecurityServerChannelSinkProvider, with an IAuthenticationHandler, before the binary
 * formatter, and the client chain puts the formatter before SecurityClientChannelSinkProvider.
 * Greeter returns the caller's identity and role as the server thread sees them, so its string
 * shows what the server sink accepted. Each test registers its channels, calls through a proxy
 * from Activator.GetObject, and unregisters the channels in finally even when an assertion fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Security;
using Security.Exceptions;
using Xunit;

namespace Tests
{
    public class SecurityTests
    {
        /// <summary>
        /// MarshalByRefObject, so a call through the proxy passes through both sink chains before
        /// it reaches this object.
        /// </summary>
        public class Greeter : MarshalByRefObject
        {
            public string Greet()
            {
                // Reads the principal the call runs under on the server side; the cast requires it
                // to be an H2Principal.
                H2Principal caller = (H2Principal)Thread.CurrentPrincipal;
                return caller.Identity.Name + (caller.IsInRole("Modellierer") ? " (Modellierer)" : "");
            }
        }

        /// <summary>
        /// Accepts only anna with password geheim and refuses any other pair; the databases and
        /// role are filled in either way.
        /// </summary>
        class Users : IAuthenticationHandler
        {
            public bool IsConnectingIdentityAuthorized(string username, string password, out IDictionary<int, string> databases, out string[] roles)
            {
                databases = new Dictionary<int, string> { { 1, "Modelle" } };
                roles = new[] { "Modellierer" };
                return username == "anna" && password == "geheim";
            }

            /// <summary>
            /// Every endpoint passes, so only the credentials decide.
            /// </summary>
            public bool IsConnectingEndpointAuthorized(EndPoint endpoint) { return true; }
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so that a channel
            // can bind the port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void TheSinksLetTheRightPasswordThroughAndRefuseAWrongOne()
        {
            int port = FreePort();

            SecurityServerChannelSinkProvider server_sinks = new SecurityServerChannelSinkProvider(new Hashtable { { "authenticationHandler", new Users() } }, null);
            server_sinks.Next = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            TcpServerChannel server = new TcpServerChannel(new Hashtable { { "name", "server" + port }, { "port", port }, { "bindTo", "127.0.0.1" } }, server_sinks);
            BinaryClientFormatterSinkProvider client_sinks = new BinaryClientFormatterSinkProvider();
            // Mirrors the server chain: the formatter sink first, then the security sink.
            client_sinks.Next = new SecurityClientChannelSinkProvider(new Hashtable(), null);
            TcpClientChannel client = new TcpClientChannel(new Hashtable { { "name", "client" + port } }, client_sinks);
            ChannelServices.RegisterChannel(server, false);
            ChannelServices.RegisterChannel(client, false);
            // Saved and restored in finally, because the test replaces the thread principal to
            // change credentials.
            System.Security.Principal.IPrincipal saved = Thread.CurrentPrincipal;
            try
            {
                RemotingServices.Marshal(new Greeter(), "Greeter.rem");
                Greeter greeter = (Greeter)Activator.GetObject(typeof(Greeter), "tcp://127.0.0.1:" + port + "/Greeter.rem");

                // With an empty client configuration, the credentials are taken from this thread
                // principal.
                Thread.CurrentPrincipal = new H2Principal(new H2Identity("anna", "geheim", "127.0.0.1"));
                Assert.Equal("anna@127.0.0.1 (Modellierer)", greeter.Greet());
                // After a successful call, the client thread's principal carries a non-empty
                // SessionGuid.
                Assert.NotEqual(Guid.Empty, ((H2Principal)Thread.CurrentPrincipal).SessionGuid);
                // another sink of the provider is disposed; the channel's own sink goes on
                ((IDisposable)server_sinks.CreateSink(server)).Dispose();
                Assert.Equal("anna@127.0.0.1 (Modellierer)", greeter.Greet());

                Thread.CurrentPrincipal = new H2Principal(new H2Identity("anna", "falsch", "127.0.0.1"));
                // The same channel with a wrong password is refused, and the exception reaches the
                // client.
                Assert.Throws<SecuritySinkInvalidCredentialsException>(() => greeter.Greet());
            }
            finally
            {
                Thread.CurrentPrincipal = saved;
                ChannelServices.UnregisterChannel(client);
                ChannelServices.UnregisterChannel(server);
            }
        }

        [Fact]
        public void SinksThatImpersonateDifferentUsersEachLogOnAsTheirOwn()
        {
            int port = FreePort();

            // Slots 0 and 1 hold the server channels and slots 2 and 3 the client channels; index
            // i pairs them.
            IChannel[] channels = new IChannel[4];
            for (int i = 0; i < 2; i++)
            {
                SecurityServerChannelSinkProvider server_sinks = new SecurityServerChannelSinkProvider(new Hashtable { { "authenticationHandler", new Users() } }, null);
                server_sinks.Next = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                Hashtable server_properties = new Hashtable { { "name", "server" + (port + i) }, { "port", port + i }, { "bindTo", "127.0.0.1" } };
                // i = 0 makes a TCP pair on port, and i = 1 an HTTP pair on port + 1.
                channels[i] = i == 0 ? (IChannel)new TcpServerChannel(server_properties, server_sinks) : new HttpServerChannel(server_properties, server_sinks);
                // anna over TCP, bert (unknown to the server) over HTTP
                BinaryClientFormatterSinkProvider client_sinks = new BinaryClientFormatterSinkProvider();
                // The client sink sends the configured username and password; this test sets no
                // thread principal.
                client_sinks.Next = new SecurityClientChannelSinkProvider(new Hashtable { { "impersonationLevel", "impersonate" }, { "username", i == 0 ? "anna" : "bert" }, { "password", "geheim" } }, null);
                Hashtable client_properties = new Hashtable { { "name", "client" + (port + i) } };
                channels[2 + i] = i == 0 ? (IChannel)new TcpClientChannel(client_properties, client_sinks) : new HttpClientChannel(client_properties, client_sinks);
            }
            foreach (IChannel channel in channels)
                ChannelServices.RegisterChannel(channel, false);
            try
            {
                RemotingServices.Marshal(new Greeter(), "Impersonated.rem");
                Greeter over_tcp = (Greeter)Activator.GetObject(typeof(Greeter), "tcp://127.0.0.1:" + port + "/Impersonated.rem");
                Greeter over_http = (Greeter)Activator.GetObject(typeof(Greeter), "http://127.0.0.1:" + (port + 1) + "/Impersonated.rem");

                Assert.StartsWith("anna@", over_tcp.Greet());
                // Users refuses bert, so the HTTP call fails while the TCP call with anna
                // succeeds.
                Assert.Throws<SecuritySinkInvalidCredentialsException>(() => over_http.Greet());
            }
            finally
            {
                foreach (IChannel channel in channels)
                    ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
