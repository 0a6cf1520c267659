using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using HlbLanguage;
using HlbLanguage.Service;
using HlbLanguage.Service.Configuration;
using HLBAssistant.BusinessLogic;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.GUI;
using HLBAssistant.Interfaces;
using PlugIns;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.Settings;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A connector with business units and modules only: the other steps must be skipped.
    /// </summary>
    public class HlbTestConnector : ConnectorClientBase, IBusinessUnitConnector, IModuleConnector
    {
        public override string Name { get { return "Test"; } }
        /// <summary>
        /// Every connector apart from business units and modules is null. The walk test expects the
        /// wizard to go straight past those steps.
        /// </summary>
        public override IResourceConnector ResourceConnector { get { return null; } }
        public override ICustomerResourceConnetor CustomerResourceConnetor { get { return null; } }
        public override ICostCenterConnector CostCenterConnector { get { return null; } }
        public override IBusinessUnitConnector BusinessUnitConnector { get { return this; } }
        public override ILifecycleStageConnector LifecycleStageConnector { get { return null; } }
        public override IAttributeConnector AttributeConnector { get { return null; } }
        public override IOutcomeConnector OutcomeConnector { get { return null; } }
        public override IModuleConnector ModuleConnector { get { return this; } }
        public override IValueBundleTypeConnector ValueBundleTypeConnector { get { return null; } }
        /// <summary>
        /// Empty lists, because the walk test only checks which steps are reached.
        /// </summary>
        public ICollection<BusinessUnit> GetBusinessUnitList() { return new List<BusinessUnit>(); }
        public ICollection<HlbLanguage.Module> GetModuleList() { return new List<HlbLanguage.Module>(); }
    }

    /// <summary>
    /// The HLB assistant plug-in (010) in the main program on the remote server stand-in: an "HLB"
    /// language with a type-level and an instance-level model holding resources and cost centres,
    /// and the PLM connector (014) on the PLM server stand-in.
    /// </summary>
    public class HlbTests : IClassFixture<RemoteServerProcess>, IDisposable
    {
        private readonly H2Toolset.MainFrame.MainForm _main;
        private readonly ServerEntry _entry;
        private readonly MainProgram _program;
        private IModel _type_model, _instance_model;

        /// <summary>
        /// xUnit builds this class again for every test while the server fixture is shared, so each
        /// test gets its own main program on the same port.
        /// </summary>
        public HlbTests(RemoteServerProcess server)
        {
            _program = new MainProgram(server.Port);
            _main = _program.Main;
            _entry = _program.Entry;
        }

        public void Dispose()
        {
            _program.Close();
        }

        /// <summary>
        /// Logs on and builds the language through the client code: resources and cost centres in
        /// both models, and an object of another type that no list shows.
        /// </summary>
        private void LogOnAndBuildHlbModels()
        {
            _main.Workspace = H2Toolset.MainFrame.LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");
            // The GUID keeps the reference models of different tests apart on the shared server.
            IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("HLB-Projekt " + Guid.NewGuid());
            ILanguage hlb = ref_model.NewLanguage("HLB");
            IContext context = hlb.NewContext("Leistungsbündel");
            IContextRule resource = context.NewContextRule(hlb.NewObjectTypeDefinition("Ressource"), true);
            IContextRule cost_center = context.NewContextRule(hlb.NewObjectTypeDefinition("Kostenstelle"), true);
            IContextRule service = context.NewContextRule(hlb.NewObjectTypeDefinition("Leistung"), true);
            _type_model = hlb.NewModel("Typebene");
            _instance_model = hlb.NewModel("Ausprägungsebene");
            _type_model.NewObjectDefinition("Drehbank", resource);
            _type_model.NewObjectDefinition("Fertigung", cost_center);
            _type_model.NewObjectDefinition("Wartung", service);
            _instance_model.NewObjectDefinition("Schleifmaschine", resource);
            _instance_model.NewObjectDefinition("Montage", cost_center);
            // The reference model is activated and the view refreshed so the explorer holds a node
            // for the models, which FindNode looks up later.
            _main.Workspace.ActivateRefModel(ref_model);
            _main.DatabaseExplorer.RefreshView();
        }

        private static string State(HLBAssistant.GUI.MainForm wizard)
        {
            // The step is named by its state's class name, for example "CreateResourcesState".
            return wizard.WizardStateMachine.CurrentState.GetType().Name;
        }

        private static string[] Texts(Control page, string list_box)
        {
            // GetItemText returns the text the list box shows, not the item object.
            ListBox box = Ui.Find<ListBox>(page, list_box);
            return box.Items.Cast<object>().Select(box.GetItemText).ToArray();
        }

        [Fact]
        public void ServiceProviderListsTheResourcesAndCostCentresOfBothModels()
        {
            LogOnAndBuildHlbModels();
            HlbLanguageServiceProvider provider = new HlbLanguageServiceProvider(_type_model, _instance_model, new HlbLanguageServiceConfiguration());

            // The type-level model's items come first, then the instance-level model's:
            // "Drehbank", then "Schleifmaschine".
            Assert.Equal(new[] { "Drehbank", "Schleifmaschine" }, provider.GetResourceService().GetAll().Select(r => r.Name.ToString()));
            Assert.Equal(new[] { "Fertigung", "Montage" }, provider.GetCostCenterService().GetAll().Select(c => c.Name.ToString()));
        }

        /// <summary>
        /// The command on a model node opens the selector and the wizard; the settings dialog loads
        /// the PLM connector DLL; the Resources and Cost-centre steps show the models' items beside
        /// the connector's.
        /// </summary>
        [Fact]
        public void CommandOpensTheWizardWhoseStepsShowModelAndConnectorItems()
        {
            LogOnAndBuildHlbModels();
            // Starts from the test connector, whose ResourceConnector is null, with no connection
            // settings. The ResourceConnector check in the driver only passes once the settings
            // dialog has loaded the DLL.
            new HlbTestConnector().Host = ConnectorHost.Instance;
            ConnectorHost.Instance.ConnectionSettings = null;
            PlugInWrapper wrapper = _main.Session.PlugIns.LoadPlugIn(PlugInInfo.FromFileNameAndTypeName(
                typeof(HLBAssistant.HlbAssistant).Assembly.Location, typeof(HLBAssistant.HlbAssistant).FullName));
            // The PLM server's items, which both connector lists below must show.
            PlmServer.PlmServer server = StartPlmServer("Fräse", "Lackieranlage");
            List<string[]> lists = new List<string[]>();
            // The wizard form comes up again after the settings dialog closes. The flags make each
            // action happen once, in this order: choose the models, open the settings, load the
            // DLL, enter the connection, walk the steps.
            bool selected = false, settings_opened = false, loading = false, applied = false, walked = false;
            try
            {
                H2Toolset.DatabaseExplorer.DatabaseExplorer explorer = _main.DatabaseExplorer;
                explorer.TreeView.SelectedNode = explorer.FindNode(explorer.TreeView.Nodes, _type_model);
                ContextMenu menu = explorer.TreeView.ContextMenu;
                // OnPopup is protected. Invoking it builds the menu for the selected node as a
                // right click would, so the command item exists.
                typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
                MenuItem command = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "HLB Assistant starten");

                Ui.Drive(f =>
                {
                    if (f is ModelSelector && !selected)
                    {
                        selected = true;
                        Ui.Find<ListBox>(f, "listBox_ValueBundleTypeModel").SelectedItem = _type_model;
                        Ui.Find<ListBox>(f, "listBox_ValueBundleInstanceModel").SelectedItem = _instance_model;
                        Ui.Click(f, "button_Ok");
                    }
                    else if (f is HLBAssistant.GUI.MainForm && !settings_opened)
                    {
                        settings_opened = true;
                        Ui.Click(f, "buttonSettings");
                    }
                    else if (f is HLBAssistant.GUI.MainForm && applied && !walked)
                    {
                        walked = true;
                        HLBAssistant.GUI.MainForm wizard = (HLBAssistant.GUI.MainForm)f;
                        // The first Next leaves the welcome step for the resources step. Each list
                        // is read right after its click.
                        Ui.Click(f, "buttonNext");
                        lists.Add(new[] { State(wizard) });
                        lists.Add(Texts(f, "listBoxH2Elements"));
                        lists.Add(Texts(f, "listBoxConnectionPluginElements"));
                        Ui.Click(f, "buttonNext");
                        lists.Add(new[] { State(wizard) });
                        lists.Add(Texts(f, "listBoxH2Elements"));
                        lists.Add(Texts(f, "listBoxConnectionPluginElements"));
                        Ui.Click(f, "buttonOkCancel");
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        // Mono's file dialog
                        f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = typeof(PlmServices2Lib.ConnectorClient).Assembly.Location;
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else if (f is HLBAssistantSettingsForm && !loading)
                    {
                        loading = true;
                        Ui.Click(f, "button_ConnectionPlugin_FileLoad");
                    }
                    else if (f is HLBAssistantSettingsForm && !applied && ConnectorHost.Instance.ResourceConnector != null)
                    {
                        applied = true;
                        Ui.Type(f, "textBox_Connection_ConnectionString", server.FactoryUrl);
                        Ui.Type(f, "textBox_Connection_Password", "geheim");
                        Ui.Click(f, "buttonOK");
                    }
                }, () => command.PerformClick());
            }
            finally
            {
                // Runs even if a step fails, so the next test starts without the PLM server or the
                // plug-in.
                server.Stop();
                _main.Session.PlugIns.UnloadPlugIn(wrapper.PlugInInfo);
            }

            // The connector in place afterwards comes from the PLM DLL, not from the test
            // connector.
            Assert.Equal("PlmServices2Lib", ConnectorHost.Instance.ResourceConnector.GetType().Assembly.GetName().Name);
            Assert.Equal(new[] { "CreateResourcesState" }, lists[0]);
            Assert.Equal(new[] { "Drehbank", "Schleifmaschine" }, lists[1]);
            Assert.Equal(new[] { "Fräse", "Lackieranlage" }, lists[2]);
            Assert.Equal(new[] { "CreateCostCenterState" }, lists[3]);
            Assert.Equal(new[] { "Fertigung", "Montage" }, lists[4]);
            Assert.Equal(new[] { "Fräse", "Lackieranlage" }, lists[5]);
        }

        [Fact]
        public void WizardWalksItsStepsInOrderAndSkipsThoseWithoutConnector()
        {
            new HlbTestConnector().Host = ConnectorHost.Instance;
            HLBAssistant.GUI.MainForm wizard = new HLBAssistant.GUI.MainForm(null, null);
            wizard.Show();
            List<string> steps = new List<string> { State(wizard) };
            // Four Nexts go welcome → business units → modules → end → welcome. The last step
            // shows that the end leads back to the start.
            for (int i = 0; i < 4; i++)
            {
                Ui.Click(wizard, "buttonNext");
                steps.Add(State(wizard));
            }
            wizard.Close();

            Assert.Equal(new[] { "WelcomeState", "CreateBusinessUnitState", "CreateModuleState", "EndState", "WelcomeState" }, steps);
        }

        private static PlmServer.PlmServer StartPlmServer(params string[] items)
        {
            string file = Path.GetTempFileName();
            // The server's items, one per line.
            File.WriteAllLines(file, items);
            // Port 0 lets the system pick a free port. The listener is stopped at once so the PLM
            // server can bind that port.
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
