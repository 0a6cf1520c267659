namespace RemoteObjects.ObjectTree
{
	using System.Collections.Generic;

	/// <summary>
	/// Hands all scalar values of an object to the client cache in one call.
	/// </summary>
	public interface ICacheable
	{
		/// <summary>
		/// Keys are the property names (plus "ToString"); values must be serializable.
		/// </summary>
		IDictionary<string, object> GetAllValueObjects();
	}
}
