using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Session.PlugIns;
using RemoteObjects.ObjectTree.Model;

namespace Modelanalysis.Reportdesigner
{
    /// <summary>
    /// Shows a computed report, one row per metric and one column per reference object, and
    /// stores its layout as a standard report.
    /// </summary>
    public class Berichtsdatenanzeige : PlugInFriendlyForm
    {
        private DataGridView dataGridViewBericht;
        private Panel panelButtons;
        private Label labelName;
        private TextBox textBoxName;
        private Button buttonSpeichern;
        private Button buttonSchliessen;

        private H2Modelanalysis _stock;
        private IModel _model;
        /// <summary>
        /// Row and column structures as the designer builds them, one array per top-level node in
        /// pre-order. Null entries are allowed and are skipped wherever they are read.
        /// </summary>
        private string[][] _zeilen;
        private string[][] _spalten;
        private string[][] _bericht;

        private void InitializeComponent()
        {
            this.dataGridViewBericht = new DataGridView();
            this.panelButtons = new Panel();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.buttonSpeichern = new Button();
            this.buttonSchliessen = new Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            this.dataGridViewBericht.AllowUserToAddRows = false;
            this.dataGridViewBericht.ReadOnly = true;
            this.dataGridViewBericht.RowHeadersWidth = 220;
            this.dataGridViewBericht.Dock = DockStyle.Fill;

            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Size = new Size(700, 40);
            this.panelButtons.Controls.AddRange(new Control[] { this.labelName, this.textBoxName, this.buttonSpeichern, this.buttonSchliessen });

            this.labelName.Text = "Berichtsname";
            this.labelName.Location = new Point(8, 12);
            this.labelName.AutoSize = true;
            this.textBoxName.Location = new Point(96, 9);
            this.textBoxName.Size = new Size(200, 20);

            this.buttonSpeichern.Text = "Als Standardbericht speichern";
            this.buttonSpeichern.Location = new Point(304, 8);
            this.buttonSpeichern.Size = new Size(200, 23);
            this.buttonSpeichern.Click += new EventHandler(this.buttonSpeichern_Click);

            this.buttonSchliessen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSchliessen.Text = "Schließen";
            this.buttonSchliessen.Location = new Point(602, 8);
            this.buttonSchliessen.Size = new Size(90, 23);
            this.buttonSchliessen.Click += new EventHandler(this.buttonSchliessen_Click);

            this.ClientSize = new Size(700, 460);
            this.Controls.Add(this.dataGridViewBericht);
            this.Controls.Add(this.panelButtons);
            this.Name = "Berichtsdatenanzeige";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Bericht";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// bericht[c] holds the cells of column c in the order of the flattened rows.
        /// </summary>
        public Berichtsdatenanzeige(H2Modelanalysis stock, IModel model, string[][] zeilen, string[][] spalten, string[][] bericht, string berichtsName)
        {
            // Must run first, because textBoxName is only created inside it.
            InitializeComponent();

            _stock = stock;
            _model = model;
            _zeilen = zeilen;
            _spalten = spalten;
            _bericht = bericht;
            this.textBoxName.Text = berichtsName;
        }

        protected override void OnInitUI(object sender, EventArgs e)
        {
            base.OnInitUI(sender, e);

            this.Text = "Bericht - " + _model.Name;
            List<string> zeilen = Flatten(_zeilen);
            List<string> spalten = Flatten(_spalten);

            // One column per element of the column structure, in its flattened order; an element
            // without a result (a group label such as a cluster) shows empty cells.
            for (int c = 0; c < spalten.Count; c++)
            {
                // The names c0, c1, … only need to be unique, since the header shows the element
                // text.
                this.dataGridViewBericht.Columns.Add("c" + c, spalten[c]);
            }
            for (int r = 0; r < zeilen.Count; r++)
            {
                // Cells outside _bericht, or in a null or short column, stay empty instead of
                // throwing. For example, with 3 columns but a _bericht of length 2, the third
                // column is blank in every row.
                object[] row = new object[this.dataGridViewBericht.Columns.Count];
                for (int c = 0; c < row.Length; c++)
                {
                    row[c] = c < _bericht.Length && _bericht[c] != null && r < _bericht[c].Length ? _bericht[c][r] : null;
                }
                this.dataGridViewBericht.Rows.Add(row);
                // Rows[r] is the row just added. Rows are appended in order and AllowUserToAddRows
                // is off, so no placeholder row shifts the index.
                this.dataGridViewBericht.Rows[r].HeaderCell.Value = zeilen[r];
            }
        }

        /// <summary>
        /// Null elements are dropped, so row and column positions count only non-null elements.
        /// </summary>
        private static List<string> Flatten(string[][] structure)
        {
            List<string> list = new List<string>();
            foreach (string[] group in structure)
            {
                foreach (string element in group)
                {
                    if (element != null)
                    {
                        list.Add(element);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Layout as Standardberichte reads it back: the root's first child holds the column
        /// groups, the second the row groups, each group one element per entry.
        /// </summary>
        private string BuildLayoutXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Bericht");
            doc.AppendChild(root);
            // This array fixes the order of the parts: Spalten must stay first and Zeilen second,
            // because the reader takes the first child as columns.
            foreach (KeyValuePair<string, string[][]> part in new KeyValuePair<string, string[][]>[] {
                new KeyValuePair<string, string[][]>("Spalten", _spalten), new KeyValuePair<string, string[][]>("Zeilen", _zeilen) })
            {
                XmlElement partNode = doc.CreateElement(part.Key);
                root.AppendChild(partNode);
                foreach (string[] group in part.Value)
                {
                    XmlElement groupNode = doc.CreateElement("Gruppe");
                    partNode.AppendChild(groupNode);
                    foreach (string element in group)
                    {
                        if (element != null)
                        {
                            // Setting InnerText escapes markup characters, so element names
                            // containing < or & are stored intact.
                            groupNode.AppendChild(doc.CreateElement("Element")).InnerText = element;
                        }
                    }
                }
            }
            return doc.OuterXml;
        }

        private void buttonSpeichern_Click(object sender, EventArgs e)
        {
            // Trimmed, so a whitespace-only name counts as empty.
            string name = this.textBoxName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Bitte einen Berichtsnamen eingeben", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Speichern(name);

            MessageBox.Show("Der Bericht wurde als Standardbericht gespeichert", "Speichern erfolgreich");
        }

        /// <summary>
        /// Stores the layout under the name in the standard-report database that Standardberichte
        /// reads, creating the database when it is missing.
        /// </summary>
        internal void Speichern(string name)
        {
            // The path is built from the application folder, not the working directory. The same
            // file is therefore opened wherever the process was started.
            SQLiteConnection connection = new SQLiteConnection("Data Source = " + Application.StartupPath + "\\PlugIns\\Berichtsdesigner");
            connection.Open();
            // Runs on every save, so the schema script has to succeed when the table already
            // exists.
            Berichtsdatenbank.SchemaAnlegen(connection);
            SQLiteCommand statement = new SQLiteCommand(connection);
            // A report saved again under its name replaces the stored layout.
            statement.CommandText = "DELETE FROM Standardberichte WHERE Name=@name;";
            statement.Parameters.AddWithValue("@name", name);
            statement.ExecuteNonQuery();
            // The command object is reused, so @name from the DELETE stays bound and only
            // @struktur is added here.
            statement.CommandText = "INSERT INTO Standardberichte(Name, Tabellenstruktur) VALUES(@name, @struktur);";
            statement.Parameters.AddWithValue("@struktur", BuildLayoutXml());
            statement.ExecuteNonQuery();
            connection.Close();
        }

        private void buttonSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
