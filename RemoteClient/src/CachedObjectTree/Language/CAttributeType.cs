/*
 * Wraps a remote attribute type in a client-side cache. Each scalar property is served from its
 * own cache slot. When that slot reports it is not loaded, Refresh pulls every value from the
 * remote object in one GetAllValueObjects call and fills all slots at once. Setters write to the
 * remote object first and then to the cache. The value list is cached separately and re-read after
 * every list mutation, while index and text lookups and ordering moves go straight to the remote
 * object or to the owning language.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using ValueType = RemoteObjects.ObjectTree.Language.ValueType;

namespace RemoteClient.CachedObjectTree.Language {
	public sealed class CAttributeType : CLanguage.Child<IAttributeType>, IAttributeType {

		/// <summary>
		/// One cache slot per remote property. Refresh writes all of them, and since ID has no
		/// setter, this slot changes only through Refresh.
		/// </summary>
		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<ValueType> _type = new SynchronizedCachedValueObject<ValueType>();
		/// <summary>
		/// Filled only by RefreshValues, which reads Remote.Values in a separate remote call rather
		/// than from the bulk dictionary.
		/// </summary>
		private SynchronizedCachedValueObject<IList<String>> _values = new SynchronizedCachedValueObject<IList<String>>();
		private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();

		public int ID {
			get {
				if (_id.IsLoaded)
					return _id.Value;
				// A miss on any one property reloads every cached property, not just this one.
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
				// The remote object is written before the cache, so if the remote call throws, the
				// cache keeps its old value.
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


		public ValueType Type {
			get {
				if (_type.IsLoaded)
					return _type.Value;
				Refresh(false);
				return _type.Value;
			}
			set {
				Remote.Type = value;
				_type.Value = value;
			}
		}

		public IList<string> Values {
			get {
				if (_values.IsLoaded)
					return _values.Value;
				Refresh(false);
				return _values.Value;
			}
		}

		/// <summary>
		/// Counts the cached list rather than asking the remote object, so it reflects the list as
		/// of the last RefreshValues.
		/// </summary>
		public int ValuesCount {
			get {
				if (_values.IsLoaded)
					return _values.Value.Count;
				Refresh(false);
				return _values.Value.Count;
			}
		}

		internal CAttributeType(ClientUserSession cus, IAttributeType remote, CLanguage l)
			: base(cus, remote, l) { }

		/// <summary>
		/// The all flag is not used here; both forms reload every scalar and the value list. Each
		/// key must be present and hold exactly the cast type, or the lookup or unboxing throws and
		/// later fields stay unchanged.
		/// </summary>
		internal override void Refresh(bool all) {
			IDictionary<string, object> vals = ((ICacheable)Remote).GetAllValueObjects();
			SetToString((string)vals["ToString"]);
			QualifiedName = (string)vals["QualifiedName"];
			Deleted = (bool)vals["Deleted"];
			_id.Value = (int)vals["ID"];
			_name.Value = (string)vals["Name"];
			_description.Value = (string)vals["Description"];
			_element_order.Value = (int)vals["ElementOrder"];
			_type.Value = (ValueType)vals["Type"];
			_image.Value = (byte[])vals["Image"];
			RefreshValues();
		}

		internal void RefreshValues() {
			_values.Value = (IList<string>)Remote.Values;
		}

		/// <summary>
		/// Index and text lookups bypass the cached list and always query the remote object.
		/// </summary>
		public string GetValue(int index) {
			return Remote.GetValue(index);
		}

		public int FindValue(string value) {
			return Remote.FindValue(value);
		}

		/// <summary>
		/// RefreshValues follows every mutation so Values and ValuesCount match the remote list
		/// afterwards. If the remote call throws, the list is not re-read.
		/// </summary>
		public void AddValue(string value) {
			Remote.AddValue(value);
			RefreshValues();
		}

		public void AddValues(IEnumerator<string> values) {
			Remote.AddValues(values);
			RefreshValues();
		}

		public void InsertValue(int index, string value) {
			Remote.InsertValue(index, value);
			RefreshValues();
		}

		public void InsertValues(int index, IEnumerator<string> values) {
			Remote.InsertValues(index, values);
			RefreshValues();
		}

		public void RemoveValue(int index) {
			Remote.RemoveValue(index);
			RefreshValues();
		}

		public void RemoveAllValues() {
			Remote.RemoveAllValues();
			RefreshValues();
		}

		public string Type2String() {
			return Remote.Type2String();
		}

		/// <summary>
		/// Position queries and moves are handled by the owning language, which receives this
		/// wrapper itself.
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
