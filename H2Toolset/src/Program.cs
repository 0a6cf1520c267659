namespace H2Toolset
{
	using System;
	using System.Threading;
	using System.Windows.Forms;
	using H2Toolset.MainFrame;

	public static class Program
	{
		public const string AppName = "H2Toolset";
		public const string AppVersion = "1.0";

		/// <summary>
		/// An error that escapes an event handler is shown and the program goes on unless the user
		/// aborts it, as WinForms does on .NET; Mono without a handler ends the program.
		/// </summary>
		static Program()
		{
			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) {
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception)) {
					if (dialog.ShowDialog() == DialogResult.Abort) {
						Application.Exit();
					}
				}
			};
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			MainForm main_wnd = Start(new object());
			main_wnd.Shown += delegate { main_wnd.LogOn(); };
			Application.Run(main_wnd);

			main_wnd.Session.PlugIns.UnloadAllPlugIns();
		}

		/// <summary>
		/// Creates the host, the session and the main window, and loads the plug-ins marked for
		/// auto-loading. The owner is the key the session hands its main window to.
		/// </summary>
		public static MainForm Start(object owner)
		{
			Host host = new Host();
			global::Session.Session session = new global::Session.Session(owner, AppName, AppVersion, host, false);
			host.Session = session;

			MainForm main_wnd = new MainForm(session);
			session.SetMainWnd(owner, main_wnd);

			session.PlugIns.AutoLoadPlugIns();
			return main_wnd;
		}
	}
}
