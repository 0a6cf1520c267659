using System;

namespace RemoteObjects.ObjectTree.UserManagement
{
	/// <summary>
	/// Bit flags; combine with |, e.g. Read|Edit|Delete is 7.
	/// </summary>
	[Serializable]
	public enum RelationRoleType
	{
		None = 0,
		/// <summary>
		/// Admin is 0x7FFFFFFF, every bit below the sign bit, so it covers every flag.
		/// </summary>
		Admin = 0x7FFFFFFF,
		Read = 1 << 0,
		Change = 1 << 1,
		Delete = 1 << 2,
		CreateSublevel = 1 << 4,
		Grant = 1 << 5
	}
}
