/*
 * Lists the saved standard reports from a local SQLite database and lets the user create, edit,
 * view or delete one. OnLoad fills the drop-down list with the names from the Standardberichte
 * table. Edit and Open look up the selected name's Tabellenstruktur XML and parse it into the
 * column and row structure arrays held in fields. Edit hands these arrays to Berichtsdesigner.
 * Open first has ReportGenerator compute values and then shows everything in Berichtsdatenanzeige.
 * New and Edit close this form once their dialog returns, while Open leaves it open so another
 * report can be chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseUI.GUI;
using H2Toolset.DatabaseExplorer;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.PlugIns;
using System.Data.SQLite;
using System.Xml;

namespace Modelanalysis.Reportdesigner
{
    /// <summary>
    /// Auswahl der Standardberichte
    /// </summary>
    public partial class Standardberichte : PlugInFriendlyForm
    {

        /// <summary>
        /// Instanz der Hauptklasse
        /// </summary>
        H2Modelanalysis _stock;
        /// <summary>
        /// Instanz des Modells
        /// </summary>
        IModel _model;
        /// <summary>
        /// Instanz der ausgewählten Sprache
        /// </summary>
        ILanguage _language;
        /// <summary>
        /// Instanz des Datenbank-Explorers
        /// </summary>
        DatabaseExplorer _dbexplorer;
        /// <summary>
        /// Wird erstellt beim Laden der Struktur einer neuen Anfrage
        /// </summary>
        string[][] _zeilenstruktur;
        /// <summary>
        /// Wird erstellt beim Laden der Struktur einer neuen Anfrage
        /// </summary>
        string[][] _spaltenstruktur;
        /// <summary>
        /// Wird erstellt beim Berechnen des Berichts
        /// </summary>
        string[][] _values;

        /// <summary>
        /// Konstruktor
        /// </summary>
        Standardberichte()
        {
            // Private constructor that only builds the controls; stock, model, explorer and
            // language stay unset.
            InitializeComponent();                        
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Standardberichte(H2Modelanalysis stock, IModel model, DatabaseExplorer db_explorer)
        {
            InitializeComponent();            
            _stock = stock;
            this._model = model;
            this._dbexplorer = db_explorer;
            // The language is read from the model once, here, and the Language property returns
            // this stored reference. A null model throws at this line.
            this._language = model.Language;             
        }

        /// <summary>
        /// Die aufrufende Instanz des Modellanalyse.
        /// </summary>
        public H2Modelanalysis Stock
        {
            get
            {
                return _stock;
            }
        }
        /// <summary>
        /// Die aktuelle Sprache, die in der Oberfläche gesetzt wird.
        /// </summary>
        public ILanguage Language
        {
            get
            {
                return _language;
            }
        }
        /// <summary>
        /// Das Modell, das der Datenabfrage zurunde liegt.
        /// </summary>
        public IModel Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Wird beim Laden der Form aufgerufen. Laedt die Namen der Standardberichte aus der Datenbank
        /// </summary>
        /// <param name="e">Parameter des Loads</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The data source is a database file named Berichtsdesigner in the PlugIns folder
            // below the startup path. Every handler in this form builds the same string.
            string connectionstring = "Data Source = " + Application.StartupPath
                    + "\\PlugIns\\Berichtsdesigner";
            SQLiteConnection connection = new SQLiteConnection(connectionstring);
            connection.Open();
            // This runs on the open connection before the first SELECT. It is the only place in
            // this form where SchemaAnlegen is called, so the click handlers rely on the form
            // having loaded first.
            Berichtsdatenbank.SchemaAnlegen(connection);
            SQLiteCommand statement = new SQLiteCommand();
            statement.CommandText = "SELECT Name FROM Standardberichte;";
            statement.Connection = connection;

            // Without an ORDER BY, the names appear in whatever order SQLite returns them.
            // Duplicate names would appear as separate items.
            SQLiteDataReader result = statement.ExecuteReader();
            while (result.Read())
            {
                this.comboBoxReports.Items.Add(result.GetValue(0));
            }
            result.Close();
            connection.Close();

        }

        /// <summary>
        /// Aktion beim klick auf den Neu Button
        /// </summary>
        private void buttonNeu_Click(object sender, EventArgs e)
        {
            // Without a structure or name, the designer starts an empty report. ShowDialog blocks
            // until the designer closes, and only then is this selection form closed.
            Berichtsdesigner designer = new Berichtsdesigner(_stock, _model);
            designer.InitUI();
            designer.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Aktion beim klick auf den Bearbeiten Button
        /// </summary>
        private void buttonBearbeiten_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the lookup and the designer dialog. It is reset both on the
            // early return and after the dialog closes.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Datenbankabfrage um die Tabellenstruktur des ausgewählten Standardberichts zu bekommen
            string connectionstring = "Data Source = " + Application.StartupPath
                    + "\\PlugIns\\Berichtsdesigner";
            SQLiteConnection connection = new SQLiteConnection(connectionstring);
            connection.Open();
            SQLiteCommand statement = new SQLiteCommand();
            statement.CommandText = "SELECT Tabellenstruktur FROM Standardberichte WHERE Name=@name;";
            statement.Parameters.AddWithValue("@name", Convert.ToString(this.comboBoxReports.SelectedItem));
            statement.Connection = connection;

            SQLiteDataReader result = statement.ExecuteReader();
            // Only the first matching row is read; without a matching row nothing is opened. With
            // no selection, Convert.ToString yields an empty string as the name.
            if (!result.Read())
            {
                result.Close();
                connection.Close();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }
            string dbresult = result.GetValue(0).ToString();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(dbresult);

            // The stored XML must have at least two child elements under its root: the first holds
            // the column groups and the second holds the row groups. Each group's children supply
            // one string array of their inner texts.
            XmlElement root = doc.DocumentElement; 
            XmlNode spalten = root.ChildNodes[0];
            // Example: a first child holding a group with entries X and Y and a second group with
            // Z gives _spaltenstruktur = [["X","Y"],["Z"]] and spaltenanzahl = 3.
            _spaltenstruktur = new string[spalten.ChildNodes.Count][];
            int spaltenanzahl = 0;
            for (int x = 0; x < spalten.ChildNodes.Count; x++)
            {
                string[] spalte = new string[spalten.ChildNodes[x].ChildNodes.Count];
                for (int y = 0; y < spalten.ChildNodes[x].ChildNodes.Count; y++)
                {
                    spalte[y] = spalten.ChildNodes[x].ChildNodes[y].InnerText;
                }
                _spaltenstruktur[x] = spalte;
                // The count sums the leaf entries over all groups, not the number of groups.
                spaltenanzahl += spalten.ChildNodes[x].ChildNodes.Count;
            }

            // The rows are parsed exactly like the columns, taken from the root's second child; a
            // root with only one child throws here.
            XmlNode zeilen = root.ChildNodes[1];
            _zeilenstruktur = new string[zeilen.ChildNodes.Count][];
            int zeilenanzahl = 0;
            for (int x = 0; x < zeilen.ChildNodes.Count; x++)
            {
                string[] zeile = new string[zeilen.ChildNodes[x].ChildNodes.Count];
                for (int y = 0; y < zeilen.ChildNodes[x].ChildNodes.Count; y++)
                {
                    zeile[y] = zeilen.ChildNodes[x].ChildNodes[y].InnerText;
                }
                _zeilenstruktur[x] = zeile;
                zeilenanzahl += zeilen.ChildNodes[x].ChildNodes.Count;
            }
            
            result.Close();
            connection.Close();

            // The "as" cast yields null for a non-string item, whereas the query above used
            // Convert.ToString for the same selection.
            string reportname = this.comboBoxReports.SelectedItem as string;
            // The designer receives the parsed row and column structures and the name, so it edits
            // the existing report instead of starting an empty one.
            Berichtsdesigner designer = new Berichtsdesigner(_stock, _model, _zeilenstruktur, _spaltenstruktur, reportname);
            designer.InitUI();
            designer.ShowDialog();
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Close();
        }

        /// <summary>
        /// Aktion beim klick auf den Schliessen Button
        /// </summary>
        private void buttonSchließen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Aktion beim klick auf den Oeffnen Button
        /// </summary>
        private void ÖffnenButton_Click(object sender, EventArgs e)
        {
            // The lookup and parsing here match the Edit handler; only the step after parsing
            // differs.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Datenbankabfrage um die Tabellenstruktur des ausgewählten Standardberichts zu bekommen
            string connectionstring = "Data Source = " + Application.StartupPath
                    + "\\PlugIns\\Berichtsdesigner";
            SQLiteConnection connection = new SQLiteConnection(connectionstring);
            connection.Open();
            SQLiteCommand statement = new SQLiteCommand();
            statement.CommandText = "SELECT Tabellenstruktur FROM Standardberichte WHERE Name=@name;";
            statement.Parameters.AddWithValue("@name", Convert.ToString(this.comboBoxReports.SelectedItem));
            statement.Connection = connection;

            SQLiteDataReader result = statement.ExecuteReader();
            if (!result.Read())
            {
                result.Close();
                connection.Close();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }
            string dbresult = result.GetValue(0).ToString();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(dbresult);

            XmlElement root = doc.DocumentElement;
            // The column groups come from the root's first child. Each group's children become one
            // string array, and spaltenanzahl counts these leaf entries over all groups.
            XmlNode spalten = root.ChildNodes[0];
            _spaltenstruktur = new string[spalten.ChildNodes.Count][];
            int spaltenanzahl = 0;
            for (int x = 0; x < spalten.ChildNodes.Count; x++)
            {
                string[] spalte = new string[spalten.ChildNodes[x].ChildNodes.Count];
                for (int y = 0; y < spalten.ChildNodes[x].ChildNodes.Count; y++)
                {
                    spalte[y] = spalten.ChildNodes[x].ChildNodes[y].InnerText;
                }
                _spaltenstruktur[x] = spalte;
                spaltenanzahl += spalten.ChildNodes[x].ChildNodes.Count;
            }

            // The row groups come from the root's second child; zeilenanzahl sums their entries in
            // the same way.
            XmlNode zeilen = root.ChildNodes[1];
            _zeilenstruktur = new string[zeilen.ChildNodes.Count][];
            int zeilenanzahl = 0;
            for (int x = 0; x < zeilen.ChildNodes.Count; x++)
            {
                string[] zeile = new string[zeilen.ChildNodes[x].ChildNodes.Count];
                for (int y = 0; y < zeilen.ChildNodes[x].ChildNodes.Count; y++)
                {
                    zeile[y] = zeilen.ChildNodes[x].ChildNodes[y].InnerText;
                }
                _zeilenstruktur[x] = zeile;
                zeilenanzahl += zeilen.ChildNodes[x].ChildNodes.Count;
            }

            result.Close();
            connection.Close();

            // Berichtsgenerierung, Datenbereitstellung
            ReportGenerator generator = new ReportGenerator(_model, _language, zeilenanzahl, spaltenanzahl);
            // The computed values are stored in _values and passed to the display together with
            // the structures they belong to.
            _values = generator.calculateReport(_zeilenstruktur, _spaltenstruktur, false);

            string reportname = this.comboBoxReports.SelectedItem as string;
            // Infosfenster darstellen
            Berichtsdatenanzeige designer = new Berichtsdatenanzeige(_stock, _model, _zeilenstruktur, _spaltenstruktur, _values, reportname);
            designer.InitUI();
            designer.ShowDialog();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Aktion beim klick auf den Loeschen Button
        /// </summary>
        private void buttonLöschen_Click(object sender, EventArgs e)
        {
            // The row is deleted as soon as the button is clicked; there is no confirmation step.
            string connectionstring = "Data Source = " + Application.StartupPath
                    + "\\PlugIns\\Berichtsdesigner";
            SQLiteConnection connection = new SQLiteConnection(connectionstring);
            connection.Open();
            SQLiteCommand statement = new SQLiteCommand();
            // The DELETE removes every row whose name equals the selected text. With no selection,
            // the name is an empty string.
            statement.CommandText = "DELETE FROM Standardberichte WHERE Name=@name;";
            statement.Parameters.AddWithValue("@name", Convert.ToString(this.comboBoxReports.SelectedItem));
            statement.Connection = connection;
            statement.ExecuteNonQuery();
            connection.Close();

            // The list entry is removed after the database delete, so the drop-down keeps matching
            // the table. Only the first list item equal to the selection is removed.
            this.comboBoxReports.Items.Remove(this.comboBoxReports.SelectedItem);
        }

    }
}
