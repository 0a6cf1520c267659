/*
 * Client-side cache of a remote object definition inside a model. Scalar properties load together
 * through Refresh on first read. Setters write to the server first and then to the cache, and
 * three of the five also notify observers. Data items are kept in a dictionary keyed by ID, built
 * on demand by RefreshDatas, which reuses cached CData wrappers and looks up data types and
 * context rules in the language. Synonym and term are stored as the remote objects return them,
 * fetched lazily.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteClient.CachedObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Model
{
	public sealed class CObjectDefinition : CModel.Child<IObjectDefinition>, IObjectDefinition
	{
		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<int> _working_time = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<int> _information_costs = new SynchronizedCachedValueObject<int>();
		private SynchronizedCachedValueObject<string> _date_of_creation = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<string> _date_of_last_modification = new SynchronizedCachedValueObject<string>();
		private SynchronizedCachedValueObject<int> _version = new SynchronizedCachedValueObject<int>();
		/// <summary>
		/// Keyed by data ID; null until first loaded.
		/// </summary>
		private Dictionary<int, IData> _datas;
		private IObjectTypeDefinition _object_type_definition;
		/// <summary>
		/// Null means not yet fetched, so if the server returns null, Synonym and Term ask the
		/// server again on every read.
		/// </summary>
		private ISynonym _synonym;
		private ITerm _term;
		internal CObjectDefinition(ClientUserSession cus, IObjectDefinition remote, CModel m, CObjectTypeDefinition otd) : base(cus, remote, m)
		{
			_object_type_definition = otd;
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
			set
			{
				Remote.Name = value;
				_name.Value = value;
			}
		}
	
		public int WorkingTime
		{
			get
			{
				if (_working_time.IsLoaded)
					return _working_time.Value;

				Refresh(false);
				return _working_time.Value;
			}
			// Unlike the Name and Version setters, this one notifies observers after updating the
			// cache.
			set
			{
				Remote.WorkingTime = value;
				_working_time.Value = value;

				NotifyObservers();
			}
		}
	
		public int InformationCosts
		{
			get
			{
				if (_information_costs.IsLoaded)
					return _information_costs.Value;

				Refresh(false);
				return _information_costs.Value;
			}
			set
			{
				Remote.InformationCosts = value;
				_information_costs.Value = value;

				NotifyObservers();
			}
		}
	
		public string DateOfCreation
		{
			get
			{
				if (_date_of_creation.IsLoaded)
					return _date_of_creation.Value;

				Refresh(false);
				return _date_of_creation.Value;
			}
			set
			{
				Remote.DateOfCreation = value;
				_date_of_creation.Value = value;

				NotifyObservers();
			}
		}
	
		/// <summary>
		/// Read-only here; its cached value changes only through Refresh.
		/// </summary>
		public string DateOfLastModification
		{
			get
			{
				if (_date_of_last_modification.IsLoaded)
					return _date_of_last_modification.Value;

				Refresh(false);
				return _date_of_last_modification.Value;
			}
		}
	
		public int Version
		{
			get
			{
				if (_version.IsLoaded)
					return _version.Value;

				Refresh(false);
				return _version.Value;
			}
			set
			{
				Remote.Version = value;
				_version.Value = value;
			}
		}
	
		public IObjectTypeDefinition ObjectTypeDefinition
		{
			get
			{
				return _object_type_definition;
			}
		}

		public ITerm Term
		{
			get
			{
				if (_term == null)
					RefreshTerm();

				return _term;
			}
		}
		
		public ISynonym Synonym
		{
			get
			{
				if (_synonym == null)
					RefreshSynonym();

				return _synonym;
			}
		}

		/// <summary>
		/// Returns the live Values view of the current dictionary, so NewData and DeleteData show
		/// through it. RefreshDatas swaps in a new dictionary, and after that a collection returned
		/// earlier no longer follows changes.
		/// </summary>
		public ICollection<IData> Datas
		{
			get
			{
				if (_datas == null)
					RefreshDatas();

				return _datas.Values;
			}
		}
		
		public void LoadAll()
		{
			RefreshDatas();
			RefreshSynonym();
			RefreshTerm();
		}

		/// <summary>
		/// With all set, only children that are already loaded are reloaded.
		/// </summary>
		internal override void Refresh(bool all)
		{
			IDictionary<string, object> refresh_values = Remote.GetAllValueObjects();

			SetToString((string)refresh_values["ToString"]);
			QualifiedName = (string)refresh_values["QualifiedName"];
			Deleted = (bool)refresh_values["Deleted"];
		
			_id.Value = (int)refresh_values["ID"];
			_name.Value = (string)refresh_values["Name"];
			_working_time.Value = (int)refresh_values["WorkingTime"];
			_information_costs.Value = (int)refresh_values["InformationCosts"];
			_date_of_creation.Value = (string)refresh_values["DateOfCreation"];
			_date_of_last_modification.Value = (string)refresh_values["DateOfLastModification"];
			_version.Value = (int)refresh_values["Version"];
		
			if (all)
			{
				if (_datas != null)
					RefreshDatas();

				if (_synonym != null)
					RefreshSynonym();

				if (_term != null)
					RefreshTerm();
			}
		}
		
		/// <summary>
		/// Example: the old cache held IDs 4 and 9 and the server now lists 9 and 12. The wrapper
		/// for 9 is kept, 12 gets a new CData with its data type and context rule looked up in the
		/// language by ID, and 4 is dropped. A duplicate ID from the server makes Add throw.
		/// </summary>
		internal void RefreshDatas()
		{
			int id;
			Dictionary<int, IData> old_datas = _datas;

			_datas = new Dictionary<int, IData>();
			CDataType cdt;
			CContextRule ccr;
			foreach (IData d in Remote.Datas)
			{
				id = d.ID;

				if (old_datas != null && old_datas.ContainsKey(id))
					_datas.Add(id, old_datas[id]);
				else
				{
					cdt = (CDataType)Language.FindDataType(d.DataType.ID);
					// Data without a context rule gets a null rule wrapper.
					ccr = (d.ContextRule == null ? null : (CContextRule)Language.FindContextRule(d.ContextRule.ID));

					_datas.Add(id, new CData(Cus, d, this, cdt, ccr));
				}
			}
		}
		
		internal void RefreshSynonym()
		{
			_synonym = Remote.Synonym;
		}

		internal void RefreshTerm()
		{
			_term = Remote.Term;
		}

		/// <summary>
		/// The client wrappers are unwrapped to their remote objects before the server is asked.
		/// Arguments must be a CDataType and a CContextRule, or null.
		/// </summary>
		public bool NewDataPossible(IDataType dt, IContextRule ctr)
		{
			IDataType idt = (dt == null ? null : ((CDataType)dt).Remote);
			IContextRule ictr = (ctr == null ? null : ((CContextRule)ctr).Remote);

			return Remote.NewDataPossible(idt, ictr);
		}

		/// <summary>
		/// The cache is loaded first because the new wrapper is added to it directly. Add throws if
		/// that ID is already cached.
		/// </summary>
		public IData NewData(IDataType dt, IContextRule ctr)
		{
			if (_datas == null)
				RefreshDatas();

			CDataType cdt = (dt == null ? null : (CDataType)dt);
			IDataType idt = (cdt == null ? null : cdt.Remote);
			CContextRule ccr = (ctr == null ? null : (CContextRule)ctr);
			IContextRule ictr = (ccr == null ? null : ccr.Remote);


			IData d = Remote.NewData(idt, ictr);

			if (d != null)
			{
				CData cd = new CData(Cus, d, this, cdt, ccr);	
				_datas.Add(cd.ID, cd);
				
				NotifyObservers();

				return cd;
			}

			return null;
		}

		/// <summary>
		/// The entry is removed by the wrapper's ID only after the server confirms the delete.
		/// </summary>
		public bool DeleteData(IData data)
		{
			CData cd = (CData)data;

			if (_datas == null)
				RefreshDatas();

			if (Remote.DeleteData(cd.Remote))
			{
				_datas.Remove(cd.ID);

				NotifyObservers();

				return true;
			}

			return false;
		}

		public bool DataTypeAssigned(IDataType dt)
		{
			IDataType d = (dt == null ? null : ((CDataType)dt).Remote);

			return Remote.DataTypeAssigned(d);
		}

		/// <summary>
		/// Data types are compared by ID, not by reference. A null dt throws as soon as any data
		/// item is cached.
		/// </summary>
		public IList<IData> FindData(IDataType dt)
		{
			List<IData> l = new List<IData>();

			if (_datas == null)
				RefreshDatas();

			foreach (IData d in _datas.Values)
				if (d.DataType.ID == dt.ID)
					l.Add(d);
			
			return l;
		}

		/// <summary>
		/// Each remote occurrence is mapped through the model's LoadObjectOccurrence, so the caller
		/// gets client wrappers; nothing is cached here.
		/// </summary>
		public IList<IObjectOccurrence> FindObjectOccurrences()
		{
			IList<IObjectOccurrence> l = new List<IObjectOccurrence>();
			
			foreach (IObjectOccurrence oo in Remote.FindObjectOccurrences())
				l.Add(((CModel)Model).LoadObjectOccurrence(oo));

			return l;
		}
		/// <summary>
		/// Base for objects owned by an object definition. It passes the definition's model to the
		/// model-level base and keeps the definition for ObjectDefinition.
		/// </summary>
		[Serializable]
		public new abstract class Child<T> : CModel.Child<T> where T : IBaseTreeObject
		{
			private IObjectDefinition _object_definition;
			
			internal Child(ClientUserSession cus, T remote, CObjectDefinition od):base(cus, remote, (CModel)od.Model)
			{
				_object_definition = od;
			}

			public IObjectDefinition ObjectDefinition
			{
				get
				{
					return _object_definition;
				}
			}
		}
	}
}
