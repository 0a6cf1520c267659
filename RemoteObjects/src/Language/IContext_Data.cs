/*
 * Data view of an ordered context in a language: description, a HierarchyRequired flag, its
 * context rules, term and display color. It also carries planning figures held as ints, such as
 * working time, modeler count and several costs.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System.Drawing;
	
	using System.Collections.Generic;
	
	public interface IContext_Data: IBaseTreeObject_Data, INameable, IInducible, ISortable_Data
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		string Description { get; set; }
		
		bool HierarchyRequired { get; set; }
		
		ICollection<IContextRule> ContextRules { get; }
		
		ITerm Term { get;  }
		
		Color Color { get; set; }
		
		int AddWorkingTime { get; set; }
		int NumberOfModelers { get; set; }
		
		int AddInformationCosts { get; set; }
		int ToolModifyCosts { get; set; }
		int ExceedingDeadlineCosts { get; set; }
		int LaborCosts { get; set; }
		
		int CommunicationCosts { get; set; }
		
		/// <summary>
		/// Dates and the time limit are plain strings, so this interface imposes no date format.
		/// </summary>
		string DateOfCreation { get; set; }
		string DateOfCompletion { get; set; }
		string TimeLimit { get; set; }
	}
}
