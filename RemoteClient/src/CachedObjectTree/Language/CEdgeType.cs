/*
 * Keeps a client-side cache of one remote edge type within a language. Refresh pulls every value
 * in a single GetAllValueObjects call keyed by property name. It fills all five caches plus the
 * base-class ToString, QualifiedName and Deleted values. Getters load lazily and setters write
 * through to the remote before updating the cache. Ordering queries and moves are handed to the
 * owning language's business logic, with this wrapper as the subject.
 */
using System.Collections.Generic;

namespace RemoteClient.CachedObjectTree.Language {
	public sealed class CEdgeType : CLanguage.Child<RemoteObjects.ObjectTree.Language.IEdgeType>, RemoteObjects.ObjectTree.Language.IEdgeType {
		/// <summary>
		/// Each cache reports IsLoaded only after Refresh assigns it. One Refresh fills all five,
		/// so only the first getter call goes remote.
		/// </summary>
		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();

		#region State accessors
		public int ID {
			get {
				if(_id.IsLoaded) return _id.Value;
				Refresh(false);
				return _id.Value;
			}
		}
		public string Name {
			get {
				if(_name.IsLoaded) return _name.Value;
				Refresh(false);
				return _name.Value;
			}
			// The remote is updated before the cache, so a failed remote write leaves the cached
			// name as it was.
			set {
				((RemoteObjects.ObjectTree.INameable) this.Remote).Name = value;
				_name.Value = value;
			}
		}
		public string Description {
			get {
				if(_description.IsLoaded) return _description.Value;
				Refresh(false);
				return _description.Value;
			}
			set {
				((RemoteObjects.ObjectTree.Language.IEdgeType_Data) this.Remote).Description = value;
				_description.Value = value;
			}
		}
		public int ElementOrder {
			get {
				if(_element_order.IsLoaded) return _element_order.Value;
				Refresh(false);
				return _element_order.Value;
			}
			set {
				((RemoteObjects.ObjectTree.ISortable_Data) this.Remote).ElementOrder = value;
				_element_order.Value = value;
			}
		}
		public byte[] Image {
			get {
				if(_image.IsLoaded) return _image.Value;
				Refresh(false);
				return _image.Value;
			}
			set {
				((RemoteObjects.ObjectTree.Language.IEdgeType_Data) this.Remote).Image = value;
				_image.Value = value;
			}
		}
		/// <summary>
		/// Answered by the language on every call, not from the cached ElementOrder.
		/// </summary>
		public bool IsFirst {
			get {
				return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).IsFirst(this);
			}
		}
		public bool IsLast {
			get {
				return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).IsLast(this);
			}
		}
		#endregion


		/// <summary>
		/// Loads nothing. The first state read or an explicit Refresh pulls the values.
		/// </summary>
		internal CEdgeType(ClientUserSession cus, RemoteObjects.ObjectTree.Language.IEdgeType remote, CLanguage l) : base(cus, remote, l) { }


		#region ICache member implementations
		/// <summary>
		/// `all` is not used. Every call is a full refresh, because one remote call returns all
		/// values. A missing key throws KeyNotFoundException, and a null or mistyped entry under an
		/// int or bool key fails the cast.
		/// </summary>
		internal override void Refresh(bool all) {
			IDictionary<string, object> objs = ((RemoteObjects.ObjectTree.ICacheable) this.Remote).GetAllValueObjects();
			SetToString((string) objs["ToString"]);
			QualifiedName = (string) objs["QualifiedName"];
			Deleted = (bool) objs["Deleted"];
			_id.Value = (int) objs["ID"];
			_name.Value = (string) objs["Name"];
			_description.Value = (string) objs["Description"];
			_element_order.Value = (int) objs["ElementOrder"];
			_image.Value = (byte[]) objs["Image"];
		}
		#endregion

		/// <summary>
		/// Returns the language's result. The cached ElementOrder is not touched here, so it keeps
		/// its old value until the next Refresh or setter call.
		/// </summary>
		public bool MoveUp() {
			return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).MoveUp(this);
		}
		/// <summary>
		/// `n` is the number of positions, passed unchanged to the language, which decides how
		/// out-of-range values are handled.
		/// </summary>
		public bool MoveUp(int n) {
			return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).MoveUp(this, n);
		}
		public bool MoveDown() {
			return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).MoveDown(this);
		}
		public bool MoveDown(int n) {
			return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).MoveDown(this, n);
		}
		public bool MoveTop() {
			return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).MoveTop(this);
		}
		/// <summary>
		/// Like the other moves, this leaves every local cache as it was.
		/// </summary>
		public bool MoveBottom() {
			return ((RemoteObjects.ObjectTree.Language.ILanguage_BusinessLogic) this.Language).MoveBottom(this);
		}
	}
}
