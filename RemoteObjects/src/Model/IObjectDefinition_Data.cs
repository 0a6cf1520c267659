/*
 * Declares an object definition's state: settable version, working time, costs and creation date,
 * a read-only last-modification string, and links to model, type definition, term, synonym and
 * data items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	using UserManagement;
	
	public interface IObjectDefinition_Data : IBaseTreeObject_Data, IInducible, INameable
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		IModel Model { get; }
		
		int Version { set; get; }
		IObjectTypeDefinition ObjectTypeDefinition { get; }
		
		ITerm Term { get; }
		ISynonym Synonym { get; }
		
		new ICollection<IData> Datas { get; }
		int WorkingTime { set; get; }
		int InformationCosts { set; get; }
		string DateOfCreation { set; get; }
		string DateOfLastModification { get; }
	}
}
