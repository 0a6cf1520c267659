// Stand-in for the remote server that is not in this repository: a model of a language, its context instances and
// object definitions, and the calls that create, find, order and delete its object occurrences.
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
	/// Objects are defined in a context by a rule that makes definitions, each with its defining
	/// occurrence; occurrences of the same object elsewhere refer to that defining occurrence.
	/// Changes need the Change right on the model and are refused while another session holds the
	/// model's lock or the lock of a sub-model above the changed object.
	/// </summary>
	public sealed class Model : TreeObject, IModel
	{
		private readonly EditorLock _lock;
		private bool _protected;
		private int _version_id;
		private string _updated = "";
		private int _add_working_time, _add_information_costs, _communication_creation_costs;
		private string _date_of_creation = DateTime.Now.ToString("dd.MM.yyyy"), _date_of_completion = "", _time_limit = "";
		private readonly Dictionary<Context, ContextInstance> _instances = new Dictionary<Context, ContextInstance>();
		internal readonly List<ObjectDefinition> DefinitionList = new List<ObjectDefinition>();

		internal Model(Language.Language language, string name)
			: base(language.Root, language, name)
		{
			_lock = new EditorLock(this);
		}

		internal Language.Language Lang
		{
			get { return (Language.Language)Parent; }
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && (Lang.FindModel(name) ?? this) == this;
		}

		internal override TreeObject RightsHolder
		{
			get { return this; }
		}

		internal override EditorLock Lock
		{
			get { return _lock; }
		}

		internal override void Delete()
		{
			foreach (ContextInstance ci in _instances.Values)
				ci.Delete();
			foreach (ObjectDefinition od in DefinitionList)
				od.Delete();
			base.Delete();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Protected"] = _protected;
			values["VersionID"] = _version_id;
			values["Updated"] = _updated;
			values["AddWorkingTime"] = _add_working_time;
			values["AddInformationCosts"] = _add_information_costs;
			values["CommunicationCreationCosts"] = _communication_creation_costs;
			values["DateOfCreation"] = _date_of_creation;
			values["DateOfCompletion"] = _date_of_completion;
			values["TimeLimit"] = _time_limit;
			return values;
		}

		#region data

		public IRefModel RefModel
		{
			get { return Lang.RefModel; }
		}

		public ILanguage Language
		{
			get { return Lang; }
		}

		public bool Protected
		{
			get { return _protected; }
			set { Change(ref _protected, value); }
		}

		public int VersionID
		{
			get { return _version_id; }
			set { Change(ref _version_id, value); }
		}

		public string Updated
		{
			get { return _updated; }
			set { Change(ref _updated, value ?? ""); }
		}

		public int AddWorkingTime
		{
			get { return _add_working_time; }
			set { Change(ref _add_working_time, value); }
		}

		public int AddInformationCosts
		{
			get { return _add_information_costs; }
			set { Change(ref _add_information_costs, value); }
		}

		public int CommunicationCreationCosts
		{
			get { return _communication_creation_costs; }
			set { Change(ref _communication_creation_costs, value); }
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

		public ITerm Term
		{
			get { return null; }
		}

		/// <summary>
		/// The model's part in one context of its language, made when first asked for.
		/// </summary>
		internal ContextInstance Instance(Context context)
		{
			if (context == null || context.Parent != Parent || context.Deleted)
				return null;
			ContextInstance ci;
			if (!_instances.TryGetValue(context, out ci))
				_instances.Add(context, ci = new ContextInstance(this, context));
			return ci;
		}

		internal IEnumerable<ContextInstance> Instances
		{
			get { return Lang.ContextList.Items.Select(Instance); }
		}

		public ICollection<IContextInstance> ContextInstances
		{
			get { lock (Server.Sync) return Instances.Cast<IContextInstance>().ToList(); }
		}

		public ICollection<IObjectDefinition> ObjectDefinitions
		{
			get { lock (Server.Sync) return DefinitionList.Cast<IObjectDefinition>().ToList(); }
		}

		internal IEnumerable<ObjectOccurrence> Roots
		{
			get { return Instances.SelectMany(ci => ci.Roots.Items); }
		}

		/// <summary>
		/// Every occurrence, each before its children.
		/// </summary>
		internal IEnumerable<ObjectOccurrence> AllOccurrences
		{
			get { return Roots.SelectMany(o => o.Subtree); }
		}

		/// <summary>
		/// The occurrences at the top of each context, contexts in their order.
		/// </summary>
		public ICollection<IObjectOccurrence> ObjectOccurrences
		{
			get { lock (Server.Sync) return Roots.Cast<IObjectOccurrence>().ToList(); }
		}

		public ICollection<IObjectOccurrence> AllObjectOccurrences
		{
			get { lock (Server.Sync) return AllOccurrences.Cast<IObjectOccurrence>().ToList(); }
		}

		#endregion

		#region rules of the model

		/// <summary>
		/// True when the caller may change the model below the parent (the model itself without one).
		/// </summary>
		internal bool ChangePossible(ObjectOccurrence parent)
		{
			if (!Server.HasRight(this, RelationRoleType.Change) || _lock.HeldByOther)
				return false;
			for (ObjectOccurrence o = parent; o != null; o = o.ParentOcc)
				if (o.SubmodelLock != null && o.SubmodelLock.HeldByOther)
					return false;
			return true;
		}

		/// <summary>
		/// An object by the rule may stand below the parent: the rule's context and parent type fit,
		/// and the parent holds fewer than the rule's maximum.
		/// </summary>
		internal bool Fits(ContextRule rule, ObjectOccurrence parent)
		{
			if (rule == null || rule.Deleted || rule.Ctx.Parent != Parent)
				return false;
			if (parent == null ? rule.ParentType != null
				: parent.Mdl != this || parent.Deleted || parent.Ctx != rule.Ctx || parent.Definition.Type != rule.ParentType)
				return false;
			IEnumerable<ObjectOccurrence> siblings = parent == null ? Instance(rule.Ctx).Roots.Items : parent.Children.Items;
			return rule.MaxCardinality <= 0 || siblings.Count(o => o.Rule == rule) < rule.MaxCardinality;
		}

		/// <summary>
		/// The rule by which an occurrence of the source's object may stand in the context below
		/// the parent: one that makes occurrences of its type, taking definitions from the
		/// source's context if it names a defining context.
		/// </summary>
		private ContextRule OccurrenceRule(ObjectOccurrence src, Context ct, ObjectOccurrence parent)
		{
			if (src == null || src.Mdl != this || src.Deleted || ct == null)
				return null;
			ObjectTypeDefinition parent_type = parent == null ? null : parent.Definition.Type;
			Context defined_in = (src.Defining ?? src).Ctx;
			return ct.RuleList.FirstOrDefault(r => !r.InstantiationDefinition && r.ChildType == src.Definition.Type
				&& r.ParentType == parent_type && (r.DefiningCtx == null || r.DefiningCtx == defined_in));
		}

		private static ObjectTypeDefinition TypeOf(ObjectOccurrence parent)
		{
			return parent == null ? null : parent.Definition.Type;
		}

		private void Changed(ObjectOccurrence parent, Context ct)
		{
			if (parent != null)
				parent.NotifyObservers();
			else
				Instance(ct).NotifyObservers();
			NotifyObservers();
		}

		#endregion

		#region new definitions and occurrences

		public IContextInstance GetContextInstance(IContext context)
		{
			lock (Server.Sync)
				return Instance(context as Context);
		}

		public bool NewObjectDefinitionPossible(IObjectTypeDefinition otd, IContext ct)
		{
			return NewObjectDefinitionPossible(otd, ct, null);
		}

		public bool NewObjectDefinitionPossible(IObjectTypeDefinition otd, IContext ct, IObjectOccurrence parent_oo)
		{
			Context c = ct as Context;
			lock (Server.Sync)
				return c != null && NewObjectDefinitionPossible(c.FindRule(otd as ObjectTypeDefinition, true, TypeOf(parent_oo as ObjectOccurrence)), parent_oo);
		}

		public bool NewObjectDefinitionPossible(IContextRule ctr)
		{
			return NewObjectDefinitionPossible(ctr, null);
		}

		public bool NewObjectDefinitionPossible(IContextRule ctr, IObjectOccurrence parent_oo)
		{
			ContextRule rule = ctr as ContextRule;
			ObjectOccurrence parent = parent_oo as ObjectOccurrence;
			lock (Server.Sync)
				return rule != null && rule.InstantiationDefinition && (parent_oo == null || parent != null)
					&& Fits(rule, parent) && ChangePossible(parent);
		}

		public bool NewObjectDefinitionPossible(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo)
		{
			ObjectOccurrence src = src_oo as ObjectOccurrence;
			return src != null && NewObjectDefinitionPossible(src.Definition.Type, ct, parent_oo);
		}

		public IObjectOccurrence NewObjectDefinition(string name, IObjectTypeDefinition otd, IContext ct)
		{
			return NewObjectDefinition(name, otd, ct, null);
		}

		public IObjectOccurrence NewObjectDefinition(string name, IObjectTypeDefinition otd, IContext ct, IObjectOccurrence parent_oo)
		{
			Context c = ct as Context;
			lock (Server.Sync)
				return c == null ? null : NewObjectDefinition(name, c.FindRule(otd as ObjectTypeDefinition, true, TypeOf(parent_oo as ObjectOccurrence)), parent_oo);
		}

		public IObjectOccurrence NewObjectDefinition(string name, IContextRule ctr)
		{
			return NewObjectDefinition(name, ctr, null);
		}

		/// <summary>
		/// A new object with its defining occurrence, last below the parent.
		/// </summary>
		public IObjectOccurrence NewObjectDefinition(string name, IContextRule ctr, IObjectOccurrence parent_oo)
		{
			lock (Server.Sync)
			{
				ObjectOccurrence parent = parent_oo as ObjectOccurrence;
				if (parent != null)
					parent.DemandChange();
				else
					DemandChange();
				if (name == null || name.Trim().Length == 0 || !NewObjectDefinitionPossible(ctr, parent_oo))
					return null;
				ContextRule rule = (ContextRule)ctr;
				ObjectDefinition od = new ObjectDefinition(this, name, rule.ChildType);
				DefinitionList.Add(od);
				ObjectOccurrence oo = ObjectOccurrence.Create(Instance(rule.Ctx), parent, od, rule, null);
				Changed(parent, rule.Ctx);
				return oo;
			}
		}

		/// <summary>
		/// A new object named and typed as the source.
		/// </summary>
		public IObjectOccurrence NewObjectDefinition(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo)
		{
			ObjectOccurrence src = src_oo as ObjectOccurrence;
			return src == null ? null : NewObjectDefinition(src.Name, src.Definition.Type, ct, parent_oo);
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContext ct)
		{
			return NewObjectOccurrencePossible(src_oo, ct, null);
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo)
		{
			ObjectOccurrence parent = parent_oo as ObjectOccurrence;
			lock (Server.Sync)
			{
				ContextRule rule = OccurrenceRule(src_oo as ObjectOccurrence, ct as Context, parent);
				return rule != null && (parent_oo == null || parent != null) && Fits(rule, parent) && ChangePossible(parent);
			}
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContextInstance cti)
		{
			return NewObjectOccurrencePossible(src_oo, cti, null);
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContextInstance cti, IObjectOccurrence parent_oo)
		{
			ContextInstance ci = cti as ContextInstance;
			return ci != null && ci.Parent == this && NewObjectOccurrencePossible(src_oo, ci.Ctx, parent_oo);
		}

		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContext ct)
		{
			return NewObjectOccurrence(src_oo, ct, null);
		}

		/// <summary>
		/// A further occurrence of the source's object, last below the parent; it refers to the
		/// object's defining occurrence.
		/// </summary>
		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo)
		{
			lock (Server.Sync)
			{
				ObjectOccurrence parent = parent_oo as ObjectOccurrence;
				if (parent != null)
					parent.DemandChange();
				else
					DemandChange();
				if (!NewObjectOccurrencePossible(src_oo, ct, parent_oo))
					return null;
				ObjectOccurrence src = (ObjectOccurrence)src_oo;
				ContextRule rule = OccurrenceRule(src, (Context)ct, parent);
				ObjectOccurrence oo = ObjectOccurrence.Create(Instance(rule.Ctx), parent, src.Definition, rule, src.Defining ?? src);
				Changed(parent, rule.Ctx);
				return oo;
			}
		}

		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContextInstance cti)
		{
			return NewObjectOccurrence(src_oo, cti, null);
		}

		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContextInstance cti, IObjectOccurrence parent_oo)
		{
			ContextInstance ci = cti as ContextInstance;
			return ci == null || ci.Parent != this ? null : NewObjectOccurrence(src_oo, ci.Ctx, parent_oo);
		}

		#endregion

		#region delete and order

		/// <summary>
		/// Deletes the occurrence with all below it. A defining occurrence takes its object along:
		/// the object's other occurrences and its definition go too.
		/// </summary>
		public bool DeleteObjectOccurrence(IObjectOccurrence oo)
		{
			lock (Server.Sync)
			{
				ObjectOccurrence o = oo as ObjectOccurrence;
				if (o == null || o.Mdl != this || o.Deleted)
					return false;
				o.DemandChange(RelationRoleType.Change);
				foreach (ObjectOccurrence x in o.Subtree.Where(x => x.Defining == null))
					foreach (ObjectOccurrence r in AllOccurrences.Where(r => r.Defining == x))
						r.DemandChange(RelationRoleType.Change);
				Remove(o);
				NotifyObservers();
				return true;
			}
		}

		private void Remove(ObjectOccurrence o)
		{
			if (o.Deleted)
				return;
			o.Siblings.Remove(o);
			(o.ParentOcc ?? (TreeObject)o.Instance).NotifyObservers();
			foreach (ObjectOccurrence x in o.Subtree.Reverse().ToList())
			{
				if (x.Defining == null)
				{
					foreach (ObjectOccurrence r in AllOccurrences.Where(r => r.Defining == x).ToList())
						Remove(r);
					DefinitionList.Remove(x.Definition);
					x.Definition.Delete();
				}
				x.Delete();
			}
		}

		public int GetIndex(IObjectOccurrence oo)
		{
			ObjectOccurrence o = oo as ObjectOccurrence;
			return o == null || o.Mdl != this ? -1 : o.ElementOrder;
		}

		private bool Move(IObjectOccurrence oo, Func<ObjectOccurrence, int> index)
		{
			ObjectOccurrence o = oo as ObjectOccurrence;
			lock (Server.Sync)
				return o != null && o.Mdl == this && !o.Deleted && o.MoveTo(index(o));
		}

		public bool MoveUp(IObjectOccurrence oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IObjectOccurrence oo, int n)
		{
			return Move(oo, o => o.ElementOrder - n);
		}

		public bool MoveDown(IObjectOccurrence oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IObjectOccurrence oo, int n)
		{
			return Move(oo, o => o.ElementOrder + n);
		}

		public bool MoveTop(IObjectOccurrence oo)
		{
			return Move(oo, o => 0);
		}

		public bool MoveBottom(IObjectOccurrence oo)
		{
			return Move(oo, o => int.MaxValue);
		}

		#endregion

		#region find

		public ICollection<IObjectOccurrence> GetContextualObjectOccurrences(IContext ct)
		{
			lock (Server.Sync)
			{
				ContextInstance ci = Instance(ct as Context);
				return ci == null ? new List<IObjectOccurrence>() : ci.Roots.Items.Cast<IObjectOccurrence>().ToList();
			}
		}

		public ICollection<IObjectOccurrence> GetContextualObjectOccurrences(string contextName)
		{
			return GetContextualObjectOccurrences(Lang.FindContext(contextName));
		}

		public IObjectDefinition FindObjectDefinition(int id)
		{
			lock (Server.Sync)
				return DefinitionList.FirstOrDefault(od => od.ID == id);
		}

		public IObjectOccurrence FindObjectOccurrence(int id)
		{
			lock (Server.Sync)
				return Roots.FirstOrDefault(o => o.ID == id);
		}

		public IObjectOccurrence FindObjectOccurrenceAll(int id)
		{
			lock (Server.Sync)
				return AllOccurrences.FirstOrDefault(o => o.ID == id);
		}

		private ICollection<IObjectOccurrence> Where(Func<ObjectOccurrence, bool> match)
		{
			lock (Server.Sync)
				return AllOccurrences.Where(match).Cast<IObjectOccurrence>().ToList();
		}

		public ICollection<IObjectOccurrence> FindObjectOccurrences(string contextRuleName)
		{
			return Where(o => o.Rule.Name == contextRuleName);
		}

		public ICollection<IObjectOccurrence> FindObjectOccurrences(int contextRuleId)
		{
			return Where(o => o.Rule.ID == contextRuleId);
		}

		/// <summary>
		/// The occurrences linked to this one: its parent, its children and the other occurrences
		/// of its object.
		/// </summary>
		public ICollection<IObjectOccurrence> FindObjectOccurrencesAllRelated(IObjectOccurrence objectOccurrence)
		{
			ObjectOccurrence oo = objectOccurrence as ObjectOccurrence;
			return Where(o => oo != null && o != oo && (o == oo.ParentOcc || o.ParentOcc == oo || o.Definition == oo.Definition));
		}

		public ICollection<IObjectOccurrence> FindObjectOccurrencesAllRelated(IObjectOccurrence objectOccurrence, string objectTypeDefinitionName)
		{
			return FindObjectOccurrencesAllRelated(objectOccurrence).Where(o => ((ObjectOccurrence)o).Definition.Type.Name == objectTypeDefinitionName).ToList();
		}

		/// <summary>
		/// Everything below the occurrence.
		/// </summary>
		public ICollection<IObjectOccurrence> FindObjectOccurrenceChildsAll(IObjectOccurrence objectOccurrence)
		{
			ObjectOccurrence oo = objectOccurrence as ObjectOccurrence;
			lock (Server.Sync)
				return oo == null ? new List<IObjectOccurrence>() : oo.Subtree.Skip(1).Cast<IObjectOccurrence>().ToList();
		}

		public ICollection<IObjectOccurrence> FindObjectOccurrenceChildsAll(IObjectOccurrence objectOccurrence, string objectTypeDefinitionName)
		{
			return FindObjectOccurrenceChildsAll(objectOccurrence).Where(o => ((ObjectOccurrence)o).Definition.Type.Name == objectTypeDefinitionName).ToList();
		}

		public IObjectOccurrence FindDefiningObjectOccurrence(IObjectDefinition od)
		{
			lock (Server.Sync)
				return AllOccurrences.FirstOrDefault(o => o.Defining == null && o.Definition == od as ObjectDefinition);
		}

		public ICollection<IObjectOccurrence> FindDefiningObjectOccurrences(string contextRuleName)
		{
			return Where(o => o.Defining == null && o.Rule.Name == contextRuleName);
		}

		public ICollection<IObjectOccurrence> FindDefiningObjectOccurrences(int contextRuleId)
		{
			return Where(o => o.Defining == null && o.Rule.ID == contextRuleId);
		}

		public IObjectOccurrence FindObjectOccurrence(string contextName, string objectDefinitionName)
		{
			return GetContextualObjectOccurrences(contextName).FirstOrDefault(o => o.Name == objectDefinitionName);
		}

		public IObjectOccurrence FindObjectOccurrence(string contextName, int objectDefinitionID)
		{
			return GetContextualObjectOccurrences(contextName).FirstOrDefault(o => ((ObjectOccurrence)o).Definition.ID == objectDefinitionID);
		}

		public IList<IObjectOccurrence> GetSubmodels()
		{
			lock (Server.Sync)
				return AllOccurrences.Where(o => o.IsSubmodel).Cast<IObjectOccurrence>().ToList();
		}

		#endregion

		#region editor lock

		public string EditorLockOwner
		{
			get { return _lock.Owner; }
		}

		public bool HasEditorLock
		{
			get { return _lock.IsSet; }
		}

		public bool IsEditorLockHeld
		{
			get { return _lock.HeldByCaller; }
		}

		/// <summary>
		/// Not while another session holds the model or one of its sub-models.
		/// </summary>
		public bool EditorLockPossible
		{
			get
			{
				lock (Server.Sync)
					return !_lock.HeldByOther && Server.HasRight(this, RelationRoleType.Change)
						&& !AllOccurrences.Any(o => o.SubmodelLock != null && o.SubmodelLock.HeldByOther);
			}
		}

		public bool AcquireEditorLock()
		{
			lock (Server.Sync)
				return EditorLockPossible && _lock.Acquire();
		}

		public void ReleaseEditorLock()
		{
			lock (Server.Sync)
				_lock.Release();
		}

		#endregion
	}

	/// <summary>
	/// The part of a model in one context: the occurrences at its top, in their order.
	/// </summary>
	public sealed class ContextInstance : TreeObject, IContextInstance
	{
		private readonly Context _context;
		internal readonly OrderedList<ObjectOccurrence> Roots = new OrderedList<ObjectOccurrence>();

		internal ContextInstance(Model model, Context context)
			: base(model.Root, model, context.Name)
		{
			_context = context;
		}

		internal Context Ctx
		{
			get { return _context; }
		}

		private Model Mdl
		{
			get { return (Model)Parent; }
		}

		public override string Name
		{
			get { return _context.Name; }
			set { }
		}

		internal override void Delete()
		{
			foreach (ObjectOccurrence o in Roots.Items.SelectMany(r => r.Subtree))
				o.Delete();
			base.Delete();
		}

		public IRefModel RefModel
		{
			get { return Mdl.RefModel; }
		}

		public ILanguage Language
		{
			get { return Mdl.Language; }
		}

		public IContext Context
		{
			get { return _context; }
		}

		public ICollection<IObjectOccurrence> ObjectOccurrences
		{
			get { lock (Server.Sync) return Roots.Items.Cast<IObjectOccurrence>().ToList(); }
		}

		public int GetIndex(IObjectOccurrence oo)
		{
			lock (Server.Sync)
				return Roots.IndexOf(oo as ObjectOccurrence);
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo)
		{
			return Mdl.NewObjectOccurrencePossible(src_oo, _context);
		}

		public bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IObjectOccurrence parent_oo)
		{
			return Mdl.NewObjectOccurrencePossible(src_oo, _context, parent_oo);
		}

		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo)
		{
			return Mdl.NewObjectOccurrence(src_oo, _context);
		}

		public IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IObjectOccurrence parent_oo)
		{
			return Mdl.NewObjectOccurrence(src_oo, _context, parent_oo);
		}

		public bool DeleteObjectOccurrence(IObjectOccurrence oo)
		{
			ObjectOccurrence o = oo as ObjectOccurrence;
			return o != null && o.Instance == this && Mdl.DeleteObjectOccurrence(o);
		}

		public bool SortObjectOccurrences(IComparer<IObjectOccurrence> comparer)
		{
			lock (Server.Sync)
			{
				Mdl.DemandChange();
				if (comparer == null || !Roots.Sort(Comparer<ObjectOccurrence>.Create((a, b) => comparer.Compare(a, b))))
					return false;
				NotifyObservers();
				Mdl.NotifyObservers();
				return true;
			}
		}

		private bool Move(IObjectOccurrence oo, Func<ObjectOccurrence, int> index)
		{
			ObjectOccurrence o = oo as ObjectOccurrence;
			lock (Server.Sync)
				return o != null && Roots.IndexOf(o) >= 0 && o.MoveTo(index(o));
		}

		public bool MoveUp(IObjectOccurrence oo)
		{
			return MoveUp(oo, 1);
		}

		public bool MoveUp(IObjectOccurrence oo, int n)
		{
			return Move(oo, o => o.ElementOrder - n);
		}

		public bool MoveDown(IObjectOccurrence oo)
		{
			return MoveDown(oo, 1);
		}

		public bool MoveDown(IObjectOccurrence oo, int n)
		{
			return Move(oo, o => o.ElementOrder + n);
		}

		public bool MoveTop(IObjectOccurrence oo)
		{
			return Move(oo, o => 0);
		}

		public bool MoveBottom(IObjectOccurrence oo)
		{
			return Move(oo, o => int.MaxValue);
		}
	}
}
