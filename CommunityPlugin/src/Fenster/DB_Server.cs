/*
 * Collects database server settings and community user credentials, checks them against the
 * database, and on success stores the user's ID in the shared GlobalData instance before closing
 * the form. The constructor pre-fills the fields from an XML file under the PlugIns folder. A
 * successful connect deletes that file and rewrites it only when the save box is checked, so
 * unchecking the box clears saved data. Passwords in the file and in the user table pass through
 * EncryptMessage and DecryptMessage, each with its own key string. Register and connect both copy
 * the server fields into GlobalData first, because the connection string is built from there.
 */
namespace CommunityPlugin.Fenster
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.Odbc;
	using System.Security.Cryptography;
	using System.IO;
	using System.Text;
	using System.Xml;

	public class DB_Server : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns the tooltip created in InitializeComponent, so disposing it in Dispose releases the
		/// tooltip too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox servergroupBox;
		private System.Windows.Forms.TextBox datenbanktextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox porttextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox hosttextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox passtextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox userTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button sendButton;
		/// <summary>
		/// When checked at a successful connect, the server fields are written to the XML file;
		/// when unchecked, the file is only deleted.
		/// </summary>
		private System.Windows.Forms.CheckBox speicherncheckBox;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Decides whether the community username and encrypted password go into the saved file;
		/// otherwise both elements are written empty.
		/// </summary>
		private System.Windows.Forms.CheckBox usercheckBox;
		private System.Windows.Forms.TextBox commpasstextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox commusertextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button anmeldebutton;
		private System.Windows.Forms.Button newwcommunitybutton;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_Server));
			this.servergroupBox = new System.Windows.Forms.GroupBox();
			this.newwcommunitybutton = new System.Windows.Forms.Button();
			this.speicherncheckBox = new System.Windows.Forms.CheckBox();
			this.passtextBox = new System.Windows.Forms.TextBox();
			this.datenbanktextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.userTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.porttextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.hosttextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.anmeldebutton = new System.Windows.Forms.Button();
			this.usercheckBox = new System.Windows.Forms.CheckBox();
			this.commpasstextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.commusertextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.sendButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.servergroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// servergroupBox
			// 
			this.servergroupBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.servergroupBox.Controls.Add(this.newwcommunitybutton);
			this.servergroupBox.Controls.Add(this.speicherncheckBox);
			this.servergroupBox.Controls.Add(this.passtextBox);
			this.servergroupBox.Controls.Add(this.datenbanktextBox);
			this.servergroupBox.Controls.Add(this.label5);
			this.servergroupBox.Controls.Add(this.userTextBox);
			this.servergroupBox.Controls.Add(this.label3);
			this.servergroupBox.Controls.Add(this.label4);
			this.servergroupBox.Controls.Add(this.porttextBox);
			this.servergroupBox.Controls.Add(this.label2);
			this.servergroupBox.Controls.Add(this.hosttextBox);
			this.servergroupBox.Controls.Add(this.label1);
			this.servergroupBox.Location = new System.Drawing.Point(12, 12);
			this.servergroupBox.Name = "servergroupBox";
			this.servergroupBox.Size = new System.Drawing.Size(333, 127);
			this.servergroupBox.TabIndex = 0;
			this.servergroupBox.TabStop = false;
			this.servergroupBox.Text = "Community Server";
			// 
			// newwcommunitybutton
			// 
			this.newwcommunitybutton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.newwcommunitybutton.AutoSize = true;
			this.newwcommunitybutton.Location = new System.Drawing.Point(224, 98);
			this.newwcommunitybutton.Name = "newwcommunitybutton";
			this.newwcommunitybutton.Size = new System.Drawing.Size(97, 23);
			this.newwcommunitybutton.TabIndex = 0;
			this.newwcommunitybutton.TabStop = false;
			this.newwcommunitybutton.Text = "Neue Community";
			this.toolTip.SetToolTip(this.newwcommunitybutton, "Wenn Sie über die benötigten Rechte verfügen, können Sie hier eine neue Community " +
				"erstellen.");
			this.newwcommunitybutton.UseVisualStyleBackColor = true;
			this.newwcommunitybutton.Click += new System.EventHandler(this.newcommunity_Click);
			// 
			// speicherncheckBox
			// 
			this.speicherncheckBox.AutoSize = true;
			this.speicherncheckBox.Location = new System.Drawing.Point(9, 98);
			this.speicherncheckBox.Name = "speicherncheckBox";
			this.speicherncheckBox.Size = new System.Drawing.Size(153, 17);
			this.speicherncheckBox.TabIndex = 0;
			this.speicherncheckBox.TabStop = false;
			this.speicherncheckBox.Text = "Communitydaten speichern";
			this.toolTip.SetToolTip(this.speicherncheckBox, "Bitte beachten Sie, dass alle Anwender auf diesem PC die Daten zugänglich gemacht" +
				" werden");
			this.speicherncheckBox.UseVisualStyleBackColor = true;
			// 
			// passtextBox
			// 
			this.passtextBox.Location = new System.Drawing.Point(243, 72);
			this.passtextBox.Name = "passtextBox";
			this.passtextBox.Size = new System.Drawing.Size(78, 20);
			this.passtextBox.TabIndex = 8;
			this.passtextBox.Text = "";
			this.passtextBox.UseSystemPasswordChar = true;
			this.passtextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// datenbanktextBox
			// 
			this.datenbanktextBox.Location = new System.Drawing.Point(9, 72);
			this.datenbanktextBox.Name = "datenbanktextBox";
			this.datenbanktextBox.Size = new System.Drawing.Size(227, 20);
			this.datenbanktextBox.TabIndex = 6;
			this.datenbanktextBox.Text = "";
			this.datenbanktextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(240, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Passwort:";
			// 
			// userTextBox
			// 
			this.userTextBox.Location = new System.Drawing.Point(243, 33);
			this.userTextBox.Name = "userTextBox";
			this.userTextBox.Size = new System.Drawing.Size(78, 20);
			this.userTextBox.TabIndex = 7;
			this.userTextBox.Text = "";
			this.userTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Datenbank:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(240, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Benutzer:";
			// 
			// porttextBox
			// 
			this.porttextBox.Location = new System.Drawing.Point(177, 33);
			this.porttextBox.Name = "porttextBox";
			this.porttextBox.Size = new System.Drawing.Size(59, 20);
			this.porttextBox.TabIndex = 5;
			this.porttextBox.Text = "";
			this.porttextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(174, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Port:";
			// 
			// hosttextBox
			// 
			this.hosttextBox.Location = new System.Drawing.Point(9, 33);
			this.hosttextBox.Name = "hosttextBox";
			this.hosttextBox.Size = new System.Drawing.Size(162, 20);
			this.hosttextBox.TabIndex = 4;
			this.hosttextBox.Text = "";
			this.hosttextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Host:";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBox1.Controls.Add(this.anmeldebutton);
			this.groupBox1.Controls.Add(this.usercheckBox);
			this.groupBox1.Controls.Add(this.commpasstextBox);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.commusertextBox);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Location = new System.Drawing.Point(12, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(333, 87);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Userdaten";
			// 
			// anmeldebutton
			// 
			this.anmeldebutton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.anmeldebutton.AutoSize = true;
			this.anmeldebutton.Location = new System.Drawing.Point(230, 58);
			this.anmeldebutton.Name = "anmeldebutton";
			this.anmeldebutton.Size = new System.Drawing.Size(91, 23);
			this.anmeldebutton.TabIndex = 0;
			this.anmeldebutton.TabStop = false;
			this.anmeldebutton.Text = "Neu registrieren";
			this.toolTip.SetToolTip(this.anmeldebutton, "Noch keine Nutzerdaten? Hier anmelden.");
			this.anmeldebutton.UseVisualStyleBackColor = true;
			this.anmeldebutton.Click += new System.EventHandler(this.anmeldebutton_Click);
			// 
			// usercheckBox
			// 
			this.usercheckBox.AutoSize = true;
			this.usercheckBox.Location = new System.Drawing.Point(9, 58);
			this.usercheckBox.Name = "usercheckBox";
			this.usercheckBox.Size = new System.Drawing.Size(124, 17);
			this.usercheckBox.TabIndex = 0;
			this.usercheckBox.TabStop = false;
			this.usercheckBox.Text = "Userdaten speichern";
			this.toolTip.SetToolTip(this.usercheckBox, "Bitte beachten Sie, dass alle Anwender auf diesem PC die Daten zugänglich gemacht" +
				" werden");
			this.usercheckBox.UseVisualStyleBackColor = true;
			// 
			// commpasstextBox
			// 
			this.commpasstextBox.Location = new System.Drawing.Point(177, 32);
			this.commpasstextBox.Name = "commpasstextBox";
			this.commpasstextBox.Size = new System.Drawing.Size(144, 20);
			this.commpasstextBox.TabIndex = 2;
			this.commpasstextBox.Text = "";
			this.commpasstextBox.UseSystemPasswordChar = true;
			this.commpasstextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(174, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Passwort:";
			// 
			// commusertextBox
			// 
			this.commusertextBox.Location = new System.Drawing.Point(9, 32);
			this.commusertextBox.Name = "commusertextBox";
			this.commusertextBox.Size = new System.Drawing.Size(162, 20);
			this.commusertextBox.TabIndex = 0;
			this.commusertextBox.Text = "";
			this.commusertextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(58, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "Username:";
			// 
			// sendButton
			// 
			this.sendButton.AutoSize = true;
			this.sendButton.Location = new System.Drawing.Point(270, 233);
			this.sendButton.Name = "sendButton";
			this.sendButton.Size = new System.Drawing.Size(75, 23);
			this.sendButton.TabIndex = 3;
			this.sendButton.Text = "Verbinden";
			this.sendButton.UseVisualStyleBackColor = true;
			this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
			// 
			// DB_Server
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(357, 262);
			this.Controls.Add(this.sendButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.servergroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DB_Server";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Community auswählen";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DB_Server_HelpButtonClicked);
			this.servergroupBox.ResumeLayout(false);
			this.servergroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public DB_Server()
		{
			InitializeComponent();

			// Without the file the form opens with empty fields and both checkboxes unchecked.
			if(File.Exists(Application.StartupPath+"\\PlugIns\\comm_server_data.xml"))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Application.StartupPath+"\\PlugIns\\comm_server_data.xml");

				XmlElement root = doc.DocumentElement;
				// Each child element overwrites the fields, so with several children the last one
				// wins; erzeuge_xml_daten writes exactly one. Every child is expected to carry all
				// seven elements, which are read by name.
				foreach (XmlNode node in root.ChildNodes)
				{
					hosttextBox.Text=node["host"].InnerText;
					porttextBox.Text=node["port"].InnerText;
					datenbanktextBox.Text=node["database"].InnerText;
					userTextBox.Text=node["user"].InnerText;
					passtextBox.Text=DecryptMessage(node["pass"].InnerText,"salt123");

					// Empty elements mean the credentials were not saved, so decrypting is skipped
					// and the boxes keep their blank defaults.
					if (node["commuser"].InnerText!="")
					{
						commusertextBox.Text=node["commuser"].InnerText;
					}
					if (node["commpass"].InnerText!="")
					{
						commpasstextBox.Text=DecryptMessage(node["commpass"].InnerText,"salt123");
					}
					speicherncheckBox.Checked=true;
					// The user checkbox is derived from whether a username was restored, matching
					// how erzeuge_xml_daten blanks the username when that box is unchecked.
					if(commusertextBox.Text!="")
					{
						usercheckBox.Checked=true;
					}

				}
			}

		}
		/// <summary>
		/// Builds a community root with one server child holding host, port, database, user, pass,
		/// commuser and commpass, the layout the constructor reads back. The database password is
		/// always encrypted; the community pair is filled only when the user checkbox is set.
		/// </summary>
		private void erzeuge_xml_daten()
		{
			XmlDocument doc = new XmlDocument();
			
			XmlNode root = doc.CreateElement("community");
			doc.AppendChild(root);
			
			
			//child #1
			XmlNode child1 = doc.CreateElement("server");
			root.AppendChild(child1);

			XmlNode child19 = doc.CreateElement("host");
			child1.AppendChild(child19);
			child19.InnerText=hosttextBox.Text;

			XmlNode child20 = doc.CreateElement("port");
			child1.AppendChild(child20);
			child20.InnerText=porttextBox.Text;

			XmlNode child21 = doc.CreateElement("database");
			child1.AppendChild(child21);
			child21.InnerText=datenbanktextBox.Text;

			XmlNode child22 = doc.CreateElement("user");
			child1.AppendChild(child22);
			child22.InnerText=userTextBox.Text;

			XmlNode child23 = doc.CreateElement("pass");
			child1.AppendChild(child23);
			child23.InnerText=EncryptMessage(passtextBox.Text, "salt123");

			string comm_user="";
			string comm_pass="";
			if(usercheckBox.Checked)
			{
				comm_user=commusertextBox.Text;
				comm_pass=EncryptMessage(commpasstextBox.Text,"salt123");
			}
			XmlNode child24 = doc.CreateElement("commuser");
			child1.AppendChild(child24);
			child24.InnerText=comm_user;

			XmlNode child25 = doc.CreateElement("commpass");
			child1.AppendChild(child25);
			child25.InnerText=comm_pass;

			// The PlugIns folder may not exist yet, and Save needs the directory to be there.
			if(!(Directory.Exists(Application.StartupPath+"\\PlugIns\\")))
			{
				Directory.CreateDirectory(Application.StartupPath+"\\PlugIns\\");
			}
			doc.Save(Application.StartupPath+"\\PlugIns\\comm_server_data.xml");
		
		}
		/// <summary>
		/// Called before every save so an unchecked save box leaves no earlier credentials behind.
		/// </summary>
		private void loeschedatei()
		{
			if(File.Exists(Application.StartupPath+"\\PlugIns\\comm_server_data.xml"))
			{
				File.Delete(Application.StartupPath+"\\PlugIns\\comm_server_data.xml");
			}
		}
		/// <summary>
		/// Turns text into Base64 of its UTF-8 bytes encrypted with TripleDES, keyed by the MD5 of
		/// the password string. With the default padding, a 5-byte input fills one 8-byte block and
		/// gives 12 Base64 characters; an 8-byte input gets a whole extra padding block, 16 bytes,
		/// 24 characters.
		/// </summary>
		public static string EncryptMessage(string plainMessage, string password) 
		{
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			
			tdes.IV = new byte[8]; // We use an init vector of 8 zeros.
			
			//PasswordDeriveBytes does an MD5 hash - then takes first N bytes for the key
			//N for DES = 8 bytes, TripleDES = 16bytes
			tdes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));

			// The capacity is only a starting size; the stream grows as needed.
			MemoryStream msEncrypt = new MemoryStream(plainMessage.Length * 2);
			CryptoStream csEncrypt = new CryptoStream(msEncrypt, tdes.CreateEncryptor(), CryptoStreamMode.Write);
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(plainMessage);
			csEncrypt.Write(toEncryptArray, 0, toEncryptArray.Length);
			// FlushFinalBlock writes the padded last block; without it the output would be missing
			// its tail.
			csEncrypt.FlushFinalBlock();
			// The result is copied out before Close, because closing the CryptoStream also closes
			// the MemoryStream under it.
			byte[] resultArray = new byte[msEncrypt.Length];
			msEncrypt.Position = 0;
			msEncrypt.Read(resultArray, 0, (int)msEncrypt.Length);
			csEncrypt.Close();
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}

		/// <summary>
		/// Reverses EncryptMessage and needs the same password string; input that is not valid
		/// Base64 throws FormatException from FromBase64String.
		/// </summary>
		public static string DecryptMessage(string encryptedBase64, string password) 
		{
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.IV = new byte[8]; 
			//Creates a MD5 Hash out of a string and uses the first N bytes of hash as Key
			//N is 8 bytes for DES and 16 for Triple3DES
			tdes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
			byte[] encryptedBytes = Convert.FromBase64String(encryptedBase64);
			MemoryStream msDecrypt = new MemoryStream(encryptedBase64.Length);
			// Decrypting in write mode leaves the plaintext in msDecrypt, which is read back after
			// FlushFinalBlock strips the padding.
			CryptoStream csDecrypt = new CryptoStream(msDecrypt, tdes.CreateDecryptor(), CryptoStreamMode.Write);
			csDecrypt.Write(encryptedBytes,0,encryptedBytes.Length);
			csDecrypt.FlushFinalBlock();
			byte[] resultArray = new byte[msDecrypt.Length];
			msDecrypt.Position = 0;
			msDecrypt.Read(resultArray,0,(int)msDecrypt.Length);
			csDecrypt.Close();
			return Encoding.UTF8.GetString(resultArray);
		}
		/// <summary>
		/// Connect flow: copy server fields into GlobalData, test that a connection opens, look up
		/// the community user by nick, compare the decrypted stored password with the typed one,
		/// then record the user ID, refresh the saved file and close the form. Each error message
		/// shown is followed by restoring the cursor and returning with the form still open.
		/// </summary>
		private void sendButton_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			GlobalData GD=GlobalData.Instance();

			GD.SetHost(hosttextBox.Text);
			GD.SetPort(porttextBox.Text);
			GD.SetDatabase(datenbanktextBox.Text);
			GD.SetUser(userTextBox.Text);
			GD.SetPassword(passtextBox.Text);

			OdbcConnection DbConnection;
			try
			{
				DbConnection=new OdbcConnection();
				DbConnection.ConnectionString=GD.GetConnectionString();
				DbConnection.Open();
				DbConnection.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Die Datenbankverbindung konnte nicht aufgebaut werden.\nBitte überprüfen Sie die Parameter.\n\n\nDetails:\n"+ex.Message,"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				return;
			}

			DBfunctions datenfunk=new DBfunctions();
			datenfunk.DBconnect();
			DataTable res=new DataTable();
			// ODBC binds parameters by position, so the single ? takes the one parameter added
			// below; its name plays no part in matching.
			using(OdbcDataAdapter adapter=new OdbcDataAdapter("SELECT passwort, ID FROM user WHERE nick = ?", GD.GetConnectionString()))
			{
				adapter.SelectCommand.Parameters.AddWithValue("@nick", commusertextBox.Text);
				adapter.Fill(res);
			}
			if (res.Rows.Count<1)
			{
				datenfunk.DBclose();
				MessageBox.Show("Communityuser oder Passwort falsch.\nBitte überprüfen Sie die Parameter","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				return;
			}
			// The user table holds passwords encrypted with a different key string than the local
			// file, so the stored value is decrypted here and compared as plain text. With
			// duplicate nicks only the first row counts.
			if (DecryptMessage((string)res.Rows[0][0],"salt321")!=commpasstextBox.Text)
			{
				datenfunk.DBclose();
				MessageBox.Show("Communityuser oder Passwort falsch.\nBitte überprüfen Sie die Parameter","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				return;
            }

			GD.set_userID(Convert.ToInt32(res.Rows[0]["ID"]));

			// Deleting first means an unchecked save box removes earlier saved data instead of
			// leaving it.
			loeschedatei();
			if(speicherncheckBox.Checked)
			{
				erzeuge_xml_daten();
			}
			datenfunk.DBclose();
			
			Close();
			this.Cursor = Cursors.Default;

		}

		/// <summary>
		/// Registration needs a reachable database, so the server fields go into GlobalData and a
		/// connection is opened before Userneu is shown modally with this form passed in.
		/// Afterwards GlobalData's server values are cleared while the text boxes keep theirs, so
		/// the next connect sets them again; the community fields are emptied for the new login.
		/// </summary>
		private void anmeldebutton_Click(object sender, System.EventArgs e)
		{
			GlobalData GD=GlobalData.Instance();

			GD.SetHost(hosttextBox.Text);
			GD.SetPort(porttextBox.Text);
			GD.SetDatabase(datenbanktextBox.Text);
			GD.SetUser(userTextBox.Text);
			GD.SetPassword(passtextBox.Text);

			OdbcConnection DbConnection;
			try
			{
				DbConnection=new OdbcConnection();
				DbConnection.ConnectionString=GD.GetConnectionString();
				DbConnection.Open();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Die Datenbankverbindung konnte nicht aufgebaut werden.\nBitte überprüfen Sie die Parameter\n\n\nDetails:\n"+ex.Message,"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			Userneu USER_neu=new Userneu(this);
			USER_neu.ShowDialog();

			GD.SetHost("");
			GD.SetPort("");
			GD.SetDatabase("");
			GD.SetUser("");
			GD.SetPassword("");

			commusertextBox.Text="";
			commpasstextBox.Text="";
			commusertextBox.Focus();

		}

		private void newcommunity_Click(object sender, System.EventArgs e)
		{
			DB_new_Server newserver=new DB_new_Server();
			newserver.ShowDialog();
		}

		private void DB_Server_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(File.Exists(Application.StartupPath+"\\PlugIns\\CommunityHilfe.chm"))
			{
				// ShowHelp gets a file URL built from the startup path with forward slashes after
				// it.
				Help.ShowHelp(this, "file://"+Application.StartupPath+"/PlugIns/CommunityHilfe.chm");
			}
			else
			{
				MessageBox.Show("Die Hilfe Datei ist nicht installiert.","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// All seven text boxes share this handler, so Enter in any of them acts like the Verbinden
		/// button.
		/// </summary>
		private void textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return)
			{
				sendButton_Click(sender, e);
			}

		}
	}

}
