/*
 * Enumerates four value kinds, numbered 0 to 3 in declaration order.
 */
using System;

namespace RemoteObjects.ObjectTree.Language
{
	[Serializable]
	public enum ValueType
	{
		Boolean,
		Enumeration,
		MultiEnumeration,
		Text
	}
}
