// Stand-in for the remote server that is not in this repository: base classes of the server's tree objects.
using System;
using System.Collections.Generic;
using System.Linq;

using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer
{
	/// <summary>
	/// A server object the client reaches through a proxy. It lives as long as the server runs and
	/// tells its observers (the user sessions watching it) when it changes.
	/// </summary>
	public abstract class ServerObject : MarshalByRefObject, IObjectOfInterest
	{
		private readonly List<IRemoteObserver> _observers = new List<IRemoteObserver>();

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void NotifyObservers()
		{
			IRemoteObserver[] observers;
			lock (_observers)
				observers = _observers.ToArray();
			foreach (IRemoteObserver o in observers)
				o.NotifyOnChange(this);
		}

		public void RegisterObserver(IRemoteObserver observer)
		{
			lock (_observers)
				if (!_observers.Contains(observer))
					_observers.Add(observer);
		}

		public void UnregisterObserver(IRemoteObserver observer)
		{
			lock (_observers)
				_observers.Remove(observer);
		}

		/// <summary>
		/// The values the client caches, read in one call; each kind adds its own keys.
		/// </summary>
		public virtual IDictionary<string, object> GetAllValueObjects()
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			values["ToString"] = ToString();
			return values;
		}
	}

	/// <summary>
	/// A named object below a tree root. Changes are checked against the rights held on the
	/// nearest reference model, language or model above it, and against the editor lock that
	/// covers it.
	/// </summary>
	public abstract class TreeObject : ServerObject, IBaseTreeObject
	{
		private readonly int _id = Server.NewId();
		private readonly ObjectTreeRoot _root;
		private readonly TreeObject _parent;
		private string _name;
		private bool _deleted;

		protected TreeObject(ObjectTreeRoot root, TreeObject parent, string name)
		{
			_root = root;
			_parent = parent;
			_name = name ?? "";
		}

		public int ID
		{
			get { return _id; }
		}

		public virtual string Name
		{
			get { return _name; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					if (!NameFree(value))
						throw new ArgumentException("Der Name \"" + value + "\" ist leer oder bereits vergeben.");
					SetName(value);
				}
			}
		}

		/// <summary>
		/// A name must not be empty; kinds whose names identify them among their siblings check
		/// those too.
		/// </summary>
		internal virtual bool NameFree(string name)
		{
			return name != null && name.Trim().Length > 0;
		}

		internal void SetName(string name)
		{
			_name = name ?? "";
			NotifyObservers();
		}

		public bool Deleted
		{
			get { return _deleted; }
		}

		public IObjectTreeRoot IObjectTreeRoot
		{
			get { return _root; }
		}

		internal ObjectTreeRoot Root
		{
			get { return _root; }
		}

		internal TreeObject Parent
		{
			get { return _parent; }
		}

		/// <summary>
		/// The path of kinds and names from the reference model down; the client uses it as an
		/// image key, so objects of different kinds with the same name must differ here.
		/// </summary>
		public virtual string QualifiedName
		{
			get { return (_parent == null ? "" : _parent.QualifiedName + ".") + GetType().Name + ":" + Name; }
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The tree is kept in memory: there is nothing to write.
		/// </summary>
		public void Flush()
		{ }

		public void FlushAndNotify()
		{
			NotifyObservers();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["QualifiedName"] = QualifiedName;
			values["Deleted"] = _deleted;
			values["ID"] = _id;
			values["Name"] = Name;
			return values;
		}

		/// <summary>
		/// The reference model, language or model whose rights govern changes to this object.
		/// </summary>
		internal virtual TreeObject RightsHolder
		{
			get { return _parent == null ? null : _parent.RightsHolder; }
		}

		/// <summary>
		/// The editor lock that covers this object, if any.
		/// </summary>
		internal virtual EditorLock Lock
		{
			get { return _parent == null ? null : _parent.Lock; }
		}

		/// <summary>
		/// The lock of a sub-model (an occurrence); it covers everything below it as well.
		/// </summary>
		internal virtual EditorLock SubmodelLock
		{
			get { return null; }
		}

		/// <summary>
		/// Sets a value after the change is allowed, and tells the observers.
		/// </summary>
		protected void Change<T>(ref T field, T value)
		{
			lock (Server.Sync)
			{
				DemandChange();
				field = value;
				NotifyObservers();
			}
		}

		internal void DemandChange()
		{
			DemandChange(RelationRoleType.Change);
		}

		/// <summary>
		/// Throws InsufficientRightsRemotingException without the right, and
		/// LockingNotPossibleRemotingException while another session holds the lock.
		/// </summary>
		internal virtual void DemandChange(RelationRoleType role)
		{
			TreeObject holder = RightsHolder;
			Server.DemandRight(holder, role, holder == null ? QualifiedName : holder.QualifiedName);
			EditorLock l = Lock;
			if (l != null)
				l.DemandFree();
			for (TreeObject o = this; o != null; o = o.Parent)
				if (o.SubmodelLock != null)
					o.SubmodelLock.DemandFree();
		}

		/// <summary>
		/// Marks the object deleted and tells its observers; kinds with children delete them too.
		/// </summary>
		internal virtual void Delete()
		{
			_deleted = true;
			Server.ForgetRights(this);
			NotifyObservers();
		}
	}

	/// <summary>
	/// The editor lock of a language, model or sub-model: held by one client session at a time.
	/// </summary>
	internal sealed class EditorLock
	{
		private readonly TreeObject _target;
		private Guid _session = Guid.Empty;
		private string _owner = "";

		internal EditorLock(TreeObject target)
		{
			_target = target;
			lock (Server.Sync)
				Server.Locks.Add(this);
		}

		internal bool IsSet
		{
			get { return _session != Guid.Empty; }
		}

		internal bool HeldByCaller
		{
			get { return IsSet && _session == Server.CallerSession; }
		}

		internal bool HeldByOther
		{
			get { return IsSet && _session != Server.CallerSession; }
		}

		internal string Owner
		{
			get { return IsSet ? _owner : ""; }
		}

		internal bool Acquire()
		{
			if (HeldByOther || Server.CallerSession == Guid.Empty)
				return false;
			_session = Server.CallerSession;
			_owner = Server.CallerName;
			_target.NotifyObservers();
			return true;
		}

		internal void Release()
		{
			if (HeldByCaller)
				ReleaseOf(_session);
		}

		internal void ReleaseOf(Guid session)
		{
			if (!IsSet || _session != session)
				return;
			_session = Guid.Empty;
			_owner = "";
			_target.NotifyObservers();
		}

		internal void DemandFree()
		{
			if (HeldByOther)
				throw new LockingNotPossibleRemotingException("\"" + _target.QualifiedName + "\" ist durch den Benutzer \"" + _owner + "\" gesperrt.");
		}
	}

	/// <summary>
	/// The ordered children of one kind below one parent; the position in the list is the
	/// ElementOrder the client sorts by.
	/// </summary>
	internal sealed class OrderedList<T> where T : TreeObject
	{
		private readonly List<T> _items = new List<T>();

		internal List<T> Items
		{
			get
			{
				lock (Server.Sync)
					return new List<T>(_items);
			}
		}

		internal int Count
		{
			get { return _items.Count; }
		}

		internal void Add(T item)
		{
			_items.Add(item);
		}

		internal void Remove(T item)
		{
			if (_items.Remove(item))
				Renumbered();
		}

		internal int IndexOf(T item)
		{
			return _items.IndexOf(item);
		}

		internal T Find(int id)
		{
			return _items.FirstOrDefault(x => x.ID == id);
		}

		internal T Find(string name)
		{
			return _items.FirstOrDefault(x => x.Name == name);
		}

		/// <summary>
		/// Moves the item to the index, clamped to the list; false when it does not move.
		/// </summary>
		internal bool MoveTo(T item, int index)
		{
			int old = _items.IndexOf(item);
			index = Math.Max(0, Math.Min(_items.Count - 1, index));
			if (old < 0 || old == index)
				return false;
			_items.RemoveAt(old);
			_items.Insert(index, item);
			Renumbered();
			return true;
		}

		/// <summary>
		/// Stable sort; false when the order stays as it was.
		/// </summary>
		internal bool Sort(IComparer<T> comparer)
		{
			List<T> sorted = _items.OrderBy(x => x, comparer).ToList();
			if (sorted.SequenceEqual(_items))
				return false;
			_items.Clear();
			_items.AddRange(sorted);
			Renumbered();
			return true;
		}

		private void Renumbered()
		{
			foreach (T item in _items)
				item.NotifyObservers();
		}
	}

	/// <summary>
	/// A tree object with a place among its siblings (ISortable).
	/// </summary>
	public abstract class SortableTreeObject<TSelf> : TreeObject, ISortable
		where TSelf : SortableTreeObject<TSelf>
	{
		protected SortableTreeObject(ObjectTreeRoot root, TreeObject parent, string name)
			: base(root, parent, name)
		{ }

		internal abstract OrderedList<TSelf> Siblings { get; }

		public int ElementOrder
		{
			get { lock (Server.Sync) return Siblings.IndexOf((TSelf)this); }
			set { MoveTo(value); }
		}

		public bool IsFirst
		{
			get { return ElementOrder == 0; }
		}

		public bool IsLast
		{
			get { lock (Server.Sync) return Siblings.IndexOf((TSelf)this) == Siblings.Count - 1; }
		}

		internal bool MoveTo(int index)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!Siblings.MoveTo((TSelf)this, index))
					return false;
				OrderChanged();
				return true;
			}
		}

		/// <summary>
		/// Tells those who list this object and its siblings that their order changed.
		/// </summary>
		internal virtual void OrderChanged()
		{
			if (Parent != null)
				Parent.NotifyObservers();
		}

		public bool MoveUp()
		{
			return MoveUp(1);
		}

		public bool MoveUp(int n)
		{
			return MoveTo(ElementOrder - n);
		}

		public bool MoveDown()
		{
			return MoveDown(1);
		}

		public bool MoveDown(int n)
		{
			return MoveTo(ElementOrder + n);
		}

		public bool MoveTop()
		{
			return MoveTo(0);
		}

		public bool MoveBottom()
		{
			return MoveTo(int.MaxValue);
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["ElementOrder"] = ElementOrder;
			return values;
		}
	}
}
