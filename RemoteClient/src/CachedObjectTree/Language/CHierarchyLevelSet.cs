/*
 * Client-side cache of a remote hierarchy level set. Scalar properties load lazily in one round
 * trip through Refresh, and the ordered level list is built on first use by
 * RefreshHierarchyLevels. Each change (new, delete, move up or down) goes to the remote object
 * first. Only when the server reports success is the local list rebuilt from the server's current
 * order and observers notified. A rebuild reuses an existing CHierarchyLevel wrapper when
 * FindObjByID matches its ID, and creates a new wrapper otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Principal;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Language
{
	/// <summary>
	/// Cached hierarchy level set; levels are kept in a SortedList keyed by hierarchy index, in the
	/// server's order (index 0 = top).
	/// </summary>
	public sealed class CHierarchyLevelSet : CLanguage.Child<IHierarchyLevelSet>, IHierarchyLevelSet 
	{
		/// <summary>
		/// The getters below call Refresh(false) when a value is not loaded, and that single call
		/// sets all four cached values together.
		/// </summary>
		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();
		/// <summary>
		/// Null until first loaded; every reader below loads it on demand before use.
		/// </summary>
		private SortedList<int, IHierarchyLevel> _hierarchy_levels;
		internal CHierarchyLevelSet(ClientUserSession cus, IHierarchyLevelSet remote, CLanguage l):base(cus, remote, l)
		{
		}
				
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
			// The server is written first, so if that assignment throws, the cached value keeps
			// its old content.
			set
			{
				Remote.Name = value;
				_name.Value = value;
			}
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
			set
			{
				Remote.Description = value;
				_description.Value = value;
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
		/// Returns null rather than throwing when the set has no levels.
		/// </summary>
		public IHierarchyLevel TopHierarchyLevel
		{
			get
			{
				if (_hierarchy_levels == null)
					RefreshHierarchyLevels();

				if (_hierarchy_levels.Count == 0)
					return null;

				return _hierarchy_levels.Values[0];
			}
		}
	
		public int HierarchyLevelCount
		{
			get 
			{
				if (_hierarchy_levels == null)
					RefreshHierarchyLevels();

				return _hierarchy_levels.Count; 
			}
		}

		/// <summary>
		/// The list is loaded first, so the index is checked against the level count the server
		/// reported at the last rebuild.
		/// </summary>
		public IHierarchyLevel this[int index]
		{
			get 
			{
				if (_hierarchy_levels == null)
					RefreshHierarchyLevels();

				if (index < 0)
					throw new ArgumentOutOfRangeException();
				
				if (index >= _hierarchy_levels.Count)
					throw new ArgumentOutOfRangeException();
				
				return _hierarchy_levels.Values[index]; 
			}
		}

		public void LoadAll()
		{
			RefreshHierarchyLevels();			
		}

		/// <summary>
		/// One GetAllValueObjects call refreshes every scalar at once. With all set, the level list
		/// is rebuilt only if it was already loaded, so a list nobody has read stays unloaded.
		/// </summary>
		internal override void Refresh(bool all)
		{
			IDictionary<string, object> refresh_values = Remote.GetAllValueObjects();

			SetToString((string)refresh_values["ToString"]);
			QualifiedName = (string)refresh_values["QualifiedName"];
			Deleted = (bool)refresh_values["Deleted"];
		
			_id.Value = (int)refresh_values["ID"];
			_name.Value = (string)refresh_values["Name"];
			_description.Value = (string)refresh_values["Description"];
			_image.Value = (byte[])refresh_values["Image"];

			if (all && _hierarchy_levels != null)
				RefreshHierarchyLevels();
		}
		
		/// <summary>
		/// Example: the server now lists IDs 7 and 3 at positions 0 and 1, and the old list held
		/// wrappers for 3 and 7. If FindObjByID matches them, both are reused and re-keyed as 0 → 7
		/// and 1 → 3. Any level without a match gets a new CHierarchyLevel, and old wrappers the
		/// server no longer lists are dropped.
		/// </summary>
		internal void RefreshHierarchyLevels()
		{
			int id;
			SortedList<int, IHierarchyLevel> old_hierarchy_levels = _hierarchy_levels;

			_hierarchy_levels = new SortedList<int, IHierarchyLevel>();
			// HierarchyLevelCount is read from the remote object again on each loop test.
			for (int i = 0; i < Remote.HierarchyLevelCount; i++)
			{
				IHierarchyLevel o = Remote[i];
				id = o.ID;

				IHierarchyLevel cl = (old_hierarchy_levels == null) ? null : FindObjByID(old_hierarchy_levels.Values.GetEnumerator(), id);
				_hierarchy_levels.Add(i, cl != null ? cl : new CHierarchyLevel(Cus, o, this));
			}
		}

		/// <summary>
		/// The list is loaded first because AddToList needs it. The full rebuild that follows
		/// replaces the list and can reuse the new wrapper by its ID. Returns null when the server
		/// creates nothing.
		/// </summary>
		public IHierarchyLevel NewHierarchyLevel(String name)
		{
			if (_hierarchy_levels == null)
				RefreshHierarchyLevels();

			IHierarchyLevel l = Remote.NewHierarchyLevel(name);
			if (l != null)
			{
				IHierarchyLevel cl = new CHierarchyLevel(Cus, l, this);
				AddToList(_hierarchy_levels, cl);

				RefreshHierarchyLevels();
				NotifyObservers();

				return cl;
			}

			return null;
		}
	 
		/// <summary>
		/// The argument must be a CHierarchyLevel from this client, or the cast throws. On a failed
		/// delete the cached list is left as it was.
		/// </summary>
		public bool DeleteHierarchyLevel(IHierarchyLevel level)
		{
			CHierarchyLevel hl = (CHierarchyLevel)level;

			if (Remote.DeleteHierarchyLevel(hl.Remote))
			{
				RefreshHierarchyLevels();
				NotifyObservers();

				return true;
			}

			return false;
		}
	
		/// <summary>
		/// Returns -1 when the wrapper is not in the cached list.
		/// </summary>
		public int IndexOf(IHierarchyLevel level)
		{
			if (_hierarchy_levels == null)
				RefreshHierarchyLevels();

			return _hierarchy_levels.Values.IndexOf((CHierarchyLevel)level);
		}
	
		/// <summary>
		/// Null is forwarded as null and the server decides the result. The local order is rebuilt
		/// only when the server reports a move.
		/// </summary>
		public bool MoveUp(IHierarchyLevel level)
		{
			IHierarchyLevel l = (level == null ? null : ((CHierarchyLevel)level).Remote);

			if (Remote.MoveUp(l))
			{
				RefreshHierarchyLevels();
				NotifyObservers();

				return true;
			}

			return false;
		}
	 
		public bool MoveDown(IHierarchyLevel level)
		{
			IHierarchyLevel l = (level == null ? null : ((CHierarchyLevel)level).Remote);

			if (Remote.MoveDown(l))
			{
				RefreshHierarchyLevels();
				NotifyObservers();

				return true;
			}

			return false;
		}

		/// <summary>
		/// Base for objects owned by a hierarchy level set. It passes the set's language to the
		/// language-level base and keeps the set for HierarchyLevelSet.
		/// </summary>
		[Serializable]
		public new abstract class Child<T> : CLanguage.Child<T> where T : IBaseTreeObject
		{
			private IHierarchyLevelSet _hierarchy_level_set;
			
			internal Child(ClientUserSession cus, T remote, CHierarchyLevelSet hierarchy_level_set):base(cus, remote, (CLanguage)hierarchy_level_set.Language)
			{
				_hierarchy_level_set = hierarchy_level_set;
			}

			public IHierarchyLevelSet HierarchyLevelSet
			{
				get
				{
					return _hierarchy_level_set;
				}
			}
		}
	}
}
