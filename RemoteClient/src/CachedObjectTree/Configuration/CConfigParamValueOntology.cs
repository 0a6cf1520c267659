/*
 * Caches a server-side config parameter value ontology on the client. ID, Description and Type are
 * filled lazily: the first getter that finds its field not loaded calls Refresh, which pulls every
 * value from the server in one GetAllValueObjects call and so fills the other fields too. Setters
 * write to the server first and then update the local cache. The two related config parameter
 * values are fixed at construction and are not reloaded by Refresh.
 */
using System;
using System.Collections.Generic;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;


namespace RemoteClient.CachedObjectTree.Configuration
{
	/// <summary>
	/// Client-side representation of server-side ConfigParamValueOntology
	/// </summary>
   public sealed class CConfigParamValueOntology : CRefModel.Child<IConfigParamValueOntology>, IConfigParamValueOntology
	{
		#region Private fields
      /// <summary>
      /// Cached copies of server values, filled by Refresh or by the setters below.
      /// </summary>
      private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
      private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
      private SynchronizedCachedValueObject<ConfigParamValueOntologyType> _type =
         new SynchronizedCachedValueObject<ConfigParamValueOntologyType>();
      private IConfigParamValue _config_param_value_1;
      private IConfigParamValue _config_param_value_2;
      #endregion
		#region Public properties
		#region IConfigParamValueOntology members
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
      public string Description
      {
         get
         {
            if (_description.IsLoaded)
               return _description.Value;
            Refresh(false);
            return _description.Value;
         }
         // The server is updated before the cache, so if the remote call throws, the cached value
         // is left as it was.
         set
         {
            Remote.Description = value;
            _description.Value = value;
         }
      }
      public IConfigParamValue ConfigParamValue1
      {
         get
         {
            return _config_param_value_1;
         }
      }
      public IConfigParamValue ConfigParamValue2
      {
         get
         {
            return _config_param_value_2;
         }
      }
      public ConfigParamValueOntologyType Type
      {
         get
         {
            if (_type.IsLoaded)
               return _type.Value;
            Refresh(false);
            return _type.Value;
         }
         set
         {
            Remote.Type = value;
            _type.Value = value;
         }
      }
		#endregion
		#region Additional members
		#region Auxiliary objects
		#endregion
		#endregion
		#endregion
		#region Construction
      /// <summary>
      /// Stores the two related values given by the caller; nothing in this class reassigns them,
      /// so ConfigParamValue1 and ConfigParamValue2 always return these.
      /// </summary>
      internal CConfigParamValueOntology(ClientUserSession cus, IConfigParamValueOntology remote, CRefModel rm,
          CConfigParamValue cpv1, CConfigParamValue cpv2)
			: base(cus, remote, rm)
		{
         _config_param_value_1 = cpv1;
         _config_param_value_2 = cpv2;
		}
		#endregion
		#region Refresh functions
		internal override void Refresh(bool all)
		{
         // One remote call returns all values keyed by name, and each is cast to its field type,
         // so a missing key or a value of another type throws here.
         IDictionary<string, object> values = Remote.GetAllValueObjects();
         SetToString((string)values["ToString"]);
         QualifiedName = (string)values["QualifiedName"];
         Deleted = (bool)values["Deleted"];
         _id.Value = (int)values["ID"];
         _description.Value = (string)values["Description"];
         _type.Value = (ConfigParamValueOntologyType)values["Type"];
		}
		#endregion
		#region Configuration interface members
		#endregion
	}
}
