/*
 * Data view of the object tree root: its reference count and the users, user groups and reference
 * models it holds.
 */
namespace RemoteObjects.ObjectTree
{
	using Model;
	using Configuration;
	using UserManagement;
	
	using System.Collections.Generic;
	
	public interface IObjectTreeRoot_Data: IObjectOfInterest_Data
	{
		int ReferenceCounter { get; }
		
		ICollection<IUser> Users { get; }
		ICollection<IUserGroup> UserGroups { get; }
		ICollection<IRefModel> RefModels { get; }
		
	}
}
