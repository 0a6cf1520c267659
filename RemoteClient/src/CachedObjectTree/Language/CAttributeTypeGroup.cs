/*
 * Caches a remote attribute-type group on the client the same way as a single attribute type:
 * scalar properties load together through Refresh, and setters write the remote object before the
 * cache. It also keeps one client wrapper per member attribute type, keyed by ID. That map is
 * built lazily on the first read of AttributeTypes or through LoadAll. Add and remove calls unwrap
 * the client wrapper to its remote object, and on success they rebuild the member map and notify
 * observers.
 */
using System.Collections;
using System.Collections.Generic;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Language {
	public sealed class CAttributeTypeGroup : CLanguage.Child<IAttributeTypeGroup>, IAttributeTypeGroup {

		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();

		public int ID {
			get {
				if (_id.IsLoaded)
					return _id.Value;
				Refresh(false);
				return _id.Value;
			}
		}

		public string Name {
			get {
				if (_name.IsLoaded)
					return _name.Value;
				Refresh(false);
				return _name.Value;
			}
			set {
				Remote.Name = value;
				_name.Value = value;
			}
		}

		public string Description {
			get {
				if (_description.IsLoaded)
					return _description.Value;
				Refresh(false);
				return _description.Value;
			}
			set {
				Remote.Description = value;
				_description.Value = value;
			}
		}

		public int ElementOrder {
			get {
				if (_element_order.IsLoaded)
					return _element_order.Value;
				Refresh(false);
				return _element_order.Value;
			}
			set {
				Remote.ElementOrder = value;
				_element_order.Value = value;
			}
		}

		public byte[] Image {
			get {
				if (_image.IsLoaded)
					return _image.Value;
				Refresh(false);
				return _image.Value;
			}
			set {
				Remote.Image = value;
				_image.Value = value;
			}
		}

		/// <summary>
		/// Null until first needed; null means the members were never loaded, which Refresh uses to
		/// skip rebuilding them.
		/// </summary>
		private Dictionary<int, IAttributeType> _attribute_types;

		public ICollection<IAttributeType> AttributeTypes {
			get {
				if (_attribute_types == null)
					RefreshAttributeTypes();
				return _attribute_types.Values;
			}
		}

		internal CAttributeTypeGroup(ClientUserSession cus, IAttributeTypeGroup remote, CLanguage l)
			: base(cus, remote, l) { }

		public void LoadAll() {
			RefreshAttributeTypes();
		}

		internal override void Refresh(bool all) {
			IDictionary<string, object> vals = ((ICacheable)Remote).GetAllValueObjects();
			SetToString((string)vals["ToString"]);
			QualifiedName = (string)vals["QualifiedName"];
			Deleted = (bool)vals["Deleted"];
			_id.Value = (int)vals["ID"];
			_name.Value = (string)vals["Name"];
			_description.Value = (string)vals["Description"];
			_element_order.Value = (int)vals["ElementOrder"];
			_image.Value = (byte[])vals["Image"];
			// Members are rebuilt only on a full refresh and only if they were loaded before, so a
			// lazy property read never adds the extra remote enumeration.
			if (all && _attribute_types != null)
				RefreshAttributeTypes();
		}

		/// <summary>
		/// Rebuilds the map from the remote list, reusing existing wrappers by ID so that
		/// references held by callers stay valid. Example: the old map holds IDs 1 and 2 and the
		/// remote now returns 2 and 3. Wrapper 2 is kept, 3 gets a new wrapper, and 1 is dropped. A
		/// repeated ID in the remote list makes Dictionary.Add throw.
		/// </summary>
		internal void RefreshAttributeTypes() {
			Dictionary<int, IAttributeType> old = _attribute_types;
			_attribute_types = new Dictionary<int, IAttributeType>();
			int id;
			foreach (IAttributeType remote in Remote.AttributeTypes) {
				id = ((IInducible)remote).ID;
				if (old != null && old.ContainsKey(id))
					_attribute_types.Add(id, old[id]);
				else
					_attribute_types.Add(id, new CAttributeType(Cus, remote, (CLanguage)Language));
			}
		}

		public bool AddAttributeTypePossible(IAttributeType at) {
			// Null passes through as null; any non-null argument must be a CAttributeType, or the
			// cast throws InvalidCastException.
			IAttributeType remote_at = (at == null ? null : ((CAttributeType)at).Remote);
			return Remote.AddAttributeTypePossible(remote_at);
		}

		public bool AddAttributeType(IAttributeType at) {
			IAttributeType remote_at = (at == null ? null : ((CAttributeType)at).Remote);
			bool ret = Remote.AddAttributeType(remote_at);
			// The map is rebuilt and observers are told only when the remote call reports success;
			// a false result leaves the cache as it was.
			if (ret) {
				RefreshAttributeTypes();
				NotifyObservers();
			}
			return ret;
		}

		public bool RemoveAttributeType(IAttributeType at) {
			IAttributeType remote_at = (at == null ? null : ((CAttributeType)at).Remote);
			bool ret = Remote.RemoveAttributeType(remote_at);
			if (ret) {
				RefreshAttributeTypes();
				NotifyObservers();
			}
			return ret;
		}

		public bool AttributeTypeAssigned(IAttributeType at) {
			IAttributeType remote_at = (at == null ? null : ((CAttributeType)at).Remote);
			return Remote.AttributeTypeAssigned(remote_at);
		}

		/// <summary>
		/// Ordering is handled by the owning language, with this wrapper as the subject.
		/// </summary>
		public bool IsFirst {
			get { return Language.IsFirst(this); }
		}

		public bool IsLast {
			get { return Language.IsLast(this); }
		}

		public bool MoveUp() {
			return Language.MoveUp(this);
		}

		public bool MoveUp(int n) {
			return Language.MoveUp(this, n);
		}

		public bool MoveDown() {
			return Language.MoveDown(this);
		}

		public bool MoveDown(int n) {
			return Language.MoveDown(this, n);
		}

		public bool MoveTop() {
			return Language.MoveTop(this);
		}

		public bool MoveBottom() {
			return Language.MoveBottom(this);
		}
	}
}
