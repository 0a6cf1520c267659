namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Wraps objects referenced by IUserGroup2Model objects
	/// </summary>
	public interface IUserGroupModelWrap_Data
	{
		
		/// <summary>
		/// <seealso cref="IUserGroup2Model.Roles" />
		/// </summary>
		RelationRoleType Roles { set; get; }		
	}
}
