namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Wraps objects referenced by IUserGroup2Model objects
	/// </summary>
	public interface IUserGroupModelWrap_BusinessLogic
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
