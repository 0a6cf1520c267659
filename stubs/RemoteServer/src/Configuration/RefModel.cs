// Stand-in for the remote server that is not in this repository: a reference model and its configuration.
using System.Collections.Generic;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer.Configuration
{
	/// <summary>
	/// Holds languages, configuration parameters with their values, the relations between values
	/// (value ontologies) and terms. Changes need the Edit right on the reference model; new
	/// languages need CreateSubLevel.
	/// </summary>
	public sealed class RefModel : TreeObject, IRefModel
	{
		private bool _coining;
		private readonly List<Language.Language> _languages = new List<Language.Language>();
		private readonly List<ConfigParam> _config_params = new List<ConfigParam>();
		private readonly List<ConfigParamValueOntology> _ontologies = new List<ConfigParamValueOntology>();
		private readonly List<Term> _terms = new List<Term>();

		internal RefModel(ObjectTreeRoot root, string name)
			: base(root, null, name)
		{ }

		internal override TreeObject RightsHolder
		{
			get { return this; }
		}

		internal override bool NameFree(string name)
		{
			return base.NameFree(name) && (Root.FindRefModel(name) ?? this) == this;
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Coining"] = _coining;
			return values;
		}

		private static bool ValidName(string name)
		{
			return name != null && name.Trim().Length > 0;
		}

		internal override void Delete()
		{
			foreach (Language.Language l in _languages)
				l.Delete();
			foreach (ConfigParam cp in _config_params)
				cp.Delete();
			foreach (ConfigParamValueOntology o in _ontologies)
				o.Delete();
			foreach (Term t in _terms)
				t.Delete();
			base.Delete();
		}

		#region data

		public bool Coining
		{
			get { return _coining; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_coining = value;
					NotifyObservers();
				}
			}
		}

		public ICollection<ILanguage> Languages
		{
			get { lock (Server.Sync) return _languages.Cast<ILanguage>().ToList(); }
		}

		public ICollection<IConfigParam> ConfigParams
		{
			get { lock (Server.Sync) return _config_params.Cast<IConfigParam>().ToList(); }
		}

		internal IEnumerable<ConfigParamValue> Values
		{
			get { return _config_params.SelectMany(cp => cp.ValueList); }
		}

		public ICollection<IConfigParamValue> AllConfigParamValues
		{
			get { lock (Server.Sync) return Values.Cast<IConfigParamValue>().ToList(); }
		}

		public ICollection<IConfigParamValueOntology> ConfigParamValueOntologies
		{
			get { lock (Server.Sync) return _ontologies.Cast<IConfigParamValueOntology>().ToList(); }
		}

		public ICollection<ITerm> Terms
		{
			get { lock (Server.Sync) return _terms.Cast<ITerm>().ToList(); }
		}

		/// <summary>
		/// Nothing in the contracts creates a synonym: the list stays empty.
		/// </summary>
		public ICollection<ISynonym> Synonyms
		{
			get { return new List<ISynonym>(); }
		}

		#endregion

		#region languages

		public ILanguage NewLanguage(string name)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.CreateSublevel);
				if (!ValidName(name) || _languages.Any(l => l.Name == name))
					return null;
				Language.Language language = new Language.Language(this, name);
				_languages.Add(language);
				NotifyObservers();
				return language;
			}
		}

		public bool DeleteLanguage(ILanguage language)
		{
			lock (Server.Sync)
			{
				Language.Language l = language as Language.Language;
				if (l == null || !_languages.Contains(l))
					return false;
				l.DemandChange(RelationRoleType.Delete);
				_languages.Remove(l);
				l.Delete();
				NotifyObservers();
				return true;
			}
		}

		public ILanguage FindLanguage(int id)
		{
			lock (Server.Sync)
				return _languages.FirstOrDefault(l => l.ID == id);
		}

		public ILanguage FindLanguage(string name)
		{
			lock (Server.Sync)
				return _languages.FirstOrDefault(l => l.Name == name);
		}

		#endregion

		#region configuration parameters

		/// <summary>
		/// Name and mnemonic each identify one parameter of the reference model.
		/// </summary>
		internal bool ConfigParamNameFree(ConfigParam self, string name, string mnemonic)
		{
			return ValidName(name) && !_config_params.Any(cp => cp != self
				&& (Same(cp.Name, name) || Same(cp.Name, mnemonic) || Same(cp.Mnemonic, name) || Same(cp.Mnemonic, mnemonic)));
		}

		internal static bool Same(string a, string b)
		{
			return !string.IsNullOrEmpty(a) && a == b;
		}

		public bool NewConfigParamPossible(string name, string mnemonic)
		{
			lock (Server.Sync)
				return Server.HasRight(this, RelationRoleType.Change) && ConfigParamNameFree(null, name, mnemonic);
		}

		public IConfigParam NewConfigParam(string name, string mnemonic, ConfigParamType type)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!ConfigParamNameFree(null, name, mnemonic))
					return null;
				ConfigParam cp = new ConfigParam(this, name, mnemonic, type);
				_config_params.Add(cp);
				NotifyObservers();
				return cp;
			}
		}

		/// <summary>
		/// Its values go with it, and so do the relations of those values.
		/// </summary>
		public bool DeleteConfigParam(IConfigParam cp)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.Delete);
				ConfigParam c = cp as ConfigParam;
				if (c == null || !_config_params.Remove(c))
					return false;
				foreach (ConfigParamValue v in c.ValueList)
					RemoveOntologiesOf(v);
				c.Delete();
				NotifyObservers();
				return true;
			}
		}

		public bool RenameConfigParam(IConfigParam cp, string name, string mnemonic)
		{
			lock (Server.Sync)
			{
				DemandChange();
				ConfigParam c = cp as ConfigParam;
				if (c == null || !_config_params.Contains(c) || !ConfigParamNameFree(c, name, mnemonic))
					return false;
				c.SetMnemonic(mnemonic);
				c.SetName(name);
				NotifyObservers();
				return true;
			}
		}

		public IConfigParam FindConfigParam(int id)
		{
			lock (Server.Sync)
				return _config_params.FirstOrDefault(cp => cp.ID == id);
		}

		public IConfigParam FindConfigParam(string mnemonic_or_name)
		{
			lock (Server.Sync)
				return _config_params.FirstOrDefault(cp => cp.Mnemonic == mnemonic_or_name)
					?? _config_params.FirstOrDefault(cp => cp.Name == mnemonic_or_name);
		}

		#endregion

		#region values

		public bool NewConfigParamValuePossible(IConfigParam cp, string name, string mnemonic)
		{
			return cp != null && cp.NewConfigParamValuePossible(name, mnemonic);
		}

		public IConfigParamValue NewConfigParamValue(IConfigParam cp, string name, string mnemonic)
		{
			return cp == null ? null : cp.NewConfigParamValue(name, mnemonic);
		}

		public bool DeleteConfigParamValue(IConfigParamValue cpv)
		{
			ConfigParamValue v = cpv as ConfigParamValue;
			return v != null && v.ConfigParam.DeleteConfigParamValue(v);
		}

		public bool RenameConfigParamValue(IConfigParamValue cpv, string name, string mnemonic)
		{
			ConfigParamValue v = cpv as ConfigParamValue;
			return v != null && v.ConfigParam.RenameConfigParamValue(v, name, mnemonic);
		}

		public IConfigParamValue FindConfigParamValue(int id)
		{
			lock (Server.Sync)
				return Values.FirstOrDefault(v => v.ID == id);
		}

		public IConfigParamValue FindConfigParamValue(IConfigParam cp, int id)
		{
			return cp == null ? null : cp.FindConfigParamValue(id);
		}

		public IConfigParamValue FindConfigParamValue(IConfigParam cp, string mnemonic_or_name)
		{
			return cp == null ? null : cp.FindConfigParamValue(mnemonic_or_name);
		}

		#endregion

		#region value ontologies

		internal void RemoveOntologiesOf(ConfigParamValue v)
		{
			foreach (ConfigParamValueOntology o in _ontologies.Where(o => o.Value1 == v || o.Value2 == v).ToList())
			{
				_ontologies.Remove(o);
				o.Delete();
			}
		}

		/// <summary>
		/// Two different values of this reference model, not yet related by that type (an
		/// exclusion holds both ways).
		/// </summary>
		private bool OntologyPossible(ConfigParamValue v1, ConfigParamValue v2, ConfigParamValueOntologyType type)
		{
			if (v1 == null || v2 == null || v1 == v2 || v1.Deleted || v2.Deleted || v1.RefModel != this || v2.RefModel != this)
				return false;
			return FindOntology(v1, v2, type) == null
				&& (type != ConfigParamValueOntologyType.Exclusion || FindOntology(v2, v1, type) == null);
		}

		private ConfigParamValueOntology FindOntology(object v1, object v2, ConfigParamValueOntologyType type)
		{
			return _ontologies.FirstOrDefault(o => o.Value1 == v1 && o.Value2 == v2 && o.Type == type);
		}

		public bool NewConfigParamValueOntologyPossible(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type)
		{
			lock (Server.Sync)
				return Server.HasRight(this, RelationRoleType.Change) && OntologyPossible(cpv1 as ConfigParamValue, cpv2 as ConfigParamValue, type);
		}

		public IConfigParamValueOntology NewConfigParamValueOntology(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type)
		{
			lock (Server.Sync)
			{
				DemandChange();
				ConfigParamValue v1 = cpv1 as ConfigParamValue;
				ConfigParamValue v2 = cpv2 as ConfigParamValue;
				if (!OntologyPossible(v1, v2, type))
					return null;
				ConfigParamValueOntology o = new ConfigParamValueOntology(this, v1, v2, type);
				_ontologies.Add(o);
				NotifyObservers();
				return o;
			}
		}

		public bool DeleteConfigParamValueOntology(IConfigParamValueOntology cpvo)
		{
			lock (Server.Sync)
			{
				DemandChange();
				ConfigParamValueOntology o = cpvo as ConfigParamValueOntology;
				if (o == null || !_ontologies.Remove(o))
					return false;
				o.Delete();
				NotifyObservers();
				return true;
			}
		}

		public IConfigParamValueOntology FindConfigParamValueOntology(IConfigParamValue cpv1, IConfigParamValue cpv2, ConfigParamValueOntologyType type)
		{
			lock (Server.Sync)
				return FindOntology(cpv1, cpv2, type);
		}

		public IList<IConfigParamValueOntology> FindConfigParamValueOntologies(IConfigParamValue cpv1, IConfigParamValue cpv2)
		{
			lock (Server.Sync)
				return _ontologies.Where(o => o.Value1 == cpv1 && o.Value2 == cpv2).Cast<IConfigParamValueOntology>().ToList();
		}

		#endregion

		#region terms

		internal bool TermNameFree(Term self, string name)
		{
			return ValidName(name) && !_terms.Any(t => t != self && t.Name == name);
		}

		public bool NewTermPossible(string name)
		{
			lock (Server.Sync)
				return Server.HasRight(this, RelationRoleType.Change) && TermNameFree(null, name);
		}

		public ITerm NewTerm(string name)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (!TermNameFree(null, name))
					return null;
				Term term = new Term(this, name);
				_terms.Add(term);
				NotifyObservers();
				return term;
			}
		}

		public bool DeleteTerm(ITerm term)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.Delete);
				Term t = term as Term;
				if (t == null || !_terms.Remove(t))
					return false;
				t.Delete();
				NotifyObservers();
				return true;
			}
		}

		public bool RenameTerm(ITerm term, string name)
		{
			lock (Server.Sync)
			{
				DemandChange();
				Term t = term as Term;
				if (t == null || !_terms.Contains(t) || !TermNameFree(t, name))
					return false;
				t.SetName(name);
				NotifyObservers();
				return true;
			}
		}

		public ITerm FindTerm(int id)
		{
			lock (Server.Sync)
				return _terms.FirstOrDefault(t => t.ID == id);
		}

		public ITerm FindTerm(string name)
		{
			lock (Server.Sync)
				return _terms.FirstOrDefault(t => t.Name == name);
		}

		#endregion
	}
}
