/*
 * Principal that pairs an H2Identity with role names and a session GUID. The public constructor
 * leaves the roles null and the session empty, so IsInRole returns false for every role.
 */
using System;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace Security
{
	/// <summary>
	/// Eine Implementierung des IPrincipal-Interfaces.
	/// </summary>
	[Serializable()]
    public sealed class H2Principal : IPrincipal
	{
        private string[] _roles;
        private H2Identity _identity;
        private Guid _sessionGuid = Guid.Empty;


        public H2Principal(H2Identity identity)
		{
			_identity = identity;
		}

        internal H2Principal(H2Identity identity, string[] roles, Guid sessionGuid)
        {
            _identity = identity;
            _roles = roles;
            _sessionGuid = sessionGuid;
        }

		public bool IsInRole(string role)
		{
			// A null role, or a principal with no role array, gives false.
			if(role == null || _roles == null)
			{
				return false;
			}

			for(int i=0; i<_roles.Length; i++)
			{
				// The comparison is ordinal and ignores case, so "Admin" matches "admin". Null
				// entries in the array are skipped.
				if(_roles[i] != null && String.Compare(_roles[i], role, StringComparison.OrdinalIgnoreCase)==0)
				{
					return true;
				}
			}

			return false;
		}

		public IIdentity Identity
		{
			get
			{
				return _identity;
			}
		}

		public Guid SessionGuid
		{
			get
			{
				return _sessionGuid;
			}
			
			internal set
			{
				_sessionGuid = value;
			}
		}

		public string[] Roles
		{
			get
			{
				return _roles;
			}

			internal set
			{
				_roles = value;
			}
		}
	}
}
