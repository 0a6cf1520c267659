using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PlugIns;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.Settings;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The cost-calculation plug-in (004) in the main program on the remote server stand-in: a
    /// module with two services whose lifecycle phases hold intervals, resources and positions.
    /// </summary>
    public class CalculatingToolTests : IClassFixture<RemoteServerProcess>, IDisposable
    {
        private readonly H2Toolset.MainFrame.MainForm _main;
        private readonly ServerEntry _entry;
        private readonly MainProgram _program;
        /// <summary>
        /// Set by LogOnAndBuildModel, not by the constructor, so these are not readonly.
        /// </summary>
        private ILanguage _language;
        private IModel _model;

        /// <summary>
        /// Only starts the program; the test logs on and builds the model itself.
        /// </summary>
        public CalculatingToolTests(RemoteServerProcess server)
        {
            _program = new MainProgram(server.Port);
            _main = _program.Main;
            _entry = _program.Entry;
        }

        public void Dispose()
        {
            _program.Close();
        }

        private IObjectOccurrence New(string name, IContextRule rule, IObjectOccurrence parent, params string[] attributes)
        {
            IObjectOccurrence oo = _model.NewObjectDefinition(name, rule, parent);
            // Attributes come as name/value pairs; an odd count throws on attributes[i + 1].
            for (int i = 0; i < attributes.Length; i += 2)
                oo.NewAttribute(_language.FindAttributeType(attributes[i])).Value = attributes[i + 1];
            return oo;
        }

        private IObjectOccurrence Ref(IObjectOccurrence source, IContext context, IObjectOccurrence parent, params string[] attributes)
        {
            // A new occurrence of an existing definition; its attributes sit on the occurrence,
            // such as the quantity used at this place.
            IObjectOccurrence oo = _model.NewObjectOccurrence(source, context, parent);
            for (int i = 0; i < attributes.Length; i += 2)
                oo.NewAttribute(_language.FindAttributeType(attributes[i])).Value = attributes[i + 1];
            return oo;
        }

        /// <summary>
        /// Module "Motor" with the services "Bau" and "Miete" (10 % interest each). Bau: Entwurf with
        /// one interval of 2 months (360.00, a machine x 4), Nutzung with one of 1 year (720.00, an
        /// activity repeated 3 times using the machine x 2, an engineer for 10 hours). Miete: Entwurf
        /// with 2.5 days, counted as 3 (100.00, the machine x 1, the engineer for 1 hour). Amounts in
        /// cents, as the plug-in reads them.
        /// </summary>
        private void LogOnAndBuildModel()
        {
            _main.Workspace = H2Toolset.MainFrame.LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");
            IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("Kalkulation " + Guid.NewGuid());
            _language = ref_model.NewLanguage("Leistungssprache");
            Dictionary<string, IObjectTypeDefinition> t = new Dictionary<string, IObjectTypeDefinition>();
            foreach (string name in new[] { "Modul", "Leistung", "Lebenszyklusphase", "Intervall", "Aktivität", "Organisationseinheit", "Ressource", "Stelle", "Kostenstelle" })
                t[name] = _language.NewObjectTypeDefinition(name);
            foreach (string name in new[] { "Zins", "Kosten", "Dauer", "Regelmäßigkeit", "Wiederholung", "Menge", "Kosten pro ME", "Stundensatz", "Stundenzahl" })
            {
                IAttributeType at = _language.NewAttributeType(name);
                // Every attribute type is allowed on every object type, so any object can carry
                // any of them.
                foreach (IObjectTypeDefinition otd in t.Values)
                    Assert.True(otd.AddAttributeType(at));
            }
            IContext modul = _language.NewContext("Modul");
            IContext leistung = _language.NewContext("Leistung");
            IContext katalog = _language.NewContext("Katalog");
            IContextRule r_modul = modul.NewContextRule(t["Modul"], true);
            // Services inside a module are non-instantiating: they get there only as occurrences,
            // as at the end of LogOnAndBuildModel.
            modul.NewContextRule(t["Leistung"], false, t["Modul"]);
            IContextRule r_leistung = leistung.NewContextRule(t["Leistung"], true);
            IContextRule r_phase = leistung.NewContextRule(t["Lebenszyklusphase"], true, t["Leistung"]);
            IContextRule r_intervall = leistung.NewContextRule(t["Intervall"], true, t["Lebenszyklusphase"]);
            IContextRule r_aktivitaet = leistung.NewContextRule(t["Aktivität"], true, t["Intervall"]);
            IContextRule r_orga = leistung.NewContextRule(t["Organisationseinheit"], true, t["Intervall"]);
            IContextRule r_kostenstelle = leistung.NewContextRule(t["Kostenstelle"], true, t["Ressource"]);
            // Resources are defined only in the Katalog context; under intervals and activities
            // they appear through occurrences.
            leistung.NewContextRule(t["Ressource"], false, t["Intervall"]);
            leistung.NewContextRule(t["Ressource"], false, t["Aktivität"]);
            leistung.NewContextRule(t["Stelle"], false, t["Organisationseinheit"]);
            IContextRule r_ressource = katalog.NewContextRule(t["Ressource"], true);
            IContextRule r_stelle = katalog.NewContextRule(t["Stelle"], true);
            _model = _language.NewModel("Motorenbau");

            // Cents: 500 per unit for the machine, 8000 per hour for the engineer.
            IObjectOccurrence maschine = New("Maschine", r_ressource, null, "Kosten pro ME", "500");
            IObjectOccurrence ingenieur = New("Ingenieur", r_stelle, null, "Stundensatz", "8000");

            IObjectOccurrence bau = New("Bau", r_leistung, null, "Zins", "10");
            // 2 months count as 60 days, giving the Entwurf interval 0-60.
            IObjectOccurrence intervall = New("Konstruktion", r_intervall, New("Entwurf", r_phase, bau), "Dauer", "2", "Regelmäßigkeit", "Monate", "Kosten", "36000");
            New("Werkstatt", r_kostenstelle, Ref(maschine, leistung, intervall, "Menge", "4"));
            intervall = New("Betrieb", r_intervall, New("Nutzung", r_phase, bau), "Dauer", "1", "Regelmäßigkeit", "Jahr", "Kosten", "72000");
            Ref(maschine, leistung, New("Wartung", r_aktivitaet, intervall, "Wiederholung", "3"), "Menge", "2");
            Ref(ingenieur, leistung, New("Technik", r_orga, intervall), "Stundenzahl", "10");

            IObjectOccurrence miete = New("Miete", r_leistung, null, "Zins", "10");
            // Written with the current culture's decimal separator; the 2.5 days count as 3, whose
            // midpoint of 1.5 is used for the expected amount.
            intervall = New("Anmietung", r_intervall, New("Entwurf", r_phase, miete), "Dauer", 2.5.ToString(), "Kosten", "10000");
            Ref(maschine, leistung, intervall, "Menge", "1");
            Ref(ingenieur, leistung, New("Vermietung", r_orga, intervall), "Stundenzahl", "1");

            IObjectOccurrence motor = New("Motor", r_modul, null);
            Ref(bau, modul, motor);
            Ref(miete, modul, motor);

            // Activated and refreshed after building, so FindNode finds the model in the explorer.
            _main.Workspace.ActivateRefModel(ref_model);
            _main.DatabaseExplorer.RefreshView();
        }

        private static double Discounted(double amount, double midpoint)
        {
            // 10 % a 360-day year, discounted to the interval's midpoint; for example 36000 + 2000
            // = 38000 at 30 days gives 38000 / 1.1^(1/12), about 37699.
            return amount * Math.Pow(1.1, -midpoint / 360);
        }

        private static string[] Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void CommandOpensTheCalculationWhoseTabsAndLifecycleViewFill()
        {
            LogOnAndBuildModel();
            PlugInWrapper wrapper = _main.Session.PlugIns.LoadPlugIn(PlugInInfo.FromFileNameAndTypeName(
                typeof(CalculatingTool.H2CalculatingTool).Assembly.Location, typeof(CalculatingTool.H2CalculatingTool).FullName));
            // Bau: Entwurf 0-60 days, Nutzung 60-420, costs at each interval's midpoint
            double bau = Discounted(36000 + 500 * 4, 30) + Discounted(72000 + 500 * 2 * 3 + 8000 * 10, 240);
            // Bau's second term is 72000 + 3000 + 80000 = 155000 at 240 days (60 + 360 / 2); Miete
            // has 10000 + 500 + 8000 = 18500.
            double miete = Discounted(10000 + 500 + 8000, 1.5);
            Dictionary<string, string> seen = new Dictionary<string, string>();
            List<string[]> tabs = new List<string[]>();
            string[] intervals = null, lifecycle = null;
            bool done = false;
            try
            {
                H2Toolset.DatabaseExplorer.DatabaseExplorer explorer = _main.DatabaseExplorer;
                explorer.TreeView.SelectedNode = explorer.FindNode(explorer.TreeView.Nodes, _model);
                ContextMenu menu = explorer.TreeView.ContextMenu;
                typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
                MenuItem command = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Kostenkalkulation");

                // The lifecycle == null and done guards make each branch act only once, however
                // often the callback is called.
                Ui.Drive(f =>
                {
                    if (f is CalculatingTool.Kostenkalkulation.Produktlebenszyklus && lifecycle == null)
                    {
                        lifecycle = Column(Ui.Find<DataGridView>(f, "dataGridViewPhasen"), 3);
                        f.Close();
                    }
                    else if (f is CalculatingTool.Kostenkalkulation.Analysetool && !done)
                    {
                        done = true;
                        Ui.Find<ComboBox>(f, "comboBoxModul").SelectedIndex = 0;
                        Ui.Find<DateTimePicker>(f, "dtp_Anfangszeitpunkt").Value = new DateTime(2026, 11, 15);
                        ComboBox services = Ui.Find<ComboBox>(f, "comboBoxLeistung");
                        // IndexOf gives -1 when "Bau" is not listed.
                        services.SelectedIndex = services.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Bau");
                        seen["cost"] = Ui.Find<TextBox>(f, "TextBoxGesamtkosten").Text;
                        seen["duration"] = Ui.Find<TextBox>(f, "TextBoxLebenszyklusdauer").Text;
                        seen["end"] = Ui.Find<DateTimePicker>(f, "dtp_Endzeitpunkt").Value.ToString("dd.MM.yyyy");
                        DataGridView alternatives = Ui.Find<DataGridView>(f, "dataGridView_altLeistungen");
                        seen["alternative"] = Column(alternatives, 0).Single() + " " + Column(alternatives, 1).Single() + " " + Column(alternatives, 3).Single();

                        TabControl tab_control = Ui.Find<TabControl>(f, "tabControl1");
                        tab_control.SelectedIndex = 1;
                        // Phases without intervals are checked too; they show as 0.
                        foreach (string phase in new[] { "Entwurf", "Fertigung", "Kauf", "Nutzung", "Nachnutzung" })
                            Ui.Find<CheckBox>(f, "cb_" + phase).Checked = true;
                        intervals = Column(Ui.Find<DataGridView>(f, "dataGridView_Lebenszyklus_Intervalle"), 0);
                        // Shows the phases in days: 60 for Entwurf, 360 for Nutzung, 420 in all.
                        Ui.Click(f, "bt_Dauer");
                        seen["phases"] = string.Join(" ", new[] { "Entwurf", "Fertigung", "Kauf", "Nutzung", "Nachnutzung", "Gesamtkosten" }.Select(p => Ui.Find<TextBox>(f, "tb_" + p).Text));

                        foreach (string[] page in new[] {
                            new[] { "comboBoxAktivitaeten", "textBoxAktivitaten" }, new[] { "comboBoxOrganisationseinheiten", "textBoxOrganisationseinheiten" },
                            new[] { "comboBoxRessourcen", "textBoxRessource" }, new[] { "comboBoxStellen", "textBoxStelle" }, new[] { "comboBoxKostenstelle", "textBoxKostenstelle" } })
                        {
                            // The pages after the lifecycle tab (index 1) are expected in this
                            // order; moving a tab breaks the lookup of its controls.
                            tab_control.SelectedIndex++;
                            ComboBox choice = Ui.Find<ComboBox>(f, page[0]);
                            List<string> items = choice.Items.Cast<object>().Select(o => o.ToString()).ToList();
                            // The text box content goes last, so the check at the end can demand a
                            // non-empty value after at least two entries.
                            items.Add(Ui.Find<TextBox>(f, page[1]).Text);
                            tabs.Add(items.ToArray());
                        }

                        // The first item of the second menu is expected to open the
                        // Produktlebenszyklus form that the first branch reads and closes.
                        ToolStripMenuItem view = ((ToolStripMenuItem)((Form)f).MainMenuStrip.Items[1]);
                        view.DropDownItems[0].PerformClick();
                        f.Close();
                    }
                }, () => command.PerformClick());
            }
            finally
            {
                // Unloads the plug-in even when the form handling throws.
                _main.Session.PlugIns.UnloadPlugIn(wrapper.PlugInInfo);
            }

            // Convert.ToInt32 rounds the cents to the nearest integer before dividing by 100, and
            // the double is formatted in the current culture as the form shows it.
            Assert.Equal(((double)Convert.ToInt32(bau) / 100) + " EUR", seen["cost"]);
            Assert.Equal("420 Tag(e)", seen["duration"]);
            // 420 days are one 360-day year and two 30-day months
            Assert.Equal("15.01.2028", seen["end"]);
            double alternative = (double)Convert.ToInt32(miete) / 100;
            // The difference is Miete minus Bau, so it comes out negative here.
            Assert.Equal("Miete " + alternative + " " + (alternative - (double)Convert.ToInt32(bau) / 100), seen["alternative"]);
            // the lifecycle phases in days add up to the service's duration
            Assert.Equal("60 0 0 360 0 420", seen["phases"]);
            // Bau has two intervals, Konstruktion and Betrieb.
            Assert.Equal(2, intervals.Length);
            Assert.Equal(new[] { "60", "0", "0", "360", "0" }, lifecycle);
            Assert.Equal(new[] { "Alle Aktivitäten", "Wartung" }, tabs[0].Take(2));
            Assert.All(tabs, items => Assert.True(items.Length > 2 && items.Last() != "", string.Join("|", items)));
        }
    }
}
