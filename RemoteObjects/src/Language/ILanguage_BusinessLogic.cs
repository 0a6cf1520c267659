/*
 * Operations of a language, which owns models, object type definitions, contexts, edge types, data
 * types, attribute types, attribute type groups, hierarchy level sets and image sets. The six
 * ordered kinds share one pattern. Each has GetIndex, a Possible check beside New, Delete, Sort
 * with an IComparer, MoveUp and MoveDown by one or by n, MoveTop, MoveBottom, and IsFirst and
 * IsLast, all taking the element to act on. Finders resolve each kind by integer id and, except
 * for context rules, also by name.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	using Model;
	
	using Configuration;
	
	using System.Collections.Generic;
	
	public interface ILanguage_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable
	{
		/// <summary>
		/// Models are created and deleted without a Possible check, unlike the named kinds below.
		/// </summary>
		IModel NewModel(string name);
		bool DeleteModel(IModel model);
		
		int GetIndex(IObjectTypeDefinition oo);

		bool NewObjectTypeDefinitionPossible(string name);
		IObjectTypeDefinition NewObjectTypeDefinition(string name);
		bool DeleteObjectTypeDefinition(IObjectTypeDefinition otd);
		/// <summary>
		/// Sorting takes a comparer for the element type and reports success as bool.
		/// </summary>
		bool SortObjectTypeDefinitions(IComparer<IObjectTypeDefinition> comparer);
		bool MoveUp(IObjectTypeDefinition oo);
		/// <summary>
		/// These moves take the element as an argument. Contexts, attribute types and attribute
		/// type groups also implement ISortable_BusinessLogic, so they can move themselves as well.
		/// </summary>
		bool MoveUp(IObjectTypeDefinition oo, int n);
		bool MoveDown(IObjectTypeDefinition oo);
		bool MoveDown(IObjectTypeDefinition oo, int n);
		bool MoveTop(IObjectTypeDefinition oo);
		bool MoveBottom(IObjectTypeDefinition oo);
		bool IsFirst(IObjectTypeDefinition oo);
		bool IsLast(IObjectTypeDefinition oo);

		int GetIndex(IContext oo);

		bool NewContextPossible(string name);
		IContext NewContext(string name);
		bool DeleteContext(IContext context);
		bool SortContexts(IComparer<IContext> comparer);
		bool MoveUp(IContext oo);
		bool MoveUp(IContext oo, int n);
		bool MoveDown(IContext oo);
		bool MoveDown(IContext oo, int n);
		bool MoveTop(IContext oo);
		bool MoveBottom(IContext oo);
		bool IsFirst(IContext oo);
		bool IsLast(IContext oo);
		
		int GetIndex(IEdgeType oo);

		bool NewEdgeTypePossible(string name);
		IEdgeType NewEdgeType(string name);
		bool DeleteEdgeType(IEdgeType edge_type);
		bool SortEdgeTypes(IComparer<IEdgeType> comparer);
		bool MoveUp(IEdgeType oo);
		bool MoveUp(IEdgeType oo, int n);
		bool MoveDown(IEdgeType oo);
		bool MoveDown(IEdgeType oo, int n);
		bool MoveTop(IEdgeType oo);
		bool MoveBottom(IEdgeType oo);
		bool IsFirst(IEdgeType oo);
		bool IsLast(IEdgeType oo);
		
		int GetIndex(IDataType oo);

		bool NewDataTypePossible(string name);
		IDataType NewDataType(string name);
		bool DeleteDataType(IDataType data_type);
		bool SortDataTypes(IComparer<IDataType> comparer);
		bool MoveUp(IDataType oo);
		bool MoveUp(IDataType oo, int n);
		bool MoveDown(IDataType oo);
		bool MoveDown(IDataType oo, int n);
		bool MoveTop(IDataType oo);
		bool MoveBottom(IDataType oo);
		bool IsFirst(IDataType oo);
		bool IsLast(IDataType oo);
		
		int GetIndex(IAttributeType oo);

		bool NewAttributeTypePossible(string name);
		IAttributeType NewAttributeType(string name);
		bool DeleteAttributeType(IAttributeType attr);
		bool SortAttributeTypes(IComparer<IAttributeType> comparer);
		bool MoveUp(IAttributeType oo);
		bool MoveUp(IAttributeType oo, int n);
		bool MoveDown(IAttributeType oo);
		bool MoveDown(IAttributeType oo, int n);
		bool MoveTop(IAttributeType oo);
		bool MoveBottom(IAttributeType oo);
		bool IsFirst(IAttributeType oo);
		bool IsLast(IAttributeType oo);
		
		int GetIndex(IAttributeTypeGroup oo);

		bool NewAttributeTypeGroupPossible(string name);
		IAttributeTypeGroup NewAttributeTypeGroup(string name);
		bool DeleteAttributeTypeGroup(IAttributeTypeGroup attr_group);
		bool SortAttributeTypeGroups(IComparer<IAttributeTypeGroup> comparer);
		bool MoveUp(IAttributeTypeGroup oo);
		bool MoveUp(IAttributeTypeGroup oo, int n);
		bool MoveDown(IAttributeTypeGroup oo);
		bool MoveDown(IAttributeTypeGroup oo, int n);
		bool MoveTop(IAttributeTypeGroup oo);
		bool MoveBottom(IAttributeTypeGroup oo);
		bool IsFirst(IAttributeTypeGroup oo);
		bool IsLast(IAttributeTypeGroup oo);
		
		/// <summary>
		/// Hierarchy level sets get a Possible check but no ordering methods.
		/// </summary>
		bool NewHierarchyLevelSetPossible(string name);
		IHierarchyLevelSet NewHierarchyLevelSet(string name);
		bool DeleteHierarchyLevelSet(IHierarchyLevelSet hls);
		 
		/// <summary>
		/// Image sets get neither a Possible check nor ordering methods.
		/// </summary>
		IImageSet NewImageSet(string name);
		bool DeleteImageSet(IImageSet image_set);
		
		IModel FindModel(int id);
		IModel FindModel(string name);
		
		IObjectTypeDefinition FindObjectTypeDefinition(string name);
		IObjectTypeDefinition FindObjectTypeDefinition(int id);
		
		IContext FindContext(int id);
		IContext FindContext(string name);
		
		/// <summary>
		/// Context rules are found here by id only; IContext_BusinessLogic offers lookups keyed by
		/// object type definition.
		/// </summary>
		IContextRule FindContextRule(int id);

		IEdgeType FindEdgeType(int id);
		IEdgeType FindEdgeType(string name);
		
		IDataType FindDataType(string name);
		IDataType FindDataType(int id);
		
		IAttributeType FindAttributeType(string name);
		IAttributeType FindAttributeType(int id);
		
		IAttributeTypeGroup FindAttributeTypeGroup(string name);
		IAttributeTypeGroup FindAttributeTypeGroup(int id);
		
		IHierarchyLevelSet FindHierarchyLevelSet(int id);
		IHierarchyLevelSet FindHierarchyLevelSet(string name);
	}
}
