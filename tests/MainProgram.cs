using System.Linq;
using H2Toolset.MainFrame;
using Session.Settings;

namespace Tests
{
	/// <summary>
	/// The main program as Main starts it, shown, with its one shipped server entry pointed at a
	/// test server. Close closes it and puts the shipped port back: a log-on remembers the server
	/// entry in the shipped Settings/Serverlist.ini.
	/// </summary>
	sealed class MainProgram
	{
		public readonly MainForm Main;
		public readonly ServerEntry Entry;
		private readonly int _shipped_port;

		public MainProgram(int port)
		{
			Main = H2Toolset.Program.Start(new object());
			Entry = Main.Session.ServerEntryList.Values.Single();
			_shipped_port = Entry.Port;
			Entry.Port = port;
			Main.Show();
		}

		public void Close()
		{
			Main.Close();
			Entry.Port = _shipped_port;
			Entry.Flush();
		}
	}
}
