/*
 * Declares how a context instance creates, deletes and orders object occurrences. Creation pairs a
 * bool NewObjectOccurrencePossible query with a NewObjectOccurrence factory, each with and without
 * a parent_oo argument. MoveUp and MoveDown also accept an int n, while MoveTop and MoveBottom
 * take only the occurrence.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;

	public interface IContextInstance_BusinessLogic : IBaseTreeObject_BusinessLogic
	{
		int GetIndex(IObjectOccurrence oo);
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo);
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IObjectOccurrence parent_oo);
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo);
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IObjectOccurrence parent_oo);
		bool DeleteObjectOccurrence(IObjectOccurrence oo);
		
		bool SortObjectOccurrences(IComparer<IObjectOccurrence> comparer);
		bool MoveUp(IObjectOccurrence oo);
		bool MoveUp(IObjectOccurrence oo, int n);
		bool MoveDown(IObjectOccurrence oo);
		bool MoveDown(IObjectOccurrence oo, int n);
		bool MoveTop(IObjectOccurrence oo);
		bool MoveBottom(IObjectOccurrence oo);
	}
}
