/*
 * Handles the events of the form that reviews one Delphi round and prepares the next. Activating a
 * question in the list loads its delphifrage row, shows a summary of the answers so far for its
 * typ, and stores its ID in fragenID. The three next-round radio buttons decide whether the
 * new-question box can be edited. "Frage speichern" either inserts a follow-up question under
 * temp_delphi_ID for round runde + 1, or appends fragenID to fragen_beendet_array. "Speichern"
 * then copies the beitrag rows, moves the questions to delphiID, marks the ended questions, sets
 * schliessen to 1 and closes the form, which skips the cancel prompt in FormClosing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CommunityPlugin.Fenster
{
    public partial class Delphizwischenrunde : Form
    {

        // allgemeine Funktionen
        // erkennung welches radiobutton checked wird
        // hier geschieht nichts, daten werden gesichert wenn der entsprechende Knopf fur frageabschließen gedrückt wird
        private void gleicheFrageradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three handlers only forwards to checke_radioButtons. In a radio group,
            // CheckedChanged fires for the button that loses the check and for the one that gains
            // it, so one click can run the check twice.
            this.checke_radioButtons();
        }

        private void FragebeendetradioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.checke_radioButtons();
        }

        private void neuerTypradioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.checke_radioButtons();
        }

        // Controlliert die Auswahl und passt die Oberfläche an
        // wird eine Frage als neue gewählt oder die bestehende beendet bleiben die entsprechenden
        // Oberflächenobjekte gesperrt
        private void checke_radioButtons()
        {
            // "gleiche Frage" and "Frage beendet" lock the new-question box, and only "gleiche
            // Frage" refills the form through fuelle_formular. Any other state, including no
            // button checked, unlocks the box.
            if (this.gleicheFrageradioButton.Checked || this.FragebeendetradioButton.Checked == true)
            {
                this.neuefragegroupBox.Enabled = false;
                if (this.gleicheFrageradioButton.Checked)
                {
                    this.fuelle_formular();
                }
            }
            else
            {
                this.neuefragegroupBox.Enabled = true;
            }
        }

        // Coltrolliert wenn auf die Frageliste geklickt wird, die Daten zu der Frage sollten dann in der Infobox auf der Oberfläche angezeigt werden
        private void FragenlistView_ItemActivate(object sender, EventArgs e)
        {
            // Index 1 in FragenimageList is the image keyed "frage_fertig.png". Items showing it
            // go to the reset branch below, and every other item loads its data.
            if (FragenlistView.FocusedItem.ImageIndex != 1)
            {
                this.weitergroupBox.Enabled = true;

                this.neuerTypradioButton.Enabled = true;
                DBfunctions dbfunctions = new DBfunctions();
                dbfunctions.DBconnect();
                // The item's Name is used as the delphifrage ID. Row 0 must exist, because its
                // text and ID are read directly.
                DataTable fragentable = dbfunctions.DBlesen("SELECT * FROM delphifrage WHERE ID='" + FragenlistView.FocusedItem.Name + "'");
                string shorttext = Convert.ToString(fragentable.Rows[0]["text"]);
                this.fragenID = Convert.ToInt32(fragentable.Rows[0]["ID"]);
                // zu Lange Fragen verschönern
                if (shorttext.Length > 49)
                {
                    this.radioToolTip.SetToolTip(this.Fragenlabel,shorttext);
                    shorttext = shorttext.Substring(0, 45) + "...";
                }
                this.Fragenlabel.Text = shorttext;

                // The typ column selects the summary. Each branch starts by clearing the box, so a
                // typ that matches none of these values leaves the previous text in place.
                if (Convert.ToString(fragentable.Rows[0]["typ"]) == "verbal")
                {
                    DataTable ergebnisse = dbfunctions.DBlesen("SELECT * FROM delphiuserantwort WHERE frageID='" + this.fragenID + "'");
                    this.ergebnisrichTextBox.Text = "";
                    foreach (DataRow row in ergebnisse.Rows)
                    {
                        this.ergebnisrichTextBox.Text += row["wahl"] + "\n";
                        this.ergebnisrichTextBox.Text += "--------------------------" + "\n\n";
                    }
                }
                if (Convert.ToString(fragentable.Rows[0]["typ"]) == "numerisch")
                {
                    this.ergebnisrichTextBox.Text = "";
                    DataTable temp_table = dbfunctions.DBlesen("SELECT AVG(wahl) AS avg, STDDEV(wahl) AS standardabweichung, COUNT(wahl) AS teilnehmer FROM delphiuserantwort WHERE frageID='" + this.fragenID + "'");
                    // The summary is written only when at least one answer exists. With no rows,
                    // AVG and STDDEV return NULL and Convert.ToDecimal would fail on the DBNull
                    // value.
                    if (Convert.ToInt32(temp_table.Rows[0]["teilnehmer"]) > 0)
                    {
                        foreach (DataRow row in temp_table.Rows)
                        {
                            this.ergebnisrichTextBox.Text += "Anzahl Teilnehmer: " + row["teilnehmer"] + "\n";
                            this.ergebnisrichTextBox.Text += "Arithmetisches Mittel: " + Math.Round(Convert.ToDecimal(row["avg"]), 2) + "\n";
                            this.ergebnisrichTextBox.Text += "Standardabweichung: " + Math.Round(Convert.ToDecimal(row["standardabweichung"]), 2) + "\n";
                        }
                    }
                }

                if (Convert.ToString(fragentable.Rows[0]["typ"]) == "skala" || Convert.ToString(fragentable.Rows[0]["typ"]) == "gom")
                {
                    // The typ field is set only here, for skala and gom questions.
                    // fragespeichernbutton_Click writes it as the type of a new scale question. A
                    // gom question also disables "neuer Typ", so its follow-up keeps the scale
                    // form.
                    typ = "skala";
                    if (Convert.ToString(fragentable.Rows[0]["typ"]) == "gom")
                    {
                        typ = "gom";
                        this.neuerTypradioButton.Enabled = false;
                    }
                    this.ergebnisrichTextBox.Text = "";
                    DataTable temp_table = dbfunctions.DBlesen("SELECT AVG(wahl) AS avg, STDDEV(wahl) AS standardabweichung, COUNT(wahl) AS teilnehmer FROM delphiuserantwort WHERE frageID='" + this.fragenID + "'");
                    if (Convert.ToInt32(temp_table.Rows[0]["teilnehmer"]) > 0)
                    {
                        foreach (DataRow row in temp_table.Rows)
                        {
                            this.ergebnisrichTextBox.Text += "Anzahl Teilnehmer: " + row["teilnehmer"] + "\n";
                            this.ergebnisrichTextBox.Text += "Arithmetisches Mittel: " + Math.Round(Convert.ToDecimal(row["avg"]), 2) + "\n";
                            this.ergebnisrichTextBox.Text += "Standardabweichung: " + Math.Round(Convert.ToDecimal(row["standardabweichung"]), 2) + "\n";
                        }
                    }
                }
                if (Convert.ToString(fragentable.Rows[0]["typ"]) == "kategorie")
                {
                    this.ergebnisrichTextBox.Text = "";
                    DataTable temp_table;
                    // The total number of answers is the denominator for every category. For
                    // example, 10 answers with 3 choosing one category give 3 / 10 * 100 = 30 %.
                    temp_table = dbfunctions.DBlesen("SELECT COUNT(ID) FROM delphiuserantwort WHERE delphiuserantwort.frageID='" + this.fragenID + "'");
                    int num_of_member = Convert.ToInt32(temp_table.Rows[0][0]);

                    // Answers are grouped by wahl, which holds a delphiantwort ID, and are sorted
                    // by count in descending order. Each ID is then looked up to print its
                    // category text.
                    DataTable answers = dbfunctions.DBlesen("SELECT COUNT(ID) AS anzahl, wahl as AntwortID FROM delphiuserantwort WHERE frageID='" + this.fragenID + "' GROUP BY wahl ORDER BY anzahl DESC");
                    foreach (DataRow row in answers.Rows)
                    {
                        DataTable temptable2 = dbfunctions.DBlesen("SELECT text FROM delphiantwort WHERE ID='" + row["antwortID"] + "'");
                        double prozent = (Convert.ToDouble(row["anzahl"]) / Convert.ToDouble(num_of_member)) * 100;
                        this.ergebnisrichTextBox.Text += temptable2.Rows[0][0] + ": " + row["anzahl"] + " (" + Math.Round((decimal)prozent, 2) + " %)\n";
                    }
                }
                // The form is refilled for every question type once the summary is built. The
                // connection is closed only in this branch.
                this.fuelle_formular();
                dbfunctions.DBclose();
            }
            // ist eine Frage ausgewählt deren Typ abgeschlossen ist wird die Oberfläche zurückgesetzt.
            else
            {
                // For a finished question, the label, the result text, the save button and both
                // groups are reset or disabled.
                this.Fragenlabel.Text = "Bitte wählen Sie eine andere Frage aus.";
                this.ergebnisrichTextBox.Text = "";
                this.fragespeichernbutton.Enabled = false;
                this.weitergroupBox.Enabled = false;
                this.neuefragegroupBox.Enabled = false;
            }
        }

        // erkennt wenn der Schließen-Knopf gedrügt wird, reagiert darauf durch aufruf der Funktion --aufraeumen
        private void abbrechenbutton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so Abbrechen leads to the confirmation dialog there.
            this.Close();
        }

        // fängt ab wenn das Delphi Panel geschlossen wird, bietet Möglichkeit Dialog über den Schließvorgang,
        // erkennt wenn über den fertigbutton das Schließen verbunden mit dem speichern der Daten erzwungen wird
        private void Delphizwischenrunde_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            // schliessen is set to 1 only in fertigbutton_Click before it calls Close. Every other
            // close, whether from Abbrechen or the window frame, asks first: Yes runs aufraeumen
            // and lets the form close, and No cancels the close.
            if (this.schliessen != 1)
            {
                
                if (System.Windows.Forms.MessageBox.Show("Wenn Sie abbrechen gehen alle vorgenommenen Änderungen verloren." +
                    "\nWirklich abbrechen?", "Achtung", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                    == DialogResult.Yes)
                {
                    this.aufraeumen();
                }
                else
                {
                    e.Cancel = true;
                }

            }
        }

        // signalisiert alle Aktivitäten abzuschließen. änderungen werden Beim Aufruf von diesem Controll von der Datenbank angenommen, 
        // schliesst dann auch automatisch die Delphi
        private void fertigbutton_Click(object sender, EventArgs e)
        {
            DBfunctions dbfunctions = new DBfunctions();
            dbfunctions.DBconnect();
            // Each question stored under the temporary delphi gets a copy of its parent's beitrag
            // entry. The copy keeps beitragID, autor, threadID and datumzeit, and points verweisID
            // at the new question.
            DataTable temp_table_frage = dbfunctions.DBlesen("SELECT * FROM delphifrage WHERE delphiID='" + this.temp_delphi_ID + "'");
            foreach (DataRow row in temp_table_frage.Rows)
            {
                // Each question's ueberfrage must name an existing delphifrage row, and that row
                // must have a beitrag of typ delphifrage, because Rows[0] is read from both
                // results.
                DataTable ueberfragentable = dbfunctions.DBlesen("SELECT * FROM delphifrage WHERE ID='" + Convert.ToString(row["ueberfrage"]) + "'");
                DataTable temp_table_beitrag = dbfunctions.DBlesen("SELECT * FROM beitrag WHERE typ='delphifrage'" +
                " AND verweisID='" + ueberfragentable.Rows[0]["ID"] + "'");
                // datumzeit is formatted as yyyy-MM-dd HH:mm:ss for the insert string.
                dbfunctions.DBschreiben("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES"+
                "('" + temp_table_beitrag.Rows[0]["beitragID"] + "','" + functions.addslashes(Convert.ToString(temp_table_beitrag.Rows[0]["autor"])) + "','" + temp_table_beitrag.Rows[0]["threadID"] + "'"+
                ",'delphifrage','" + row["ID"] + "','" + String.Format("{0:yyyy-MM-dd HH:mm:ss}", temp_table_beitrag.Rows[0]["datumzeit"]) + "')");
                
            }

            // Delphi ID bei den Fragen ändern
            dbfunctions.DBschreiben("UPDATE delphifrage SET delphiID='" + this.delphiID + "' WHERE delphiID='" + this.temp_delphi_ID + "'");
            // temporäre Delphi löschen
            dbfunctions.DBschreiben("DELETE FROM delphi WHERE ID='" + this.temp_delphi_ID + "'");
            

            // beendete Fragen eintragen
            int i;
            // The loop starts at index 1, so element 0 of fragen_beendet_array is never marked.
            // frage_zu_array always appends after the existing elements.
            for (i = 1; i < fragen_beendet_array.Length; i++)
            {
                dbfunctions.DBschreiben("UPDATE delphifrage SET status='0' WHERE ID = '" + fragen_beendet_array[i] + "'");
            }

            dbfunctions.DBclose();

            // The GOM XML is generated after the connection is closed. schliessen must be set
            // before Close so that the closing handler lets the form close without the dialog.
            this.erzeuge_gom_xml();

            this.schliessen = 1;
            this.Close();
        }


        // Funktionen für die Spezifizierung der Fragen

        // löscht die ausgewählte Antwortkategorie aus der Liste
        private void loescheAntwortkategorieButton_Click(object sender, EventArgs e)
        {
            try
            {
                // When nothing is selected, SelectedIndex is -1 and RemoveAt throws, which the
                // empty catch absorbs. Afterwards the last remaining item is selected, or -1 is
                // set when the list is empty.
                AntwortlistBox.Items.RemoveAt(this.AntwortlistBox.SelectedIndex);
                AntwortlistBox.SelectedIndex = AntwortlistBox.Items.Count - 1;
            }
            catch
            {

            }

        }

        private void Antworthinzubutton_Click(object sender, EventArgs e)
        {
            // Empty input is ignored, and duplicates are allowed. The new item is selected, and
            // the text box is cleared and refocused for the next category.
            if (antworttextBox.Text != "")
            {
                AntwortlistBox.Items.Add(antworttextBox.Text);
                antworttextBox.Text = "";
                antworttextBox.Focus();
                AntwortlistBox.SelectedIndex = AntwortlistBox.Items.Count - 1;

            }
        }

        // trägt eine als beendet markierte Frage in die interne Variable "fragen_beendet_array" ein

        private void frage_zu_array( int neuefrageID )
        {
            // The array grows by one on each call and the ID goes into the new last slot, so a
            // length of 1 becomes 2 with the ID at index 1. Saving the same question as ended
            // twice stores it twice.
            Array.Resize(ref this.fragen_beendet_array, this.fragen_beendet_array.Length + 1);
            fragen_beendet_array[(this.fragen_beendet_array.Length) - 1] = neuefrageID;
        }

        // überprüft ob Frage bereits bearbeitet wurden und speichert diese

        // speichert die Frage in Datenbanktabelle delphifrage mit aktuellem typ, Text(text), 
        private void fragespeichernbutton_Click(object sender, EventArgs e)
        {
            DBfunctions dbfunctions = new DBfunctions();
            dbfunctions.DBconnect();
            // The flag starts at 1 and drops to 0 whenever a validation message is shown. The
            // interface is reset and the question list refilled only while it is still 1, which
            // leaves the inputs open for correction after an error.
            int error_vor_speicherung = 1;
            // A follow-up question is created only for "gleiche Frage" or "neuer Typ". Each new
            // row has status 1, ueberfrage set to the current fragenID, delphiID set to
            // temp_delphi_ID and round runde + 1.
            if (this.gleicheFrageradioButton.Checked || this.neuerTypradioButton.Checked)
            {
                if (this.verbalradioButton.Checked == true)
                {
                    dbfunctions.DBschreiben("INSERT INTO delphifrage (status, typ, text, ueberfrage, delphiID, runde) VALUES ('1', 'verbal', '"
                        + functions.addslashes(this.FragetextBox.Text) + "', '" + this.fragenID + "', '" + this.temp_delphi_ID + "', '" + (this.runde + 1) + "')");
                }
                if (this.numerischradioButton.Checked == true)
                {
                    // Both bounds must be numbers, or both must be empty. Empty bounds are stored
                    // as 0 and 0. Values of 5 and 10 pass, 5 with an empty field fails the first
                    // check, and 10 with 5 fails the second because von must not exceed bis.
                    if (IsNumeric(this.numintvontextBox.Text) && IsNumeric(this.numintbistextBox.Text)
                        || String.IsNullOrEmpty(this.numintvontextBox.Text) && String.IsNullOrEmpty(this.numintbistextBox.Text))
                    {
                        if (String.IsNullOrEmpty(this.numintvontextBox.Text) && String.IsNullOrEmpty(this.numintbistextBox.Text)
                        || Convert.ToDecimal(this.numintvontextBox.Text) <= Convert.ToDecimal(this.numintbistextBox.Text))
                        {
                            if (String.IsNullOrEmpty(this.numintvontextBox.Text) && String.IsNullOrEmpty(this.numintbistextBox.Text))
                            {
                                dbfunctions.DBschreiben("INSERT INTO delphinumerisch (von, bis) VALUES ('0', '0')");
                            }
                            else
                            {
                                dbfunctions.DBschreiben("INSERT INTO delphinumerisch (von, bis) VALUES ('" + this.numintvontextBox.Text +
                                "', '" + this.numintbistextBox.Text + "')");
                            }
                            // LAST_INSERT_ID returns the key of the delphinumerisch row just
                            // inserted on this connection. That key becomes the question's
                            // verweis.
                            DataTable temp_table = dbfunctions.DBlesen("SELECT LAST_INSERT_ID()");
                            int verweis = Convert.ToInt32(temp_table.Rows[0][0]);
                            dbfunctions.DBschreiben("INSERT INTO delphifrage (status, typ, text, verweis, delphiID, ueberfrage, runde) VALUES ('1', 'numerisch', '"
                                + functions.addslashes(this.FragetextBox.Text) + "', '" + verweis + "', '" + this.temp_delphi_ID + "', '"
                                + this.fragenID + "', '" + (this.runde + 1) + "')");
                        }
                        else
                        {
                            MessageBox.Show("Bitte geben Sie 2 unterschiedliche Werte an.\nDer zweite Wert muss hierbei größer sein als der erste.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            error_vor_speicherung = 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bitte geben Sie entweder beide Grenzen als Zahlen an oder lassen Sie beide Felder leer.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        error_vor_speicherung = 0;
                    }
                }
                if (this.skalaradioButton.Checked == true)
                {
                    // The scale bounds come from the two NumericUpDown controls, whose designer
                    // limits keep the start between 0 and 1 and the end between 1 and 10. The typ
                    // stored is whatever the last activated question left in the typ field.
                    dbfunctions.DBschreiben("INSERT INTO delphiskala (von, bis, vontext, bistext) VALUES ('" + this.skalastartnumericUpDown.Value +
                    "', '" + this.skalaendenumericUpDown.Value + "', '" + functions.addslashes(this.skalastartverbaltextBox.Text)
                    + "', '" + functions.addslashes(this.skalaendeverbaltextBox.Text) + "')");
                    DataTable temp_table = dbfunctions.DBlesen("SELECT LAST_INSERT_ID()");
                    int verweis = Convert.ToInt32(temp_table.Rows[0][0]);
                    dbfunctions.DBschreiben("INSERT INTO delphifrage (status, typ, text, verweis, delphiID, ueberfrage, runde) VALUES ('1', '" + this.typ + "', '"
                        + functions.addslashes(this.FragetextBox.Text) + "', '" + verweis + "', '" + this.temp_delphi_ID + "', '"
                        + this.fragenID + "', '" + (this.runde + 1) + "')");
                }
                if (this.kategorieradioButton.Checked == true)
                {
                    // At least two categories are required. The question row is inserted first so
                    // that its new ID can serve as frageID for each delphiantwort row, written in
                    // list order.
                    if (AntwortlistBox.Items.Count > 1)
                    {
                        dbfunctions.DBschreiben("INSERT INTO delphifrage (status, typ, text, delphiID, ueberfrage, runde) VALUES ('1', 'kategorie', '"
                            + functions.addslashes(this.FragetextBox.Text) + "', '" + this.temp_delphi_ID + "', '" + this.fragenID + "', '" + (this.runde + 1) + "')");
                        DataTable temp_table = dbfunctions.DBlesen("SELECT LAST_INSERT_ID()");
                        int frageID = Convert.ToInt32(temp_table.Rows[0][0]);
                        for (int i = 0; i < AntwortlistBox.Items.Count; i++)
                        {
                            dbfunctions.DBschreiben("INSERT INTO delphiantwort (text, frageID) VALUES ('" + functions.addslashes(Convert.ToString(AntwortlistBox.Items[i])) + "', '" + frageID + "')");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bitte mindestens 2 Antowrtkategorien angeben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        error_vor_speicherung = 0;
                    }
                }

            }
            // hat der Benutzer sich für eine beendetete Frage entschieden
            if (this.FragebeendetradioButton.Checked == true)
            {
                // An ended question is only remembered in memory here. It is written as status 0
                // when fertigbutton_Click runs.
                this.frage_zu_array( this.fragenID );
            }
            if (error_vor_speicherung == 1)
            {
                this.fragespeichernbutton.Enabled = false;
                this.neuefragegroupBox.Enabled = false;
                this.weitergroupBox.Enabled = false;
                this.fuelle_frageliste();
            }
            dbfunctions.DBclose();
        }


        // processing arguments

        // open argument panel
        private void argumente_button_Click(object sender, EventArgs e)
        {
            // While fragenID is still 0 nothing opens. FragenlistView_ItemActivate sets it, and
            // the Argumente window then opens without blocking this form.
            if (this.fragenID != 0)
            {
                Argumente newWindow = new Argumente(this.fragenID);
                newWindow.Show();
            }
        }
    }
}
