// Stand-in for the remote server that is not in this repository: terms of a reference model and image sets of a language.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;

namespace RemoteServer.Configuration
{
	/// <summary>
	/// A named term with its text, an expression over configuration values that the client parses.
	/// </summary>
	public sealed class Term : TreeObject, ITerm
	{
		private string _term_text = "";
		private string _description = "";

		internal Term(RefModel ref_model, string name)
			: base(ref_model.Root, ref_model, name)
		{ }

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Image"] = Image;
			values["TermText"] = _term_text;
			return values;
		}

		internal override bool NameFree(string name)
		{
			return ((RefModel)Parent).TermNameFree(this, name);
		}

		public IRefModel RefModel
		{
			get { return (RefModel)Parent; }
		}

		public string TermText
		{
			get { return _term_text; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_term_text = value ?? "";
					NotifyObservers();
				}
			}
		}

		public string Description
		{
			get { return _description; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_description = value ?? "";
					NotifyObservers();
				}
			}
		}

		/// <summary>
		/// No call sets a term's image.
		/// </summary>
		public Image Image
		{
			get { return null; }
		}

		public RemoteObjects.ObjectTree.Configuration.TermTree.RootNode TermTree
		{
			get { return new RemoteObjects.ObjectTree.Configuration.TermTree.TermUtil(this).BuildTermTree(); }
		}
	}

	/// <summary>
	/// An image set of a language. The contracts offer no call that adds images or sets its term,
	/// so it stays empty.
	/// </summary>
	public sealed class ImageSet : TreeObject, IImageSet
	{
		internal ImageSet(TreeObject language, string name)
			: base(language.Root, language, name)
		{ }

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && !((ILanguage)Parent).ImageSets.Any(s => s != this && s.Name == name);
		}

		public ILanguage Language
		{
			get { return (ILanguage)Parent; }
		}

		public ITerm Term
		{
			get { return null; }
		}

		public ICollection<IImage> Images
		{
			get { return new List<IImage>(); }
		}
	}
}
