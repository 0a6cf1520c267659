/*
 * Client-side cache for a remote data item under an object definition, holding its ID, name, byte
 * content and source. Reading any of these before it is loaded triggers Refresh, which fetches all
 * of them from the remote proxy in one call. Setters write through to the remote object and then
 * store the same value locally. Data type and context rule are taken from the constructor and
 * never reloaded.
 */
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteClient.CachedObjectTree.Language;
using System.Collections.Generic;


namespace RemoteClient.CachedObjectTree.Model
{
    public sealed class CData : CObjectDefinition.Child<IData>, IData
    {
        #region value objects

        private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
        public new int ID
        {
            get
            {
                if (_id.IsLoaded) return _id.Value;

                Refresh(false);
                return _id.Value;
            }
        }

        private SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
        public new string Name
        {
            get
            {
                if (_name.IsLoaded) return _name.Value;

                Refresh(false);
                return _name.Value;
            }
            set
            {
                Remote.Name = value;
                _name.Value = value;
            }
        }

        /// <summary>
        /// Bytes follows the same load-on-first-read path as the other fields, so the first read of
        /// it also loads ID, name and source.
        /// </summary>
        private SynchronizedCachedValueObject<byte[]> _bytes = new SynchronizedCachedValueObject<byte[]>();
        public byte[] Bytes
        {
            get
            {
                if (_bytes.IsLoaded) return _bytes.Value;

                Refresh(false);
                return _bytes.Value;
            }
            set
            {
                Remote.Bytes = value;
                _bytes.Value = value;
            }
        }

        private SynchronizedCachedValueObject<string> _source = new SynchronizedCachedValueObject<string>();
        public string Source
        {
            get
            {
                if (_source.IsLoaded) return _source.Value;

                Refresh(false);
                return _source.Value;
            }
            set
            {
                // Remote first, then cache: a failed remote assignment leaves the cached source as
                // it was.
                Remote.Source = value;
                _source.Value = value;
            }
        }

        #endregion

        #region inherited object and object lists

        /// <summary>
        /// Both links come only from the constructor and are left alone by Refresh.
        /// </summary>
        private IDataType _data_type;
        public new IDataType DataType
        {
            get
            {
                return _data_type;
            }
        }


        private IContextRule _context_rule;
        public new IContextRule ContextRule
        {
            get
            {
                return _context_rule;
            }
        }

        #endregion

        // NOT RECURSIVE!


        internal CData(ClientUserSession cus, IData remote, CObjectDefinition od, CDataType dataType, CContextRule ctr)
            : base(cus, remote, od) 
        {
            _data_type = dataType;
            _context_rule = ctr;
        }

        /// <summary>
        /// Replaces all four cached scalars, plus the ToString text, qualified name and deleted
        /// flag, from a single dictionary; the all flag is ignored. Each key must be present with
        /// the cast type, or the lookup or cast throws.
        /// </summary>
        internal override void Refresh(bool all)
        {
            IDictionary<string, object> cv = Remote.GetAllValueObjects();

            SetToString((string)cv["ToString"]);
            QualifiedName = (string)cv["QualifiedName"];
            Deleted = (bool)cv["Deleted"];
            _id.Value = (int)cv["ID"];
            _name.Value = (string)cv["Name"];
            _bytes.Value = (byte[])cv["Bytes"];
            _source.Value = (string)cv["Source"];
        }

    }
}
