namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Relation wrap that can only be deleted.
	/// </summary>
	public interface IUserGroupRelationWrap_BusinessLogic
	{
		/// <summary>
		/// Deletes this wrap only
		/// </summary>
		void Delete();
	}
}
