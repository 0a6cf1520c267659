using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using HLBAssistant.BusinessLogic;
using HLBAssistant.Interfaces;
using PlmServices2Lib;
using PlmServices2Lib.NativeClasses;
using PlmServices2Lib.PlmConnectionFactory;
using PlmServices2Lib.PlmGeneralConnection;
using Xunit;

// PLM connector (014) against the PLM server stand-in (stubs/PlmServer), started in each test.
public class PlmTests
{
    private static readonly string[] Items = { "Schweißroboter", "Lackieranlage", "Prüfstand 3" };

    private static PlmServer.PlmServer StartServer(string[] items)
    {
        string file = Path.GetTempFileName();
        // Items follow a header line and an empty line; without items the file holds only those
        // two.
        File.WriteAllLines(file, new[] { "# Ressourcen", "" }.Concat(items));
        // Port 0 lets the system pick a free loopback port; the probe is stopped so the server can
        // bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // The user name and password here are the ones the tests log on with; any other password
        // is refused.
        PlmServer.PlmServer server = new PlmServer.PlmServer(file, "client", "geheim", port);
        server.Start();
        return server;
    }

    [Fact]
    public void SessionQueryAndClose()
    {
        PlmServer.PlmServer server = StartServer(Items);
        try
        {
            IPlmConnectionFactory factory = PlmConnectionFactoryProvider.GetPlmConnectionFactory(server.FactoryUrl);
            // ThrowsAny: a refused log-on may raise any FaultException subtype.
            Assert.ThrowsAny<FaultException>(() => factory.GetGeneralConnection("client", "falsch"));

            IPlmGeneralConnection connection = factory.GetGeneralConnection("client", "geheim");
            PLM_container container = (PLM_container)connection.Query(new Item_selection_query());
            // Names come back in file order.
            Assert.Equal(Items, container.Item.Select(i => i.Name.Value));
            connection.Close();
            Assert.False(connection.Connected);
            // After Close, Query raises exactly ConnectionClosedException.
            Assert.Throws<ConnectionClosedException>(() => connection.Query(new Item_selection_query()));
        }
        finally
        {
            // Stopped in finally so a failed assertion still frees the port.
            server.Stop();
        }
    }

    // The connector as the HLB assistant loads it; a server without items gives an empty list.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ResourceConnectorListsServerItems(bool withItems)
    {
        string[] items = withItems ? Items : new string[0];
        PlmServer.PlmServer server = StartServer(items);
        try
        {
            // ConnectorHost.Instance is shared by all tests, so each one sets its settings before
            // the client is attached.
            ConnectorHost.Instance.ConnectionSettings = new ConnectionSettings(server.FactoryUrl, "client", "geheim");
            ConnectorClient client = new ConnectorClient();
            client.Host = ConnectorHost.Instance;
            Assert.Equal(items, ConnectorHost.Instance.ResourceConnector.GetResourceList().Select(r => r.Name.ToString()));
        }
        finally
        {
            server.Stop();
        }
    }

    // A refused log-on leaves the caller's SynchronizationContext in place (the wizard's UI thread needs it).
    [Fact]
    public void ConnectorsGiveTheCallersContextBackWhenTheServerRefuses()
    {
        PlmServer.PlmServer server = StartServer(Items);
        // SynchronizationContext.Current is per thread; the old one is kept so the thread gets it
        // back afterwards.
        SynchronizationContext before = SynchronizationContext.Current, ui = new SynchronizationContext();
        SynchronizationContext.SetSynchronizationContext(ui);
        try
        {
            ConnectorHost.Instance.ConnectionSettings = new ConnectionSettings(server.FactoryUrl, "client", "falsch");
            new ConnectorClient().Host = ConnectorHost.Instance;
            Assert.ThrowsAny<FaultException>(() => ConnectorHost.Instance.ResourceConnector.GetResourceList());
            Assert.Same(ui, SynchronizationContext.Current);
            // Both connectors must leave the context untouched on a refusal.
            Assert.ThrowsAny<FaultException>(() => ConnectorHost.Instance.CostCenterConnector.GetCostCenterList());
            Assert.Same(ui, SynchronizationContext.Current);
        }
        finally
        {
            // Restored before stopping the server, even when an assertion failed.
            SynchronizationContext.SetSynchronizationContext(before);
            server.Stop();
        }
    }
}
