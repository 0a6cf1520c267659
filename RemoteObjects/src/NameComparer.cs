namespace RemoteObjects
{
	using System;
	using System.Collections.Generic;
	using RemoteObjects.ObjectTree;

	/// <summary>
	/// Orders INameable objects by name; sent to the server by value for its Sort calls.
	/// </summary>
	[Serializable]
	public class NameComparer<T> : IComparer<T>
	{
		public int Compare(T x, T y)
		{
			return string.Compare(((INameable)x).Name, ((INameable)y).Name, StringComparison.CurrentCulture);
		}
	}
}
