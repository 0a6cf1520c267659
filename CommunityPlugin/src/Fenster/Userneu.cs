using System;
using System.Data.Odbc;
using System.Windows.Forms;

namespace CommunityPlugin.Fenster
{
    /// <summary>
    /// "Neu registrieren": legt in der gewählten Community einen User an. Das Passwort wird so
    /// verschlüsselt gespeichert, wie DB_Server es bei der Anmeldung entschlüsselt (Schlüssel "salt321").
    /// </summary>
    public class Userneu : Form
    {
        private TextBox nicktextBox;
        private TextBox vornametextBox;
        private TextBox nachnametextBox;
        private TextBox passtextBox;
        private TextBox pass2textBox;
        private Button registrierenbutton;
        private Button abbrechenbutton;

        /// <summary>
        /// Rows sit 28 pixels apart, and each label sits 3 pixels below its box. For example, the
        /// third row has its box at y 68 and its label at y 71. The fields take TabIndex 0 to 4 and
        /// the buttons 5 and 6.
        /// </summary>
        private void InitializeComponent()
        {
            this.nicktextBox = new TextBox();
            this.vornametextBox = new TextBox();
            this.nachnametextBox = new TextBox();
            this.passtextBox = new TextBox();
            this.pass2textBox = new TextBox();
            this.registrierenbutton = new Button();
            this.abbrechenbutton = new Button();
            this.SuspendLayout();
            string[] beschriftungen = { "Username:", "Vorname:", "Nachname:", "Passwort:", "Passwort wiederholen:" };
            TextBox[] felder = { nicktextBox, vornametextBox, nachnametextBox, passtextBox, pass2textBox };
            string[] namen = { "nicktextBox", "vornametextBox", "nachnametextBox", "passtextBox", "pass2textBox" };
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
            this.passtextBox.UseSystemPasswordChar = true;
            this.pass2textBox.UseSystemPasswordChar = true;
            // 
            // registrierenbutton
            // 
            this.registrierenbutton.Location = new System.Drawing.Point(135, 155);
            this.registrierenbutton.Name = "registrierenbutton";
            this.registrierenbutton.Size = new System.Drawing.Size(87, 23);
            this.registrierenbutton.TabIndex = 5;
            this.registrierenbutton.Text = "Registrieren";
            this.registrierenbutton.Click += new EventHandler(this.registrierenbutton_Click);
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
            // Userneu
            // 
            this.AcceptButton = this.registrierenbutton;
            this.CancelButton = this.abbrechenbutton;
            this.ClientSize = new System.Drawing.Size(327, 190);
            this.Controls.Add(this.registrierenbutton);
            this.Controls.Add(this.abbrechenbutton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Userneu";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Neu registrieren";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <param name="owner">der Dialog, aus dem registriert wird (ShowDialog zentriert darüber)</param>
        public Userneu(Form owner)
        {
            InitializeComponent();
        }

        private void registrierenbutton_Click(object sender, EventArgs e)
        {
            string fehlertext = "";
            // All checks run before any message is shown, so one dialog lists every problem. The
            // match check only runs when a password was entered.
            if (nicktextBox.Text == "") fehlertext += "Bitte geben Sie einen Usernamen an.\n";
            if (passtextBox.Text == "") fehlertext += "Bitte geben Sie ein Passwort an.\n";
            else if (passtextBox.Text != pass2textBox.Text) fehlertext += "Die Passwörter stimmen nicht überein.\n";
            if (fehlertext != "")
            {
                MessageBox.Show(fehlertext, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DBfunctions datenfunk = new DBfunctions();
            // The duplicate check runs on its own connection, which is closed before the insert
            // opens another one.
            int vorhanden = datenfunk.DBlesen("SELECT ID FROM user WHERE nick = ?", nicktextBox.Text).Rows.Count;
            datenfunk.DBclose();
            if (vorhanden > 0)
            {
                MessageBox.Show("Der Username ist bereits vergeben.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                using (OdbcConnection verbindung = new OdbcConnection(GlobalData.Instance().GetConnectionString()))
                {
                    verbindung.Open();
                    OdbcCommand befehl = new OdbcCommand("INSERT INTO user (nick, vorname, nachname, passwort) VALUES (?, ?, ?, ?)", verbindung);
                    befehl.Parameters.AddWithValue("nick", nicktextBox.Text);
                    befehl.Parameters.AddWithValue("vorname", vornametextBox.Text);
                    befehl.Parameters.AddWithValue("nachname", nachnametextBox.Text);
                    befehl.Parameters.AddWithValue("passwort", DB_Server.EncryptMessage(passtextBox.Text, "salt321"));
                    befehl.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the entries kept, so the user can try
                // again.
                MessageBox.Show("Die Registrierung ist fehlgeschlagen.\n\n\nDetails:\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("Sie sind registriert und können sich nun anmelden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }
}
