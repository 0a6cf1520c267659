using PlugIns.Interfaces;

namespace PlugIns
{
    /// <summary>
    /// <c>PlugInWrapper</c> is a wrapper class for <c>IPlugIn</c> objects,
    /// intended to reside in a remote application domain 
    /// and work as a gateway to the real plug-in code.
    /// </summary>
    [System.Serializable]
    public class PlugInWrapper : System.MarshalByRefObject, IPlugInInterface, IModule
    {
        #region Private Properties
        /// <summary>
        /// Reference to the plug-in that will be wrapped.
        /// </summary>
        private IPlugIn _plug_in;

        /// <summary>
        /// Type of the plug-in that will be wrapped.
        /// </summary><remarks>
        /// This is stored for use in serializing this object.
        /// </remarks>
        private string _type_name;

        /// <summary>
        /// Application domain where the plug-in will reside.
        /// </summary><remarks>
        /// This is stored for use in serializing this object.
        /// </remarks>
        private System.AppDomain _app_domain;

        /// <summary>
        /// Stored information about the plug-in that will be wrapped.
        /// </summary><remarks>
        /// This is stored for use in serializing this object.
        /// </remarks>
        private PlugInInfo _info;
        #endregion

        #region Public Interface
        /// <summary>
        /// Creates a new <c>PlugInWrapper</c> object.
        /// </summary>
        public PlugInWrapper()
        {
            _plug_in = null;
            _type_name = null;
            _app_domain = null;
            _info = null;
        }

        /// <summary>
        /// Gets the plug-in being wrapped.
        /// </summary>
        /// <value>
        /// The plug-in being wrapped.
        /// </value>
        public IPlugIn PlugIn
        {
            get { return _plug_in; }
        }

        /// <summary>
        /// Gets the type name of the plug-in being wrapped.
        /// </summary>
        /// <value>
        /// The type name of the plug-in being wrapped.
        /// </value>
        public string TypeName
        {
            get { return _type_name; }
        }

        /// <summary>
        /// Gets the application domain where the plug-in resides.
        /// </summary>
        /// <value>
        /// The application domain where the plug-in resides.
        /// </value>
        public System.AppDomain AppDomain
        {
            get { return _app_domain; }
        }

        /// <summary>
        /// Gets information about the plug-in.
        /// </summary>
        /// <value>
        /// Information about the plug-in.
        /// </value>
        public PlugInInfo PlugInInfo
        {
            get { return _info; }
        }

        /// <summary>
        /// Gets the name of the wrapped plug-in.
        /// </summary>
        /// <value>
        /// The name of the wrapped plug-in.
        /// </value>
        public string Name
        {
            get
            {
                // Precondition: LoadPlugIn must have succeeded, since this and the other
                // forwarding members dereference _plug_in directly.
                return _plug_in.Name;
            }
        }

        /// <summary>
        /// Gets the author of the wrapped plug-in.
        /// </summary>
        /// <value>
        /// The author of the wrapped plug-in.
        /// </value>
        public string Author
        {
            get
            {
                return _plug_in.Author;
            }
        }

        /// <summary>
        /// Gets a description of the wrapped plug-in.
        /// </summary>
        /// <value>
        /// A description of the wrapped plug-in.
        /// </value>
        public string Description
        {
            get
            {
                return _plug_in.Description;
            }
        }

        /// <summary>
        /// Gets the version of the wrapped plug-in.
        /// </summary>
        /// <value>
        /// The version of the wrapped plug-in.
        /// </value>
        public Version Version
        {
            get
            {
                return _plug_in.Version;
            }
        }

        /// <summary>
        /// Gets the support version of the wrapped plug-in.
        /// </summary><remarks>
        /// Support version is the version of the <c>IPlugInInterface</c> assembly that the plug-in supports.
        /// </remarks>
        /// <value>
        /// The support version of the wrapped plug-in.
        /// </value>
        public Version SupportVersion
        {
            get
            {
                return _plug_in.SupportVersion;
            }
        }

        /// <summary>
        /// Retrieves an object that controls the lifetime policy for this instance.
        /// </summary>
        /// <returns>
        /// An object of type <see cref="T:System.Runtime.Remoting.Lifetime.ILease"/> used to control the lifetime policy for this instance. This is the current lifetime service object for this instance if one exists; otherwise, a new lifetime service object initialized to the value of the <see cref="P:System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseManagerPollTime"/> property.
        /// </returns>
        /// <exception cref="T:System.Security.SecurityException">The immediate caller does not have infrastructure permission. </exception><PermissionSet><IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=77e7a5c561934e08" version="1" Flags="Infrastructure"/></PermissionSet>
        public override object InitializeLifetimeService()
        {
            // Returning null here means we want to live forever :)
            return null;
        }
        #endregion

        #region Internal Interface
        /// <summary>
        /// Loads a plug-in from a specified <c>PlugInInfo</c> object in a specified application domain.
        /// </summary>
        /// <param name="info">Plug-in information.</param>
        /// <param name="app_domain">Application domain. If <c>null</c>, the current application domain will be used.</param>
        /// <returns><c>true</c> if the plug-in is loaded successfully; <c>false</c>, otherwise.</returns><remarks>
        /// This method only loads the plug-in assembly.
        /// You must call <c>IPlugIn.Init()</c> to initialize the plug-in.
        /// </remarks>
        internal bool LoadPlugIn(PlugInInfo info, System.AppDomain app_domain)
        {
            try
            {
                // LoadFrom resolves the assembly by full path; any failure here or in the cast
                // below lands in the catch and returns false.
                System.Reflection.Assembly a = System.Reflection.Assembly.LoadFrom(info.AssemblyFile.FullName);
                // The true argument makes the type-name lookup case-insensitive. A type that does
                // not implement IPlugIn makes the cast throw, which the catch turns into a false
                // result.
                _plug_in = (IPlugIn)a.CreateInstance(info.TypeName, true);
                if (_plug_in == null)
                    throw new System.TypeLoadException(info.TypeName);

                _type_name = info.TypeName;
                // The recorded domain is always the current one, whatever app_domain was passed.
                _app_domain = System.AppDomain.CurrentDomain;
                _info = info;

                return true;
            }
            catch
            {
                // Every field is cleared on failure, so a failed wrapper never keeps part of a
                // previous or partial load.
                _plug_in = null;
                _type_name = null;
                _app_domain = null;
                _info = null;

                return false;
            }
        }

        #region Methods Implemented From IPlugInInterface
        /// <summary>
        /// Initializes the wrapped plug-in with a specified host.
        /// </summary><remarks>
        /// Being the wrapper, this calls the real Init() with the specified host.
        /// </remarks>
        ///
        /// <param name="host">Host to bind the plug-in to.</param>
        /// <returns><c>true</c> if the plug-in is initialized successfully; <c>false</c>, otherwise.</returns>
        public bool Init(IHost host)
        {
            // Forwards to the plug-in; per IPlugInInterface, this is meant to be called once after
            // loading and before any other plug-in method.
            return _plug_in.Init(host);
        }

        /// <summary>
        /// Shuts down the wrapped plug-in.
        /// </summary>
        /// <returns><c>true</c> if the plug-in is shutted down successfully; <c>false</c>, otherwise.</returns>
        public bool ShutDown()
        {
            return _plug_in.ShutDown();
        }
        #endregion
        #endregion
    }
}
