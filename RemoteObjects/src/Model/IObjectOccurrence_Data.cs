/*
 * Declares an occurrence's state: a settable version, root and submodel flags, attributes and
 * edges, and its context, context rule, context instance and object definition. It also holds the
 * tree links to its parent, its children and a defining occurrence.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
    using UserManagement;
	
	public interface IObjectOccurrence_Data : IBaseTreeObject_Data, IInducible, ISortable_Data
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		/// <summary>
		/// Model, ContextInstance and ParentOccurrence use new, which hides same-named members of a
		/// base interface.
		/// </summary>
		new IModel Model { get; }
		int Version { set; get; }
		bool IsRoot { get; }
		bool IsSubmodel { get; }	
			
		ICollection<IAttribute> Attributes { get; }
		ICollection<IEdge> Edges { get; }
		
		IContext Context { get; }
		IContextRule ContextRule { get; }
		new IContextInstance ContextInstance { get; }
		IObjectDefinition ObjectDefinition { get; }
		
		new IObjectOccurrence ParentOccurrence { get; }
		ICollection<IObjectOccurrence> ChildOccurrences { get; }
		IObjectOccurrence DefiningOccurrence { get; }
		
		ITerm Term { get; }
	}
}
