/*
 * Declares a model's stored state: protection flag, version id, cost and working-time figures,
 * term, dates kept as strings, and collections of context instances, object definitions and
 * occurrences.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	using UserManagement;
	
	public interface IModel_Data : IBaseTreeObject_Data, IInducible, INameable
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		bool Protected { set; get; }
		int VersionID { set; get; }
		/// <summary>
		/// Updated, DateOfCreation, DateOfCompletion and TimeLimit are plain strings, so this
		/// interface fixes no date format.
		/// </summary>
		string Updated { set; get; }
		
		new ICollection<IContextInstance> ContextInstances { get; }
		ICollection<IObjectDefinition> ObjectDefinitions { get; }
		ICollection<IObjectOccurrence> ObjectOccurrences { get; }
		/// <summary>
		/// AllObjectOccurrences is a separate collection from ObjectOccurrences, with the same
		/// element type.
		/// </summary>
		ICollection<IObjectOccurrence> AllObjectOccurrences { get; }
		
		ITerm Term { get; }
		int AddWorkingTime { set; get; }
		int AddInformationCosts { set; get; }
		int CommunicationCreationCosts { set; get; }
		string DateOfCreation { set; get; }
		string DateOfCompletion { set; get; }
		string TimeLimit { set; get; }
	}
}
