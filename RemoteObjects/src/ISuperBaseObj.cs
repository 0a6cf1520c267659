namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Tree object with a qualified name.
	/// </summary>
	public interface ISuperBaseObj : IObjectOfInterest, ISuperBaseObj_Data
	{
	}
}
