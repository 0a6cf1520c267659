using System;
using System.Data;
using System.Windows.Forms;

namespace CommunityPlugin.Fenster
{
    /// <summary>
    /// Hauptfenster der Community: listet die Diskussionen (thread) mit ihren Beiträgen (Fragen,
    /// Abstimmungen, Delphis) und öffnet von dort die Dialoge des Plugins.
    /// </summary>
    public class Communityfenster : Form
    {
        private TreeView threadtreeView;
        private RichTextBox detailrichTextBox;
        private Label communitylabel;
        private Button fragebutton;
        private Button abstimmungbutton;
        private Button delphibutton;
        private Button argumentebutton;
        private Button modellbutton;
        private Button elementtypbutton;
        private Button aktualisierenbutton;
        private Button communitybutton;

        // Tag eines Knotens: Thread (typ "thread", beitragID 0) oder Beitrag
        private class Eintrag
        {
            /// <summary>
            /// verweisID points into the table named by typ, for example frage or abstimmungfrage.
            /// </summary>
            public string typ;
            public int beitragID;
            public int verweisID;
            public int threadID;
        }

        private GlobalData globale_daten = GlobalData.Instance();
        private Functions functions = new Functions();

        /// <summary>
        /// Buttons stack down the right edge, 29 pixels apart from y = 12, so index 3 lands at 99.
        /// Index 6 is unused, which leaves a gap before the refresh button. TabIndex starts at 2,
        /// after the tree and the text box.
        /// </summary>
        private Button neuerButton(string name, string text, int index, EventHandler klick)
        {
            Button knopf = new Button();
            knopf.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            knopf.Location = new System.Drawing.Point(465, 12 + index * 29);
            knopf.Name = name;
            knopf.Size = new System.Drawing.Size(140, 23);
            knopf.TabIndex = 2 + index;
            knopf.Text = text;
            knopf.Click += klick;
            this.Controls.Add(knopf);
            return knopf;
        }

        private void InitializeComponent()
        {
            this.threadtreeView = new TreeView();
            this.detailrichTextBox = new RichTextBox();
            this.communitylabel = new Label();
            this.SuspendLayout();
            // 
            // threadtreeView
            // 
            this.threadtreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.threadtreeView.HideSelection = false;
            this.threadtreeView.Location = new System.Drawing.Point(12, 12);
            this.threadtreeView.Name = "threadtreeView";
            this.threadtreeView.Size = new System.Drawing.Size(440, 330);
            this.threadtreeView.TabIndex = 0;
            this.threadtreeView.AfterSelect += new TreeViewEventHandler(this.threadtreeView_AfterSelect);
            // 
            // detailrichTextBox
            // 
            this.detailrichTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.detailrichTextBox.Location = new System.Drawing.Point(12, 348);
            this.detailrichTextBox.Name = "detailrichTextBox";
            this.detailrichTextBox.ReadOnly = true;
            this.detailrichTextBox.Size = new System.Drawing.Size(440, 110);
            this.detailrichTextBox.TabIndex = 1;
            this.detailrichTextBox.Text = "";
            // 
            // communitylabel
            // 
            this.communitylabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.communitylabel.AutoSize = true;
            this.communitylabel.Location = new System.Drawing.Point(12, 466);
            this.communitylabel.Name = "communitylabel";
            // 
            // Knöpfe
            // 
            this.fragebutton = neuerButton("fragebutton", "Frage hinzufügen", 0, new EventHandler(this.fragebutton_Click));
            this.abstimmungbutton = neuerButton("abstimmungbutton", "Abstimmung starten", 1, new EventHandler(this.abstimmungbutton_Click));
            this.delphibutton = neuerButton("delphibutton", "Delphi-Zwischenrunde", 2, new EventHandler(this.delphibutton_Click));
            this.argumentebutton = neuerButton("argumentebutton", "Argumente anzeigen", 3, new EventHandler(this.argumentebutton_Click));
            this.modellbutton = neuerButton("modellbutton", "Modell anzeigen", 4, new EventHandler(this.modellbutton_Click));
            this.elementtypbutton = neuerButton("elementtypbutton", "Neuer Elementtyp", 5, new EventHandler(this.elementtypbutton_Click));
            this.aktualisierenbutton = neuerButton("aktualisierenbutton", "Aktualisieren", 7, new EventHandler(this.aktualisierenbutton_Click));
            this.communitybutton = neuerButton("communitybutton", "Community wechseln", 8, new EventHandler(this.communitybutton_Click));
            // 
            // Communityfenster
            // 
            this.ClientSize = new System.Drawing.Size(617, 490);
            this.Controls.Add(this.threadtreeView);
            this.Controls.Add(this.detailrichTextBox);
            this.Controls.Add(this.communitylabel);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "Communityfenster";
            this.ShowIcon = false;
            this.Text = "Community";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Communityfenster()
        {
            InitializeComponent();
            lade_threads();
        }

        // Threads und ihre Beiträge (Antworten hängen über beitrag.beitragID am übergeordneten Beitrag)
        private void lade_threads()
        {
            threadtreeView.Nodes.Clear();
            detailrichTextBox.Text = "";
            // A user ID of 0 counts as not logged in, which also disables the writing buttons in
            // setze_knoepfe.
            bool angemeldet = globale_daten.get_User() != 0;
            communitylabel.Text = "Community: " + globale_daten.get_Community() + (angemeldet ? "" : " (nicht angemeldet)");

            DBfunctions database = new DBfunctions();
            // One connection serves all thread and post queries and is closed after the loop.
            DataTable threads = database.DBlesen("SELECT ID, headline, modell FROM thread ORDER BY ID");
            foreach (DataRow thread in threads.Rows)
            {
                Eintrag threadeintrag = new Eintrag();
                threadeintrag.typ = "thread";
                threadeintrag.threadID = Convert.ToInt32(thread["ID"]);
                TreeNode threadknoten = threadtreeView.Nodes.Add(thread["headline"] + " [" + thread["modell"] + "]");
                threadknoten.Tag = threadeintrag;

                // All posts of a thread are read in one query. The nesting is then built in memory
                // with DataTable.Select instead of one query per level.
                DataTable beitraege = database.DBlesen("SELECT ID, beitragID, typ, verweisID FROM beitrag WHERE threadID = ? ORDER BY ID", threadeintrag.threadID);
                lade_beitraege(database, beitraege, 0, threadknoten, threadeintrag.threadID);
            }
            database.DBclose();
            threadtreeView.ExpandAll();
            setze_knoepfe();
        }

        private void lade_beitraege(DBfunctions database, DataTable beitraege, int ueberbeitrag, TreeNode knoten, int threadID)
        {
            // Top-level posts have beitragID 0, which is why the first call passes 0. Posts whose
            // parent is not in this thread's result never appear. The parent links must form a
            // tree, or the recursion never ends.
            foreach (DataRow beitrag in beitraege.Select("beitragID = " + ueberbeitrag, "ID"))
            {
                Eintrag eintrag = new Eintrag();
                eintrag.typ = Convert.ToString(beitrag["typ"]);
                eintrag.beitragID = Convert.ToInt32(beitrag["ID"]);
                eintrag.verweisID = Convert.ToInt32(beitrag["verweisID"]);
                eintrag.threadID = threadID;
                TreeNode beitragknoten = knoten.Nodes.Add(beitragtext(database, eintrag));
                beitragknoten.Tag = eintrag;
                lade_beitraege(database, beitraege, eintrag.beitragID, beitragknoten, threadID);
            }
        }

        private string beitragtext(DBfunctions database, Eintrag eintrag)
        {
            DataTable daten;
            switch (eintrag.typ)
            {
                case "frage":
                    daten = database.DBlesen("SELECT text FROM frage WHERE ID = ?", eintrag.verweisID);
                    // A missing referenced row yields the label without text rather than an error.
                    return "Frage: " + (daten.Rows.Count > 0 ? daten.Rows[0]["text"] : "");
                case "abstimmung":
                    daten = database.DBlesen("SELECT endzeit FROM abstimmung WHERE ID = ?", eintrag.verweisID);
                    return "Abstimmung" + (daten.Rows.Count > 0 ? " (bis " + daten.Rows[0]["endzeit"] + ")" : "");
                case "abstimmungfrage":
                    daten = database.DBlesen("SELECT text FROM abstimmungfrage WHERE ID = ?", eintrag.verweisID);
                    return "Abstimmungsfrage: " + (daten.Rows.Count > 0 ? daten.Rows[0]["text"] : "");
                case "delphi":
                    return "Delphi";
                case "delphifrage":
                    daten = database.DBlesen("SELECT text, runde FROM delphifrage WHERE ID = ?", eintrag.verweisID);
                    return daten.Rows.Count > 0 ? "Delphifrage (Runde " + daten.Rows[0]["runde"] + "): " + daten.Rows[0]["text"] : "Delphifrage";
                default:
                    // Unknown types are shown by their type name.
                    return eintrag.typ;
            }
        }

        private Eintrag auswahl()
        {
            return threadtreeView.SelectedNode == null ? null : threadtreeView.SelectedNode.Tag as Eintrag;
        }

        // Modell der Diskussion: das der ausgewählten Frage, sonst das der ersten Frage des Threads
        private int modell_der_auswahl()
        {
            Eintrag eintrag = auswahl();
            if (eintrag == null) return 0;
            DBfunctions database = new DBfunctions();
            DataTable daten;
            if (eintrag.typ == "frage")
                daten = database.DBlesen("SELECT modellID FROM frage WHERE ID = ?", eintrag.verweisID);
            else
                daten = database.DBlesen("SELECT frage.modellID FROM frage, beitrag WHERE beitrag.threadID = ? AND beitrag.typ = 'frage' AND beitrag.verweisID = frage.ID ORDER BY beitrag.ID", eintrag.threadID);
            database.DBclose();
            // 0 is returned when no question is found, and both callers then open nothing.
            return daten.Rows.Count > 0 ? Convert.ToInt32(daten.Rows[0][0]) : 0;
        }

        private int delphi_der_auswahl()
        {
            Eintrag eintrag = auswahl();
            if (eintrag == null) return 0;
            // For a "delphi" post verweisID is the delphi ID itself. For a "delphifrage" post it
            // points to the question, and the delphi ID is looked up.
            if (eintrag.typ == "delphi") return eintrag.verweisID;
            if (eintrag.typ != "delphifrage") return 0;
            DBfunctions database = new DBfunctions();
            DataTable daten = database.DBlesen("SELECT delphiID FROM delphifrage WHERE ID = ?", eintrag.verweisID);
            database.DBclose();
            return daten.Rows.Count > 0 ? Convert.ToInt32(daten.Rows[0][0]) : 0;
        }

        private void setze_knoepfe()
        {
            Eintrag eintrag = auswahl();
            bool angemeldet = globale_daten.get_User() != 0;
            // Writing actions need a login and a selection, while showing arguments or the model
            // needs only a selection.
            fragebutton.Enabled = angemeldet && eintrag != null;
            abstimmungbutton.Enabled = angemeldet && eintrag != null;
            delphibutton.Enabled = angemeldet && eintrag != null && (eintrag.typ == "delphi" || eintrag.typ == "delphifrage");
            argumentebutton.Enabled = eintrag != null && eintrag.typ == "delphifrage";
            modellbutton.Enabled = eintrag != null;
            elementtypbutton.Enabled = angemeldet && eintrag != null;
        }

        private void threadtreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            setze_knoepfe();
            Eintrag eintrag = auswahl();
            detailrichTextBox.Text = "";
            // Thread nodes have no row in beitrag, so details are shown only for posts.
            if (eintrag == null || eintrag.typ == "thread") return;
            DBfunctions database = new DBfunctions();
            DataTable beitrag = database.DBlesen("SELECT autor, datumzeit FROM beitrag WHERE ID = ?", eintrag.beitragID);
            if (beitrag.Rows.Count > 0)
                detailrichTextBox.Text = "Von " + functions.get_User_komplett(Convert.ToInt32(beitrag.Rows[0]["autor"])) + ", " + beitrag.Rows[0]["datumzeit"] + "\n\n";
            if (eintrag.typ == "frage")
            {
                DataTable frage = database.DBlesen("SELECT text, erlaeuterung FROM frage WHERE ID = ?", eintrag.verweisID);
                if (frage.Rows.Count > 0) detailrichTextBox.Text += frage.Rows[0]["text"] + "\n\n" + frage.Rows[0]["erlaeuterung"];
            }
            if (eintrag.typ == "abstimmungfrage")
            {
                foreach (DataRow antwort in database.DBlesen("SELECT text FROM abstimmungantwort WHERE frageID = ? ORDER BY ID", eintrag.verweisID).Rows)
                    detailrichTextBox.Text += "- " + antwort["text"] + "\n";
            }
            database.DBclose();
        }

        private void fragebutton_Click(object sender, EventArgs e)
        {
            // This relies on setze_knoepfe keeping the button disabled while no node is selected,
            // since auswahl() must not be null here.
            new Modelleinfuegen(auswahl().threadID).ShowDialog();
            // The tree is rebuilt after the modal dialog closes, which also clears the selection
            // and the detail text.
            lade_threads();
        }

        private void abstimmungbutton_Click(object sender, EventArgs e)
        {
            // With a thread node selected, beitragID is 0.
            new Abstimmungstart(auswahl().threadID, auswahl().beitragID).ShowDialog();
            lade_threads();
        }

        private void delphibutton_Click(object sender, EventArgs e)
        {
            new Delphizwischenrunde(delphi_der_auswahl()).ShowDialog();
            lade_threads();
        }

        private void argumentebutton_Click(object sender, EventArgs e)
        {
            // This window is opened non-modally, so no reload follows.
            new Argumente(auswahl().verweisID).Show();
        }

        private void modellbutton_Click(object sender, EventArgs e)
        {
            int modellID = modell_der_auswahl();
            if (modellID != 0) new Modellview(modellID).Show();
        }

        private void elementtypbutton_Click(object sender, EventArgs e)
        {
            int modellID = modell_der_auswahl();
            if (modellID == 0) return;
            DBfunctions database = new DBfunctions();
            DataTable thread = database.DBlesen("SELECT editor FROM thread WHERE ID = ?", auswahl().threadID);
            database.DBclose();
            // Only the exact value "frei" unlocks the free editor, and a missing thread row counts
            // as not free.
            bool freier_editor = thread.Rows.Count > 0 && Convert.ToString(thread.Rows[0]["editor"]) == "frei";
            new NeuerElementtyp(modellID, freier_editor).ShowDialog();
        }

        private void aktualisierenbutton_Click(object sender, EventArgs e)
        {
            lade_threads();
        }

        private void communitybutton_Click(object sender, EventArgs e)
        {
            new DB_Server().ShowDialog();
            lade_threads();
        }
    }
}
