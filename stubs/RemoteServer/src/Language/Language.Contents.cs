// Stand-in for the remote server that is not in this repository: what a language holds. Part 1 of the stand-in has no
// object types, contexts, rules, attribute, edge and data types, hierarchies or models yet: the lists are empty and every
// call that would create, change or find one refuses (false, -1, null). Part 2 replaces this file.
using System.Collections.Generic;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

namespace RemoteServer.Language
{
	public sealed partial class Language
	{
		private void DeleteContents()
		{ }

		public ICollection<IModel> Models
		{
			get { return new List<IModel>(); }
		}

		public ICollection<IObjectTypeDefinition> ObjectTypeDefinitions
		{
			get { return new List<IObjectTypeDefinition>(); }
		}

		public ICollection<IEdgeType> EdgeTypes
		{
			get { return new List<IEdgeType>(); }
		}

		public ICollection<IDataType> DataTypes
		{
			get { return new List<IDataType>(); }
		}

		public ICollection<IContext> Contexts
		{
			get { return new List<IContext>(); }
		}

		public ICollection<IHierarchyLevelSet> HierarchyLevelSets
		{
			get { return new List<IHierarchyLevelSet>(); }
		}

		public ICollection<IAttributeType> AttributeTypes
		{
			get { return new List<IAttributeType>(); }
		}

		public ICollection<IAttributeTypeGroup> AttributeTypeGroups
		{
			get { return new List<IAttributeTypeGroup>(); }
		}

		public IModel NewModel(string name)
		{
			return null;
		}

		public bool DeleteModel(IModel model)
		{
			return false;
		}

		public int GetIndex(IObjectTypeDefinition oo)
		{
			return -1;
		}

		public bool NewObjectTypeDefinitionPossible(string name)
		{
			return false;
		}

		public IObjectTypeDefinition NewObjectTypeDefinition(string name)
		{
			return null;
		}

		public bool DeleteObjectTypeDefinition(IObjectTypeDefinition otd)
		{
			return false;
		}

		public bool SortObjectTypeDefinitions(IComparer<IObjectTypeDefinition> comparer)
		{
			return false;
		}

		public bool MoveUp(IObjectTypeDefinition oo)
		{
			return false;
		}

		public bool MoveUp(IObjectTypeDefinition oo, int n)
		{
			return false;
		}

		public bool MoveDown(IObjectTypeDefinition oo)
		{
			return false;
		}

		public bool MoveDown(IObjectTypeDefinition oo, int n)
		{
			return false;
		}

		public bool MoveTop(IObjectTypeDefinition oo)
		{
			return false;
		}

		public bool MoveBottom(IObjectTypeDefinition oo)
		{
			return false;
		}

		public bool IsFirst(IObjectTypeDefinition oo)
		{
			return false;
		}

		public bool IsLast(IObjectTypeDefinition oo)
		{
			return false;
		}

		public int GetIndex(IContext oo)
		{
			return -1;
		}

		public bool NewContextPossible(string name)
		{
			return false;
		}

		public IContext NewContext(string name)
		{
			return null;
		}

		public bool DeleteContext(IContext context)
		{
			return false;
		}

		public bool SortContexts(IComparer<IContext> comparer)
		{
			return false;
		}

		public bool MoveUp(IContext oo)
		{
			return false;
		}

		public bool MoveUp(IContext oo, int n)
		{
			return false;
		}

		public bool MoveDown(IContext oo)
		{
			return false;
		}

		public bool MoveDown(IContext oo, int n)
		{
			return false;
		}

		public bool MoveTop(IContext oo)
		{
			return false;
		}

		public bool MoveBottom(IContext oo)
		{
			return false;
		}

		public bool IsFirst(IContext oo)
		{
			return false;
		}

		public bool IsLast(IContext oo)
		{
			return false;
		}

		public int GetIndex(IEdgeType oo)
		{
			return -1;
		}

		public bool NewEdgeTypePossible(string name)
		{
			return false;
		}

		public IEdgeType NewEdgeType(string name)
		{
			return null;
		}

		public bool DeleteEdgeType(IEdgeType edge_type)
		{
			return false;
		}

		public bool SortEdgeTypes(IComparer<IEdgeType> comparer)
		{
			return false;
		}

		public bool MoveUp(IEdgeType oo)
		{
			return false;
		}

		public bool MoveUp(IEdgeType oo, int n)
		{
			return false;
		}

		public bool MoveDown(IEdgeType oo)
		{
			return false;
		}

		public bool MoveDown(IEdgeType oo, int n)
		{
			return false;
		}

		public bool MoveTop(IEdgeType oo)
		{
			return false;
		}

		public bool MoveBottom(IEdgeType oo)
		{
			return false;
		}

		public bool IsFirst(IEdgeType oo)
		{
			return false;
		}

		public bool IsLast(IEdgeType oo)
		{
			return false;
		}

		public int GetIndex(IDataType oo)
		{
			return -1;
		}

		public bool NewDataTypePossible(string name)
		{
			return false;
		}

		public IDataType NewDataType(string name)
		{
			return null;
		}

		public bool DeleteDataType(IDataType data_type)
		{
			return false;
		}

		public bool SortDataTypes(IComparer<IDataType> comparer)
		{
			return false;
		}

		public bool MoveUp(IDataType oo)
		{
			return false;
		}

		public bool MoveUp(IDataType oo, int n)
		{
			return false;
		}

		public bool MoveDown(IDataType oo)
		{
			return false;
		}

		public bool MoveDown(IDataType oo, int n)
		{
			return false;
		}

		public bool MoveTop(IDataType oo)
		{
			return false;
		}

		public bool MoveBottom(IDataType oo)
		{
			return false;
		}

		public bool IsFirst(IDataType oo)
		{
			return false;
		}

		public bool IsLast(IDataType oo)
		{
			return false;
		}

		public int GetIndex(IAttributeType oo)
		{
			return -1;
		}

		public bool NewAttributeTypePossible(string name)
		{
			return false;
		}

		public IAttributeType NewAttributeType(string name)
		{
			return null;
		}

		public bool DeleteAttributeType(IAttributeType attr)
		{
			return false;
		}

		public bool SortAttributeTypes(IComparer<IAttributeType> comparer)
		{
			return false;
		}

		public bool MoveUp(IAttributeType oo)
		{
			return false;
		}

		public bool MoveUp(IAttributeType oo, int n)
		{
			return false;
		}

		public bool MoveDown(IAttributeType oo)
		{
			return false;
		}

		public bool MoveDown(IAttributeType oo, int n)
		{
			return false;
		}

		public bool MoveTop(IAttributeType oo)
		{
			return false;
		}

		public bool MoveBottom(IAttributeType oo)
		{
			return false;
		}

		public bool IsFirst(IAttributeType oo)
		{
			return false;
		}

		public bool IsLast(IAttributeType oo)
		{
			return false;
		}

		public int GetIndex(IAttributeTypeGroup oo)
		{
			return -1;
		}

		public bool NewAttributeTypeGroupPossible(string name)
		{
			return false;
		}

		public IAttributeTypeGroup NewAttributeTypeGroup(string name)
		{
			return null;
		}

		public bool DeleteAttributeTypeGroup(IAttributeTypeGroup attr_group)
		{
			return false;
		}

		public bool SortAttributeTypeGroups(IComparer<IAttributeTypeGroup> comparer)
		{
			return false;
		}

		public bool MoveUp(IAttributeTypeGroup oo)
		{
			return false;
		}

		public bool MoveUp(IAttributeTypeGroup oo, int n)
		{
			return false;
		}

		public bool MoveDown(IAttributeTypeGroup oo)
		{
			return false;
		}

		public bool MoveDown(IAttributeTypeGroup oo, int n)
		{
			return false;
		}

		public bool MoveTop(IAttributeTypeGroup oo)
		{
			return false;
		}

		public bool MoveBottom(IAttributeTypeGroup oo)
		{
			return false;
		}

		public bool IsFirst(IAttributeTypeGroup oo)
		{
			return false;
		}

		public bool IsLast(IAttributeTypeGroup oo)
		{
			return false;
		}

		public bool NewHierarchyLevelSetPossible(string name)
		{
			return false;
		}

		public IHierarchyLevelSet NewHierarchyLevelSet(string name)
		{
			return null;
		}

		public bool DeleteHierarchyLevelSet(IHierarchyLevelSet hls)
		{
			return false;
		}

		public IModel FindModel(int id)
		{
			return null;
		}

		public IModel FindModel(string name)
		{
			return null;
		}

		public IObjectTypeDefinition FindObjectTypeDefinition(string name)
		{
			return null;
		}

		public IObjectTypeDefinition FindObjectTypeDefinition(int id)
		{
			return null;
		}

		public IContext FindContext(int id)
		{
			return null;
		}

		public IContext FindContext(string name)
		{
			return null;
		}

		public IContextRule FindContextRule(int id)
		{
			return null;
		}

		public IEdgeType FindEdgeType(int id)
		{
			return null;
		}

		public IEdgeType FindEdgeType(string name)
		{
			return null;
		}

		public IDataType FindDataType(string name)
		{
			return null;
		}

		public IDataType FindDataType(int id)
		{
			return null;
		}

		public IAttributeType FindAttributeType(string name)
		{
			return null;
		}

		public IAttributeType FindAttributeType(int id)
		{
			return null;
		}

		public IAttributeTypeGroup FindAttributeTypeGroup(string name)
		{
			return null;
		}

		public IAttributeTypeGroup FindAttributeTypeGroup(int id)
		{
			return null;
		}

		public IHierarchyLevelSet FindHierarchyLevelSet(int id)
		{
			return null;
		}

		public IHierarchyLevelSet FindHierarchyLevelSet(string name)
		{
			return null;
		}
	}
}
