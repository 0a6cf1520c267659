namespace RemoteObjects.ObjectTree.UserManagement
{	
	/// <summary>
	/// Wraps objects referenced by IUserGroup2Language objects
	/// </summary>
	public interface IUserGroupLanguageWrap_BusinessLogic
	{
		/// <summary>
		/// Deletes this wrap only
		/// </summary>
		void Delete();

		/// <summary>
		/// Flushes this wrap only
		/// </summary>
		void Flush();
	}
}
