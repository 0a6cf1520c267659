namespace RemoteObjects.Connection
{
	using System;

	/// <summary>
	/// Identity of one client assembly, sent to the server to check that client and server fit.
	/// </summary>
	[Serializable]
	public struct LibraryInformation
	{
		public string FullName;
		public Version Version;
		public byte[] AssemblyPublicKeyToken;
	}
}
