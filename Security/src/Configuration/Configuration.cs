using System.Collections;

namespace Security.Configuration {
    /// <summary>
    /// Base of client and server configuration; it stores nothing itself.
    /// </summary>
    public abstract class Configuration {
        public Configuration() {
        }

        /// <param name="properties">The properties of the Configuration</param>
        public Configuration(IDictionary properties) {
        }
    }
}
