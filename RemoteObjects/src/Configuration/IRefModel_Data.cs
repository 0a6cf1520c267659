/*
 * Data view of a reference model: a Coining flag and the collections it holds, namely languages,
 * configuration parameters, their values, value ontologies, terms and synonyms.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using Language;
	
	using System.Collections.Generic;
	
	public interface IRefModel_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		bool Coining { get; set; }		
		
		ICollection<ILanguage> Languages { get; }

		ICollection<IConfigParam> ConfigParams { get; }
		ICollection<IConfigParamValue> AllConfigParamValues { get; }		
		
		ICollection<IConfigParamValueOntology> ConfigParamValueOntologies { get; }
		
		ICollection<ITerm> Terms { get; }
		
		ICollection<ISynonym> Synonyms { get; }		
	}
}
