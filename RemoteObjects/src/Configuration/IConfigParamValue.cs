namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Value of a configuration parameter.
	/// </summary>
	public interface IConfigParamValue : IBaseTreeObject, IConfigParamValue_Data
	{
	}
}
