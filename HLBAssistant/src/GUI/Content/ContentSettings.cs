/*
 * A settings page with fields for a web service URL, user name, password and the file of a
 * connection plugin. The plugin button loads the chosen assembly, creates the last non-abstract
 * type found that implements IConnectorClient, and gives it ConnectorHost.Instance as its host.
 * ValidInput checks the four fields. ApplyChanges stores URL, user name and password as a new
 * ConnectionSettings on the shared host, while the plugin file name is only exposed through
 * ConnectionPluginFile.
 */
using System;
using System.Windows.Forms;
using Session.PlugIns;
using HLBAssistant.BusinessLogic;
using BaseUI.GUI;
using System.Reflection;
using HLBAssistant.Interfaces;

namespace HLBAssistant.GUI.Content
{
    /// <summary>
    /// Ben??tigte Eingaben zur Authentifizierung an der Dynamic Master
    /// </summary>
    internal class ContentSettings : PlugInFriendlySettingsUserControl
    {
        private TextBox textBox_Connection_Password;
        private TextBox textBox_Connection_Username;
        private Label label1;
        private TextBox textBox_Connection_ConnectionString;
        private Label label3;
        private Label label2;
        private NiceGroupBox niceGroupBox2;
        private Button button_ConnectionPlugin_FileLoad;
        private TextBox textBox_ConnectionPlugin_File;
        private Label label4;
        private NiceGroupBox niceGroupBox1;

        /// <summary>
        /// This constructor passes a null parent and builds no controls, so the text-box properties
        /// must not be read on an instance made this way.
        /// </summary>
        public ContentSettings()
            : base((PlugInFriendlySettingsForm)null)
        {
        }

        public ContentSettings(PlugInFriendlySettingsForm parent)
            : base(parent)
        {
            InitializeComponent();
            // MUST be called manually, if no OnInitialise Call is done
            CaptureDesiredSize();
        }

        private void InitializeComponent()
        {
            this.niceGroupBox1 = new BaseUI.GUI.NiceGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Connection_Password = new System.Windows.Forms.TextBox();
            this.textBox_Connection_Username = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Connection_ConnectionString = new System.Windows.Forms.TextBox();
            this.niceGroupBox2 = new BaseUI.GUI.NiceGroupBox();
            this.button_ConnectionPlugin_FileLoad = new System.Windows.Forms.Button();
            this.textBox_ConnectionPlugin_File = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.niceGroupBox1.SuspendLayout();
            this.niceGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // niceGroupBox1
            // 
            this.niceGroupBox1.Controls.Add(this.label3);
            this.niceGroupBox1.Controls.Add(this.label2);
            this.niceGroupBox1.Controls.Add(this.textBox_Connection_Password);
            this.niceGroupBox1.Controls.Add(this.textBox_Connection_Username);
            this.niceGroupBox1.Controls.Add(this.label1);
            this.niceGroupBox1.Controls.Add(this.textBox_Connection_ConnectionString);
            this.niceGroupBox1.Image = null;
            this.niceGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.niceGroupBox1.Name = "niceGroupBox1";
            this.niceGroupBox1.Size = new System.Drawing.Size(457, 116);
            this.niceGroupBox1.TabIndex = 0;
            this.niceGroupBox1.TabStop = false;
            this.niceGroupBox1.Text = "Verbindungseinstellungen";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Passwort:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Benutzername:";
            // 
            // textBox_Connection_Password
            // 
            this.textBox_Connection_Password.Location = new System.Drawing.Point(117, 74);
            this.textBox_Connection_Password.Name = "textBox_Connection_Password";
            this.textBox_Connection_Password.Size = new System.Drawing.Size(116, 20);
            this.textBox_Connection_Password.TabIndex = 3;
            this.textBox_Connection_Password.Text = "<password>";
            this.textBox_Connection_Password.UseSystemPasswordChar = true;
            // 
            // textBox_Connection_Username
            // 
            this.textBox_Connection_Username.Location = new System.Drawing.Point(117, 47);
            this.textBox_Connection_Username.Name = "textBox_Connection_Username";
            this.textBox_Connection_Username.Size = new System.Drawing.Size(116, 20);
            this.textBox_Connection_Username.TabIndex = 2;
            this.textBox_Connection_Username.Text = "client";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Webservice URL:";
            // 
            // textBox_Connection_ConnectionString
            // 
            this.textBox_Connection_ConnectionString.Location = new System.Drawing.Point(117, 20);
            this.textBox_Connection_ConnectionString.Name = "textBox_Connection_ConnectionString";
            this.textBox_Connection_ConnectionString.Size = new System.Drawing.Size(334, 20);
            this.textBox_Connection_ConnectionString.TabIndex = 0;
            this.textBox_Connection_ConnectionString.Text = "http://127.0.0.1:8080/axis2/services/PLM_connection_factory";
            // 
            // niceGroupBox2
            // 
            this.niceGroupBox2.Controls.Add(this.button_ConnectionPlugin_FileLoad);
            this.niceGroupBox2.Controls.Add(this.textBox_ConnectionPlugin_File);
            this.niceGroupBox2.Controls.Add(this.label4);
            this.niceGroupBox2.Image = null;
            this.niceGroupBox2.Location = new System.Drawing.Point(3, 125);
            this.niceGroupBox2.Name = "niceGroupBox2";
            this.niceGroupBox2.Size = new System.Drawing.Size(457, 87);
            this.niceGroupBox2.TabIndex = 1;
            this.niceGroupBox2.TabStop = false;
            this.niceGroupBox2.Text = "Verbindungsplugin Einstellungen";
            // 
            // button_ConnectionPlugin_FileLoad
            // 
            this.button_ConnectionPlugin_FileLoad.Location = new System.Drawing.Point(117, 46);
            this.button_ConnectionPlugin_FileLoad.Name = "button_ConnectionPlugin_FileLoad";
            this.button_ConnectionPlugin_FileLoad.Size = new System.Drawing.Size(85, 23);
            this.button_ConnectionPlugin_FileLoad.TabIndex = 2;
            this.button_ConnectionPlugin_FileLoad.Text = "Plugin laden";
            this.button_ConnectionPlugin_FileLoad.UseVisualStyleBackColor = true;
            this.button_ConnectionPlugin_FileLoad.Click += new System.EventHandler(this.buttonLoadComPlugin_Click);
            // 
            // textBox_ConnectionPlugin_File
            // 
            this.textBox_ConnectionPlugin_File.Location = new System.Drawing.Point(117, 20);
            this.textBox_ConnectionPlugin_File.Name = "textBox_ConnectionPlugin_File";
            this.textBox_ConnectionPlugin_File.Size = new System.Drawing.Size(334, 20);
            this.textBox_ConnectionPlugin_File.TabIndex = 1;
            this.textBox_ConnectionPlugin_File.Text = "PlmServices2Lib";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Verbindungsplugin:";
            // 
            // ContentSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.niceGroupBox2);
            this.Controls.Add(this.niceGroupBox1);
            this.Name = "ContentSettings";
            this.Size = new System.Drawing.Size(463, 221);
            this.niceGroupBox1.ResumeLayout(false);
            this.niceGroupBox1.PerformLayout();
            this.niceGroupBox2.ResumeLayout(false);
            this.niceGroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private void buttonLoadComPlugin_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Verbindungsplugin öffnen";
            DialogResult result = openFileDialog.ShowDialog(this);
            string fileName = openFileDialog.FileName;

            if (result == DialogResult.OK && !string.IsNullOrEmpty(fileName))
            {
                // The path is written into the text box before loading, so it stays there even
                // when the load below fails.
                textBox_ConnectionPlugin_File.Text = fileName;

                try
                {
                    // Assembly auslesen, Connection lokal laden
                    Assembly assembly = Assembly.LoadFrom(fileName);
                    IConnectorClient client = null;
                    
                    Type type = null;
                    // Each matching type overwrites the previous one, so if the assembly holds
                    // several implementations of IConnectorClient, the last one returned by
                    // GetTypes is used. Abstract types are skipped because they cannot be
                    // instantiated.
                    foreach (Type t in assembly.GetTypes())
    	            {
    		            if (!t.IsAbstract && t.GetInterface(typeof(IConnectorClient).FullName) != null)
    		            {
                            type = t;
    		            }
    	            }

                    if (type != null)
                    {
                        // Apart from assigning Host, nothing here keeps a reference to the created
                        // client or calls Register.
                        client = (IConnectorClient)Activator.CreateInstance(type);
                        client.Host = ConnectorHost.Instance;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while loading, scanning types or creating the instance is
                    // reported with its message in an error box.
                    MessageBox.Show(this, ex.Message, openFileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Return the Settings-Data, not the Instance self
        public string ConnectionString
        {
            get { return textBox_Connection_ConnectionString.Text; }
        }
        public string Username
        {
            get { return textBox_Connection_Username.Text; }
        }
        public string Password
        {
            get { return textBox_Connection_Password.Text; }
        }
        public string ConnectionPluginFile
        {
            get { return textBox_ConnectionPlugin_File.Text; }
        }

        // Check inputs
        public override bool ValidInput()
        {
            if (string.IsNullOrEmpty(ConnectionString)) { return false; }
            if (string.IsNullOrEmpty(Username)) { return false; }
            // The password may be empty, and only a null value is rejected, unlike the other three
            // fields.
            if (Password == null) { return false; }
            if (string.IsNullOrEmpty(ConnectionPluginFile)) { return false; }
            return true;
        }

        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);
        }

        // Update Save-Parameter
        public override bool ApplyChanges()
        {
            bool result = base.ApplyChanges();
            // Write to Settings-Instance only on (global) Apply, so the Reject-Button can function correctly
            ConnectorHost.Instance.ConnectionSettings = new ConnectionSettings(
                textBox_Connection_ConnectionString.Text, 
                textBox_Connection_Username.Text, 
                textBox_Connection_Password.Text);
            return result;
        }
    }
}
