/*
 * Declares a user group's member collection and settable image bytes.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.UserManagement
{
	public interface IUserGroup_Data :  IBaseTreeObject_Data, IInducible, INameable
	{
		new ICollection<IUser> Users { get; }
		byte[] Image {set; get; }
	}
}
