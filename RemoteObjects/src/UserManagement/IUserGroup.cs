namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Group of users.
	/// </summary>
	public interface IUserGroup : IBaseTreeObject, IUserGroup_BusinessLogic, IUserGroup_Data
	{
	}
}
