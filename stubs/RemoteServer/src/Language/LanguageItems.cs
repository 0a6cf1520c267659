// Stand-in for the remote server that is not in this repository: the sortable kinds of a language (object type
// definitions, attribute types and groups, edge and data types) and the assignment of attribute types and groups to
// object types, for all contexts or for one context rule.
using System.Collections.Generic;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer.Language
{
	/// <summary>
	/// A sortable object of a language with a description and an image; its name is unique among
	/// the objects of its kind.
	/// </summary>
	public abstract class LanguageItem<TSelf> : SortableTreeObject<TSelf>
		where TSelf : LanguageItem<TSelf>
	{
		private string _description = "";
		private byte[] _image;

		protected LanguageItem(Language language, string name)
			: base(language.Root, language, name)
		{ }

		internal Language Lang
		{
			get { return (Language)Parent; }
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && (Siblings.Find(name) ?? this) == this;
		}

		public IRefModel RefModel
		{
			get { return Lang.RefModel; }
		}

		public ILanguage Language
		{
			get { return Lang; }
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

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Image"] = _image;
			return values;
		}

		/// <summary>
		/// Changes need the language's Change right and its editor lock free.
		/// </summary>
		internal bool ChangePossible
		{
			get { return Server.HasRight(Lang, RelationRoleType.Change) && !Lang.Lock.HeldByOther; }
		}
	}

	/// <summary>
	/// One attribute type or group assigned to an object type, for all contexts (no rule) or for
	/// the objects of one context rule.
	/// </summary>
	internal sealed class Assignment<T>
	{
		internal T Item;
		internal ContextRule Rule;
	}

	internal sealed class Assignments<T> : List<Assignment<T>> where T : TreeObject
	{
		internal bool Has(T item, ContextRule rule)
		{
			return this.Any(x => x.Item == item && x.Rule == rule);
		}

		/// <summary>
		/// An assignment for all contexts covers every rule; it can only be made while no rule has
		/// the item.
		/// </summary>
		internal bool AddPossible(T item, ContextRule rule)
		{
			return item != null && !Has(item, null) && !Has(item, rule) && (rule != null || !this.Any(x => x.Item == item));
		}

		internal bool Covers(T item, ContextRule rule)
		{
			return Has(item, null) || (rule != null && Has(item, rule));
		}

		internal IEnumerable<T> Items
		{
			get { return this.Select(x => x.Item).Distinct(); }
		}

		/// <summary>
		/// What holds for the rule: the item and the ID of the rule it is assigned for, 0 for all
		/// contexts.
		/// </summary>
		internal IDictionary<TI, int> Contextual<TI>(ContextRule rule)
		{
			Dictionary<TI, int> result = new Dictionary<TI, int>();
			foreach (Assignment<T> a in this)
				if (a.Rule == null || a.Rule == rule)
					result[(TI)(object)a.Item] = a.Rule == null ? 0 : a.Rule.ID;
			return result;
		}
	}

	public sealed class ObjectTypeDefinition : LanguageItem<ObjectTypeDefinition>, IObjectTypeDefinition
	{
		private bool _define_submodels;
		internal readonly Assignments<AttributeType> AttributeAssignments = new Assignments<AttributeType>();
		internal readonly Assignments<AttributeTypeGroup> GroupAssignments = new Assignments<AttributeTypeGroup>();

		internal ObjectTypeDefinition(Language language, string name)
			: base(language, name)
		{ }

		internal override OrderedList<ObjectTypeDefinition> Siblings
		{
			get { return Lang.OTDs; }
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["DefineSubmodels"] = _define_submodels;
			return values;
		}

		/// <summary>
		/// Objects of this type are sub-models: their occurrences can be locked on their own.
		/// </summary>
		public bool DefineSubmodels
		{
			get { return _define_submodels; }
			set { Change(ref _define_submodels, value); }
		}

		public ICollection<IAttributeType> AttributeTypes
		{
			get { lock (Server.Sync) return AttributeAssignments.Items.Cast<IAttributeType>().ToList(); }
		}

		public ICollection<IAttributeTypeGroup> AttributeTypeGroups
		{
			get { lock (Server.Sync) return GroupAssignments.Items.Cast<IAttributeTypeGroup>().ToList(); }
		}

		/// <summary>
		/// A rule given must be one whose objects are of this type.
		/// </summary>
		private bool RuleFits(ContextRule rule)
		{
			return rule == null || rule.ChildType == this;
		}

		private bool AddPossible<T>(Assignments<T> list, T item, IContextRule ctr) where T : TreeObject
		{
			ContextRule rule = ctr as ContextRule;
			lock (Server.Sync)
				return ChangePossible && item != null && item.Parent == Lang && (ctr == null || RuleFits(rule) && rule != null)
					&& list.AddPossible(item, rule);
		}

		private bool Add<T>(Assignments<T> list, T item, IContextRule ctr) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!AddPossible(list, item, ctr))
					return false;
				list.Add(new Assignment<T> { Item = item, Rule = ctr as ContextRule });
				NotifyObservers();
				return true;
			}
		}

		private bool Remove<T>(Assignments<T> list, T item, IContextRule ctr, bool all) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				ContextRule rule = ctr as ContextRule;
				if (list.RemoveAll(x => x.Item == item && (all || x.Rule == rule)) == 0)
					return false;
				NotifyObservers();
				return true;
			}
		}

		private bool SetRelationPossible<T>(Assignments<T> list, T item, IContextRule ctr_old, IContextRule ctr_new) where T : TreeObject
		{
			ContextRule old_rule = ctr_old as ContextRule, new_rule = ctr_new as ContextRule;
			lock (Server.Sync)
				return ChangePossible && list.Has(item, old_rule) && (ctr_new == null || new_rule != null && RuleFits(new_rule))
					&& old_rule != new_rule && (new_rule == null ? list.Count(x => x.Item == item) == 1 : !list.Has(item, new_rule));
		}

		private void SetRelation<T>(Assignments<T> list, T item, IContextRule ctr_old, IContextRule ctr_new) where T : TreeObject
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!SetRelationPossible(list, item, ctr_old, ctr_new))
					return;
				list.First(x => x.Item == item && x.Rule == ctr_old as ContextRule).Rule = ctr_new as ContextRule;
				NotifyObservers();
			}
		}

		public bool AddAttributeTypePossible(IAttributeType at)
		{
			return AddAttributeTypePossible(at, null);
		}

		public bool AddAttributeTypePossible(IAttributeType at, IContextRule ctr)
		{
			return AddPossible(AttributeAssignments, at as AttributeType, ctr);
		}

		public bool AddAttributeType(IAttributeType at)
		{
			return AddAttributeType(at, null);
		}

		public bool AddAttributeType(IAttributeType at, IContextRule ctr)
		{
			return Add(AttributeAssignments, at as AttributeType, ctr);
		}

		public bool RemoveAttributeType(IAttributeType at)
		{
			return RemoveAttributeType(at, null);
		}

		public bool RemoveAttributeType(IAttributeType at, IContextRule ctr)
		{
			return Remove(AttributeAssignments, at as AttributeType, ctr, false);
		}

		public bool RemoveAttributeTypeForceAllContexts(IAttributeType at)
		{
			return Remove(AttributeAssignments, at as AttributeType, null, true);
		}

		public bool SetContextRelationPossible(IAttributeType at, IContextRule ctr_old, IContextRule ctr_new)
		{
			return SetRelationPossible(AttributeAssignments, at as AttributeType, ctr_old, ctr_new);
		}

		public void SetContextRelation(IAttributeType at, IContextRule ctr_old, IContextRule ctr_new)
		{
			SetRelation(AttributeAssignments, at as AttributeType, ctr_old, ctr_new);
		}

		public bool AddAttributeTypeGroupPossible(IAttributeTypeGroup atg)
		{
			return AddAttributeTypeGroupPossible(atg, null);
		}

		public bool AddAttributeTypeGroupPossible(IAttributeTypeGroup atg, IContextRule ctr)
		{
			return AddPossible(GroupAssignments, atg as AttributeTypeGroup, ctr);
		}

		public bool AddAttributeTypeGroup(IAttributeTypeGroup atg)
		{
			return AddAttributeTypeGroup(atg, null);
		}

		public bool AddAttributeTypeGroup(IAttributeTypeGroup atg, IContextRule ctr)
		{
			return Add(GroupAssignments, atg as AttributeTypeGroup, ctr);
		}

		public bool RemoveAttributeTypeGroup(IAttributeTypeGroup atg)
		{
			return RemoveAttributeTypeGroup(atg, null);
		}

		public bool RemoveAttributeTypeGroup(IAttributeTypeGroup atg, IContextRule ctr)
		{
			return Remove(GroupAssignments, atg as AttributeTypeGroup, ctr, false);
		}

		public bool RemoveAttributeTypeGroupForceAllContexts(IAttributeTypeGroup atg)
		{
			return Remove(GroupAssignments, atg as AttributeTypeGroup, null, true);
		}

		public bool SetContextRelationPossible(IAttributeTypeGroup atg, IContextRule ctr_old, IContextRule ctr_new)
		{
			return SetRelationPossible(GroupAssignments, atg as AttributeTypeGroup, ctr_old, ctr_new);
		}

		public void SetContextRelation(IAttributeTypeGroup atg, IContextRule ctr_old, IContextRule ctr_new)
		{
			SetRelation(GroupAssignments, atg as AttributeTypeGroup, ctr_old, ctr_new);
		}

		public bool AttributeTypeAssigned(IAttributeType at)
		{
			return AttributeTypeAssigned(at, null, false);
		}

		public bool AttributeTypeAssigned(IAttributeType at, IContextRule ctr)
		{
			return AttributeTypeAssigned(at, ctr, false);
		}

		public bool AttributeTypeAssigned(IAttributeType at, bool imply_groups)
		{
			return AttributeTypeAssigned(at, null, imply_groups);
		}

		/// <summary>
		/// Assigned for the rule or for all contexts; with imply_groups also through a group that
		/// is assigned so.
		/// </summary>
		public bool AttributeTypeAssigned(IAttributeType at, IContextRule ctr, bool imply_groups)
		{
			AttributeType a = at as AttributeType;
			ContextRule rule = ctr as ContextRule;
			lock (Server.Sync)
				return AttributeAssignments.Covers(a, rule)
					|| (imply_groups && GroupAssignments.Any(g => (g.Rule == null || g.Rule == rule) && g.Item.Members.Contains(a)));
		}

		public bool AttributeTypeAssignedForceAllContexts(IAttributeType at)
		{
			lock (Server.Sync)
				return AttributeAssignments.Any(x => x.Item == at as AttributeType);
		}

		public bool AttributeTypeGroupAssigned(IAttributeTypeGroup atg)
		{
			return AttributeTypeGroupAssigned(atg, null);
		}

		public bool AttributeTypeGroupAssigned(IAttributeTypeGroup atg, IContextRule ctr)
		{
			lock (Server.Sync)
				return GroupAssignments.Covers(atg as AttributeTypeGroup, ctr as ContextRule);
		}

		public bool AttributeTypeGroupAssignedForceAllContexts(IAttributeTypeGroup atg)
		{
			lock (Server.Sync)
				return GroupAssignments.Any(x => x.Item == atg as AttributeTypeGroup);
		}

		public IDictionary<IAttributeTypeGroup, int> GetContextualAttributeTypeGroups(IContextRule ctr)
		{
			lock (Server.Sync)
				return GroupAssignments.Contextual<IAttributeTypeGroup>(ctr as ContextRule);
		}

		public IDictionary<IAttributeType, int> GetContextualAttributeTypes(IContextRule ctr)
		{
			lock (Server.Sync)
				return AttributeAssignments.Contextual<IAttributeType>(ctr as ContextRule);
		}
	}

	public sealed class AttributeType : LanguageItem<AttributeType>, IAttributeType
	{
		private ValueType _type = ValueType.Text;
		private readonly List<string> _values = new List<string>();

		internal AttributeType(Language language, string name)
			: base(language, name)
		{ }

		internal override OrderedList<AttributeType> Siblings
		{
			get { return Lang.AttributeTypeList; }
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Type"] = _type;
			return values;
		}

		public ValueType Type
		{
			get { return _type; }
			set { Change(ref _type, value); }
		}

		/// <summary>
		/// The values an enumeration offers, in their order.
		/// </summary>
		public IList<string> Values
		{
			get { lock (Server.Sync) return new List<string>(_values); }
		}

		public int ValuesCount
		{
			get { return _values.Count; }
		}

		public string GetValue(int index)
		{
			lock (Server.Sync)
				return index >= 0 && index < _values.Count ? _values[index] : null;
		}

		public int FindValue(string value)
		{
			lock (Server.Sync)
				return _values.IndexOf(value);
		}

		private void ChangeValues(System.Action change)
		{
			lock (Server.Sync)
			{
				DemandChange();
				change();
				NotifyObservers();
			}
		}

		private static List<string> Read(IEnumerator<string> values)
		{
			List<string> list = new List<string>();
			while (values != null && values.MoveNext())
				list.Add(values.Current);
			return list;
		}

		public void AddValue(string value)
		{
			ChangeValues(() => _values.Add(value ?? ""));
		}

		public void AddValues(IEnumerator<string> values)
		{
			List<string> list = Read(values);
			ChangeValues(() => _values.AddRange(list));
		}

		public void InsertValue(int index, string value)
		{
			ChangeValues(() => _values.Insert(System.Math.Max(0, System.Math.Min(_values.Count, index)), value ?? ""));
		}

		public void InsertValues(int index, IEnumerator<string> values)
		{
			List<string> list = Read(values);
			ChangeValues(() => _values.InsertRange(System.Math.Max(0, System.Math.Min(_values.Count, index)), list));
		}

		public void RemoveValue(int index)
		{
			ChangeValues(() =>
			{
				if (index >= 0 && index < _values.Count)
					_values.RemoveAt(index);
			});
		}

		public void RemoveAllValues()
		{
			ChangeValues(() => _values.Clear());
		}

		public string Type2String()
		{
			switch (_type)
			{
				case ValueType.Boolean: return "Wahrheitswert";
				case ValueType.Enumeration: return "Aufzählung";
				case ValueType.MultiEnumeration: return "Mehrfachaufzählung";
				default: return "Text";
			}
		}
	}

	public sealed class AttributeTypeGroup : LanguageItem<AttributeTypeGroup>, IAttributeTypeGroup
	{
		internal readonly List<AttributeType> Members = new List<AttributeType>();

		internal AttributeTypeGroup(Language language, string name)
			: base(language, name)
		{ }

		internal override OrderedList<AttributeTypeGroup> Siblings
		{
			get { return Lang.AttributeTypeGroupList; }
		}

		public ICollection<IAttributeType> AttributeTypes
		{
			get { lock (Server.Sync) return Members.Cast<IAttributeType>().ToList(); }
		}

		public bool AddAttributeTypePossible(IAttributeType at)
		{
			AttributeType a = at as AttributeType;
			lock (Server.Sync)
				return ChangePossible && a != null && a.Parent == Parent && !Members.Contains(a);
		}

		public bool AddAttributeType(IAttributeType at)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!AddAttributeTypePossible(at))
					return false;
				Members.Add((AttributeType)at);
				NotifyObservers();
				return true;
			}
		}

		public bool RemoveAttributeType(IAttributeType at)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!Members.Remove(at as AttributeType))
					return false;
				NotifyObservers();
				return true;
			}
		}

		public bool AttributeTypeAssigned(IAttributeType at)
		{
			lock (Server.Sync)
				return Members.Contains(at as AttributeType);
		}
	}

	public sealed class EdgeType : LanguageItem<EdgeType>, IEdgeType
	{
		internal EdgeType(Language language, string name)
			: base(language, name)
		{ }

		internal override OrderedList<EdgeType> Siblings
		{
			get { return Lang.EdgeTypeList; }
		}
	}

	public sealed class DataType : LanguageItem<DataType>, IDataType
	{
		internal DataType(Language language, string name)
			: base(language, name)
		{ }

		internal override OrderedList<DataType> Siblings
		{
			get { return Lang.DataTypeList; }
		}
	}
}
