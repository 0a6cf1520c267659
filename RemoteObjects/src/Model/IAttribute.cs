namespace RemoteObjects.ObjectTree.Model
{
	/// <summary>
	/// Attribute value of an occurrence.
	/// </summary>
	public interface IAttribute : IBaseTreeObject, IAttribute_Data
	{
	}
}
