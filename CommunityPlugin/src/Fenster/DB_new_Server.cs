using System;
using System.Data.Odbc;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CommunityPlugin.Fenster
{
    /// <summary>
    /// "Neue Community": legt auf einem Datenbankserver eine neue Communitydatenbank an, mit den
    /// Tabellen aus sql/schema.sql (im Plugin eingebettet). Dazu braucht der Benutzer das Recht,
    /// Datenbanken anzulegen.
    /// </summary>
    public class DB_new_Server : Form
    {
        private TextBox hosttextBox;
        private TextBox porttextBox;
        private TextBox usertextBox;
        private TextBox passtextBox;
        private TextBox datenbanktextBox;
        private Button anlegenbutton;
        private Button abbrechenbutton;

        private void InitializeComponent()
        {
            this.hosttextBox = new TextBox();
            this.porttextBox = new TextBox();
            this.usertextBox = new TextBox();
            this.passtextBox = new TextBox();
            this.datenbanktextBox = new TextBox();
            this.anlegenbutton = new Button();
            this.abbrechenbutton = new Button();
            this.SuspendLayout();
            string[] beschriftungen = { "Host:", "Port:", "Benutzer:", "Passwort:", "Name der Community:" };
            TextBox[] felder = { hosttextBox, porttextBox, usertextBox, passtextBox, datenbanktextBox };
            string[] namen = { "hosttextBox", "porttextBox", "usertextBox", "passtextBox", "datenbanktextBox" };
            for (int i = 0; i < felder.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(12, 15 + i * 28);
                label.Text = beschriftungen[i];
                felder[i].Location = new System.Drawing.Point(135, 12 + i * 28);
                felder[i].Name = namen[i];
                felder[i].Size = new System.Drawing.Size(180, 20);
                felder[i].TabIndex = i;
                this.Controls.Add(label);
                this.Controls.Add(felder[i]);
            }
            this.porttextBox.Text = "3306";
            this.passtextBox.UseSystemPasswordChar = true;
            // 
            // anlegenbutton
            // 
            this.anlegenbutton.Location = new System.Drawing.Point(135, 155);
            this.anlegenbutton.Name = "anlegenbutton";
            this.anlegenbutton.Size = new System.Drawing.Size(87, 23);
            this.anlegenbutton.TabIndex = 5;
            this.anlegenbutton.Text = "Anlegen";
            this.anlegenbutton.Click += new EventHandler(this.anlegenbutton_Click);
            // 
            // abbrechenbutton
            // 
            this.abbrechenbutton.DialogResult = DialogResult.Cancel;
            this.abbrechenbutton.Location = new System.Drawing.Point(228, 155);
            this.abbrechenbutton.Name = "abbrechenbutton";
            this.abbrechenbutton.Size = new System.Drawing.Size(87, 23);
            this.abbrechenbutton.TabIndex = 6;
            this.abbrechenbutton.Text = "Abbrechen";
            // 
            // DB_new_Server
            // 
            this.AcceptButton = this.anlegenbutton;
            this.CancelButton = this.abbrechenbutton;
            this.ClientSize = new System.Drawing.Size(327, 190);
            this.Controls.Add(this.anlegenbutton);
            this.Controls.Add(this.abbrechenbutton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DB_new_Server";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Neue Community";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DB_new_Server()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The + in the pattern also rejects an empty name. No backtick can pass, so the quoted
        /// identifier below cannot be closed early.
        /// </summary>
        private void anlegenbutton_Click(object sender, EventArgs e)
        {
            // Der Name wird als Bezeichner in CREATE DATABASE eingesetzt und kann kein Parameter sein.
            if (!Regex.IsMatch(datenbanktextBox.Text, "^[A-Za-z0-9_]+$"))
            {
                MessageBox.Show("Der Name der Community darf nur Buchstaben, Ziffern und _ enthalten.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // A fresh GlobalData, not Instance(), so the settings of the login form stay
            // unchanged. No database is set because it does not exist yet.
            GlobalData server = new GlobalData();
            server.SetHost(hosttextBox.Text);
            server.SetPort(porttextBox.Text);
            server.SetUser(usertextBox.Text);
            server.SetPassword(passtextBox.Text);
            try
            {
                string schema;
                // Read before connecting, so a missing resource creates no database.
                // GetManifestResourceStream then yields null and StreamReader throws, which the
                // catch reports.
                using (StreamReader leser = new StreamReader(typeof(DB_new_Server).Assembly.GetManifestResourceStream("CommunityPlugin.schema.sql")))
                {
                    schema = leser.ReadToEnd();
                }
                using (OdbcConnection verbindung = new OdbcConnection(server.GetConnectionString()))
                {
                    verbindung.Open();
                    OdbcCommand befehl = verbindung.CreateCommand();
                    befehl.CommandText = "CREATE DATABASE `" + datenbanktextBox.Text + "` DEFAULT CHARACTER SET utf8mb4";
                    befehl.ExecuteNonQuery();
                    befehl.CommandText = "USE `" + datenbanktextBox.Text + "`";
                    befehl.ExecuteNonQuery();
                    // Splits naively on ';', so statements in schema.sql must not contain
                    // semicolons in literals. The empty piece after the last ';' is skipped.
                    foreach (string anweisung in schema.Split(';'))
                    {
                        if (anweisung.Trim() == "") continue;
                        befehl.CommandText = anweisung;
                        befehl.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Die Community konnte nicht angelegt werden.\n\n\nDetails:\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.Cursor = Cursors.Default;
            MessageBox.Show("Die Community " + datenbanktextBox.Text + " wurde angelegt.\nUnter \"Neu registrieren\" können Sie sich dort als User anmelden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }
}
