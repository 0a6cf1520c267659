using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Analysis;
using Analysis.Utils;
using H2Toolset.MainFrame;
using PlugIns;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.Settings;
using Xunit;
using AnalysisForm = Analysis.H2Model.MainForm;
using SettingsForm = Analysis.H2Model.Settings.SettingsForm;

namespace Tests
{
	/// <summary>
	/// The report-analysis plug-in (001) in the main program on a model of the server stand-in:
	/// reports R1 (K1, K2, D1, E1), R2 (K1, D1, D2, E1, E2) and R3 (K1).
	/// </summary>
	public class AnalysisTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly MainForm _main;
		private readonly ServerEntry _entry;
		private readonly MainProgram _program;
		private readonly IModel _model;

		public AnalysisTests(RemoteServerProcess server)
		{
			_program = new MainProgram(server.Port);
			_main = _program.Main;
			_entry = _program.Entry;
			_main.Workspace = LogOnForm.LogOn(_main.Session, _entry, "admin", "geheim");

			// Each test gets a fresh instance and so builds its own reference model on the shared
			// server process; the Guid keeps the names apart.
			IRefModel ref_model = _main.Workspace.ObjectTreeRoot.NewRefModel("Berichtswesen " + Guid.NewGuid());
			_main.Workspace.ActivateRefModel(ref_model);
			ILanguage language = ref_model.NewLanguage("Berichtssprache");
			IObjectTypeDefinition bericht = language.NewObjectTypeDefinition("Bericht");
			IContext context = language.NewContext("Berichte");
			IContextRule bericht_rule = context.NewContextRule(bericht, true);
			Dictionary<string, IContextRule> rules = new Dictionary<string, IContextRule>();
			foreach (string type in new[] { "Kennzahl", "Dimension", "Empfänger" })
			{
				IObjectTypeDefinition otd = language.NewObjectTypeDefinition(type);
				rules[type] = context.NewContextRule(otd, true, bericht);
				// further occurrences stand by a rule that does not instantiate
				context.NewContextRule(otd, false, bericht);
			}
			_model = language.NewModel("Berichte 2026");
			IObjectOccurrence r1 = _model.NewObjectDefinition("R1", bericht_rule);
			IObjectOccurrence r2 = _model.NewObjectDefinition("R2", bericht_rule);
			IObjectOccurrence r3 = _model.NewObjectDefinition("R3", bericht_rule);
			IObjectOccurrence k1 = _model.NewObjectDefinition("K1", rules["Kennzahl"], r1);
			_model.NewObjectDefinition("K2", rules["Kennzahl"], r1);
			IObjectOccurrence d1 = _model.NewObjectDefinition("D1", rules["Dimension"], r1);
			IObjectOccurrence e1 = _model.NewObjectDefinition("E1", rules["Empfänger"], r1);
			// NewObjectOccurrence reuses the definition, so K1 counts once in each of R1, R2 and
			// R3, D1 and E1 in R1 and R2; the expected figures in the test follow from this.
			_model.NewObjectOccurrence(k1, context, r2);
			_model.NewObjectOccurrence(d1, context, r2);
			_model.NewObjectDefinition("D2", rules["Dimension"], r2);
			_model.NewObjectOccurrence(e1, context, r2);
			_model.NewObjectDefinition("E2", rules["Empfänger"], r2);
			_model.NewObjectOccurrence(k1, context, r3);
		}

		public void Dispose()
		{
			// Plug-ins are unloaded before the program they hang in is closed.
			_main.Session.PlugIns.UnloadAllPlugIns();
			_program.Close();
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Single throws when the name is missing or found twice, so a renamed or duplicated
			// control fails here.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static IEnumerable<string> Texts(TreeNodeCollection nodes)
		{
			// Flattens a tree to "Text:child,child" per top node, recursively, and the bare text
			// for leaves; for example R2 with recipients E1 and E2 gives "R2:E1,E2".
			return nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? ":" + string.Join(",", Texts(n.Nodes)) : ""));
		}

		private static string Chart(AnalysisForm form)
		{
			// The chart is expected as the first control inside panelAnalysis; the result reads
			// like "K1=3 K2=1 /3", the figure after the slash being MaxPossibleVal.
			ColumnDiagramControl chart = (ColumnDiagramControl)form.Controls.Find("panelAnalysis", true).Single().Controls[0];
			return string.Join(" ", chart.Columns.Select(c => c.Name + "=" + c.Value)) + " /" + chart.MaxPossibleVal;
		}

		private static string[] Reports(AnalysisForm form, string indicator)
		{
			ComboBox combo = Find<ComboBox>(form, "comboBoxIndicator");
			// The analysis tree is read right after the selection, so the form must refill it when
			// the selected indicator changes.
			combo.SelectedItem = combo.Items.Cast<IObjectDefinition>().Single(od => od.Name == indicator);
			return Texts(Find<TreeView>(form, "treeViewAnalysis").Nodes).ToArray();
		}

		private static PlugInWrapper Load(MainForm main, Type type)
		{
			return main.Session.PlugIns.LoadPlugIn(PlugInInfo.FromFileNameAndTypeName(type.Assembly.Location, type.FullName));
		}

		[Fact]
		public void CommandInItsOwnSubmenuOpensTheAnalysisOfTheModel()
		{
			// the cluster analysis loaded first: its submenu is made first
			Load(_main, typeof(Modelanalysis.H2Modelanalysis));
			Load(_main, typeof(H2ModelAnalysis));
			H2Toolset.DatabaseExplorer.DatabaseExplorer explorer = _main.DatabaseExplorer;
			explorer.TreeView.SelectedNode = explorer.FindNode(explorer.TreeView.Nodes, _model);
			ContextMenu menu = explorer.TreeView.ContextMenu;
			// Raises the Popup event without showing the menu, so the handlers that add the
			// plug-in commands run.
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			Func<string, MenuItem> submenu = text => menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == text);
			// With the cluster analysis's "Modellanalyse" submenu already there, the report
			// analysis must still go into its own "Analyse" submenu.
			Assert.DoesNotContain("H2 for Reporting - Berichtsanalyse", submenu("Modellanalyse").MenuItems.Cast<MenuItem>().Select(i => i.Text));
			MenuItem command = submenu("Analyse").MenuItems.Cast<MenuItem>().Single(i => i.Text == "H2 for Reporting - Berichtsanalyse");

			string model = null, language = null;
			// If the command shows the form modally, PerformClick returns only after it closes;
			// this timer ticks on the UI thread inside that loop, reads the text boxes and closes
			// the form.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				AnalysisForm form = Application.OpenForms.OfType<AnalysisForm>().FirstOrDefault();
				if (form != null && form.Visible) {
					model = Find<TextBox>(form, "textBoxModel").Text;
					language = Find<TextBox>(form, "textBoxLanguage").Text;
					form.Close();
				}
			};
			timer.Start();
			command.PerformClick();
			timer.Stop();

			Assert.Equal("Berichte 2026", model);
			Assert.Equal("Berichtssprache", language);
		}

		[Fact]
		public void TabsCountAndAssignTheLinkedObjectsOfTheSettingsTypes()
		{
			H2ModelAnalysis stock = (H2ModelAnalysis)Load(_main, typeof(H2ModelAnalysis)).PlugIn;
			AnalysisForm form = new AnalysisForm(stock, _model);
			form.Show();

			// K1 stands in all three reports and K2 only in R1; the maximum is the number of
			// reports.
			Assert.Equal("K1=3 K2=1 /3", Chart(form));
			Find<RadioButton>(form, "radioButtonDimensions").Checked = true;
			Assert.Equal("D1=2 D2=1 /3", Chart(form));
			Assert.Equal(new[] { "R1", "R2", "R3" }, Reports(form, "K1"));
			Assert.Equal(new[] { "R1" }, Reports(form, "K2"));
			// R3 has no recipient, so it shows as a leaf.
			Assert.Equal(new[] { "R1:E1", "R2:E1,E2", "R3" }, Texts(Find<TreeView>(form, "treeViewReports").Nodes));
			Assert.Equal(new[] { "E1:R1,R2", "E2:R2" }, Texts(Find<TreeView>(form, "treeViewAddressees").Nodes));

			// dimensions as key figures, key figures as recipients
			SettingsForm settings = new SettingsForm(stock, _model);
			settings.InitUI();
			settings.IdentifyMonitoredControls();
			settings.Show();
			Func<string, ComboBox> combo = name => Find<ComboBox>(settings, name);
			combo("comboBoxIndicatorOTD").SelectedItem = _model.Language.FindObjectTypeDefinition("Dimension");
			combo("comboBoxAddresseeOTD").SelectedItem = _model.Language.FindObjectTypeDefinition("Kennzahl");
			Assert.True(settings.ClickOkButton());
			settings.Close();

			// With dimensions as key figures, D1 is the indicator and stands in R1 and R2.
			Assert.Equal(new[] { "R1", "R2" }, Reports(form, "D1"));
			Assert.Equal(new[] { "R1:K1,K2", "R2:K1", "R3:K1" }, Texts(Find<TreeView>(form, "treeViewReports").Nodes));
			Find<RadioButton>(form, "radioButtonIndicators").Checked = true;
			// The key-figure view now counts the dimensions.
			Assert.Equal("D1=2 D2=1 /3", Chart(form));
			form.Close();
		}
	}
}
