/*
 * A dialog for adding a new element type to a model and linking it into that model's type tree.
 * The constructor reads the model's parent model and builds the tree shown in sprachetreeView from
 * it through Modellbaum. The user enters a name and may load an icon, which is scaled to 16x16.
 * Either add button then inserts a typ row holding the name, the model ID and the icon as PNG
 * bytes, reads back the highest typ ID, and writes a regel row linking that ID to a parent: 0 for
 * the root button, or the selected node's ID. On success the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace CommunityPlugin.Fenster
{
    public partial class NeuerElementtyp : Form
    {
        /// <summary>
        /// _startmodell keeps its default of false here, so every saved name gets the " (*)"
        /// suffix.
        /// </summary>
        public NeuerElementtyp(int modellID, bool freier_editor)
        {
            InitializeComponent();
            _modellID = modellID;
            DBfunctions conn = new DBfunctions();
            conn.DBconnect();
            // Rows[0] throws if no model row has this ID, so the caller must pass an existing
            // model.
            System.Data.DataTable rohdaten = conn.DBlesen("SELECT vaterID FROM modell WHERE ID = '" + modellID + "'");
            int modellvaterID = Convert.ToInt32(rohdaten.Rows[0][0]);
            // A vaterID of 0 means the model has no parent, so the tree is built from the model
            // itself. For example, model 7 with vaterID 5 shows the tree of model 5, while model 5
            // with vaterID 0 shows its own tree.
            if (modellvaterID == 0) modellvaterID = modellID;
            _beitragbaum = new Modellbaum(sprachetreeView, modellvaterID, freier_editor);
            // In free editor mode only the root button stays visible, so new types can only become
            // root elements.
            if (freier_editor) hinzubutton.Visible = false;
            conn.DBclose();

        }
        /// <summary>
        /// Same setup as the other constructor, but it also stores startmodell, which decides
        /// whether the " (*)" suffix is left off the saved name.
        /// </summary>
        public NeuerElementtyp(int modellID, bool freier_editor, bool startmodell)
        {
            InitializeComponent();
            _startmodell = startmodell;
            _modellID = modellID;
            DBfunctions conn = new DBfunctions();
            conn.DBconnect();
            System.Data.DataTable rohdaten = conn.DBlesen("SELECT vaterID FROM modell WHERE ID = '" + modellID + "'");
            int modellvaterID = Convert.ToInt32(rohdaten.Rows[0][0]);
            if (modellvaterID == 0) modellvaterID = modellID;
            _beitragbaum = new Modellbaum(sprachetreeView, modellvaterID, freier_editor);
            if (freier_editor) hinzubutton.Visible = false;
            conn.DBclose();

        }

        /// <summary>
        /// Forces exactly 16x16 whatever the aspect ratio, matching the picture box, so a 32x64
        /// image is squashed rather than cropped.
        /// </summary>
        private Bitmap skaliere_grafik(Bitmap image)
        {
            Bitmap _myBitmap = null;
            _myBitmap = new Bitmap(image, new System.Drawing.Size(16, 16));
            return _myBitmap;
        }

        /// <summary>
        /// Always encodes as PNG, whatever the source format, so the bild column holds PNG bytes.
        /// ToArray returns the whole buffer regardless of the stream position.
        /// </summary>
        private byte[] BildToByteArray(Image Bild)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Bild.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Flush();
            return ms.ToArray();
        }
        
        /// <summary>
        /// Bild auswählen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iconbutton_Click(object sender, EventArgs e)
        {
            // Each filter entry pairs a description with a pattern, so the user picks one image
            // type at a time.
            neuesElementopenFileDialog.Filter =
                "*.jpg|*.jpg|" +
                "*.jpeg|*.jpeg|" +
                "*.gif|*.gif|" +
                "*.png|*.png";
            // Clears the designer default "openFileDialog1" so the dialog opens without a preset
            // file name.
            neuesElementopenFileDialog.FileName = "";
            if (neuesElementopenFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.FileStream _dateiname = new System.IO.FileStream(neuesElementopenFileDialog.FileName, System.IO.FileMode.Open);
                    // Copying into a new Bitmap lets the file stream be closed next, since an
                    // image made by FromStream needs its stream to stay open.
                    System.Drawing.Bitmap _Bild = new Bitmap(Image.FromStream(_dateiname));

                    _dateiname.Close();

                    // If opening or decoding fails, the catch shows a message and the previously
                    // shown icon stays in place.
                    iconpictureBox.Image = skaliere_grafik(_Bild);
                    
                }
                catch
                {

                    MessageBox.Show("Die Bilddatei konnte nicht geöffnet werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }		

        
        }

        private void roothinzubutton_Click(object sender, EventArgs e)
        {
            if (elementnametextBox.Text.Length > 0)
            {
                // Parent ID 0 is what gets written to regel for a root element.
                int parentID = 0;
                DBfunctions conn = new DBfunctions();
                conn.DBconnect();

                //Alle Sprachelemente sollen einen Stern am Ende ihrer Bezeichnung führen, damit diese Elemente sichtbar sind.
                string name = elementnametextBox.Text + " (*)";
                // Start-model names are stored as typed. Otherwise "Aktor" is saved as "Aktor
                // (*)".
                if (_startmodell) name = elementnametextBox.Text;

                // Neuen Typ in der Tabelle "typ" anlegen.
                using (OdbcConnection oznoConnection = new OdbcConnection())
                {
                    oznoConnection.ConnectionString = globale_daten.GetConnectionString();
                    oznoConnection.Open();
                    OdbcTransaction oztTransaction = oznoConnection.BeginTransaction();
                    // ODBC binds ? placeholders by position, so parameters must be added in the
                    // order name, modellid, bild. The names given to AddWithValue play no part in
                    // binding.
                    OdbcCommand ocmdCommand = new OdbcCommand("INSERT INTO typ \n" +
                                                        "(name, modellid, bild) \n" +
                                                        "VALUES(?, ?, ?)", oznoConnection, oztTransaction);
                    ocmdCommand.Parameters.AddWithValue("name", name);
                    ocmdCommand.Parameters.AddWithValue("modellid", _modellID);
                    OdbcParameter odbParameter = new OdbcParameter();
                    odbParameter.OdbcType = System.Data.Odbc.OdbcType.Image;
                    // If no icon was chosen, the designer's default "leer" image is stored.
                    odbParameter.Value = BildToByteArray(iconpictureBox.Image);
                    ocmdCommand.Parameters.Add(odbParameter);
                    ocmdCommand.ExecuteNonQuery();

                    // Transaktion beenden und Verbindung schließen.
                    oztTransaction.Commit();
                    oznoConnection.Close();
                }

                // Neue TypID wird ermittelt.
                System.Data.DataTable rohtypidlesen = conn.DBlesen("SELECT ID FROM typ ORDER BY ID DESC LIMIT 1");
                int typID = 0;
                try
                {
                    // If the query returns no row, the exception is swallowed and typID stays 0.
                    typID = Convert.ToInt32(rohtypidlesen.Rows[0][0]);
                }
                catch
                {
                }

                // Nun wird eine Regel angelegt. Da die Kante unverändert dargestellt werden soll muss der Kantenbezeichner "keine Kante" sein.
                if (!conn.DBschreiben("INSERT INTO regel (kantenbild, parentID, childID, name) VALUES (NULL, '" + parentID + "', '" + typID + "', 'keine Kante')"))
                {
                    // The typ row already committed above stays in the database, and the dialog
                    // remains open so the user can retry.
                    MessageBox.Show("Die Regel konnte nicht angelegt werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    conn.DBclose();
                    // The dialog closes only after both the typ row and the rule were written.
                    this.Close();
                }
                conn.DBclose();
            }
            else
            {
                // The root case needs only a name; no tree selection is checked.
                string fehlertext = "Bitte geben Sie einen Namen an.";
                MessageBox.Show(fehlertext, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void hinzubutton_Click(object sender, EventArgs e)
        {

            // Both a name and a selected node are required, because the node supplies the parent
            // ID.
            if (elementnametextBox.Text.Length > 0 && sprachetreeView.SelectedNode != null)
            {
                // The selected node's Name is parsed as the parent typ ID; a non-numeric Name
                // throws a FormatException here.
                int parentID = Convert.ToInt32(sprachetreeView.SelectedNode.Name);
                DBfunctions conn = new DBfunctions();
                conn.DBconnect();

                //Alle Sprachelemente sollen einen Stern am Ende ihrer Bezeichnung führen, damit diese Elemente sichtbar sind.
                string name = elementnametextBox.Text + " (*)";
                if (_startmodell) name = elementnametextBox.Text;

                // Neuen Typ in der Tabelle "typ" anlegen.
                using (OdbcConnection oznoConnection = new OdbcConnection())
                {
                    oznoConnection.ConnectionString = globale_daten.GetConnectionString();
                    oznoConnection.Open();
                    OdbcTransaction oztTransaction = oznoConnection.BeginTransaction();
                    OdbcCommand ocmdCommand = new OdbcCommand("INSERT INTO typ \n" +
                                                        "(name, modellid, bild) \n" +
                                                        "VALUES(?, ?, ?)", oznoConnection, oztTransaction);
                    ocmdCommand.Parameters.AddWithValue("name", name);
                    ocmdCommand.Parameters.AddWithValue("modellid", _modellID);
                    OdbcParameter odbParameter = new OdbcParameter();
                    odbParameter.OdbcType = System.Data.Odbc.OdbcType.Image;
                    odbParameter.Value = BildToByteArray(iconpictureBox.Image);
                    ocmdCommand.Parameters.Add(odbParameter);
                    ocmdCommand.ExecuteNonQuery();

                    // Transaktion beenden und Verbindung schließen.
                    oztTransaction.Commit();
                    oznoConnection.Close();
                }

                // Neue TypID wird ermittelt.
                System.Data.DataTable rohtypidlesen = conn.DBlesen("SELECT ID FROM typ ORDER BY ID DESC LIMIT 1");
                int typID = 0;
                try
                {
                    typID = Convert.ToInt32(rohtypidlesen.Rows[0][0]);
                }
                catch
                {
                }

                // Nun wird eine Regel angelegt. Da die Kante unverändert dargestellt werden soll muss der Kantenbezeichner "keine Kante" sein.
                if (!conn.DBschreiben("INSERT INTO regel (kantenbild, parentID, childID, name) VALUES (NULL, '" + parentID + "', '" + typID + "', 'keine Kante')"))
                {
                    MessageBox.Show("Die Regel konnte nicht angelegt werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    conn.DBclose();
                    this.Close();
                }
                conn.DBclose();
            }
            else
            {
                // Collects one line per missing input, so if both the name and the selection are
                // missing the user sees both hints in one message box.
                string fehlertext = "";
                if (elementnametextBox.Text.Length == 0) fehlertext += "Bitte geben Sie einen Namen an.\n";
                if (sprachetreeView.SelectedNode == null) fehlertext += "Bitte wählen Sie einen Knoten aus.";
                MessageBox.Show(fehlertext, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

    }
}
