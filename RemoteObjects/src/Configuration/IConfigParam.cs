namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Configuration parameter of a reference model.
	/// </summary>
	public interface IConfigParam : IBaseTreeObject, IConfigParam_BusinessLogic, IConfigParam_Data
	{
	}
}
