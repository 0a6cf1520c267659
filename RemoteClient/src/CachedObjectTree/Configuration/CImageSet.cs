/*
 * Client-side cache of a remote image set that lazily loads its scalar fields, its term and a
 * dictionary of CImage wrappers keyed by image ID. Scalar reads fall back to Refresh, which
 * fetches all values in one call. Refresh(true) also reloads the images and the term, but only
 * those already loaded once. RefreshImages rebuilds the dictionary and keeps the existing wrapper
 * for every ID still present, so references callers already hold stay in the cache.
 */
using System.Collections.Generic;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteClient.CachedObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Configuration
{
	public class CImageSet : CBaseTreeObject<IImageSet>, IImageSet
	{
		private ILanguage _language;
		private Dictionary<int,IImage> _images;
		private ITerm _term = null;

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

		public ILanguage Language
		{
			get { return _language; }
		}

		public ITerm Term
		{
			get
			{
				// A null term counts as not loaded, so if the remote Term returns null, every read
				// asks the server again.
				if (_term == null)
					RefreshTerm();
				
				return _term;
			}
		}

		public ICollection<IImage> Images
		{
			get
			{
				if (_images == null)
					RefreshImages();
				
				return _images.Values;
			}
		}

		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
	
		internal CImageSet(ClientUserSession cus, IImageSet remote, CLanguage language)
			: base(cus, remote, (CObjectTreeRoot)language.IObjectTreeRoot)
		{
			_language = language;
		}

		public void LoadAll()
		{
			RefreshImages();
			RefreshTerm();
		}

		internal override void Refresh(bool all)
		{
			IDictionary<string, object> values = ((ICacheable)Remote).GetAllValueObjects();

			SetToString((string)values["ToString"]);
			QualifiedName = (string)values["QualifiedName"];
			Deleted = (bool)values["Deleted"];

			_id.Value = (int)values["ID"];
			_name.Value = (string)values["Name"];

			// Collections that were never read stay unloaded, so a full refresh does not force
			// them.
			if (all)
			{
				if (_images != null)
					RefreshImages();

				if (_term != null)
					RefreshTerm();
			}
		}

		internal void RefreshImages()
		{
			// Example: old IDs {1,2} and remote IDs now {2,3}; the wrapper for 2 is reused, 3 gets
			// a new CImage and 1 is dropped.
			Dictionary<int, IImage> old_images = _images;
			_images = new Dictionary<int,IImage>();
			int id_obj;

			foreach (IImage i in Remote.Images)
			{
				id_obj = i.ID;

				// An ID listed twice by the remote side makes Dictionary.Add throw.
				if (old_images != null && old_images.ContainsKey(id_obj))
					this._images.Add(id_obj, old_images[id_obj]);
				else
					this._images.Add(id_obj, new CImage(Cus,i,this));
			}
		}
		internal void RefreshTerm()
		{
			_term = Remote.Term;
		}
	}
}
