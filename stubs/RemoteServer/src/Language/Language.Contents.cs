// Stand-in for the remote server that is not in this repository: what a language holds (object types, contexts, attribute,
// edge and data types, attribute type groups, hierarchy level sets, models) and the calls that create, order, find and
// delete them.
using System;
using System.Collections.Generic;
using System.Linq;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer.Language
{
	public sealed partial class Language
	{
		internal readonly OrderedList<ObjectTypeDefinition> OTDs = new OrderedList<ObjectTypeDefinition>();
		internal readonly OrderedList<Context> ContextList = new OrderedList<Context>();
		internal readonly OrderedList<EdgeType> EdgeTypeList = new OrderedList<EdgeType>();
		internal readonly OrderedList<DataType> DataTypeList = new OrderedList<DataType>();
		internal readonly OrderedList<AttributeType> AttributeTypeList = new OrderedList<AttributeType>();
		internal readonly OrderedList<AttributeTypeGroup> AttributeTypeGroupList = new OrderedList<AttributeTypeGroup>();
		private readonly List<HierarchyLevelSet> _hierarchy_level_sets = new List<HierarchyLevelSet>();
		internal readonly List<Model.Model> ModelList = new List<Model.Model>();

		private void DeleteContents()
		{
			foreach (Model.Model m in ModelList)
				m.Delete();
			foreach (Context c in ContextList.Items)
				c.Delete();
			foreach (ObjectTypeDefinition o in OTDs.Items)
				o.Delete();
			foreach (EdgeType e in EdgeTypeList.Items)
				e.Delete();
			foreach (DataType d in DataTypeList.Items)
				d.Delete();
			foreach (AttributeType a in AttributeTypeList.Items)
				a.Delete();
			foreach (AttributeTypeGroup g in AttributeTypeGroupList.Items)
				g.Delete();
			foreach (HierarchyLevelSet h in _hierarchy_level_sets)
				h.Delete();
		}

		/// <summary>
		/// All rules of all contexts.
		/// </summary>
		internal IEnumerable<ContextRule> Rules
		{
			get { return ContextList.Items.SelectMany(c => c.RuleList); }
		}

		#region generic helpers

		private static ICollection<TI> List<T, TI>(OrderedList<T> list) where T : TreeObject, TI
		{
			lock (Server.Sync)
				return list.Items.Cast<TI>().ToList();
		}

		private static bool NameFree<T>(OrderedList<T> list, string name) where T : TreeObject
		{
			return name != null && name.Trim().Length > 0 && list.Find(name) == null;
		}

		private bool NewPossible<T>(OrderedList<T> list, string name) where T : TreeObject
		{
			lock (Server.Sync)
				return NameFree(list, name) && Server.HasRight(this, RelationRoleType.Change) && !LockedByOther;
		}

		private bool LockedByOther
		{
			get { return Lock.HeldByOther; }
		}

		private T New<T>(OrderedList<T> list, string name, Func<T> create) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!NameFree(list, name))
					return null;
				T item = create();
				list.Add(item);
				NotifyObservers();
				return item;
			}
		}

		private bool Delete<T>(OrderedList<T> list, object item, Func<T, bool> possible) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				T t = item as T;
				if (t == null || list.IndexOf(t) < 0 || (possible != null && !possible(t)))
					return false;
				list.Remove(t);
				t.Delete();
				NotifyObservers();
				return true;
			}
		}

		private bool Sort<T, TI>(OrderedList<T> list, IComparer<TI> comparer) where T : TreeObject, TI
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (comparer == null || !list.Sort(Comparer<T>.Create((a, b) => comparer.Compare(a, b))))
					return false;
				NotifyObservers();
				return true;
			}
		}

		private bool Move<T>(object item, Func<T, int> index) where T : SortableTreeObject<T>
		{
			T t = item as T;
			if (t == null || t.Parent != this)
				return false;
			lock (Server.Sync)
				return t.MoveTo(index(t));
		}

		private static int Index<T>(OrderedList<T> list, object item) where T : TreeObject
		{
			T t = item as T;
			lock (Server.Sync)
				return t == null ? -1 : list.IndexOf(t);
		}

		#endregion

		#region collections

		public ICollection<IModel> Models
		{
			get { lock (Server.Sync) return ModelList.Cast<IModel>().ToList(); }
		}

		public ICollection<IObjectTypeDefinition> ObjectTypeDefinitions
		{
			get { return List<ObjectTypeDefinition, IObjectTypeDefinition>(OTDs); }
		}

		public ICollection<IEdgeType> EdgeTypes
		{
			get { return List<EdgeType, IEdgeType>(EdgeTypeList); }
		}

		public ICollection<IDataType> DataTypes
		{
			get { return List<DataType, IDataType>(DataTypeList); }
		}

		public ICollection<IContext> Contexts
		{
			get { return List<Context, IContext>(ContextList); }
		}

		public ICollection<IHierarchyLevelSet> HierarchyLevelSets
		{
			get { lock (Server.Sync) return _hierarchy_level_sets.Cast<IHierarchyLevelSet>().ToList(); }
		}

		public ICollection<IAttributeType> AttributeTypes
		{
			get { return List<AttributeType, IAttributeType>(AttributeTypeList); }
		}

		public ICollection<IAttributeTypeGroup> AttributeTypeGroups
		{
			get { return List<AttributeTypeGroup, IAttributeTypeGroup>(AttributeTypeGroupList); }
		}

		#endregion

		#region models

		public IModel NewModel(string name)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.CreateSublevel);
				if (name == null || name.Trim().Length == 0 || ModelList.Any(m => m.Name == name))
					return null;
				Model.Model model = new Model.Model(this, name);
				ModelList.Add(model);
				NotifyObservers();
				return model;
			}
		}

		public bool DeleteModel(IModel model)
		{
			lock (Server.Sync)
			{
				Model.Model m = model as Model.Model;
				if (m == null || !ModelList.Contains(m))
					return false;
				m.DemandChange(RelationRoleType.Delete);
				ModelList.Remove(m);
				m.Delete();
				NotifyObservers();
				return true;
			}
		}

		public IModel FindModel(int id)
		{
			lock (Server.Sync)
				return ModelList.FirstOrDefault(m => m.ID == id);
		}

		public IModel FindModel(string name)
		{
			lock (Server.Sync)
				return ModelList.FirstOrDefault(m => m.Name == name);
		}

		/// <summary>
		/// True while a model of this language uses the object type, context, rule or type.
		/// </summary>
		internal bool UsedInModels(Func<Model.ObjectOccurrence, bool> uses)
		{
			return ModelList.Any(m => m.AllOccurrences.Any(uses));
		}

		#endregion

		#region object type definitions

		public int GetIndex(IObjectTypeDefinition oo)
		{
			return Index(OTDs, oo);
		}

		public bool NewObjectTypeDefinitionPossible(string name)
		{
			return NewPossible(OTDs, name);
		}

		public IObjectTypeDefinition NewObjectTypeDefinition(string name)
		{
			return New(OTDs, name, () => new ObjectTypeDefinition(this, name));
		}

		/// <summary>
		/// The rules naming the object type go with it; refused while a model holds objects of it.
		/// </summary>
		public bool DeleteObjectTypeDefinition(IObjectTypeDefinition otd)
		{
			return Delete(OTDs, otd, o =>
			{
				if (UsedInModels(oo => oo.Definition.Type == o))
					return false;
				foreach (ContextRule r in Rules.Where(r => r.ChildType == o || r.ParentType == o).ToList())
					r.Ctx.RemoveRule(r);
				return true;
			});
		}

		public bool SortObjectTypeDefinitions(IComparer<IObjectTypeDefinition> comparer)
		{
			return Sort(OTDs, comparer);
		}

		public bool MoveUp(IObjectTypeDefinition oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IObjectTypeDefinition oo, int n)
		{
			return Move<ObjectTypeDefinition>(oo, t => t.ElementOrder - n);
		}

		public bool MoveDown(IObjectTypeDefinition oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IObjectTypeDefinition oo, int n)
		{
			return Move<ObjectTypeDefinition>(oo, t => t.ElementOrder + n);
		}

		public bool MoveTop(IObjectTypeDefinition oo)
		{
			return Move<ObjectTypeDefinition>(oo, t => 0);
		}

		public bool MoveBottom(IObjectTypeDefinition oo)
		{
			return Move<ObjectTypeDefinition>(oo, t => int.MaxValue);
		}

		public bool IsFirst(IObjectTypeDefinition oo)
		{
			return GetIndex(oo) == 0;
		}

		public bool IsLast(IObjectTypeDefinition oo)
		{
			return GetIndex(oo) >= 0 && GetIndex(oo) == OTDs.Count - 1;
		}

		public IObjectTypeDefinition FindObjectTypeDefinition(string name)
		{
			lock (Server.Sync)
				return OTDs.Find(name);
		}

		public IObjectTypeDefinition FindObjectTypeDefinition(int id)
		{
			lock (Server.Sync)
				return OTDs.Find(id);
		}

		#endregion

		#region contexts

		public int GetIndex(IContext oo)
		{
			return Index(ContextList, oo);
		}

		public bool NewContextPossible(string name)
		{
			return NewPossible(ContextList, name);
		}

		public IContext NewContext(string name)
		{
			return New(ContextList, name, () => new Context(this, name));
		}

		/// <summary>
		/// Refused while a model holds objects in the context or a rule takes its definitions from it.
		/// </summary>
		public bool DeleteContext(IContext context)
		{
			return Delete(ContextList, context, c => !UsedInModels(oo => oo.Ctx == c)
				&& !Rules.Any(r => r.Ctx != c && r.DefiningCtx == c));
		}

		public bool SortContexts(IComparer<IContext> comparer)
		{
			return Sort(ContextList, comparer);
		}

		public bool MoveUp(IContext oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IContext oo, int n)
		{
			return Move<Context>(oo, t => t.ElementOrder - n);
		}

		public bool MoveDown(IContext oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IContext oo, int n)
		{
			return Move<Context>(oo, t => t.ElementOrder + n);
		}

		public bool MoveTop(IContext oo)
		{
			return Move<Context>(oo, t => 0);
		}

		public bool MoveBottom(IContext oo)
		{
			return Move<Context>(oo, t => int.MaxValue);
		}

		public bool IsFirst(IContext oo)
		{
			return GetIndex(oo) == 0;
		}

		public bool IsLast(IContext oo)
		{
			return GetIndex(oo) >= 0 && GetIndex(oo) == ContextList.Count - 1;
		}

		public IContext FindContext(int id)
		{
			lock (Server.Sync)
				return ContextList.Find(id);
		}

		public IContext FindContext(string name)
		{
			lock (Server.Sync)
				return ContextList.Find(name);
		}

		public IContextRule FindContextRule(int id)
		{
			lock (Server.Sync)
				return Rules.FirstOrDefault(r => r.ID == id);
		}

		#endregion

		#region edge types

		public int GetIndex(IEdgeType oo)
		{
			return Index(EdgeTypeList, oo);
		}

		public bool NewEdgeTypePossible(string name)
		{
			return NewPossible(EdgeTypeList, name);
		}

		public IEdgeType NewEdgeType(string name)
		{
			return New(EdgeTypeList, name, () => new EdgeType(this, name));
		}

		/// <summary>
		/// Rules drop the type; refused while an edge in a model is of it.
		/// </summary>
		public bool DeleteEdgeType(IEdgeType edge_type)
		{
			return Delete(EdgeTypeList, edge_type, e =>
			{
				if (UsedInModels(oo => oo.EdgeList.Any(x => x.Type == e)))
					return false;
				foreach (ContextRule r in Rules)
					r.EdgeTypeList.Remove(e);
				return true;
			});
		}

		public bool SortEdgeTypes(IComparer<IEdgeType> comparer)
		{
			return Sort(EdgeTypeList, comparer);
		}

		public bool MoveUp(IEdgeType oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IEdgeType oo, int n)
		{
			return Move<EdgeType>(oo, t => t.ElementOrder - n);
		}

		public bool MoveDown(IEdgeType oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IEdgeType oo, int n)
		{
			return Move<EdgeType>(oo, t => t.ElementOrder + n);
		}

		public bool MoveTop(IEdgeType oo)
		{
			return Move<EdgeType>(oo, t => 0);
		}

		public bool MoveBottom(IEdgeType oo)
		{
			return Move<EdgeType>(oo, t => int.MaxValue);
		}

		public bool IsFirst(IEdgeType oo)
		{
			return GetIndex(oo) == 0;
		}

		public bool IsLast(IEdgeType oo)
		{
			return GetIndex(oo) >= 0 && GetIndex(oo) == EdgeTypeList.Count - 1;
		}

		public IEdgeType FindEdgeType(int id)
		{
			lock (Server.Sync)
				return EdgeTypeList.Find(id);
		}

		public IEdgeType FindEdgeType(string name)
		{
			lock (Server.Sync)
				return EdgeTypeList.Find(name);
		}

		#endregion

		#region data types

		public int GetIndex(IDataType oo)
		{
			return Index(DataTypeList, oo);
		}

		public bool NewDataTypePossible(string name)
		{
			return NewPossible(DataTypeList, name);
		}

		public IDataType NewDataType(string name)
		{
			return New(DataTypeList, name, () => new DataType(this, name));
		}

		/// <summary>
		/// Rules drop the type; refused while data in a model is of it.
		/// </summary>
		public bool DeleteDataType(IDataType data_type)
		{
			return Delete(DataTypeList, data_type, d =>
			{
				if (ModelList.Any(m => m.DefinitionList.Any(od => od.DataList.Any(x => x.Type == d))))
					return false;
				foreach (ContextRule r in Rules)
					r.DataTypeList.Remove(d);
				return true;
			});
		}

		public bool SortDataTypes(IComparer<IDataType> comparer)
		{
			return Sort(DataTypeList, comparer);
		}

		public bool MoveUp(IDataType oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IDataType oo, int n)
		{
			return Move<DataType>(oo, t => t.ElementOrder - n);
		}

		public bool MoveDown(IDataType oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IDataType oo, int n)
		{
			return Move<DataType>(oo, t => t.ElementOrder + n);
		}

		public bool MoveTop(IDataType oo)
		{
			return Move<DataType>(oo, t => 0);
		}

		public bool MoveBottom(IDataType oo)
		{
			return Move<DataType>(oo, t => int.MaxValue);
		}

		public bool IsFirst(IDataType oo)
		{
			return GetIndex(oo) == 0;
		}

		public bool IsLast(IDataType oo)
		{
			return GetIndex(oo) >= 0 && GetIndex(oo) == DataTypeList.Count - 1;
		}

		public IDataType FindDataType(string name)
		{
			lock (Server.Sync)
				return DataTypeList.Find(name);
		}

		public IDataType FindDataType(int id)
		{
			lock (Server.Sync)
				return DataTypeList.Find(id);
		}

		#endregion

		#region attribute types

		public int GetIndex(IAttributeType oo)
		{
			return Index(AttributeTypeList, oo);
		}

		public bool NewAttributeTypePossible(string name)
		{
			return NewPossible(AttributeTypeList, name);
		}

		public IAttributeType NewAttributeType(string name)
		{
			return New(AttributeTypeList, name, () => new AttributeType(this, name));
		}

		/// <summary>
		/// Object types and groups drop the type; refused while an attribute in a model is of it.
		/// </summary>
		public bool DeleteAttributeType(IAttributeType attr)
		{
			return Delete(AttributeTypeList, attr, a =>
			{
				if (UsedInModels(oo => oo.AttributeList.Any(x => x.Type == a)))
					return false;
				foreach (ObjectTypeDefinition o in OTDs.Items)
					o.AttributeAssignments.RemoveAll(x => x.Item == a);
				foreach (AttributeTypeGroup g in AttributeTypeGroupList.Items)
					g.Members.Remove(a);
				return true;
			});
		}

		public bool SortAttributeTypes(IComparer<IAttributeType> comparer)
		{
			return Sort(AttributeTypeList, comparer);
		}

		public bool MoveUp(IAttributeType oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IAttributeType oo, int n)
		{
			return Move<AttributeType>(oo, t => t.ElementOrder - n);
		}

		public bool MoveDown(IAttributeType oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IAttributeType oo, int n)
		{
			return Move<AttributeType>(oo, t => t.ElementOrder + n);
		}

		public bool MoveTop(IAttributeType oo)
		{
			return Move<AttributeType>(oo, t => 0);
		}

		public bool MoveBottom(IAttributeType oo)
		{
			return Move<AttributeType>(oo, t => int.MaxValue);
		}

		public bool IsFirst(IAttributeType oo)
		{
			return GetIndex(oo) == 0;
		}

		public bool IsLast(IAttributeType oo)
		{
			return GetIndex(oo) >= 0 && GetIndex(oo) == AttributeTypeList.Count - 1;
		}

		public IAttributeType FindAttributeType(string name)
		{
			lock (Server.Sync)
				return AttributeTypeList.Find(name);
		}

		public IAttributeType FindAttributeType(int id)
		{
			lock (Server.Sync)
				return AttributeTypeList.Find(id);
		}

		#endregion

		#region attribute type groups

		public int GetIndex(IAttributeTypeGroup oo)
		{
			return Index(AttributeTypeGroupList, oo);
		}

		public bool NewAttributeTypeGroupPossible(string name)
		{
			return NewPossible(AttributeTypeGroupList, name);
		}

		public IAttributeTypeGroup NewAttributeTypeGroup(string name)
		{
			return New(AttributeTypeGroupList, name, () => new AttributeTypeGroup(this, name));
		}

		/// <summary>
		/// Object types drop the group; attributes made through it stay, without their group.
		/// </summary>
		public bool DeleteAttributeTypeGroup(IAttributeTypeGroup attr_group)
		{
			return Delete(AttributeTypeGroupList, attr_group, g =>
			{
				foreach (ObjectTypeDefinition o in OTDs.Items)
					o.GroupAssignments.RemoveAll(x => x.Item == g);
				return true;
			});
		}

		public bool SortAttributeTypeGroups(IComparer<IAttributeTypeGroup> comparer)
		{
			return Sort(AttributeTypeGroupList, comparer);
		}

		public bool MoveUp(IAttributeTypeGroup oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IAttributeTypeGroup oo, int n)
		{
			return Move<AttributeTypeGroup>(oo, t => t.ElementOrder - n);
		}

		public bool MoveDown(IAttributeTypeGroup oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IAttributeTypeGroup oo, int n)
		{
			return Move<AttributeTypeGroup>(oo, t => t.ElementOrder + n);
		}

		public bool MoveTop(IAttributeTypeGroup oo)
		{
			return Move<AttributeTypeGroup>(oo, t => 0);
		}

		public bool MoveBottom(IAttributeTypeGroup oo)
		{
			return Move<AttributeTypeGroup>(oo, t => int.MaxValue);
		}

		public bool IsFirst(IAttributeTypeGroup oo)
		{
			return GetIndex(oo) == 0;
		}

		public bool IsLast(IAttributeTypeGroup oo)
		{
			return GetIndex(oo) >= 0 && GetIndex(oo) == AttributeTypeGroupList.Count - 1;
		}

		public IAttributeTypeGroup FindAttributeTypeGroup(string name)
		{
			lock (Server.Sync)
				return AttributeTypeGroupList.Find(name);
		}

		public IAttributeTypeGroup FindAttributeTypeGroup(int id)
		{
			lock (Server.Sync)
				return AttributeTypeGroupList.Find(id);
		}

		#endregion

		#region hierarchy level sets

		public bool NewHierarchyLevelSetPossible(string name)
		{
			lock (Server.Sync)
				return name != null && name.Trim().Length > 0 && !_hierarchy_level_sets.Any(h => h.Name == name)
					&& Server.HasRight(this, RelationRoleType.Change) && !LockedByOther;
		}

		public IHierarchyLevelSet NewHierarchyLevelSet(string name)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (name == null || name.Trim().Length == 0 || _hierarchy_level_sets.Any(h => h.Name == name))
					return null;
				HierarchyLevelSet set = new HierarchyLevelSet(this, name);
				_hierarchy_level_sets.Add(set);
				NotifyObservers();
				return set;
			}
		}

		public bool DeleteHierarchyLevelSet(IHierarchyLevelSet hls)
		{
			lock (Server.Sync)
			{
				DemandChange();
				HierarchyLevelSet h = hls as HierarchyLevelSet;
				if (h == null || !_hierarchy_level_sets.Remove(h))
					return false;
				h.Delete();
				NotifyObservers();
				return true;
			}
		}

		public IHierarchyLevelSet FindHierarchyLevelSet(int id)
		{
			lock (Server.Sync)
				return _hierarchy_level_sets.FirstOrDefault(h => h.ID == id);
		}

		public IHierarchyLevelSet FindHierarchyLevelSet(string name)
		{
			lock (Server.Sync)
				return _hierarchy_level_sets.FirstOrDefault(h => h.Name == name);
		}

		internal bool HierarchyLevelSetNameFree(HierarchyLevelSet self, string name)
		{
			return name != null && name.Trim().Length > 0 && !_hierarchy_level_sets.Any(h => h != self && h.Name == name);
		}

		#endregion
	}
}
