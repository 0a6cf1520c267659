namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Base data for every tree object, giving its fully qualified path in the tree.
	/// </summary>
	public interface ISuperBaseObj_Data: IObjectOfInterest_Data
	{
		/// <summary>
		/// return fully qualified path of this object in the tree model
		/// </summary>
		string QualifiedName { get; }
	}
}
