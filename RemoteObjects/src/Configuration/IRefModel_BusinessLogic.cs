/*
 * Operations of a reference model, which owns languages, configuration parameters and their
 * values, value ontologies and terms. Creating parameters, values, ontologies and terms comes as a
 * Possible check returning bool beside a New method returning the new object, so callers can test
 * before creating. Deletes and renames report success as bool. Finders look up each kind by
 * integer id or by text.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using Language;
	
	using System.Collections.Generic;
	
	public interface IRefModel_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable
	{
		ILanguage NewLanguage(string name);
		bool DeleteLanguage(ILanguage language);
		
		bool NewConfigParamPossible(string name, string mnemonic);
		/// <summary>
		/// Unlike NewConfigParamPossible, creation also takes the ConfigParamType to store on the
		/// new parameter.
		/// </summary>
		IConfigParam NewConfigParam(string name, string mnemonic, ConfigParamType type);
		bool DeleteConfigParam(IConfigParam cp);
		bool RenameConfigParam(IConfigParam cp, string name, string mnemonic);
		
		bool NewConfigParamValuePossible(IConfigParam cp, string name, string mnemonic);
		/// <summary>
		/// Value operations here take the owning parameter explicitly; IConfigParam_BusinessLogic
		/// offers the same on the parameter itself.
		/// </summary>
		IConfigParamValue NewConfigParamValue(IConfigParam cp, string name, string mnemonic);
		bool DeleteConfigParamValue(IConfigParamValue cpv);
		bool RenameConfigParamValue(IConfigParamValue cpv, string name, string mnemonic);
		
		/// <summary>
		/// An ontology is identified by two values plus a rule kind, so the Possible check, New and
		/// the three-argument finder all take the type.
		/// </summary>
		bool NewConfigParamValueOntologyPossible(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type);
		IConfigParamValueOntology NewConfigParamValueOntology(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type);
		bool DeleteConfigParamValueOntology(IConfigParamValueOntology cpvo);
		
		bool NewTermPossible(string name);
		ITerm NewTerm(string name);
		bool DeleteTerm(ITerm term);
		bool RenameTerm(ITerm term, string name);
		
		ILanguage FindLanguage(int id);
		ILanguage FindLanguage(string name);
		
		IConfigParam FindConfigParam(int id); 
		IConfigParam FindConfigParam(string mnemonic_or_name); 
		
		/// <summary>
		/// Value lookup by id exists both model-wide and within a given parameter.
		/// </summary>
		IConfigParamValue FindConfigParamValue(int id);
		IConfigParamValue FindConfigParamValue(IConfigParam cp, int id);
		IConfigParamValue FindConfigParamValue(IConfigParam cp, string mnemonic_or_name); 

		IConfigParamValueOntology FindConfigParamValueOntology(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type);
		/// <summary>
		/// Returns a list for one pair of values, so a pair can carry more than one ontology.
		/// </summary>
		IList<IConfigParamValueOntology> FindConfigParamValueOntologies(IConfigParamValue cpv1, IConfigParamValue cpv2);
		
		ITerm FindTerm(int id);
		ITerm FindTerm(string name);
	}
}
