// Stand-in for the remote server that is not in this repository: object definitions and occurrences of a model with
// their attributes, edges and data; an occurrence of an object type that defines sub-models has an editor lock of its own.
using System;
using System.Collections.Generic;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteServer.Language;

namespace RemoteServer.Model
{
	/// <summary>
	/// An object of a model: its name, type and values are shared by all its occurrences.
	/// </summary>
	public sealed class ObjectDefinition : TreeObject, IObjectDefinition
	{
		private readonly ObjectTypeDefinition _type;
		private int _version, _working_time, _information_costs;
		private string _date_of_creation = DateTime.Now.ToString("dd.MM.yyyy");
		private string _date_of_last_modification = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
		internal readonly List<Data> DataList = new List<Data>();

		internal ObjectDefinition(Model model, string name, ObjectTypeDefinition type)
			: base(model.Root, model, name)
		{
			_type = type;
		}

		internal ObjectTypeDefinition Type
		{
			get { return _type; }
		}

		private Model Mdl
		{
			get { return (Model)Parent; }
		}

		internal IEnumerable<ObjectOccurrence> Occurrences
		{
			get { return Mdl.AllOccurrences.Where(o => o.Definition == this); }
		}

		/// <summary>
		/// A rename shows in every occurrence of the object.
		/// </summary>
		public override string Name
		{
			get { return base.Name; }
			set
			{
				lock (Server.Sync)
				{
					foreach (ObjectOccurrence o in Occurrences)
						o.DemandChange();
					base.Name = value;
					Modified();
				}
			}
		}

		internal void Modified()
		{
			_date_of_last_modification = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
			NotifyObservers();
			foreach (ObjectOccurrence o in Occurrences)
				o.NotifyObservers();
		}

		internal override void Delete()
		{
			foreach (Data d in DataList)
				d.Delete();
			base.Delete();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["WorkingTime"] = _working_time;
			values["InformationCosts"] = _information_costs;
			values["DateOfCreation"] = _date_of_creation;
			values["DateOfLastModification"] = _date_of_last_modification;
			values["Version"] = _version;
			return values;
		}

		#region data

		public IRefModel RefModel
		{
			get { return Mdl.RefModel; }
		}

		public ILanguage Language
		{
			get { return Mdl.Language; }
		}

		public IModel Model
		{
			get { return Mdl; }
		}

		public int Version
		{
			get { return _version; }
			set { Change(ref _version, value); }
		}

		public IObjectTypeDefinition ObjectTypeDefinition
		{
			get { return _type; }
		}

		public ITerm Term
		{
			get { return null; }
		}

		/// <summary>
		/// Nothing in the contracts gives an object a synonym.
		/// </summary>
		public ISynonym Synonym
		{
			get { return null; }
		}

		public ICollection<IData> Datas
		{
			get { lock (Server.Sync) return DataList.Cast<IData>().ToList(); }
		}

		public int WorkingTime
		{
			get { return _working_time; }
			set { Change(ref _working_time, value); }
		}

		public int InformationCosts
		{
			get { return _information_costs; }
			set { Change(ref _information_costs, value); }
		}

		public string DateOfCreation
		{
			get { return _date_of_creation; }
			set { Change(ref _date_of_creation, value ?? ""); }
		}

		public string DateOfLastModification
		{
			get { return _date_of_last_modification; }
		}

		#endregion

		#region data of the object

		/// <summary>
		/// Data of a type the rule allows, one per type.
		/// </summary>
		public bool NewDataPossible(IDataType dt, IContextRule ctr)
		{
			ContextRule rule = ctr as ContextRule;
			DataType type = dt as DataType;
			lock (Server.Sync)
				return type != null && rule != null && rule.ChildType == _type && rule.DataTypeList.Contains(type)
					&& !DataList.Any(d => d.Type == type) && Mdl.ChangePossible(null);
		}

		public IData NewData(IDataType dt, IContextRule ctr)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!NewDataPossible(dt, ctr))
					return null;
				Data data = new Data(this, (DataType)dt, (ContextRule)ctr);
				DataList.Add(data);
				Modified();
				return data;
			}
		}

		public bool DeleteData(IData data)
		{
			lock (Server.Sync)
			{
				DemandChange();
				Data d = data as Data;
				if (d == null || !DataList.Remove(d))
					return false;
				d.Delete();
				Modified();
				return true;
			}
		}

		public bool DataTypeAssigned(IDataType dt)
		{
			lock (Server.Sync)
				return DataList.Any(d => d.Type == dt as DataType);
		}

		public IList<IData> FindData(IDataType dt)
		{
			lock (Server.Sync)
				return DataList.Where(d => d.Type == dt as DataType).Cast<IData>().ToList();
		}

		public IList<IObjectOccurrence> FindObjectOccurrences()
		{
			lock (Server.Sync)
				return Occurrences.Cast<IObjectOccurrence>().ToList();
		}

		#endregion
	}

	/// <summary>
	/// Where an object stands in a context of the model: below its parent occurrence (or at the
	/// top), by a rule of the context. It is the object's defining occurrence or refers to it.
	/// </summary>
	public sealed class ObjectOccurrence : SortableTreeObject<ObjectOccurrence>, IObjectOccurrence
	{
		private readonly ContextInstance _instance;
		private readonly ObjectOccurrence _parent;
		private readonly ObjectDefinition _definition;
		private readonly ContextRule _rule;
		private readonly ObjectOccurrence _defining;
		private readonly EditorLock _submodel_lock;
		private int _version;
		internal readonly OrderedList<ObjectOccurrence> Children = new OrderedList<ObjectOccurrence>();
		internal readonly List<Attribute> AttributeList = new List<Attribute>();
		internal readonly List<Edge> EdgeList = new List<Edge>();

		private ObjectOccurrence(ContextInstance instance, ObjectOccurrence parent, ObjectDefinition definition, ContextRule rule, ObjectOccurrence defining)
			: base(instance.Root, (TreeObject)parent ?? instance, definition.Name)
		{
			_instance = instance;
			_parent = parent;
			_definition = definition;
			_rule = rule;
			_defining = defining;
			_submodel_lock = new EditorLock(this);
		}

		/// <summary>
		/// A new occurrence, last among its siblings.
		/// </summary>
		internal static ObjectOccurrence Create(ContextInstance instance, ObjectOccurrence parent, ObjectDefinition definition, ContextRule rule, ObjectOccurrence defining)
		{
			ObjectOccurrence oo = new ObjectOccurrence(instance, parent, definition, rule, defining);
			oo.Siblings.Add(oo);
			return oo;
		}

		internal override OrderedList<ObjectOccurrence> Siblings
		{
			get { return _parent != null ? _parent.Children : _instance.Roots; }
		}

		internal override void OrderChanged()
		{
			base.OrderChanged();
			Mdl.NotifyObservers();
		}

		internal Model Mdl
		{
			get { return (Model)_instance.Parent; }
		}

		internal ContextInstance Instance
		{
			get { return _instance; }
		}

		internal Context Ctx
		{
			get { return _instance.Ctx; }
		}

		internal ObjectOccurrence ParentOcc
		{
			get { return _parent; }
		}

		internal ObjectDefinition Definition
		{
			get { return _definition; }
		}

		internal ContextRule Rule
		{
			get { return _rule; }
		}

		internal ObjectOccurrence Defining
		{
			get { return _defining; }
		}

		/// <summary>
		/// This occurrence and all below it, each before its children.
		/// </summary>
		internal IEnumerable<ObjectOccurrence> Subtree
		{
			get { return new[] { this }.Concat(Children.Items.SelectMany(c => c.Subtree)); }
		}

		internal override EditorLock SubmodelLock
		{
			get { return IsSubmodel ? _submodel_lock : null; }
		}

		/// <summary>
		/// The name is the object's.
		/// </summary>
		public override string Name
		{
			get { return _definition.Name; }
			set { _definition.Name = value; }
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Version"] = _version;
			values["IsRoot"] = IsRoot;
			values["IsSubmodel"] = IsSubmodel;
			return values;
		}

		internal override void Delete()
		{
			foreach (Attribute a in AttributeList)
				a.Delete();
			foreach (Edge e in EdgeList)
				e.Delete();
			base.Delete();
		}

		#region data

		public IRefModel RefModel
		{
			get { return Mdl.RefModel; }
		}

		public ILanguage Language
		{
			get { return Mdl.Language; }
		}

		public IModel Model
		{
			get { return Mdl; }
		}

		public int Version
		{
			get { return _version; }
			set { Change(ref _version, value); }
		}

		public bool IsRoot
		{
			get { return _parent == null; }
		}

		/// <summary>
		/// Occurrences of object types that define sub-models.
		/// </summary>
		public bool IsSubmodel
		{
			get { return _definition.Type.DefineSubmodels; }
		}

		public ICollection<IAttribute> Attributes
		{
			get { lock (Server.Sync) return AttributeList.Cast<IAttribute>().ToList(); }
		}

		public ICollection<IEdge> Edges
		{
			get { lock (Server.Sync) return EdgeList.Cast<IEdge>().ToList(); }
		}

		public IContext Context
		{
			get { return Ctx; }
		}

		public IContextRule ContextRule
		{
			get { return _rule; }
		}

		public IContextInstance ContextInstance
		{
			get { return _instance; }
		}

		public IObjectDefinition ObjectDefinition
		{
			get { return _definition; }
		}

		public IObjectOccurrence ParentOccurrence
		{
			get { return _parent; }
		}

		public ICollection<IObjectOccurrence> ChildOccurrences
		{
			get { lock (Server.Sync) return Children.Items.Cast<IObjectOccurrence>().ToList(); }
		}

		/// <summary>
		/// The occurrence that defines the object; none for the defining occurrence itself.
		/// </summary>
		public IObjectOccurrence DefiningOccurrence
		{
			get { return _defining; }
		}

		public ITerm Term
		{
			get { return null; }
		}

		#endregion

		#region children

		public int GetIndex(IObjectOccurrence oo)
		{
			lock (Server.Sync)
				return Children.IndexOf(oo as ObjectOccurrence);
		}

		public int GetIndex()
		{
			return ElementOrder;
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo)
		{
			return Mdl.NewObjectOccurrencePossible(src_oo, Ctx, this);
		}

		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo)
		{
			return Mdl.NewObjectOccurrence(src_oo, Ctx, this);
		}

		public bool DeleteObjectOccurrence(IObjectOccurrence oo)
		{
			ObjectOccurrence o = oo as ObjectOccurrence;
			return o != null && o._parent == this && Mdl.DeleteObjectOccurrence(o);
		}

		public bool SortObjectOccurrences(IComparer<IObjectOccurrence> comparer)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (comparer == null || !Children.Sort(Comparer<ObjectOccurrence>.Create((a, b) => comparer.Compare(a, b))))
					return false;
				NotifyObservers();
				return true;
			}
		}

		private bool MoveChild(IObjectOccurrence oo, Func<ObjectOccurrence, int> index)
		{
			ObjectOccurrence o = oo as ObjectOccurrence;
			lock (Server.Sync)
				return o != null && o._parent == this && o.MoveTo(index(o));
		}

		public bool MoveUp(IObjectOccurrence oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IObjectOccurrence oo, int n)
		{
			return MoveChild(oo, o => o.ElementOrder - n);
		}

		public bool MoveDown(IObjectOccurrence oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IObjectOccurrence oo, int n)
		{
			return MoveChild(oo, o => o.ElementOrder + n);
		}

		public bool MoveTop(IObjectOccurrence oo)
		{
			return MoveChild(oo, o => 0);
		}

		public bool MoveBottom(IObjectOccurrence oo)
		{
			return MoveChild(oo, o => int.MaxValue);
		}

		/// <summary>
		/// A sub-model below the given occurrence.
		/// </summary>
		public bool IsSubmodelOf(IObjectOccurrence oo)
		{
			lock (Server.Sync)
			{
				if (!IsSubmodel || oo == null)
					return false;
				for (ObjectOccurrence o = _parent; o != null; o = o._parent)
					if (o == oo as ObjectOccurrence)
						return true;
				return false;
			}
		}

		public IList<IObjectOccurrence> GetSubmodels()
		{
			lock (Server.Sync)
				return Subtree.Skip(1).Where(o => o.IsSubmodel).Cast<IObjectOccurrence>().ToList();
		}

		public IObjectOccurrence FindChildObjectOccurrence(int id)
		{
			lock (Server.Sync)
				return Children.Find(id);
		}

		public IObjectOccurrence FindChildObjectOccurrence(string objectDefinitionName)
		{
			lock (Server.Sync)
				return Children.Find(objectDefinitionName);
		}

		public IList<IObjectOccurrence> FindObjectOccurrences(string contextRuleName)
		{
			lock (Server.Sync)
				return Children.Items.Where(o => o._rule.Name == contextRuleName).Cast<IObjectOccurrence>().ToList();
		}

		/// <summary>
		/// The latest change to an object below this occurrence.
		/// </summary>
		public string getLastChildOccurenceModification()
		{
			lock (Server.Sync)
				return Subtree.Skip(1).Select(o => o._definition.DateOfLastModification)
					.OrderByDescending(d => DateTime.ParseExact(d, "dd.MM.yyyy HH:mm:ss", null)).FirstOrDefault() ?? "";
		}

		#endregion

		#region attributes

		/// <summary>
		/// The rule the attribute type is assigned for: the occurrence's own, or none for all
		/// contexts; directly or through a group.
		/// </summary>
		private bool Assigned(AttributeType at, out ContextRule rule)
		{
			ObjectTypeDefinition type = _definition.Type;
			rule = null;
			if (at == null)
				return false;
			if (type.AttributeAssignments.Has(at, _rule) || type.GroupAssignments.Any(g => g.Rule == _rule && g.Item.Members.Contains(at)))
				rule = _rule;
			return rule != null || type.AttributeTypeAssigned(at, null, true);
		}

		public bool NewAttributePossible(IAttributeType at)
		{
			ContextRule rule;
			lock (Server.Sync)
				return Assigned(at as AttributeType, out rule) && !AttributeList.Any(a => a.Type == at as AttributeType)
					&& Mdl.ChangePossible(this);
		}

		private Attribute Add(AttributeType at, AttributeTypeGroup group)
		{
			ContextRule rule;
			Assigned(at, out rule);
			Attribute a = new Attribute(this, at, group, rule);
			AttributeList.Add(a);
			return a;
		}

		public IAttribute NewAttribute(IAttributeType at)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!NewAttributePossible(at))
					return null;
				Attribute a = Add((AttributeType)at, null);
				_definition.Modified();
				return a;
			}
		}

		/// <summary>
		/// A group assigned for the occurrence's rule or all contexts, with a member type the
		/// occurrence has no attribute of.
		/// </summary>
		public bool NewAttributeGroupPossible(IAttributeTypeGroup atg)
		{
			AttributeTypeGroup g = atg as AttributeTypeGroup;
			lock (Server.Sync)
				return g != null && _definition.Type.GroupAssignments.Covers(g, _rule)
					&& g.Members.Any(at => !AttributeList.Any(a => a.Type == at)) && Mdl.ChangePossible(this);
		}

		public IList<IAttribute> NewAttributeGroup(IAttributeTypeGroup atg)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!NewAttributeGroupPossible(atg))
					return null;
				AttributeTypeGroup g = (AttributeTypeGroup)atg;
				List<IAttribute> added = new List<IAttribute>();
				foreach (AttributeType at in g.Members.Where(at => !AttributeList.Any(a => a.Type == at)).ToList())
					added.Add(Add(at, g));
				_definition.Modified();
				return added;
			}
		}

		private bool DeleteAttributes(Func<Attribute, bool> match)
		{
			lock (Server.Sync)
			{
				DemandChange();
				List<Attribute> gone = AttributeList.Where(match).ToList();
				if (gone.Count == 0)
					return false;
				foreach (Attribute a in gone)
				{
					AttributeList.Remove(a);
					a.Delete();
				}
				_definition.Modified();
				return true;
			}
		}

		public bool DeleteAttribute(IAttributeType at)
		{
			return DeleteAttribute(at, null);
		}

		public bool DeleteAttribute(IAttribute attribute)
		{
			return DeleteAttributes(a => a == attribute as Attribute);
		}

		/// <summary>
		/// The attributes of the type; with a rule only those made for it.
		/// </summary>
		public bool DeleteAttribute(IAttributeType at, IContextRule ctr)
		{
			return DeleteAttributes(a => a.Type == at as AttributeType && (ctr == null || a.Rule == ctr as ContextRule));
		}

		public IAttribute FindAttribute(int id)
		{
			lock (Server.Sync)
				return AttributeList.FirstOrDefault(a => a.ID == id);
		}

		public IAttribute FindAttribute(IAttributeType at, IContextRule ctr)
		{
			lock (Server.Sync)
				return AttributeList.FirstOrDefault(a => a.Type == at as AttributeType && (ctr == null || a.Rule == null || a.Rule == ctr as ContextRule));
		}

		public IAttribute FindAttribute(string name)
		{
			lock (Server.Sync)
				return AttributeList.FirstOrDefault(a => a.Name == name);
		}

		/// <summary>
		/// The attributes that hold for the rule: those made for it and those for all contexts.
		/// </summary>
		public IDictionary<int, IAttribute> GetContextualAttributes(IContextRule ctr)
		{
			lock (Server.Sync)
				return AttributeList.Where(a => a.Rule == null || a.Rule == ctr as ContextRule).ToDictionary(a => a.ID, a => (IAttribute)a);
		}

		#endregion

		#region edges

		/// <summary>
		/// One edge per type, of a type the occurrence's rule allows.
		/// </summary>
		public bool NewEdgePossible(IEdgeType et)
		{
			EdgeType type = et as EdgeType;
			lock (Server.Sync)
				return type != null && _rule.EdgeTypeList.Contains(type) && !EdgeList.Any(e => e.Type == type) && Mdl.ChangePossible(this);
		}

		public IEdge NewEdge(IEdgeType et)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!NewEdgePossible(et))
					return null;
				Edge e = new Edge(this, (EdgeType)et);
				EdgeList.Add(e);
				NotifyObservers();
				return e;
			}
		}

		private bool DeleteEdges(Func<Edge, bool> match)
		{
			lock (Server.Sync)
			{
				DemandChange();
				List<Edge> gone = EdgeList.Where(match).ToList();
				if (gone.Count == 0)
					return false;
				foreach (Edge e in gone)
				{
					EdgeList.Remove(e);
					e.Delete();
				}
				NotifyObservers();
				return true;
			}
		}

		public bool DeleteEdge(IEdgeType et)
		{
			return DeleteEdges(e => e.Type == et as EdgeType);
		}

		public bool DeleteEdge(IEdge e)
		{
			return DeleteEdges(x => x == e as Edge);
		}

		/// <summary>
		/// The occurrence has an edge of the type.
		/// </summary>
		public bool EdgeTypeAssigned(IEdgeType et)
		{
			lock (Server.Sync)
				return EdgeList.Any(e => e.Type == et as EdgeType);
		}

		public IEdge FindEdge(IEdgeType et)
		{
			lock (Server.Sync)
				return EdgeList.FirstOrDefault(e => e.Type == et as EdgeType);
		}

		#endregion

		#region sub-model lock

		/// <summary>
		/// Locks of other sessions that keep this sub-model from being locked: the model's, and
		/// those of sub-models above or below it.
		/// </summary>
		private bool LockedByOther
		{
			get
			{
				if (Mdl.Lock.HeldByOther)
					return true;
				for (ObjectOccurrence o = this; o != null; o = o._parent)
					if (o.SubmodelLock != null && o.SubmodelLock.HeldByOther)
						return true;
				return Subtree.Any(o => o.SubmodelLock != null && o.SubmodelLock.HeldByOther);
			}
		}

		public string EditorLockOwner
		{
			get { return IsSubmodel ? _submodel_lock.Owner : ""; }
		}

		public bool HasEditorLock
		{
			get { return IsSubmodel && _submodel_lock.IsSet; }
		}

		public bool IsEditorLockHeld
		{
			get { return IsSubmodel && _submodel_lock.HeldByCaller; }
		}

		public bool EditorLockPossible
		{
			get
			{
				lock (Server.Sync)
					return IsSubmodel && !Deleted && !LockedByOther && Server.HasRight(Mdl, RelationRoleType.Change);
			}
		}

		public bool AcquireEditorLock()
		{
			lock (Server.Sync)
				return EditorLockPossible && _submodel_lock.Acquire();
		}

		public void ReleaseEditorLock()
		{
			lock (Server.Sync)
				_submodel_lock.Release();
		}

		#endregion
	}

	public sealed class Attribute : TreeObject, IAttribute
	{
		private readonly AttributeType _type;
		private readonly AttributeTypeGroup _group;
		private readonly ContextRule _rule;
		private string _value = "";

		internal Attribute(ObjectOccurrence occurrence, AttributeType type, AttributeTypeGroup group, ContextRule rule)
			: base(occurrence.Root, occurrence, type.Name)
		{
			_type = type;
			_group = group;
			_rule = rule;
		}

		internal AttributeType Type
		{
			get { return _type; }
		}

		internal ContextRule Rule
		{
			get { return _rule; }
		}

		private ObjectOccurrence Occurrence
		{
			get { return (ObjectOccurrence)Parent; }
		}

		/// <summary>
		/// Called as its attribute type.
		/// </summary>
		public override string Name
		{
			get { return _type.Name; }
			set { }
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Value"] = _value;
			return values;
		}

		public IRefModel RefModel
		{
			get { return Occurrence.RefModel; }
		}

		public ILanguage Language
		{
			get { return Occurrence.Language; }
		}

		public IModel Model
		{
			get { return Occurrence.Model; }
		}

		public IObjectOccurrence ObjectOccurrence
		{
			get { return Occurrence; }
		}

		public string Value
		{
			get { return _value; }
			set
			{
				lock (Server.Sync)
				{
					Change(ref _value, value ?? "");
					Occurrence.Definition.Modified();
				}
			}
		}

		public IAttributeType AttributeType
		{
			get { return _type; }
		}

		public IAttributeTypeGroup AttributeTypeGroup
		{
			get { return _group; }
		}

		public IContextRule ContextRule
		{
			get { return _rule; }
		}
	}

	public sealed class Edge : TreeObject, IEdge
	{
		private readonly EdgeType _type;

		internal Edge(ObjectOccurrence occurrence, EdgeType type)
			: base(occurrence.Root, occurrence, type.Name)
		{
			_type = type;
		}

		internal EdgeType Type
		{
			get { return _type; }
		}

		private ObjectOccurrence Occurrence
		{
			get { return (ObjectOccurrence)Parent; }
		}

		public IRefModel RefModel
		{
			get { return Occurrence.RefModel; }
		}

		public ILanguage Language
		{
			get { return Occurrence.Language; }
		}

		public IModel Model
		{
			get { return Occurrence.Model; }
		}

		public IObjectOccurrence ObjectOccurrence
		{
			get { return Occurrence; }
		}

		public IEdgeType EdgeType
		{
			get { return _type; }
		}
	}

	public sealed class Data : TreeObject, IData
	{
		private readonly DataType _type;
		private readonly ContextRule _rule;
		private byte[] _bytes;
		private string _source = "";

		internal Data(ObjectDefinition definition, DataType type, ContextRule rule)
			: base(definition.Root, definition, type.Name)
		{
			_type = type;
			_rule = rule;
		}

		internal DataType Type
		{
			get { return _type; }
		}

		private ObjectDefinition Definition
		{
			get { return (ObjectDefinition)Parent; }
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Bytes"] = _bytes;
			values["Source"] = _source;
			return values;
		}

		public IRefModel RefModel
		{
			get { return Definition.RefModel; }
		}

		public ILanguage Language
		{
			get { return Definition.Language; }
		}

		public IModel Model
		{
			get { return Definition.Model; }
		}

		public IObjectDefinition ObjectDefinition
		{
			get { return Definition; }
		}

		public byte[] Bytes
		{
			get { return _bytes; }
			set { Change(ref _bytes, value); }
		}

		public string Source
		{
			get { return _source; }
			set { Change(ref _source, value ?? ""); }
		}

		public IDataType DataType
		{
			get { return _type; }
		}

		public IContextRule ContextRule
		{
			get { return _rule; }
		}
	}
}
