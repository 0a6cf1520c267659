/*
 * Caches a server-side hierarchy level on the client and exposes its position within the owning
 * level set. ID, Name, Description and the image bytes are loaded together by Refresh the first
 * time a getter finds its value not loaded, and setters write to the server before updating the
 * cache. Position-based members ask the set for this level's index on every call, so they reflect
 * any reordering the set performs through MoveUp and MoveDown.
 */
using System;
using System.Collections.Generic;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;


namespace RemoteClient.CachedObjectTree.Language
{
	/// <summary>
	/// Client-side representation of server-side HierarchyLevel
	/// </summary>
   public sealed class CHierarchyLevel : CHierarchyLevelSet.Child<IHierarchyLevel>, IHierarchyLevel
	{
		#region Private fields
      private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
      private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
      private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
      /// <summary>
      /// The image is held as raw bytes, not as a decoded image.
      /// </summary>
      private SynchronizedCachedValueObject<byte[]> _image = new SynchronizedCachedValueObject<byte[]>();
      #endregion
		#region Public properties
		#region IHierarchyLevel members
      public new int ID
      {
         get
         {
            if (_id.IsLoaded) 
               return _id.Value;
            Refresh(false);
            return _id.Value;
         }
      }
      public new string Name
      {
         get
         {
            if (_name.IsLoaded)
               return _name.Value;
            Refresh(false);
            return _name.Value;
         }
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
            // The server is written first, so a failing call leaves the cached bytes as they were.
            Remote.Image = value;
            _image.Value = value;
         }
      }
		#endregion
		#region Additional members
		#region Auxiliary objects
		public IHierarchyLevel ChildHierarchyLevel
		{
			get
			{
				// The last level has no child: with three levels, the level at index 2 returns
				// null and the one at index 0 returns the level at index 1.
				int index = HierarchyLevelSet.IndexOf(this);
				if (index == HierarchyLevelSet.HierarchyLevelCount-1)
					return null;
				return HierarchyLevelSet[index+1];
			}
		}
		public IHierarchyLevel ParentHierarchyLevel
		{
			get
			{
				int index = HierarchyLevelSet.IndexOf(this);
				// Index 0 is the top level and has no parent; the check also returns null for any
				// index below zero.
				if (index <= 0)
					return null;
				return HierarchyLevelSet[index-1];
			}
		}
		public int Index
		{
			get
			{
				// Not cached, since the position changes when levels are moved.
				return HierarchyLevelSet.IndexOf(this);
			}
		}
		#endregion
		#endregion
		#endregion
		#region Construction
		internal CHierarchyLevel(ClientUserSession cus, IHierarchyLevel remote, CHierarchyLevelSet hls)
			: base(cus, remote, hls)
		{
		}
		#endregion
		#region Refresh functions
		internal override void Refresh(bool all)
		{
         IDictionary<string, object> values = Remote.GetAllValueObjects();
         SetToString((string)values["ToString"]);
         QualifiedName = (string)values["QualifiedName"];
         Deleted = (bool)values["Deleted"];
         _id.Value = (int)values["ID"];
         _name.Value = (string)values["Name"];
         _description.Value = (string)values["Description"];
         _image.Value = (byte[])values["Image"];
		}
		#endregion
		#region Language interface members
		public bool MoveUp()
		{
			// The set performs the move, and its result is returned unchanged.
			return HierarchyLevelSet.MoveUp(this);
		}
		public bool MoveDown()
		{
			return HierarchyLevelSet.MoveDown(this);
		}
		#endregion
	}
}
