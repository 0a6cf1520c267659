/*
 * Client-side cache for a remote attribute that belongs to an object occurrence. Scalar values are
 * fetched together from the remote proxy on first read and then served from the local cache.
 * Writes go to the remote object first and then update the cache. The attribute type, type group
 * and context rule are fixed at construction and never refetched.
 */
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.UserManagement;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects;
using RemoteClient.CachedObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Model
{
    public sealed class CAttribute : CObjectOccurrence.Child<IAttribute>, IAttribute
    {
        #region value objects

        /// <summary>
        /// Stays unloaded until Refresh fills it. A single read of ID, Name or Value loads all
        /// three scalar fields in one remote call.
        /// </summary>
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
                // The remote write comes first, so if it throws, the cached name keeps its old
                // value.
                Remote.Name = value;
                _name.Value = value;
            }
        }

        private SynchronizedCachedValueObject<string> _value = new SynchronizedCachedValueObject<string>();
        public new string Value
        {
            get
            {
                if (_value.IsLoaded) return _value.Value;

                Refresh(false);
                return _value.Value;
            }
            set
            {
                Remote.Value = value;
                _value.Value = value;
            }
        }

        #endregion

        #region inherited object and object lists

        
        /// <summary>
        /// Set only by the constructor. Refresh does not touch these links, so they keep the
        /// objects given when the attribute was built.
        /// </summary>
        private IAttributeType _attribute_type;
        public new IAttributeType AttributeType
        {
            get
            {
                return _attribute_type;
            }
        }

        private IAttributeTypeGroup _attribute_type_group;
        public new IAttributeTypeGroup AttributeTypeGroup
        {
            get
            {
                return _attribute_type_group;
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

        internal CAttribute(ClientUserSession cus, IAttribute remote, CObjectOccurrence oo, CAttributeType at, CAttributeTypeGroup atg, CContextRule ctr)
            : base(cus, remote, oo)
        {
            _attribute_type = at;
            _attribute_type_group = atg;
            _context_rule = ctr;
        }

        /// <summary>
        /// Pulls every value object in one round trip and overwrites the cache; the all flag is not
        /// used here. A missing key throws KeyNotFoundException, and a value of another type throws
        /// InvalidCastException.
        /// </summary>
        internal override void Refresh(bool all)
        {
            IDictionary<string, object> cv = Remote.GetAllValueObjects();

            SetToString((string)cv["ToString"]);
            QualifiedName = (string)cv["QualifiedName"];
            Deleted = (bool)cv["Deleted"];
            _id.Value = (int)cv["ID"];
            _name.Value = (string)cv["Name"];
            _value.Value = (string)cv["Value"];
        }
    }
}
