/*
 * Declares a user's password check and setter, group membership operations with a
 * JoinGroupPossible check, and role queries. Unlike the group interface, a user can only get and
 * check roles; it offers no set, add or remove.
 */
namespace RemoteObjects.ObjectTree.UserManagement
{
	using Configuration;
	using Language;
	using Model;
	
	public interface IUser_BusinessLogic : IBaseTreeObject_BusinessLogic
	{
		bool CheckPassword(string password);
		void SetEncryptedPassword(string password);
		bool JoinGroupPossible(IUserGroup user_group);
		bool JoinGroup(IUserGroup user_group);
		bool LeaveGroup(IUserGroup user_group);
		bool IsInGroup(IUserGroup user_group);

        // Get all rights, beginning with the own rights and including roles
        // acquieriert through the user-groups
		RelationRoleType RefModelGetAllRoles(IRefModel refmodel);
		bool RefModelCheckRole(IRefModel refmodel, RelationRoleType role);
		
		RelationRoleType LanguageGetAllRoles(ILanguage language);
		bool LanguageCheckRole(ILanguage language, RelationRoleType role);
		
		RelationRoleType ModelGetAllRoles(IModel model);
		bool ModelCheckRole(IModel model, RelationRoleType role);
		
		UserGroupRoleType GetAllRoles();
		bool CheckRole(UserGroupRoleType role);
	}
}
