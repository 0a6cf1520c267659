namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Wraps objects referenced by IUserGroup2Language objects
	/// </summary>
	public interface IUserGroupLanguageWrap_Data {
		
		/// <summary>
		/// <seealso cref="IUserGroup2Language.Roles" />
		/// </summary>
		RelationRoleType Roles { set; get; }		
	}
}
