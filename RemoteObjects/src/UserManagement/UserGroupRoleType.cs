/*
 * Defines user group permissions as single bits, with Admin set to every bit below the sign bit.
 * Alias names reuse existing values; for example, UserGroup_Edit equals CreateUserGroups, which is
 * 16.
 */
using System;

namespace RemoteObjects.ObjectTree.UserManagement
{
	[Serializable]
	public enum UserGroupRoleType
	{
		None = 0,
		Admin = 0x7FFFFFFF,
		CreateUsers = 1 << 0,
		EditUsers = 1 << 1,
		DeleteUsers = 1 << 2,
		CreateUserGroups = 1 << 4,
		EditUserGroups = 1 << 5,
		DeleteUserGroups = 1 << 6,
		Grant = 1 << 7,
		CreateProjects = 1 << 8,
		UserGroup_Edit = CreateUserGroups,
		UserGroup_Data = EditUserGroups,
		UserGroup_Delete = DeleteUserGroups,
		Users_Edit = EditUsers
	}
}
