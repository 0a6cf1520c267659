/*
 * Client-side cache of a remote data type belonging to a language, holding ID, name, description,
 * element order and an image byte array. Each getter returns its cached value or first calls
 * Refresh, which fills every field from one GetAllValueObjects snapshot. Each setter writes the
 * remote object and then the cache. Ordering queries and moves are not worked out here: they go to
 * the parent Language together with this object, so the language keeps the positions among
 * siblings.
 */
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Language
{
	public sealed class CDataType : CLanguage.Child<IDataType>, IDataType
	{
		public int ID
		{
			get
			{
				if (_id.IsLoaded)
					return _id.Value;

				Refresh(false);
				return _id.Value;
			}
		}

		public string Name
		{
			get
			{
				if (_name.IsLoaded)
					return _name.Value;

				Refresh(false);
				return _name.Value;
			}
			set { Remote.Name = value; _name.Value = value; }
		}


		public string Description
		{
			get
			{
				if (_description.IsLoaded)
					return _description.Value;

				Refresh(false);
				return _description.Value;
			}
			set { Remote.Description = value; _description.Value = value; }
		}

		public int ElementOrder
		{
			get 
			{
				if (_element_order.IsLoaded)
					return _element_order.Value;

				Refresh(false);
				return _element_order.Value;
			}
			set
			{
				// Setting ElementOrder writes the remote value directly, without going through the
				// language's move methods.
				Remote.ElementOrder = value;
				_element_order.Value = value;
			}
		}

		public byte[] Image
		{
			get
			{
				if (_image.IsLoaded)
					return _image.Value;

				Refresh(false);
				return _image.Value;
			}
			set
			{
				Remote.Image = value;
				_image.Value = value;
			}
		}

		/// <summary>
		/// Position is asked of the language on every read rather than cached here.
		/// </summary>
		public bool IsFirst
		{
			get { return Language.IsFirst(this); }
		}

		public bool IsLast
		{
			get { return Language.IsLast(this); }
		}

		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<int> _element_order = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();

		internal CDataType(ClientUserSession cus, IDataType remote, CLanguage l)
			: base(cus, remote, l)
		{
		}


		/// <summary>
		/// The all flag is not used; only this object's own fields are reloaded. Each cast expects
		/// its key in the snapshot with the matching type, otherwise KeyNotFoundException or
		/// InvalidCastException is thrown.
		/// </summary>
		internal override void Refresh(bool all)
		{
			IDictionary<string, object> values = ((ICacheable)Remote).GetAllValueObjects();

			SetToString((string)values["ToString"]);
			QualifiedName = (string)values["QualifiedName"];
			Deleted = (bool)values["Deleted"];

			_id.Value = (int)values["ID"];
			_name.Value = (string)values["Name"];
			_description.Value = (string)values["Description"];
			_element_order.Value = (int)values["ElementOrder"];
			_image.Value = (byte[])values["Image"];
		}

		/// <summary>
		/// Each move passes this instance to the owning language and returns the language's result
		/// unchanged.
		/// </summary>
		public bool MoveUp() { return Language.MoveUp(this); }
		public bool MoveUp(int n) { return Language.MoveUp(this, n); }
		public bool MoveDown() { return Language.MoveDown(this); }
		public bool MoveDown(int n) { return Language.MoveDown(this, n); }
		public bool MoveTop() { return Language.MoveTop(this); }
		public bool MoveBottom() { return Language.MoveBottom(this); }
	}
}
