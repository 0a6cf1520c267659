/*
 * Data view of a rule linking two configuration parameter values in one reference model, with the
 * rule's kind held in Type.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	public interface IConfigParamValueOntology_Data: IBaseTreeObject_Data, IInducible
	{
		IRefModel RefModel { get; }
		string Description { get; set; }
		
		IConfigParamValue ConfigParamValue1 { get; }
		IConfigParamValue ConfigParamValue2 { get; }
		
		ConfigParamValueOntologyType Type { get; set; }
	}
}
