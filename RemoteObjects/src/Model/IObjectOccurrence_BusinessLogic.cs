/*
 * Declares an occurrence's operations on its child occurrences, attributes and edges, plus
 * submodel checks and lookups. Child occurrences, single attributes, attribute groups and edges
 * each have a bool ...Possible query followed by a factory. The factory returns the new object, or
 * an IList of attributes for a group. Attributes and edges can be deleted by their type or by the
 * object itself, and attributes also by type plus context rule. Sorting and moving use the same
 * signatures as the context instance interface.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using ObjectTree.Configuration;
	using ObjectTree.Language;
    using ObjectTree.UserManagement;
	
	public interface IObjectOccurrence_BusinessLogic : IBaseTreeObject_BusinessLogic, ISortable_BusinessLogic
	{
		int GetIndex(IObjectOccurrence oo);
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo);
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo);
		bool DeleteObjectOccurrence(IObjectOccurrence oo);

		bool SortObjectOccurrences(IComparer<IObjectOccurrence> comparer);
		bool MoveUp(IObjectOccurrence oo);
		bool MoveUp(IObjectOccurrence oo, int n);
		bool MoveDown(IObjectOccurrence oo);
		bool MoveDown(IObjectOccurrence oo, int n);
		bool MoveTop(IObjectOccurrence oo);
		bool MoveBottom(IObjectOccurrence oo);
		
		bool IsSubmodelOf(IObjectOccurrence oo);
		IList<IObjectOccurrence> GetSubmodels();
		
		bool NewAttributePossible(IAttributeType at);
		IAttribute NewAttribute(IAttributeType at);
		bool DeleteAttribute(IAttributeType at);
		bool DeleteAttribute(IAttribute attribute);
		bool DeleteAttribute(IAttributeType at, IContextRule ctr);
		bool NewAttributeGroupPossible(IAttributeTypeGroup atg);
		IList<IAttribute> NewAttributeGroup(IAttributeTypeGroup atg);
		
		bool NewEdgePossible(IEdgeType et);
		IEdge NewEdge(IEdgeType et);
		bool DeleteEdge(IEdgeType et);
		bool DeleteEdge(IEdge e);
		
		/// <summary>
		/// This GetIndex overload takes no argument, unlike the one above that takes an occurrence.
		/// </summary>
		int GetIndex();
		
		IAttribute FindAttribute(int id);
		IAttribute FindAttribute(IAttributeType at, IContextRule ctr);
		IObjectOccurrence FindChildObjectOccurrence(int id);
		IDictionary<int, IAttribute> GetContextualAttributes(IContextRule ctr);
		
		bool EdgeTypeAssigned(IEdgeType et);
		IEdge FindEdge(IEdgeType et);
		
		string getLastChildOccurenceModification();

		IObjectOccurrence FindChildObjectOccurrence(string objectDefinitionName);
		IList<IObjectOccurrence> FindObjectOccurrences(string contextRuleName);
		IAttribute FindAttribute(string name);
	}
}
