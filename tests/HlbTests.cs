using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using HlbLanguage;
using HLBAssistant.BusinessLogic;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.GUI;
using HLBAssistant.Interfaces;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A connector with business units and modules only: the other steps must be skipped.
    /// </summary>
    public class HlbTestConnector : ConnectorClientBase, IBusinessUnitConnector, IModuleConnector
    {
        public override string Name { get { return "Test"; } }
        public override IResourceConnector ResourceConnector { get { return null; } }
        public override ICustomerResourceConnetor CustomerResourceConnetor { get { return null; } }
        public override ICostCenterConnector CostCenterConnector { get { return null; } }
        public override IBusinessUnitConnector BusinessUnitConnector { get { return this; } }
        public override ILifecycleStageConnector LifecycleStageConnector { get { return null; } }
        public override IAttributeConnector AttributeConnector { get { return null; } }
        public override IOutcomeConnector OutcomeConnector { get { return null; } }
        public override IModuleConnector ModuleConnector { get { return this; } }
        public override IValueBundleTypeConnector ValueBundleTypeConnector { get { return null; } }
        public ICollection<BusinessUnit> GetBusinessUnitList() { return new List<BusinessUnit>(); }
        public ICollection<HlbLanguage.Module> GetModuleList() { return new List<HlbLanguage.Module>(); }
    }

    /// <summary>
    /// The HLB assistant plug-in (010): its wizard, its settings dialog loading the PLM connector
    /// (014) and the resources and cost centres read out of two models on the remote server stand-in.
    /// </summary>
    public class HlbTests
    {
        private static string State(MainForm wizard)
        {
            return wizard.WizardStateMachine.CurrentState.GetType().Name;
        }

        [Fact]
        public void WizardWalksItsStepsInOrderAndSkipsThoseWithoutConnector()
        {
            new HlbTestConnector().Host = ConnectorHost.Instance;
            MainForm wizard = new MainForm(null, null);
            wizard.Show();
            List<string> steps = new List<string> { State(wizard) };
            for (int i = 0; i < 4; i++)
            {
                Ui.Click(wizard, "buttonNext");
                steps.Add(State(wizard));
            }
            wizard.Close();

            Assert.Equal(new[] { "WelcomeState", "CreateBusinessUnitState", "CreateModuleState", "EndState", "WelcomeState" }, steps);
        }

        [Fact]
        public void ConnectorLoadedInTheSettingsDialogRegistersWithTheHost()
        {
            PlmServer.PlmServer server = StartPlmServer("Fräse", "Drehbank");
            new HlbTestConnector().Host = ConnectorHost.Instance;
            ConnectorHost.Instance.ConnectionSettings = null;
            try
            {
                HLBAssistantSettingsForm settings = new HLBAssistantSettingsForm();
                bool loading = false, applied = false;
                Ui.Drive(f =>
                {
                    if (f.GetType().Name == "DialogForm")
                    {
                        f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = typeof(PlmServices2Lib.ConnectorClient).Assembly.Location;
                        ((Button)f.AcceptButton).PerformClick();  // Mono's file dialog
                    }
                    else if (f == settings && !loading)
                    {
                        loading = true;
                        Ui.Click(f, "button_ConnectionPlugin_FileLoad");
                    }
                    else if (f == settings && !applied && ConnectorHost.Instance.ResourceConnector != null)
                    {
                        applied = true;
                        Ui.Type(f, "textBox_Connection_ConnectionString", server.FactoryUrl);
                        Ui.Type(f, "textBox_Connection_Password", "geheim");
                        Ui.Click(f, "buttonOK");
                    }
                }, () => settings.ShowDialog());

                Assert.Equal("PlmServices2Lib", ConnectorHost.Instance.ResourceConnector.GetType().Assembly.GetName().Name);
                Assert.Equal("client", ConnectorHost.Instance.ConnectionSettings.Username);
                Assert.Equal(new[] { "Fräse", "Drehbank" }, ConnectorHost.Instance.ResourceConnector.GetResourceList().Select(r => r.Name.ToString()));
            }
            finally
            {
                server.Stop();
            }
        }

        private static PlmServer.PlmServer StartPlmServer(params string[] items)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, items);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            PlmServer.PlmServer server = new PlmServer.PlmServer(file, "client", "geheim", port);
            server.Start();
            return server;
        }
    }
}
