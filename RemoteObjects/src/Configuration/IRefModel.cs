namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Reference model: languages, configuration parameters and terms.
	/// </summary>
	public interface IRefModel : IBaseTreeObject, IRefModel_BusinessLogic, IRefModel_Data
	{
	}
}
