namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Relation between two configuration parameter values.
	/// </summary>
	public interface IConfigParamValueOntology : IBaseTreeObject, IConfigParamValueOntology_Data
	{
	}
}
