/*
 * Holds a settable Roles value of type RelationRoleType.
 */
namespace RemoteObjects.ObjectTree.UserManagement
{
	public interface IUserGroupRefModelWrap_Data
	{
		/// <summary>
		/// <seealso cref="IUserGroup2RefModel.Roles" />
		/// </summary>
		RelationRoleType Roles { set; get; }		
	}
}
