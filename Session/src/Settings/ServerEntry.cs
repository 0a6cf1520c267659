/*
 * Holds one server's connection entry, read from and written to a section of
 * Settings\Serverlist.ini under the startup folder. Every instance shares one static IniFile. The
 * constructor reads the name, last user, host, port and channel, using defaults for missing keys.
 * Flush writes them back, and DeleteServerEntry drops the section from both the session's list and
 * the file.
 */
namespace Session.Settings
{
	using System;
	using System.Windows.Forms;
	using Win32;
	using RemoteObjects.Connection;
	
	public class ServerEntry
	{
		private string _host;
		private string _section;
		private string _name;
		private string _lastUser;
		private int    _port;
		private static IniFile _settings
			= new IniFile(Application.StartupPath + "\\Settings\\Serverlist.ini");
		
		private RemotingChannel _channel;
		
		/// <summary>
		/// If a value cannot be converted, such as a non-numeric port or an unknown channel name, a
		/// message box shows the error. Fields read before the failure keep their values, and later
		/// ones stay at their defaults (null, 0, or the enum's default). The channel name is parsed
		/// ignoring case.
		/// </summary>
		public ServerEntry(string section)
		{
			try
			{
				_section	= section;
				_name		= _settings.GetKeyValue(_section, "ServerName",		"ServerName");
				_lastUser	= _settings.GetKeyValue(_section, "LastUserName",	"username");
				_host		= _settings.GetKeyValue(_section, "ServerHost",		"localhost");
				_port		= Convert.ToInt32(_settings.GetKeyValue(_section, "ServerPort", "31337"));
				_channel	= (RemotingChannel) Enum.Parse(typeof(RemotingChannel), _settings.GetKeyValue(_section, "ServerChannel", "TCP"), true);
			}
			catch (Exception e)
			{
				// Falls back to "Unknown" when the failure came before the name was read or the
				// name is empty.
				string server_name = (_name == null || _name.Length == 0) ? "Unknown" : _name;
				MessageBox.Show("Einstellung in der Serverlist.ini falsch: " + e.Message, "Falscher Eintrag für " + server_name);
			}
		}
		
		public string Host
		{
			get { return this._host; }
			set { this._host = value; }
		}
		
		public string Section
		{
			get { return this._section; }
			set { this._section = value; }
		}
		
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		public string LastUserName
		{
			get { return this._lastUser; }
			set { this._lastUser = value; }
		}
		
		public int Port
		{
			get { return this._port; }
			set { this._port = value; }
		}
		
		public RemotingChannel Channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		
		/// <summary>
		/// Two entries are equal when their Name values are equal. Any other object falls back to
		/// reference equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is ServerEntry) {
				return this.Name.Equals(((ServerEntry) obj).Name);
			} else {
				return base.Equals(obj);
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// The channel is written as its enum name, which is the form the constructor parses back.
		/// </summary>
		public void Flush()
		{
			_settings.WriteKeyValue(this._section, "ServerHost", this._host);
			_settings.WriteKeyValue(this._section, "LastUserName", this._lastUser);
			_settings.WriteKeyValue(this._section, "ServerName", this._name);
			_settings.WriteKeyValue(this._section, "ServerPort", this._port.ToString());
			_settings.WriteKeyValue(this._section, "ServerChannel", Enum.GetName(typeof(RemotingChannel), _channel));
		}
		
		public static void DeleteServerEntry(ServerEntry server, Session session)
		{
			session.ServerEntryList.Remove(server.Section);
			_settings.RemoveSection(server.Section);
		}
	}
}
