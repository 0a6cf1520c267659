/*
 * Prepares the next round of a Delphi survey. The constructor creates a temporary delphi row,
 * reads the latest round and its participant count, and lists that round's questions.
 * fuelle_frageliste marks a question as finished when its ID is in fragen_beendet_array or another
 * question names it as ueberfrage. fuelle_formular loads the question in fragenID into the editing
 * controls, aufraeumen deletes the temporary delphi and everything under it, and erzeuge_gom_xml
 * writes answer statistics of 'gom' questions into an XML file. Each method opens and closes its
 * own DBfunctions connection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Linq;

namespace CommunityPlugin.Fenster
{
    public partial class Delphizwischenrunde : Form
    {
        // speichert die IDs der als beendet markierten Fragen (Index 0 bleibt unbenutzt)
        private int[] fragen_beendet_array = new int[1];
        Functions functions = new Functions();
        /// <summary>
        /// ID of the delphi being continued; every query for existing questions and answers filters
        /// on it.
        /// </summary>
        int delphiID;
        /// <summary>
        /// Question that fuelle_formular loads; it must be set to an existing delphifrage ID before
        /// that call.
        /// </summary>
        int fragenID;
        /// <summary>
        /// Highest round that already exists; the new round is shown as runde + 1.
        /// </summary>
        int runde;
        /// <summary>
        /// ID of the temporary delphi row created in the constructor; new questions counted in
        /// fuelle_frageliste and deleted in aufraeumen belong to it.
        /// </summary>
        int temp_delphi_ID;
        int schliessen = 0;
        string typ = "skala";

        //Konstruktor
        public Delphizwischenrunde(int uebergebene_delphiID)
        {
            this.delphiID = uebergebene_delphiID;

            // Must run before the labels are written below, since InitializeComponent creates
            // them.
            this.InitializeComponent();
            DBfunctions dbfunctions = new DBfunctions();
            dbfunctions.DBconnect();
            // temporäre Delphi erstellen, mit der erzeugten Runde weiterarbeiten
            dbfunctions.DBschreiben("INSERT INTO delphi (ersteller) VALUES ('tmp')");
            // LAST_INSERT_ID returns the ID generated on the same connection, so the INSERT and
            // this SELECT have to use the same dbfunctions object.
            DataTable temp_table = dbfunctions.DBlesen("SELECT LAST_INSERT_ID()");
            this.temp_delphi_ID = Convert.ToInt32(temp_table.Rows[0][0]);
            // The delphi needs at least one question: with none, MAX yields NULL and the Int32
            // conversion throws. Example: rounds 1 and 2 exist, so runde is 2 and the label shows
            // 3.
            DataTable delphidata = dbfunctions.DBlesen("SELECT Max(runde) FROM delphifrage WHERE delphiID='" + this.delphiID + "'");
            this.runde = Convert.ToInt32(delphidata.Rows[0][0]);
            this.rundenlabel.Text = Convert.ToString(this.runde + 1);

            DataTable userData;
            // DISTINCT counts each user once, however many questions of the current round they
            // answered.
            userData = dbfunctions.DBlesen("SELECT Count(DISTINCT delphiuserantwort.userID) FROM delphiuserantwort, delphifrage " +
            " WHERE delphifrage.delphiID='" + this.delphiID + "' AND delphifrage.runde='" + this.runde + "' AND delphiuserantwort.frageID=delphifrage.ID");
            this.teilnehmerlabel.Text = Convert.ToString(userData.Rows[0][0]);

            dbfunctions.DBclose();
            // Runs after DBclose because fuelle_frageliste opens its own connection.
            this.fuelle_frageliste();

        }

        // darstellen der Fragen für das Delphi Panel
        private void fuelle_frageliste()
        {
            // ListView.Clear also removes columns, not only items.
            this.FragenlistView.Clear();
            DBfunctions dbfunctions = new DBfunctions();
            dbfunctions.DBconnect();
            DataTable fragendaten = dbfunctions.DBlesen("SELECT ID, text, status FROM delphifrage WHERE delphiID='" + this.delphiID + "' AND runde='" + this.runde + "'");
            
            // Fragenliste füllen und kontrollieren ob Ergebnisse vorliegen
            for (int i=0; i < fragendaten.Rows.Count; i++ )
            {
                DataTable temp_data;
                // Any question whose ueberfrage points at this one is a follow-up, so the question
                // counts as already handled.
                temp_data = dbfunctions.DBlesen("SELECT ID FROM delphifrage WHERE ueberfrage='" + fragendaten.Rows[i]["ID"] + "'");
                
                // Slot 0 of the array holds 0 and matches only an ID of 0. Image index 1 shows a
                // finished question, 0 an open one.
                if (Array.Exists(fragen_beendet_array, searchToMatch => searchToMatch == Convert.ToInt32(fragendaten.Rows[i]["ID"]))
                    || temp_data.Rows.Count > 0)
                {
                    FragenlistView.Items.Add(Convert.ToString(fragendaten.Rows[i]["ID"]), Convert.ToString(fragendaten.Rows[i]["text"]), 1);
                }
                else
                {
                    FragenlistView.Items.Add(Convert.ToString(fragendaten.Rows[i]["ID"]), Convert.ToString(fragendaten.Rows[i]["text"]), 0);
                }
            }

            // prüfen wie viele Fragen bereits abgehakt wurden um Knopf fur das beenden der kompletten Delphi sichtbar zu machen
            DataTable alle_fragen = dbfunctions.DBlesen("SELECT Count(ID) FROM delphifrage WHERE delphiID='" + this.temp_delphi_ID + "'");
            // Example: 3 new questions and an array of length 3 (slot 0 plus two finished IDs)
            // give 5, so the button unlocks once the list holds 5 questions. This code only
            // enables the button and never disables it.
            int alle_fragen_int = Convert.ToInt32(alle_fragen.Rows[0][0]) + this.fragen_beendet_array.Length - 1; // -1 da 0 weggelassen wird

            if (FragenlistView.Items.Count == alle_fragen_int)
            {
                this.fertigbutton.Enabled = true;
            }

            dbfunctions.DBclose();
        }

        /// <summary>
        /// Resets the editing area to "same question" and then fills it from question fragenID. If
        /// no row exists, Rows[0] throws.
        /// </summary>
        private void fuelle_formular()
        {
            this.weitergroupBox.Enabled = true;
            this.neuerTypradioButton.Checked = false;
            this.FragebeendetradioButton.Checked = false;
            this.gleicheFrageradioButton.Checked = true;
            this.fragespeichernbutton.Enabled = true;
            this.neuefragegroupBox.Enabled = false;
            // Skala defaults of 0 to 1, overwritten below for skala and gom questions.
            this.skalastartnumericUpDown.Value = 0;
            this.skalaendenumericUpDown.Value = 1;

            // Only direct children of typgroupBox are reset. The exact type comparison skips
            // controls derived from TextBox, RadioButton or ListBox.
            foreach (Control control in this.typgroupBox.Controls)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    ((TextBox)control).Text = "";
                }
                if (control.GetType() == typeof(RadioButton))
                {
                    ((RadioButton)control).Checked = false;
                }
                if (control.GetType() == typeof(System.Windows.Forms.ListBox))
                {
                    ((System.Windows.Forms.ListBox)control).Items.Clear();
                }
            }


            DBfunctions dbfunctions = new DBfunctions();
            dbfunctions.DBconnect();

            DataTable fragentable = dbfunctions.DBlesen("SELECT * FROM delphifrage WHERE ID='" + fragenID + "'");
            this.FragetextBox.Text = Convert.ToString(fragentable.Rows[0]["text"]);
            // A typ other than the four handled here leaves every type radio button unchecked.
            if (Convert.ToString(fragentable.Rows[0]["typ"]) == "verbal")
            {
                verbalradioButton.Checked = true;
            }
            if (Convert.ToString(fragentable.Rows[0]["typ"]) == "numerisch")
            {
                numerischradioButton.Checked = true;
                DataTable numtable = dbfunctions.DBlesen("SELECT * FROM delphinumerisch WHERE ID='" + fragentable.Rows[0]["verweis"] + "'");
                // When von equals bis, the value is treated as no interval and the two boxes stay
                // empty.
                if (Convert.ToDecimal(numtable.Rows[0]["von"]) != Convert.ToDecimal(numtable.Rows[0]["bis"]))
                {
                    numintvontextBox.Text = Convert.ToString(numtable.Rows[0]["von"]);
                    numintbistextBox.Text = Convert.ToString(numtable.Rows[0]["bis"]);
                }
            }
            // gom questions keep their range in delphiskala and are shown as a skala question.
            if (Convert.ToString(fragentable.Rows[0]["typ"]) == "skala" || Convert.ToString(fragentable.Rows[0]["typ"]) == "gom")
            {
                skalaradioButton.Checked = true;
                DataTable skaladaten = dbfunctions.DBlesen("SELECT * FROM delphiskala WHERE ID='" + fragentable.Rows[0]["verweis"] + "'");
                skalastartnumericUpDown.Value = Convert.ToDecimal(skaladaten.Rows[0]["von"]);
                skalaendenumericUpDown.Value = Convert.ToDecimal(skaladaten.Rows[0]["bis"]);
                skalastartverbaltextBox.Text = Convert.ToString(skaladaten.Rows[0]["vontext"]);
                skalaendeverbaltextBox.Text = Convert.ToString(skaladaten.Rows[0]["bistext"]);
            }
            if (Convert.ToString(fragentable.Rows[0]["typ"]) == "kategorie")
            {
                kategorieradioButton.Checked = true;
                // Category answers are listed by their text in the order the query returns them.
                DataTable antworten = dbfunctions.DBlesen("SELECT * FROM delphiantwort WHERE frageID='" + fragentable.Rows[0]["ID"] + "'");
                foreach (DataRow row in antworten.Rows)
                {
                    AntwortlistBox.Items.Add(Convert.ToString(row["text"]));
                }
            }
            dbfunctions.DBclose();


        }

        // löscht die temporäre Delphi mit allen dazu angelegten Fragen und Antwortdaten
        private void aufraeumen()
        {
            // Removes every row that belongs to the temporary delphi.
            DBfunctions dbfunctions = new DBfunctions();
            dbfunctions.DBconnect();
            DataTable temp_fragen = dbfunctions.DBlesen("SELECT * FROM delphifrage WHERE delphiID='" + this.temp_delphi_ID + "'");
            // Dependent rows go first: numerisch and skala rows are found through verweis,
            // kategorie answers through frageID, and verbal questions have none.
            foreach (DataRow row in temp_fragen.Rows)
            {
                if (Convert.ToString(row["typ"]) == "numerisch")
                {
                    dbfunctions.DBschreiben("DELETE FROM delphinumerisch WHERE ID = '" + row["verweis"] + "'");
                }
                if (Convert.ToString(row["typ"]) == "skala" || Convert.ToString(row["typ"]) == "gom")
                {
                    dbfunctions.DBschreiben("DELETE FROM delphiskala WHERE ID = '" + row["verweis"] + "'");
                }
                if (Convert.ToString(row["typ"]) == "kategorie")
                {
                    dbfunctions.DBschreiben("DELETE FROM delphiantwort WHERE frageID = '" + row["ID"] + "'");
                }
            }
            // Questions are deleted only after their detail rows, and the delphi row last.
            dbfunctions.DBschreiben("DELETE FROM delphifrage WHERE delphiID='" + this.temp_delphi_ID + "'");
            dbfunctions.DBschreiben("DELETE FROM delphi WHERE ID='" + this.temp_delphi_ID + "'");
            dbfunctions.DBclose();
        }

        // prüft ob der übergebene Wert als Zahl interpretiert werden kann
        public static bool IsNumeric(object Expression)
        {
            // NumberStyles.Any with invariant culture accepts thousands separators: "1,234.5"
            // parses, and "1,5" also passes, as 15. A null argument becomes an empty string and
            // yields false.
            double zahl;
            bool ist_zahl = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out zahl);
            return ist_zahl;
        }

        /// <summary>
        /// Exports rounded mean, standard deviation and answer count for each open gom question of
        /// the delphi into an XML file, grouped by model and sub-model.
        /// </summary>
        private void erzeuge_gom_xml()
        {

            // Runs only when the number of finished IDs (array length minus slot 0) equals the
            // number of listed questions. Example: 4 listed questions need an array of length 5.
            if (this.fragen_beendet_array.Length - 1 == this.FragenlistView.Items.Count)
            {
                DBfunctions dbfunctions = new DBfunctions();
                dbfunctions.DBconnect();
                // One timestamp in the current culture's format is shared by every entry written
                // in this export.
                string datum = Convert.ToString(DateTime.Now);
                string modellname = "";
                int thread_id = 0;
                DataTable data1 = new DataTable();
                try
                {
                    // Finds the thread and model through the beitrag row of type 'delphi'. A query
                    // error or an empty result (Rows[0]) ends the export with the message.
                    data1 = dbfunctions.DBlesen("SELECT thread.ID AS ID, thread.modell AS modell FROM thread, delphi, beitrag "
                + "WHERE delphi.ID='" + this.delphiID + "' AND beitrag.typ='delphi' AND beitrag.verweisID=delphi.ID AND beitrag.threadID=thread.ID");
                    modellname = Convert.ToString(data1.Rows[0]["modell"]);
                    thread_id = Convert.ToInt32(data1.Rows[0]["ID"]);
                }
                catch
                {
                    MessageBox.Show("GoM-Ergebnisse konnten aufgrund eines unbekannten Fehlers nicht exportiert werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                DataTable teilmodelle = new DataTable();
                try
                {
                    // Collects the sub-model IDs of the models referenced by 'frage' posts in the
                    // same thread.
                    teilmodelle = dbfunctions.DBlesen("SELECT teilmodellids.teilmodellid FROM teilmodellids, frage, beitrag WHERE teilmodellids.modellID=frage.modellID "
               + "AND frage.ID=beitrag.verweisID AND beitrag.threadID='" + thread_id + "' AND beitrag.typ='frage'");
                }
                catch
                { 
                    MessageBox.Show("GoM-Ergebnisse konnten aufgrund eines unbekannten Fehlers nicht exportiert werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Without any sub-model nothing is written.
                if (teilmodelle.Rows.Count >= 1)
                {
                    DataTable results = new DataTable();
                    try
                    {
                        // Takes gom questions of every round of this delphi, but only those with
                        // status '0'.
                        results = dbfunctions.DBlesen("SELECT * FROM delphifrage WHERE delphiID='" + this.delphiID + "' AND typ='gom' AND status='0'");
                    }
                    catch
                    { 
                        MessageBox.Show("GoM-Ergebnisse konnten aufgrund eines unbekannten Fehlers nicht exportiert werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (results.Rows.Count >= 1)
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, loading the file does not fetch external DTDs or
                        // entities.
                        doc.XmlResolver = null;
                        XmlNode node;

                        if (File.Exists(Application.StartupPath + "\\PlugIns\\teilmodellqualität.xml"))
                        {
                            bool fehler = false;
                            try
                            {
                                doc.Load(Application.StartupPath + "\\PlugIns\\teilmodellqualität.xml");
                            }
                            catch
                            {
                                fehler = true;
                            }
                            // A file that fails to parse or has a root other than "modelle" is
                            // discarded and replaced by an empty "modelle" root.
                            if (fehler || doc.DocumentElement == null || doc.DocumentElement.Name != "modelle")
                            {
                                doc.RemoveAll();
                                doc.AppendChild(doc.CreateElement("modelle"));
                            }


                            node = doc.DocumentElement;
                        }
                        else
                        {
                            node = doc.CreateElement("modelle");
                            doc.AppendChild(node);
                        }

                        XmlNode valueModell = null;
                        // EncodeLocalName turns the model name into a valid element name, for
                        // example a space becomes _x0020_. If several children match, the last one
                        // is used.
                        foreach (XmlNode node1 in node.ChildNodes)
                        {
                            if (node1.Name.Equals("Modell-" + XmlConvert.EncodeLocalName(modellname)))
                            {
                                valueModell = node1;
                            }
                        }
                        if (valueModell == null)
                        {
                            valueModell = doc.CreateElement("Modell-" + XmlConvert.EncodeLocalName(modellname));
                            node.AppendChild(valueModell);
                        }

                        foreach (DataRow row in teilmodelle.Rows)
                        {
                            // Builds one element per sub-model, for example "TeilmodellID-7".
                            string temp = "TeilmodellID-" + row[0];
                            XmlNode node1 = null;

                            foreach (XmlNode node2 in valueModell.ChildNodes)
                            {
                                if (node2.Name.Equals(temp))
                                {
                                    node1 = node2;
                                }
                            }
                            if (node1 == null)
                            {
                                node1 = doc.CreateElement(temp);
                                valueModell.AppendChild(node1);
                            }

                            if (node1.FirstChild == null || node1.FirstChild.Name != "goms")
                            {
                                node1.AppendChild(doc.CreateElement("goms"));
                            }

                            XmlNode node_fuer_array = node1.FirstChild;

                            foreach (DataRow row1 in results.Rows)
                            {
                                string frage = (string)row1["text"];
                                int frage_id = Convert.ToInt32(row1["ID"]);



                                // ToList takes a copy, so removing children does not disturb the
                                // loop. Entries with the same question text are dropped, so a new
                                // export replaces them instead of adding duplicates.
                                foreach (XmlNode node2 in node_fuer_array.ChildNodes.Cast<XmlNode>().ToList())
                                {
                                    if (node2.FirstChild != null && node2.FirstChild.InnerText.Equals(frage))
                                    {
                                        node_fuer_array.RemoveChild(node2);
                                    }
                                }



                                // Example: answers 2 and 4 give avg 3, STDDEV 1 and teilnehmer 2.
                                DataTable qualityData = dbfunctions.DBlesen("SELECT AVG(wahl) AS avg, STDDEV(wahl) AS standardabweichung, COUNT(wahl) AS teilnehmer FROM delphiuserantwort WHERE frageID='" + frage_id + "'");
                                // With no answers the old entry is still removed, but no new gom
                                // element is written.
                                if (Convert.ToInt32(qualityData.Rows[0]["teilnehmer"]) > 0)
                                {


                                    int num_of_members = Convert.ToInt32(qualityData.Rows[0]["teilnehmer"]);
                                    // Math.Round on decimal rounds a midpoint to even by default:
                                    // 2.345 becomes 2.34 and 2.355 becomes 2.36.
                                    decimal mittel = Math.Round(Convert.ToDecimal(qualityData.Rows[0]["avg"]), 2);
                                    decimal standardabweichung = Math.Round(Convert.ToDecimal(qualityData.Rows[0]["standardabweichung"]), 2);

                                    XmlNode node2 = doc.CreateElement("gom");
                                    node_fuer_array.AppendChild(node2);
                                    node2.AppendChild(doc.CreateElement("frage")).InnerText = frage;
                                    // Convert.ToString uses the current culture, so the decimal
                                    // separator in the file can be a comma.
                                    node2.AppendChild(doc.CreateElement("mittel")).InnerText = Convert.ToString(mittel);
                                    node2.AppendChild(doc.CreateElement("standardabweichung")).InnerText = Convert.ToString(standardabweichung);
                                    node2.AppendChild(doc.CreateElement("teilnehmer")).InnerText = Convert.ToString(num_of_members);
                                    node2.AppendChild(doc.CreateElement("datum")).InnerText = datum;
                                }
                            }
                        }
                        // The whole document is written once, after all sub-models and questions
                        // have been processed.
                        doc.Save(Application.StartupPath + "\\PlugIns\\teilmodellqualität.xml");
                        MessageBox.Show("Es wurden Ergebnisse bzgl der Qualität in eine XML-Datei für das Controlling exportiert.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dbfunctions.DBclose();
                    }
                }
            }
        }
    }
}
