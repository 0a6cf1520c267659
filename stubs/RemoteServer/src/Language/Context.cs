// Stand-in for the remote server that is not in this repository: contexts of a language, their rules (which object type
// may stand where, as a new definition or as an occurrence of one defined elsewhere) and hierarchy level sets.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;

namespace RemoteServer.Language
{
	public sealed class Context : LanguageItem<Context>, IContext
	{
		private bool _hierarchy_required;
		private Color _color = Color.White;
		private int _add_working_time, _number_of_modelers, _add_information_costs, _tool_modify_costs,
			_exceeding_deadline_costs, _labor_costs, _communication_costs;
		private string _date_of_creation = "", _date_of_completion = "", _time_limit = "";
		internal readonly List<ContextRule> RuleList = new List<ContextRule>();

		internal Context(Language language, string name)
			: base(language, name)
		{ }

		internal override OrderedList<Context> Siblings
		{
			get { return Lang.ContextList; }
		}

		internal override void Delete()
		{
			foreach (ContextRule r in RuleList.ToList())
				RemoveRule(r);
			base.Delete();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["AddWorkingTime"] = _add_working_time;
			values["NumberOfModelers"] = _number_of_modelers;
			values["AddInformationCosts"] = _add_information_costs;
			values["ToolModifyCosts"] = _tool_modify_costs;
			values["ExceedingDeadlineCosts"] = _exceeding_deadline_costs;
			values["LaborCosts"] = _labor_costs;
			values["CommunicationCosts"] = _communication_costs;
			values["DateOfCreation"] = _date_of_creation;
			values["DateOfCompletion"] = _date_of_completion;
			values["TimeLimit"] = _time_limit;
			values["HierarchyRequired"] = _hierarchy_required;
			values["Color"] = _color;
			return values;
		}

		#region data

		public bool HierarchyRequired
		{
			get { return _hierarchy_required; }
			set { Change(ref _hierarchy_required, value); }
		}

		public ICollection<IContextRule> ContextRules
		{
			get { lock (Server.Sync) return RuleList.Cast<IContextRule>().ToList(); }
		}

		/// <summary>
		/// Nothing in the contracts gives a context a term.
		/// </summary>
		public ITerm Term
		{
			get { return null; }
		}

		public Color Color
		{
			get { return _color; }
			set { Change(ref _color, value); }
		}

		public int AddWorkingTime
		{
			get { return _add_working_time; }
			set { Change(ref _add_working_time, value); }
		}

		public int NumberOfModelers
		{
			get { return _number_of_modelers; }
			set { Change(ref _number_of_modelers, value); }
		}

		public int AddInformationCosts
		{
			get { return _add_information_costs; }
			set { Change(ref _add_information_costs, value); }
		}

		public int ToolModifyCosts
		{
			get { return _tool_modify_costs; }
			set { Change(ref _tool_modify_costs, value); }
		}

		public int ExceedingDeadlineCosts
		{
			get { return _exceeding_deadline_costs; }
			set { Change(ref _exceeding_deadline_costs, value); }
		}

		public int LaborCosts
		{
			get { return _labor_costs; }
			set { Change(ref _labor_costs, value); }
		}

		public int CommunicationCosts
		{
			get { return _communication_costs; }
			set { Change(ref _communication_costs, value); }
		}

		public string DateOfCreation
		{
			get { return _date_of_creation; }
			set { Change(ref _date_of_creation, value ?? ""); }
		}

		public string DateOfCompletion
		{
			get { return _date_of_completion; }
			set { Change(ref _date_of_completion, value ?? ""); }
		}

		public string TimeLimit
		{
			get { return _time_limit; }
			set { Change(ref _time_limit, value ?? ""); }
		}

		#endregion

		#region rules

		/// <summary>
		/// The rule for objects of the type below objects of the parent type (none: at the top),
		/// made as new definitions or as occurrences.
		/// </summary>
		internal ContextRule FindRule(ObjectTypeDefinition otd, bool instantiation_definition, ObjectTypeDefinition parent_otd)
		{
			return RuleList.FirstOrDefault(r => r.ChildType == otd && r.ParentType == parent_otd
				&& r.InstantiationDefinition == instantiation_definition);
		}

		public bool NewContextRulePossible(IObjectTypeDefinition otd, bool instantiation_definition)
		{
			return NewContextRulePossible(otd, instantiation_definition, null);
		}

		public bool NewContextRulePossible(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
		{
			ObjectTypeDefinition child = otd as ObjectTypeDefinition, parent = parent_otd as ObjectTypeDefinition;
			lock (Server.Sync)
				return ChangePossible && child != null && child.Parent == Parent && !child.Deleted
					&& (parent_otd == null || parent != null && parent.Parent == Parent && !parent.Deleted)
					&& FindRule(child, instantiation_definition, parent) == null;
		}

		public IContextRule NewContextRule(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!NewContextRulePossible(otd, instantiation_definition, parent_otd))
					return null;
				ContextRule rule = new ContextRule(this, (ObjectTypeDefinition)otd, instantiation_definition, parent_otd as ObjectTypeDefinition);
				RuleList.Add(rule);
				NotifyObservers();
				return rule;
			}
		}

		public IContextRule NewContextRule(IObjectTypeDefinition otd, bool instantiation_definition)
		{
			return NewContextRule(otd, instantiation_definition, null);
		}

		/// <summary>
		/// Refused while a model holds objects by the rule.
		/// </summary>
		public bool DeleteContextRule(IContextRule cr)
		{
			lock (Server.Sync)
			{
				DemandChange();
				ContextRule rule = cr as ContextRule;
				if (rule == null || !RuleList.Contains(rule) || Lang.UsedInModels(oo => oo.Rule == rule))
					return false;
				RemoveRule(rule);
				NotifyObservers();
				return true;
			}
		}

		/// <summary>
		/// Drops the rule and what refers to it: the attribute assignments made for it, and the
		/// rules of other contexts that take their definitions from it.
		/// </summary>
		internal void RemoveRule(ContextRule rule)
		{
			RuleList.Remove(rule);
			foreach (ObjectTypeDefinition o in Lang.OTDs.Items)
			{
				o.AttributeAssignments.RemoveAll(x => x.Rule == rule);
				o.GroupAssignments.RemoveAll(x => x.Rule == rule);
			}
			foreach (ContextRule r in Lang.Rules.Where(r => r.DefiningRule == rule))
				r.ClearDefining();
			rule.Delete();
			NotifyObservers();
		}

		public IContextRule FindContextRule(int id)
		{
			lock (Server.Sync)
				return RuleList.FirstOrDefault(r => r.ID == id);
		}

		public IContextRule FindContextRule(IObjectTypeDefinition otd, bool instantiation_definition)
		{
			return FindContextRule(otd, instantiation_definition, null);
		}

		public IContextRule FindContextRule(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
		{
			lock (Server.Sync)
				return FindRule(otd as ObjectTypeDefinition, instantiation_definition, parent_otd as ObjectTypeDefinition);
		}

		public bool ObjectTypeDefinitionAssigned(IObjectTypeDefinition otd, bool instantiation_definition)
		{
			return FindContextRule(otd, instantiation_definition) != null;
		}

		public bool ObjectTypeDefinitionAssigned(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd)
		{
			return FindContextRule(otd, instantiation_definition, parent_otd) != null;
		}

		public IDictionary<int, IContextRule> FindContextRules(IObjectTypeDefinition parent_otd)
		{
			lock (Server.Sync)
				return RuleList.Where(r => r.ParentType == parent_otd as ObjectTypeDefinition).ToDictionary(r => r.ID, r => (IContextRule)r);
		}

		#endregion
	}

	/// <summary>
	/// A rule of a context: objects of the child type may stand below objects of the parent type
	/// (at the top without one), either as new definitions or as occurrences of objects defined
	/// in the defining context.
	/// </summary>
	public sealed class ContextRule : TreeObject, IContextRule
	{
		private readonly ObjectTypeDefinition _child;
		private readonly ObjectTypeDefinition _parent;
		private InstantiationType _instantiation;
		private string _description = "";
		private int _max_cardinality, _min_cardinality;
		private bool _copy_subtree;
		private Context _defining_context;
		private ContextRule _defining_rule;
		internal readonly List<EdgeType> EdgeTypeList = new List<EdgeType>();
		internal readonly List<DataType> DataTypeList = new List<DataType>();

		internal ContextRule(Context context, ObjectTypeDefinition child, bool instantiation_definition, ObjectTypeDefinition parent)
			: base(context.Root, context, "")
		{
			_child = child;
			_parent = parent;
			_instantiation = instantiation_definition ? InstantiationType.Definition : InstantiationType.Occurrence;
		}

		internal Context Ctx
		{
			get { return (Context)Parent; }
		}

		internal ObjectTypeDefinition ChildType
		{
			get { return _child; }
		}

		internal ObjectTypeDefinition ParentType
		{
			get { return _parent; }
		}

		internal Context DefiningCtx
		{
			get { return _defining_context; }
		}

		internal ContextRule DefiningRule
		{
			get { return _defining_rule; }
		}

		/// <summary>
		/// Without a name of its own the rule is called as its object type.
		/// </summary>
		public override string Name
		{
			get { return base.Name.Length == 0 ? _child.Name : base.Name; }
			set { base.Name = value; }
		}

		internal override bool NameFree(string name)
		{
			return name != null;
		}

		/// <summary>
		/// Rules of one type in one context differ by parent type and instantiation: the ID keeps
		/// their image keys apart.
		/// </summary>
		public override string QualifiedName
		{
			get { return Parent.QualifiedName + ".ContextRule:" + Name + "#" + ID; }
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["MaxCardinality"] = _max_cardinality;
			values["MinCardinality"] = _min_cardinality;
			values["Instantiation"] = _instantiation;
			return values;
		}

		#region data

		public IRefModel RefModel
		{
			get { return Ctx.RefModel; }
		}

		public ILanguage Language
		{
			get { return Ctx.Language; }
		}

		public IContext Context
		{
			get { return Ctx; }
		}

		public string Description
		{
			get { return _description; }
			set { Change(ref _description, value ?? ""); }
		}

		/// <summary>
		/// How many objects by this rule one parent may hold; 0 for no limit.
		/// </summary>
		public int MaxCardinality
		{
			get { return _max_cardinality; }
			set { Change(ref _max_cardinality, value); }
		}

		public int MinCardinality
		{
			get { return _min_cardinality; }
			set { Change(ref _min_cardinality, value); }
		}

		public IObjectTypeDefinition ParentObjectTypeDefinition
		{
			get { return _parent; }
		}

		public IObjectTypeDefinition ChildObjectTypeDefinition
		{
			get { return _child; }
		}

		public IContext DefiningContext
		{
			get { return _defining_context; }
		}

		public IContextRule DefiningContextRule
		{
			get { return _defining_rule; }
		}

		public InstantiationType Instantiation
		{
			get { return _instantiation; }
			set { Change(ref _instantiation, value); }
		}

		public bool InstantiationDefinition
		{
			get { return _instantiation == InstantiationType.Definition || _instantiation == InstantiationType.DefinitionExplicit; }
			set { Instantiation = value ? InstantiationType.Definition : InstantiationType.Occurrence; }
		}

		public bool InstantiationOccurrence
		{
			get { return !InstantiationDefinition; }
			set { Instantiation = value ? InstantiationType.Occurrence : InstantiationType.Definition; }
		}

		public bool CopySubtree
		{
			get { return _copy_subtree; }
			set { Change(ref _copy_subtree, value); }
		}

		public ICollection<IEdgeType> EdgeTypes
		{
			get { lock (Server.Sync) return EdgeTypeList.Cast<IEdgeType>().ToList(); }
		}

		public ICollection<IDataType> DataTypes
		{
			get { lock (Server.Sync) return DataTypeList.Cast<IDataType>().ToList(); }
		}

		public ITerm Term
		{
			get { return null; }
		}

		#endregion

		#region defining context

		/// <summary>
		/// The rule by which the defining context makes objects of the child type: the one for the
		/// same parent type if there is one, else the first.
		/// </summary>
		private ContextRule DefinitionRuleIn(Context context)
		{
			return context.RuleList.Where(r => r.ChildType == _child && r.InstantiationDefinition)
				.OrderBy(r => r.ParentType == _parent ? 0 : 1).FirstOrDefault();
		}

		public bool SetDefiningContextPossible(IContext context)
		{
			Context c = context as Context;
			lock (Server.Sync)
				return Ctx.ChangePossible && c != null && c != Parent && c.Parent == Ctx.Parent && DefinitionRuleIn(c) != null;
		}

		public bool SetDefiningContext(IContext context)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!SetDefiningContextPossible(context))
					return false;
				_defining_context = (Context)context;
				_defining_rule = DefinitionRuleIn(_defining_context);
				NotifyObservers();
				return true;
			}
		}

		public bool ClearDefiningContext()
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (_defining_context == null)
					return false;
				ClearDefining();
				return true;
			}
		}

		internal void ClearDefining()
		{
			_defining_context = null;
			_defining_rule = null;
			NotifyObservers();
		}

		#endregion

		#region edge and data types

		private bool AddType<T>(List<T> list, T item) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (item == null || item.Parent != Ctx.Parent || list.Contains(item))
					return false;
				list.Add(item);
				NotifyObservers();
				return true;
			}
		}

		private bool RemoveType<T>(List<T> list, T item) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!list.Remove(item))
					return false;
				NotifyObservers();
				return true;
			}
		}

		public bool AddEdgeType(IEdgeType et)
		{
			return AddType(EdgeTypeList, et as EdgeType);
		}

		public bool RemoveEdgeType(IEdgeType et)
		{
			return RemoveType(EdgeTypeList, et as EdgeType);
		}

		public bool AddDataType(IDataType dt)
		{
			return AddType(DataTypeList, dt as DataType);
		}

		public bool RemoveDataType(IDataType dt)
		{
			return RemoveType(DataTypeList, dt as DataType);
		}

		public bool EdgeTypeAssigned(IEdgeType et)
		{
			lock (Server.Sync)
				return EdgeTypeList.Contains(et as EdgeType);
		}

		public bool DataTypeAssigned(IDataType dt)
		{
			lock (Server.Sync)
				return DataTypeList.Contains(dt as DataType);
		}

		#endregion
	}

	/// <summary>
	/// Hierarchy levels in their order from the top (index 0) down.
	/// </summary>
	public sealed class HierarchyLevelSet : TreeObject, IHierarchyLevelSet
	{
		private string _description = "";
		private byte[] _image;
		internal readonly List<HierarchyLevel> Levels = new List<HierarchyLevel>();

		internal HierarchyLevelSet(Language language, string name)
			: base(language.Root, language, name)
		{ }

		internal override bool NameFree(string name)
		{
			return ((Language)Parent).HierarchyLevelSetNameFree(this, name);
		}

		internal override void Delete()
		{
			foreach (HierarchyLevel l in Levels)
				l.Delete();
			base.Delete();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Image"] = _image;
			return values;
		}

		public IRefModel RefModel
		{
			get { return ((Language)Parent).RefModel; }
		}

		public ILanguage Language
		{
			get { return (Language)Parent; }
		}

		public string Description
		{
			get { return _description; }
			set { Change(ref _description, value ?? ""); }
		}

		public byte[] Image
		{
			get { return _image; }
			set { Change(ref _image, value); }
		}

		public IHierarchyLevel TopHierarchyLevel
		{
			get { lock (Server.Sync) return Levels.FirstOrDefault(); }
		}

		public int HierarchyLevelCount
		{
			get { return Levels.Count; }
		}

		public IHierarchyLevel this[int index]
		{
			get { lock (Server.Sync) return index >= 0 && index < Levels.Count ? Levels[index] : null; }
		}

		/// <summary>
		/// A new level goes below the lowest one.
		/// </summary>
		public IHierarchyLevel NewHierarchyLevel(string name)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (name == null || name.Trim().Length == 0 || Levels.Any(l => l.Name == name))
					return null;
				HierarchyLevel level = new HierarchyLevel(this, name);
				Levels.Add(level);
				NotifyObservers();
				return level;
			}
		}

		public bool DeleteHierarchyLevel(IHierarchyLevel level)
		{
			lock (Server.Sync)
			{
				DemandChange();
				HierarchyLevel l = level as HierarchyLevel;
				if (l == null || !Levels.Remove(l))
					return false;
				l.Delete();
				NotifyObservers();
				return true;
			}
		}

		public int IndexOf(IHierarchyLevel level)
		{
			lock (Server.Sync)
				return Levels.IndexOf(level as HierarchyLevel);
		}

		private bool Move(IHierarchyLevel level, int by)
		{
			lock (Server.Sync)
			{
				DemandChange();
				HierarchyLevel l = level as HierarchyLevel;
				int index = Levels.IndexOf(l);
				if (index < 0 || index + by < 0 || index + by >= Levels.Count)
					return false;
				Levels.RemoveAt(index);
				Levels.Insert(index + by, l);
				NotifyObservers();
				foreach (HierarchyLevel x in Levels)
					x.NotifyObservers();
				return true;
			}
		}

		public bool MoveDown(IHierarchyLevel level)
		{
			return Move(level, 1);
		}

		public bool MoveUp(IHierarchyLevel level)
		{
			return Move(level, -1);
		}
	}

	public sealed class HierarchyLevel : TreeObject, IHierarchyLevel
	{
		private string _description = "";
		private byte[] _image;

		internal HierarchyLevel(HierarchyLevelSet set, string name)
			: base(set.Root, set, name)
		{ }

		private HierarchyLevelSet Set
		{
			get { return (HierarchyLevelSet)Parent; }
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && !Set.Levels.Any(l => l != this && l.Name == name);
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Image"] = _image;
			return values;
		}

		public IRefModel RefModel
		{
			get { return Set.RefModel; }
		}

		public ILanguage Language
		{
			get { return Set.Language; }
		}

		public IHierarchyLevelSet HierarchyLevelSet
		{
			get { return Set; }
		}

		public string Description
		{
			get { return _description; }
			set { Change(ref _description, value ?? ""); }
		}

		public byte[] Image
		{
			get { return _image; }
			set { Change(ref _image, value); }
		}

		public int Index
		{
			get { lock (Server.Sync) return Set.Levels.IndexOf(this); }
		}

		public IHierarchyLevel ChildHierarchyLevel
		{
			get { return Set[Index + 1]; }
		}

		public IHierarchyLevel ParentHierarchyLevel
		{
			get { return Index > 0 ? Set[Index - 1] : null; }
		}

		public bool MoveDown()
		{
			return Set.MoveDown(this);
		}

		public bool MoveUp()
		{
			return Set.MoveUp(this);
		}
	}
}
