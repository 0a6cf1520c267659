/*
 * Reads the authentication handler object from the channel properties and exposes it as read-only.
 */
using System.Collections;

namespace Security.Configuration
{
	public class ServerConfiguration : Configuration
	{
		private IAuthenticationHandler _authenticationHandler;
		
		public ServerConfiguration(IDictionary properties) 
            : base(properties)
        {
            SetAuthenticationHandler(properties);
        }

        public IAuthenticationHandler AuthenticationHandler
        {
            get
            {
                return _authenticationHandler;
            }
        }

        private void SetAuthenticationHandler(IDictionary properties)
        {
            // as gives null when the key is missing or the object does not implement
            // IAuthenticationHandler, so AuthenticationHandler may return null.
            _authenticationHandler = properties["authenticationHandler"] as IAuthenticationHandler;
        }
	}
}
