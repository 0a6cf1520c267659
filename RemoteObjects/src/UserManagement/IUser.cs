namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// User of the server.
	/// </summary>
	public interface IUser : IBaseTreeObject, IUser_BusinessLogic, IUser_Data
	{
	}
}
