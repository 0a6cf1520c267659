using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Modelanalysis.Reportdesigner;
using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Security;
using Xunit;

namespace Tests
{
	/// <summary>
	/// 012's report designer on a model built through the client on the server stand-in, and the
	/// standard reports it stores in the SQLite file PlugIns\Berichtsdesigner.
	/// </summary>
	public class ReportDesignerTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		private readonly IRemotingConnection _connection;

		public ReportDesignerTests(RemoteServerProcess server)
		{
			H2Principal principal = new H2Principal(new H2Identity("admin", "geheim", "127.0.0.1"));
			Thread.CurrentPrincipal = principal;
			RemotingConnectionProvider provider = new RemotingConnectionProvider(Path.Combine(Path.GetTempPath(), "keine.ini"));
			_connection = provider.CreateConnection(server.Port, RemotingChannel.TCP, ref principal);
			_connection.Connect();
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "PlugIns"));
		}

		public void Dispose()
		{
			Thread.CurrentPrincipal = _connection.Principal;
			_connection.ClientUserSession.ShutDown();
			_connection.Disconnect();
		}

		private static object Field(object form, string name)
		{
			return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static void Call(object form, string name, params object[] args)
		{
			form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		[Fact]
		public void OccurrenceCountsPerObjectTypeGiveTheCountsOfTheModel()
		{
			IObjectTreeRoot root = _connection.ClientUserSession.GetObjectTreeRoot(_connection.ClientUserSession.GetDBs()[0], false);
			ILanguage language = root.NewRefModel("Berichtsreferenz").NewLanguage("Berichtssprache");
			IObjectTypeDefinition prozess = language.NewObjectTypeDefinition("Prozess");
			IObjectTypeDefinition rolle = language.NewObjectTypeDefinition("Rolle");
			IContext context = language.NewContext("Prozesse");
			IContextRule prozessRule = context.NewContextRule(prozess, true);
			IContextRule rolleRule = context.NewContextRule(rolle, true, prozess);
			IContextRule unterrolleRule = context.NewContextRule(rolle, true, rolle);
			context.NewContextRule(rolle, false, prozess);
			context.NewContextRule(rolle, false, rolle);
			IModel model = language.NewModel("Berichtsmodell");

			// P1 has R1 and R2 (which has R3), P2 has R1 and R3, P3 has R3: R1 twice, R2 once,
			// R3 three times, one of them two levels below its process.
			IObjectOccurrence p1 = model.NewObjectDefinition("P1", prozessRule);
			IObjectOccurrence r1 = model.NewObjectDefinition("R1", rolleRule, p1);
			IObjectOccurrence r2 = model.NewObjectDefinition("R2", rolleRule, p1);
			IObjectOccurrence r3 = model.NewObjectDefinition("R3", unterrolleRule, r2);
			IObjectOccurrence p2 = model.NewObjectDefinition("P2", prozessRule);
			model.NewObjectOccurrence(r1, context, p2);
			model.NewObjectOccurrence(r3, context, p2);
			IObjectOccurrence p3 = model.NewObjectDefinition("P3", prozessRule);
			model.NewObjectOccurrence(r3, context, p3);
			// a deadline passed, the model not completed
			model.TimeLimit = "2020-01-01";

			// Rows: the object type with its definitions dragged from "Modellabhängige Kennzahlen" and
			// two size counts; columns: the model, its context, the type Prozess and the definition P1.
			Berichtsdesigner designer = new Berichtsdesigner(null, model,
				new[] { new[] { "Rolle", "R3", "R1", "R2" }, new[] { "Größe", "# eingesetzter Elemente", "# unterschiedlicher Elemente" },
					new[] { "Zeit", "Fristüberschreitung" } },
				new[] { new[] { "Berichtsmodell", "Prozesse", "Prozess", "P1" } }, "Rollen");
			((CheckBox)Field(designer, "checkBoxModelAbhKennzahlen")).Checked = true;
			Call(designer, "buttonOK_Click", null, EventArgs.Empty);

			Berichtsdatenanzeige anzeige = null;
			foreach (Form form in Application.OpenForms)
			{
				anzeige = form as Berichtsdatenanzeige ?? anzeige;
			}
			Assert.NotNull(anzeige);
			DataGridView grid = (DataGridView)Field(anzeige, "dataGridViewBericht");
			try
			{
				Assert.Equal(new[] { "Berichtsmodell", "Prozesse", "Prozess", "P1" },
					new[] { grid.Columns[0].HeaderText, grid.Columns[1].HeaderText, grid.Columns[2].HeaderText, grid.Columns[3].HeaderText });
				Assert.Equal(new object[] { "Rolle", "R1", "R2", "R3" },
					new[] { grid.Rows[0].HeaderCell.Value, grid.Rows[1].HeaderCell.Value, grid.Rows[2].HeaderCell.Value, grid.Rows[3].HeaderCell.Value });
				// The groups' label rows stay empty; each column counts the occurrences below it. Each
				// context column counts the context's 9 occurrences of 6 definitions anew.
				string[][] expected = { new[] { null, "2", "1", "3", null, null, null }, new[] { null, "2", "1", "3", null, "9", "6" },
					new[] { null, "2", "1", "3", null, "9", "6" }, new[] { null, "1", "1", "1", null, null, null } };
				Assert.Equal(9, grid.Rows.Count);
				Assert.Equal((DateTime.Now - new DateTime(2020, 1, 1)).Days + " Tag(e)", (string)grid.Rows[8].Cells[0].Value);
				for (int c = 0; c < 4; c++)
				{
					for (int r = 0; r < 7; r++)
					{
						Assert.Equal(expected[c][r], (string)grid.Rows[r].Cells[c].Value);
					}
				}
			}
			finally
			{
				anzeige.Close();
			}

			// a metric dropped on the rows' empty space joins its group that the rows already hold
			designer = new Berichtsdesigner(null, model, new[] { new[] { "Größe", "# eingesetzter Elemente" } }, new string[0][], "Rollen");
			TreeView rows = (TreeView)Field(designer, "treeViewZeilen");
			TreeNode level = ((TreeView)Field(designer, "treeViewUnabhKen")).Nodes.Cast<TreeNode>()
				.SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Maximale Hierarchiestufe");
			Call(designer, "treeViewZeilen_DragDrop", rows, new DragEventArgs(new DataObject(level), 0, -10000, -10000, DragDropEffects.Copy, DragDropEffects.Copy));
			Assert.Equal(new[] { "# eingesetzter Elemente", "Maximale Hierarchiestufe" }, rows.Nodes.Cast<TreeNode>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text));
			designer.Dispose();
		}

		[Fact]
		public void StoredReportIsListedAndDeletedByTheStandardReportWindow()
		{
			string name = "Bericht " + Guid.NewGuid().ToString("N");
			Berichtsdatenanzeige anzeige = new Berichtsdatenanzeige(null, null,
				new[] { new[] { "Zeit", "Frist" } }, new[] { new[] { "Modell", "Kontext" } }, new string[2][], name);
			anzeige.Speichern(name);
			anzeige.Dispose();

			Func<ComboBox> list = () =>
			{
				Standardberichte window = (Standardberichte)Activator.CreateInstance(typeof(Standardberichte), true);
				Call(window, "OnLoad", EventArgs.Empty);
				return (ComboBox)Field(window, "comboBoxReports");
			};
			ComboBox reports = list();
			Assert.Contains(name, reports.Items.Cast<object>());
			// with no report chosen, editing and opening do nothing
			Call(reports.FindForm(), "buttonBearbeiten_Click", null, EventArgs.Empty);
			Call(reports.FindForm(), "ÖffnenButton_Click", null, EventArgs.Empty);

			reports.SelectedItem = name;
			Call(reports.FindForm(), "buttonLöschen_Click", null, EventArgs.Empty);
			Assert.DoesNotContain(name, reports.Items.Cast<object>());
			Assert.DoesNotContain(name, list().Items.Cast<object>());
		}
	}
}
