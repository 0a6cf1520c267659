namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Wraps objects referenced by IUserGroup2RefModel objects.
	/// </summary>
	public interface IUserGroupRefModelWrap_BusinessLogic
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
