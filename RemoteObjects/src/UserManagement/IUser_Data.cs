/*
 * Declares a user's name fields, read-only Displayname, settable password string, image bytes and
 * user group collection.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.UserManagement
{
	public interface IUser_Data :  IBaseTreeObject_Data, IInducible, INameable
	{
		string Password { set; get; }
		string Firstname { set; get; }
		string Surname { set; get; }
		string Displayname { get; }

		new ICollection<IUserGroup> UserGroups { get; }
		byte[] Image { set; get; }
	}
}
