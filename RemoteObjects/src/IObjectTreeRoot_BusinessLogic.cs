/*
 * Operations on the object tree root, which is also observable. They cover reference counting, and
 * create, delete, rename and find for users and user groups. Reference models can be created,
 * deleted and found, and FindModel reaches a model by three names: reference model, language and
 * model.
 */
namespace RemoteObjects.ObjectTree
{
	using Model;
	using Configuration;
	using UserManagement;
	
	
	public interface IObjectTreeRoot_BusinessLogic: IObjectOfInterest_BusinessLogic
	{
		/// <summary>
		/// Both counting calls return an int, matching the int ReferenceCounter exposed by
		/// IObjectTreeRoot_Data.
		/// </summary>
		int AddReference();
		int Release();
		
		bool NewUserPossible(string name);
		/// <summary>
		/// The Possible check takes only the name, while creation also needs a password.
		/// </summary>
		IUser NewUser(string name, string password);
		bool DeleteUser(IUser user);
		bool RenameUser(IUser user, string name);
		IUser FindUser(int id);
		IUser FindUser(string username);
		IUser GetCurrentUser();
		
		bool NewUserGroupPossible(string name);
		IUserGroup NewUserGroup(string name);
		bool DeleteUserGroup(IUserGroup user_group);
		bool RenameUserGroup(IUserGroup user_group, string name);
		IUserGroup FindUserGroup(int id);
		IUserGroup FindUserGroup(string name);
		
		IRefModel NewRefModel(string name);
		bool DeleteRefModel(IRefModel ref_model);
		IRefModel FindRefModel(int id);
		IRefModel FindRefModel(string name);
		
		IModel FindModel(string refmodelName, string languageName, string modelName);
	}
}
