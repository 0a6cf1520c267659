namespace PlmServices2Lib.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    resourceMan = new global::System.Resources.ResourceManager("PlmServices2Lib.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ConnectionClosedException_ConnectionAlreadyClosed {
            get {
                return ResourceManager.GetString("ConnectionClosedException_ConnectionAlreadyClosed", resourceCulture);
            }
        }

        internal static string PlmConnectionFactory_ArgumentExceptionUsername {
            get {
                return ResourceManager.GetString("PlmConnectionFactory_ArgumentExceptionUsername", resourceCulture);
            }
        }
    }
}
