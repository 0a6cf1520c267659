namespace H2Toolset.MainFrame
{
	using System;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using global::Session.AppData;
	using global::Session.Settings;
	using RemoteClient;
	using Security;
	using Security.Exceptions;

	/// <summary>
	/// The log-on dialog: a server of Settings\Serverlist.ini, the user name (the last one used on
	/// that server is proposed) and the password. On OK it connects and opens the first model
	/// database; a refused log-on or an unreachable server is shown in the dialog, which stays.
	/// </summary>
	public class LogOnForm : Form
	{
		private global::Session.Session _session;
		private Workspace _workspace;

		private ComboBox comboBoxServer;
		private TextBox textBoxUser;
		private TextBox textBoxPassword;
		private Label labelError;
		private Button buttonOK;
		private Button buttonCancel;

		public LogOnForm(global::Session.Session session)
		{
			_session = session;

			Text = "Anmelden";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 190);

			comboBoxServer = new ComboBox();
			comboBoxServer.Name = "comboBoxServer";
			comboBoxServer.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxServer.DisplayMember = "Name";
			comboBoxServer.SelectedIndexChanged += new EventHandler(ComboBoxServer_SelectedIndexChanged);
			textBoxUser = new TextBox();
			textBoxUser.Name = "textBoxUser";
			textBoxPassword = new TextBox();
			textBoxPassword.Name = "textBoxPassword";
			textBoxPassword.PasswordChar = '*';
			AddRow("Server:", comboBoxServer, 12);
			AddRow("Benutzer:", textBoxUser, 42);
			AddRow("Passwort:", textBoxPassword, 72);

			labelError = new Label();
			labelError.Name = "labelError";
			labelError.ForeColor = Color.Red;
			labelError.SetBounds(12, 102, 336, 44);
			Controls.Add(labelError);

			buttonOK = new Button();
			buttonOK.Name = "buttonOK";
			buttonOK.Text = "Anmelden";
			buttonOK.SetBounds(192, 154, 75, 25);
			buttonOK.Click += new EventHandler(ButtonOK_Click);
			buttonCancel = new Button();
			buttonCancel.Text = "Abbrechen";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(273, 154, 75, 25);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			foreach (ServerEntry server in _session.ServerEntryList.Values) {
				comboBoxServer.Items.Add(server);
			}
			if (comboBoxServer.Items.Count > 0) {
				comboBoxServer.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The workspace connected by the dialog; null until a log-on succeeded.
		/// </summary>
		public Workspace Workspace
		{
			get { return _workspace; }
		}

		/// <summary>
		/// Logs on to the server and opens its first model database (framework order: principal on
		/// the thread, connection, workspace, connect, databases). The user name is remembered for
		/// the server. On failure the workspace is closed again and the exception passed on.
		/// </summary>
		public static Workspace LogOn(global::Session.Session session, ServerEntry server, string user, string password)
		{
			H2Principal principal = new H2Principal(new H2Identity(user, password, server.Host));
			Thread.CurrentPrincipal = principal;
			IRemotingConnection connection = session.ConnectionProvider.CreateConnection(server.Port, server.Channel, ref principal);

			Workspace workspace = session.AppData.CreateWorkspace();
			try {
				workspace.CurrentServer = server;
				workspace.Connection = connection;
				connection.Connect();
				workspace.ModelDBs = workspace.ClientUserSession.GetDBs();
				if (workspace.ModelDBs.Count > 0) {
					workspace.ConnectToDatabase(workspace.ModelDBs[0]);
				}
			} catch {
				session.AppData.CloseWorkspace(workspace);
				throw;
			}

			server.LastUserName = user;
			server.Flush();
			return workspace;
		}

		private void AddRow(string caption, Control control, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(12, top + 3, 80, 20);
			control.SetBounds(96, top, 252, 21);
			Controls.Add(label);
			Controls.Add(control);
		}

		private void ComboBoxServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			ServerEntry server = comboBoxServer.SelectedItem as ServerEntry;
			if (server != null) {
				textBoxUser.Text = server.LastUserName;
			}
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			ServerEntry server = comboBoxServer.SelectedItem as ServerEntry;
			if (server == null) {
				labelError.Text = "Kein Server in Settings\\Serverlist.ini eingetragen.";
				return;
			}
			if (textBoxUser.Text.Length == 0) {
				labelError.Text = "Bitte einen Benutzernamen eingeben.";
				return;
			}

			labelError.Text = "";
			Cursor = Cursors.WaitCursor;
			try {
				_workspace = LogOn(_session, server, textBoxUser.Text, textBoxPassword.Text);
			} catch (SecuritySinkInvalidCredentialsException) {
				labelError.Text = "Anmeldung abgelehnt: Benutzername oder Passwort falsch.";
				textBoxPassword.SelectAll();
				textBoxPassword.Focus();
				return;
			} catch (Exception ex) {
				labelError.Text = "Keine Verbindung zu " + server.Host + ":" + server.Port + ": " + ex.Message;
				return;
			} finally {
				Cursor = Cursors.Default;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
