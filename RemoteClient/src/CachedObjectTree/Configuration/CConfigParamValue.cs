/*
 * Client-side cache of a remote configuration parameter value. Each getter returns its locally
 * held value once that value is loaded. Otherwise the getter calls Refresh, which fetches every
 * field in one GetAllValueObjects call on the remote object and fills all caches at once. Setters
 * push the new value to the remote object first and only then update the local cache. The owning
 * configuration parameter is fixed at construction and is not reloaded.
 */
using System.Collections;
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Configuration;
using Security;
using RemoteObjects.ObjectTree;
using System.Drawing;


namespace RemoteClient.CachedObjectTree.Configuration
{
    public sealed class CConfigParamValue : CRefModel.Child<IConfigParamValue>, IConfigParamValue
    {
        #region Implementation details

        /// <summary>
        /// Each cached field starts unloaded, and one Refresh loads all five together, so the first
        /// read of any one of them also fills the others.
        /// </summary>
        private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
        private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<string> _mnemonic = new SynchronizedCachedValueObject<string>();
        private SynchronizedCachedValueObject<System.Drawing.Image> _image = new SynchronizedCachedValueObject<System.Drawing.Image>();

        private RemoteObjects.ObjectTree.Configuration.IConfigParam _config_param;

        // IConfigParamValue_Data Members ----------------------------------------------------------

        public int ID
        {
            get
            {
                // Once loaded, reading ID makes no remote call, and with no setter only Refresh
                // changes it.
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
                // The remote write comes first, so if it throws, the cached name keeps its old
                // value.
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

        public string Mnemonic
        {
            get
            {
                if (_mnemonic.IsLoaded)
                    return _mnemonic.Value;
                Refresh(false);
                return _mnemonic.Value;
            }
            set
            {
                Remote.Mnemonic = value;
                _mnemonic.Value = value;
            }
        }

        public RemoteObjects.ObjectTree.Configuration.IConfigParam ConfigParam
        {
            get
            {
                // Returns the parent given to the constructor, which Refresh never touches.
                return _config_param;
            }
        }

        public Image Image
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
        #endregion

        #region Constructor and methodes

        internal CConfigParamValue(ClientUserSession cus, IConfigParamValue remote, CRefModel rm, CConfigParam cp) : base(cus, remote, rm)
        {
            _config_param = cp;
        }

        internal override void Refresh(bool all)
        {
            // One remote round trip returns every value keyed by name, and each entry is cast
            // directly, so a missing key or a value of another type throws here.
            IDictionary<string, object> dict = ((ICacheable)base.Remote).GetAllValueObjects();
            // Base-class state, meaning the display text, qualified name and deleted flag, is
            // refreshed in the same pass as this class's own fields.
            SetToString((string)dict["ToString"]);
            QualifiedName = (string)dict["QualifiedName"];
            Deleted = (bool)dict["Deleted"];

            _id.Value = (int)dict["ID"];
            _name.Value = (string)dict["Name"];
            _description.Value = (string)dict["Description"];
            _mnemonic.Value = (string)dict["Mnemonic"];
            _image.Value = (System.Drawing.Image)dict["Image"];
        }
        #endregion
    }
}
