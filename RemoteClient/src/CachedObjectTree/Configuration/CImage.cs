/*
 * Client-side cache of one remote image. ID and Data are served from local cached values, and the
 * first read of either that finds its value not loaded pulls every field in one GetAllValueObjects
 * call through Refresh. Writing Data goes to the remote object first and then to the cache, and
 * each image keeps the image set that created it.
 */
using System.Collections.Generic;
using System.Drawing;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Configuration
{
	public class CImage : CBaseTreeObject<IImage>, IImage
	{
		private IImageSet _image_set;

		public int ID
		{
			get
			{
				if (_id.IsLoaded)
					return _id.Value;

				// One remote round trip loads all fields, so reading Data after ID needs no
				// further call.
				Refresh(false);
				return _id.Value;
			}
		}

		public Image Data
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
				// The remote object is written before the cache, so if the remote set throws, the
				// cached value stays as it was.
				Remote.Data = value;
				_image.Value = value;
			}
		}

		public IImageSet ImageSet
		{
			get { return _image_set; }
		}

		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<Image> _image = new SynchronizedCachedValueObject<Image>();
	
		internal CImage(ClientUserSession cus, IImage remote, CImageSet imageset)
			: base(cus, remote, (CObjectTreeRoot)imageset.IObjectTreeRoot)
		{
			_image_set = imageset;
		}

		/// <summary>
		/// Copies the remote value snapshot into the base fields and both caches; the all flag is
		/// not used here.
		/// </summary>
		internal override void Refresh(bool all)
		{
			IDictionary<string, object> values = ((ICacheable)Remote).GetAllValueObjects();

			SetToString((string)values["ToString"]);
			QualifiedName = (string)values["QualifiedName"];
			Deleted = (bool)values["Deleted"];

			_id.Value = (int)values["ID"];
			_image.Value = (Image)values["Data"];
		}
	}
}
