// Stand-in for the remote server that is not in this repository: a language of a reference model (data, editor lock, image sets).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteServer.Configuration;

namespace RemoteServer.Language
{
	/// <summary>
	/// Changes to the language and everything in it need the rights held on the language and are
	/// refused while another session holds its editor lock. Its contents are in Language.Contents.cs.
	/// </summary>
	public sealed partial class Language : TreeObject, ILanguage
	{
		private readonly EditorLock _lock;
		private bool _protected;
		private bool _configuration_parameter;
		private ITerm _term;
		private Image _edge_type_group_symbol;
		private readonly List<ImageSet> _image_sets = new List<ImageSet>();

		internal Language(RefModel ref_model, string name)
			: base(ref_model.Root, ref_model, name)
		{
			_lock = new EditorLock(this);
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && (RefModel.FindLanguage(name) ?? this) == this;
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
			foreach (ImageSet s in _image_sets)
				s.Delete();
			DeleteContents();
			base.Delete();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Protected"] = _protected;
			values["ConfigurationParameter"] = _configuration_parameter;
			values["EdgeTypeGroupSymbol"] = _edge_type_group_symbol;
			return values;
		}

		#region data

		public IRefModel RefModel
		{
			get { return (RefModel)Parent; }
		}

		public bool Protected
		{
			get { return _protected; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_protected = value;
					NotifyObservers();
				}
			}
		}

		public bool ConfigurationParameter
		{
			get { return _configuration_parameter; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_configuration_parameter = value;
					NotifyObservers();
				}
			}
		}

		/// <summary>
		/// A term of the language's reference model.
		/// </summary>
		public ITerm Term
		{
			get { return _term; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					Term t = value as Term;
					if (value != null && (t == null || t.Parent != Parent))
						return;
					_term = t;
					NotifyObservers();
				}
			}
		}

		public Image EdgeTypeGroupSymbol
		{
			get { return _edge_type_group_symbol; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_edge_type_group_symbol = value;
					NotifyObservers();
				}
			}
		}

		public ICollection<IImageSet> ImageSets
		{
			get { lock (Server.Sync) return _image_sets.Cast<IImageSet>().ToList(); }
		}

		#endregion

		#region editor lock

		public string EditorLockOwner
		{
			get { return _lock.Owner; }
		}

		/// <summary>
		/// True while any session holds the lock.
		/// </summary>
		public bool HasEditorLock
		{
			get { return _lock.IsSet; }
		}

		/// <summary>
		/// True while the calling session holds the lock.
		/// </summary>
		public bool IsEditorLockHeld
		{
			get { return _lock.HeldByCaller; }
		}

		public bool EditorLockPossible
		{
			get { return !_lock.HeldByOther && Server.HasRight(this, RelationRoleType.Change); }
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

		#region image sets

		public IImageSet NewImageSet(string name)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.CreateSublevel);
				if (name == null || name.Trim().Length == 0 || _image_sets.Any(s => s.Name == name))
					return null;
				ImageSet set = new ImageSet(this, name);
				_image_sets.Add(set);
				NotifyObservers();
				return set;
			}
		}

		public bool DeleteImageSet(IImageSet image_set)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.Delete);
				ImageSet s = image_set as ImageSet;
				if (s == null || !_image_sets.Remove(s))
					return false;
				s.Delete();
				NotifyObservers();
				return true;
			}
		}

		#endregion
	}
}
