// Stand-in for the remote server that is not in this repository: configuration parameters, their values and the relations between values.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.UserManagement;

namespace RemoteServer.Configuration
{
	/// <summary>
	/// A parameter of a reference model's configuration, with its values.
	/// </summary>
	public sealed class ConfigParam : TreeObject, IConfigParam
	{
		private string _mnemonic;
		private string _description = "";
		private Image _image;
		private ConfigParamType _type;
		internal readonly List<ConfigParamValue> ValueList = new List<ConfigParamValue>();

		internal ConfigParam(RefModel ref_model, string name, string mnemonic, ConfigParamType type)
			: base(ref_model.Root, ref_model, name)
		{
			_mnemonic = mnemonic ?? "";
			_type = type;
		}

		internal override bool NameFree(string name)
		{
			return ((RefModel)Parent).ConfigParamNameFree(this, name, _mnemonic);
		}

		internal override void Delete()
		{
			foreach (ConfigParamValue v in ValueList)
				v.Delete();
			base.Delete();
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Mnemonic"] = _mnemonic;
			values["Image"] = _image;
			values["Type"] = _type;
			return values;
		}

		#region data

		public IRefModel RefModel
		{
			get { return (RefModel)Parent; }
		}

		internal void SetMnemonic(string mnemonic)
		{
			_mnemonic = mnemonic ?? "";
		}

		public string Mnemonic
		{
			get { return _mnemonic; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					if (((RefModel)Parent).ConfigParams.Any(cp => cp != this && NameOrMnemonicMatches(cp, value)))
						return;
					_mnemonic = value ?? "";
					NotifyObservers();
				}
			}
		}

		private static bool NameOrMnemonicMatches(IConfigParam cp, string mnemonic)
		{
			return Configuration.RefModel.Same(cp.Mnemonic, mnemonic) || Configuration.RefModel.Same(cp.Name, mnemonic);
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

		public ICollection<IConfigParamValue> Values
		{
			get { lock (Server.Sync) return ValueList.Cast<IConfigParamValue>().ToList(); }
		}

		public Image Image
		{
			get { return _image; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_image = value;
					NotifyObservers();
				}
			}
		}

		public ConfigParamType Type
		{
			get { return _type; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_type = value;
					NotifyObservers();
				}
			}
		}

		#endregion

		#region values

		internal bool ValueNameFree(ConfigParamValue self, string name, string mnemonic)
		{
			return name != null && name.Trim().Length > 0 && !ValueList.Any(v => v != self
				&& (Configuration.RefModel.Same(v.Name, name) || Configuration.RefModel.Same(v.Mnemonic, mnemonic)
				|| Configuration.RefModel.Same(v.Name, mnemonic) || Configuration.RefModel.Same(v.Mnemonic, name)));
		}

		/// <summary>
		/// The reference model lists all values as well: it is told of each change of the list.
		/// </summary>
		private void ValuesChanged()
		{
			NotifyObservers();
			Parent.NotifyObservers();
		}

		public bool NewConfigParamValuePossible(string name, string mnemonic)
		{
			lock (Server.Sync)
				return !Deleted && Server.HasRight(Parent, RelationRoleType.Change) && ValueNameFree(null, name, mnemonic);
		}

		public IConfigParamValue NewConfigParamValue(string name, string mnemonic)
		{
			lock (Server.Sync)
			{
				DemandChange();
				if (Deleted || !ValueNameFree(null, name, mnemonic))
					return null;
				ConfigParamValue v = new ConfigParamValue(this, name, mnemonic);
				ValueList.Add(v);
				ValuesChanged();
				return v;
			}
		}

		public bool DeleteConfigParamValue(IConfigParamValue cpv)
		{
			lock (Server.Sync)
			{
				DemandChange(RelationRoleType.Delete);
				ConfigParamValue v = cpv as ConfigParamValue;
				if (v == null || !ValueList.Remove(v))
					return false;
				((RefModel)Parent).RemoveOntologiesOf(v);
				v.Delete();
				ValuesChanged();
				return true;
			}
		}

		public bool RenameConfigParamValue(IConfigParamValue cpv, string name, string mnemonic)
		{
			lock (Server.Sync)
			{
				DemandChange();
				ConfigParamValue v = cpv as ConfigParamValue;
				if (v == null || !ValueList.Contains(v) || !ValueNameFree(v, name, mnemonic))
					return false;
				v.SetMnemonic(mnemonic);
				v.SetName(name);
				ValuesChanged();
				return true;
			}
		}

		public IConfigParamValue FindConfigParamValue(int id)
		{
			lock (Server.Sync)
				return ValueList.FirstOrDefault(v => v.ID == id);
		}

		public IConfigParamValue FindConfigParamValue(string mnemonic_or_name)
		{
			lock (Server.Sync)
				return ValueList.FirstOrDefault(v => v.Mnemonic == mnemonic_or_name)
					?? ValueList.FirstOrDefault(v => v.Name == mnemonic_or_name);
		}

		#endregion
	}

	/// <summary>
	/// One value of a configuration parameter.
	/// </summary>
	public sealed class ConfigParamValue : TreeObject, IConfigParamValue
	{
		private string _mnemonic;
		private string _description = "";
		private Image _image;

		internal ConfigParamValue(ConfigParam config_param, string name, string mnemonic)
			: base(config_param.Root, config_param, name)
		{
			_mnemonic = mnemonic ?? "";
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Mnemonic"] = _mnemonic;
			values["Image"] = _image;
			return values;
		}

		internal override bool NameFree(string name)
		{
			return ((ConfigParam)Parent).ValueNameFree(this, name, _mnemonic);
		}

		public IRefModel RefModel
		{
			get { return (RefModel)Parent.Parent; }
		}

		public IConfigParam ConfigParam
		{
			get { return (ConfigParam)Parent; }
		}

		internal void SetMnemonic(string mnemonic)
		{
			_mnemonic = mnemonic ?? "";
		}

		public string Mnemonic
		{
			get { return _mnemonic; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					if (ConfigParam.Values.Any(v => v != this && (Configuration.RefModel.Same(v.Mnemonic, value) || Configuration.RefModel.Same(v.Name, value))))
						return;
					_mnemonic = value ?? "";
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

		public Image Image
		{
			get { return _image; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_image = value;
					NotifyObservers();
				}
			}
		}
	}

	/// <summary>
	/// A relation between two values: an exclusion, or an implication of the second by the first.
	/// </summary>
	public sealed class ConfigParamValueOntology : TreeObject, IConfigParamValueOntology
	{
		internal readonly ConfigParamValue Value1;
		internal readonly ConfigParamValue Value2;
		private ConfigParamValueOntologyType _type;
		private string _description = "";

		internal ConfigParamValueOntology(RefModel ref_model, ConfigParamValue v1, ConfigParamValue v2, ConfigParamValueOntologyType type)
			: base(ref_model.Root, ref_model, v1.Name + " - " + v2.Name)
		{
			Value1 = v1;
			Value2 = v2;
			_type = type;
		}

		public override IDictionary<string, object> GetAllValueObjects()
		{
			IDictionary<string, object> values = base.GetAllValueObjects();
			values["Description"] = _description;
			values["Type"] = _type;
			return values;
		}

		public IRefModel RefModel
		{
			get { return (RefModel)Parent; }
		}

		public IConfigParamValue ConfigParamValue1
		{
			get { return Value1; }
		}

		public IConfigParamValue ConfigParamValue2
		{
			get { return Value2; }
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

		public ConfigParamValueOntologyType Type
		{
			get { return _type; }
			set
			{
				lock (Server.Sync)
				{
					DemandChange();
					_type = value;
					NotifyObservers();
				}
			}
		}
	}
}
