/*
 * Declares a user group's membership operations, with AddUserPossible offered alongside AddUser.
 * Roles on a reference model, a language or a model use RelationRoleType through five matching
 * operations: get, check, set, add and remove. The group's own roles follow the same five with
 * UserGroupRoleType. Both role types are bit values, so one argument can combine flags; for
 * example, RelationRoleType Read | Change gives 3.
 */
namespace RemoteObjects.ObjectTree.UserManagement
{
	using Configuration;
	using Language;
	using Model;
	
	public interface IUserGroup_BusinessLogic : IBaseTreeObject_BusinessLogic
	{
		bool AddUserPossible(IUser user);
		bool AddUser(IUser user);
		bool RemoveUser(IUser user);
		bool ContainsUser(IUser user);
		
		RelationRoleType RefModelGetRoles(IRefModel refmodel);
		bool RefModelCheckRole(IRefModel refmodel, RelationRoleType role);
		void RefModelSetRoles(IRefModel refmodel, RelationRoleType roles);	
		void RefModelAddRole(IRefModel refmodel, RelationRoleType roles);	
		void RefModelRemoveRole(IRefModel refmodel, RelationRoleType roles);	
		
		RelationRoleType LanguageGetRoles(ILanguage language);
		bool LanguageCheckRole(ILanguage language, RelationRoleType role);
		void LanguageSetRoles(ILanguage language, RelationRoleType roles);	
		void LanguageAddRole(ILanguage language, RelationRoleType roles);	
		void LanguageRemoveRole(ILanguage language, RelationRoleType roles);	
		    
		RelationRoleType ModelGetRoles(IModel model);
		bool ModelCheckRole(IModel model, RelationRoleType role);
		void ModelSetRoles(IModel model, RelationRoleType roles);	
		void ModelAddRole(IModel model, RelationRoleType roles);
		void ModelRemoveRole(IModel model, RelationRoleType roles);
		
		UserGroupRoleType GetRoles();
		bool CheckRole(UserGroupRoleType role);
		void SetRoles(UserGroupRoleType roles);
		void AddRole(UserGroupRoleType roles);
		void RemoveRole(UserGroupRoleType roles);
	}
}
