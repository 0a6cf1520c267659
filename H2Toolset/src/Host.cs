namespace H2Toolset
{
	using global::Session.PlugIns.Interfaces;

	/// <summary>
	/// The host handed to the plug-ins. The session is created with the host, so the session is
	/// set afterwards.
	/// </summary>
	public class Host : IGenericHost
	{
		private global::Session.Session _session;

		public global::Session.Session Session
		{
			get { return _session; }
			internal set { _session = value; }
		}
	}
}
