using System.Collections.Generic;

namespace PlugIns
{
	/// <summary>
	/// <c>PlugInManager</c> is the manager class for plug-ins.
	/// </summary>
	public class PlugInManager
	{
		#region Private Properties
		/// <summary>
		/// Plug-in search path.
		/// </summary>
		private string _search_path;

		/// <summary>
		/// Plug-ins.
		/// </summary>
		private Dictionary<string, PlugInWrapper> _plug_ins;
		#endregion

		#region Public Interface
		/// <summary>
		/// Creates a new <c>PlugInManager</c> object.
		/// </summary>
		/// <param name="search_path">Plug-in search path.</param>
		public PlugInManager(string search_path)
		{
			_search_path = search_path;
			_plug_ins = new Dictionary<string, PlugInWrapper>();
		}

		/// <summary>
		/// Gets the search path.
		/// </summary>
		/// <value>The search path.</value>
		public string SearchPath
		{
			get { return _search_path; }
		}

		/// <summary>
		/// Gets the enumerator for the loaded plug-ins.
		/// </summary>
		/// <returns>The enumerator for the loaded plug-ins.</returns>
		public IEnumerator<PlugInWrapper> GetPlugIns()
		{
			// The enumerator is invalidated by any later load or unload.
			return _plug_ins.Values.GetEnumerator();
		}

        /// <summary>
        /// Gets whether a specified plug-in is loaded.
        /// </summary>
        /// <param name="pii"><c>PlugInInfo</c> of a specified plug-in.</param>
        /// <returns>Whether the specified plug-in is loaded.</returns>
		public bool Contains(PlugInInfo pii)
		{
			return Find(pii) != null;
		}

        /// <summary>
        /// Gets a specified plug-in.
        /// </summary>
        /// <param name="pii"><c>PlugInInfo</c> of a specified plug-in.</param>
        /// <returns>The wrapper of the specified plug-in.</returns>
		public PlugInWrapper Find(PlugInInfo pii)
		{
			foreach (PlugInWrapper plug_in in _plug_ins.Values)
			{
				// This is a linear scan over FullName, equivalent to a key lookup because entries
				// are stored under the same FullName.
				if (plug_in.PlugInInfo.FullName.Equals(pii.FullName))
					return plug_in;
			}
			return null;
		}

        /// <summary>
        /// Find a specified plug-in.
        /// </summary>
        /// <param name="file_name">File name to find the plug-in at.</param>
        /// <param name="type_name">Name of the plug-in type.</param>
        /// <returns><c>PlugInInfo</c> of the specified plug-ins.</returns>
        public PlugInInfo SearchPlugIn(string file_name, string type_name)
        {
            PlugInInfo result = null;
            System.IO.FileInfo file = new System.IO.FileInfo(file_name);
            if (!file.Exists)
                return null;

            System.Reflection.Assembly asm = null;
            try
            {
                asm = System.Reflection.Assembly.LoadFrom(file.FullName);
            }
            catch { }

            try
            {
                // Only a concrete IPlugIn type whose full name matches exactly, case-sensitively,
                // is returned. Otherwise the result stays null.
                foreach (System.Type t in asm.GetTypes())
                {
                    if (!t.IsAbstract)
                        if (t.GetInterface(typeof(Interfaces.IPlugIn).FullName) != null)
                            if (t.FullName.Equals(type_name))
                            {
                                result = new PlugInInfo(file, t.FullName, t.GetInterfaces());
                                break;
                            }
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Searches for all plug-in types in the <c>SearchPath</c>.
        /// </summary><remarks>
        /// Use <c>LoadPlugIn(PlugInInfo pii)</c> to load a plug-in type found by this method.
        /// </remarks>
        /// <returns><c>List</c> of the plug-in types found.</returns>
        public List<PlugInInfo> SearchPlugIns()
		{
			return SearchPlugIns(false);
		}

        /// <summary>
        /// Searches for all plug-in types of a specified interface in the <c>SearchPath</c>.
        /// </summary><remarks>
        /// Use <c>LoadPlugIn(PlugInInfo pii)</c> to load a plug-in type found by this method.
        /// </remarks>
        /// <param name="interface_name">Interface name of the plug-in types.</param>
        /// <returns><c>List</c> of the plug-in types found.</returns>
        public List<PlugInInfo> SearchPlugIns(string interface_name)
        {
            return SearchPlugIns(interface_name, false);
        }

        /// <summary>
		/// Searches for all plug-in types in the <c>SearchPath</c>.
		/// </summary><remarks>
        /// Use <c>LoadPlugIn(PlugInInfo pii)</c> to load a plug-in type found by this method.
		/// </remarks>
		/// <param name="recursive">Determines whether to search in sub-directories.</param>
		/// <returns><c>List</c> of the plug-in types found.</returns>
		public List<PlugInInfo> SearchPlugIns(bool recursive)
		{
			return SearchPlugIns(typeof(Interfaces.IPlugIn).FullName, recursive);
		}

        /// <summary>
        /// Searches for all plug-in types of a specified interface in the <c>SearchPath</c>.
        /// </summary><remarks>
        /// Use <c>LoadPlugIn(PlugInInfo pii)</c> to load a plug-in type found by this method.
        /// </remarks>
        /// <param name="interface_name">Interface name of the plug-in types.</param>
        /// <param name="recursive">Determines whether to search in sub-directories.</param>
        /// <returns><c>List</c> of the plug-in types found.</returns>
        public List<PlugInInfo> SearchPlugIns(string interface_name, bool recursive)
		{
			List<PlugInInfo> result = new List<PlugInInfo>();
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(_search_path);
            // A missing search directory yields an empty list rather than an exception.
            if (!di.Exists)
                return result;

            foreach (System.IO.FileInfo file in di.GetFiles("*.dll", recursive
				? System.IO.SearchOption.AllDirectories
				: System.IO.SearchOption.TopDirectoryOnly))
			{
                System.Reflection.Assembly asm = null;
                try
                {
                    // Files that cannot be loaded as assemblies are skipped.
                    asm = System.Reflection.Assembly.LoadFrom(file.FullName);
                }
                catch { continue; }

                try
                {
                    // GetTypes throws if any type in the assembly cannot be loaded, and then the
                    // whole assembly contributes nothing.
                    foreach (System.Type t in asm.GetTypes())
                    {
                        // A match needs both IPlugIn and the requested interface, looked up by
                        // full name. With the default interface_name both checks are the same.
                        if (!t.IsAbstract)
                            if (t.GetInterface(typeof(Interfaces.IPlugIn).FullName) != null)
                                if (t.GetInterface(interface_name) != null)
                                    result.Add(new PlugInInfo(file, t.FullName, t.GetInterfaces()));
                    }
                }
                catch { } // ignore bad assemblies
			}

			return result;
		}

        /// <summary>
        /// Loads a specified plug-in type.
        /// </summary>
        /// <param name="pii">Plug-in type to load.</param>
        /// <returns>Wrapper of the loaded plug-in.</returns>
        public PlugInWrapper LoadPlugIn(PlugInInfo pii)
        {
            if (pii == null)
                return null;

            // Avoid loading the new plug-ins for multiple times
            if (_plug_ins.ContainsKey(pii.FullName))
                UnloadPlugIn(pii.FullName);

            PlugInWrapper wo = null;
            wo = new PlugInWrapper();
            if (!wo.LoadPlugIn(pii, null))
                return null;

            // The key is "TypeName (FileName)" without a directory, so the same file name found in
            // two sub-folders maps to one key, and the later load replaces the earlier one.
            _plug_ins.Add(pii.FullName, wo);
            return wo;
        }

        /// <summary>
        /// Loads all plug-ins found in the <c>SearchPath</c>.
        /// </summary>
        public void LoadPlugIns()
		{
            LoadPlugIns(false);
		}

        /// <summary>
        /// Loads all plug-ins found in the <c>SearchPath</c>.
        /// </summary>
        /// <param name="recursive">Determines whether to search in sub-directories.</param>
        public void LoadPlugIns(bool recursive)
		{
			LoadPlugIns(SearchPlugIns(recursive));
		}

        /// <summary>
        /// Loads all specified plug-in types.
        /// </summary>
        /// <param name="plug_ins">Collection of plug-in types to load.</param>
        public void LoadPlugIns(List<PlugInInfo> plug_ins)
        {
            foreach (PlugInInfo pii in plug_ins)
                LoadPlugIn(pii);
        }

        /// <summary>
        /// Unloads all plug-ins.
        /// </summary>
        public void UnloadPlugIns()
        {
            // The keys are copied into the stack first because removing from the dictionary while
            // enumerating Keys would throw.
            Stack<string> stack = new Stack<string>(_plug_ins.Keys);
            while (stack.Count > 0)
                UnloadPlugIn(stack.Pop());
        }

        /// <summary>
        /// Unloads a specified plug-in.
        /// </summary>
        /// <param name="app_domain_friendly_name">App domain friendly name of the plug-in.</param>
        public void UnloadPlugIn(string app_domain_friendly_name)
        {
            // Only drops the manager's reference. Does nothing if the key is absent.
            _plug_ins.Remove(app_domain_friendly_name);
        }
        #endregion

        #region Private Methods
        /// <ignore />
        private System.AppDomain CreateAppDomain(string friendly_name)
        {
            System.Security.Policy.Evidence baseEvidence = System.AppDomain.CurrentDomain.Evidence;
            System.Security.Policy.Evidence evidence = new System.Security.Policy.Evidence(baseEvidence);

            System.AppDomainSetup setup = new System.AppDomainSetup();
            setup.ApplicationBase = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            setup.PrivateBinPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            return System.AppDomain.CreateDomain(friendly_name, evidence, setup, GetPermissions(), null);
        }

        /// <ignore />
        private System.Security.PermissionSet GetPermissions()
        {
            System.Security.PermissionSet ps = new System.Security.PermissionSet(
                System.Security.Permissions.PermissionState.Unrestricted);

            string dir = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            ps.AddPermission(new System.Security.Permissions.FileIOPermission(
                System.Security.Permissions.FileIOPermissionAccess.Read
                | System.Security.Permissions.FileIOPermissionAccess.PathDiscovery,
                dir));
            return ps;
        }

        /// <ignore />
        private System.Reflection.Assembly CurrentDomain_ReflectionOnlyAssemblyResolve(object sender,
            System.ResolveEventArgs args)
        {
            return System.Reflection.Assembly.ReflectionOnlyLoad(args.Name);
        }
        #endregion
	}

	/// <summary>
	/// <c>PlugInInfo</c> is a class that holds the information about a plug-in type.
	/// </summary>
	[System.Serializable]
	public class PlugInInfo
	{
		#region Public Properties
		private System.IO.FileInfo _assembly_file;
        /// <summary>
        /// Gets the assembly file the plug-in type resides in.
        /// </summary>
        /// <return>The assembly file the plug-in type resides in.</return>
		public System.IO.FileInfo AssemblyFile
		{
			get { return _assembly_file; }
		}

		private string _type_name;
        /// <summary>
        /// Gets the plug-in type's name.
        /// </summary>
        /// <return>The plug-in type's name.</return>
		public string TypeName
		{
			get { return _type_name; }
		}

		private System.Type[] _interfaces;
        /// <summary>
        /// Gets the plug-in type's implemented interfaces.
        /// </summary>
        /// <return>The plug-in type's implemented interfaces.</return>
		public System.Type[] Interfaces
		{
			get { return _interfaces; }
		}

        /// <summary>
        /// Gets the full name of the plug-in type.
        /// </summary>
        /// <value>
        /// Full name of the plug-in type.
        /// </value>
        public virtual string FullName
        {
            // This string is the identity used for dictionary keys, Find and Equals. For example,
            // "A.B (x.dll)".
            get { return _type_name + " (" + _assembly_file.Name + ")"; }
        }
		#endregion

		/// <summary>
		/// Creates a new <c>PlugInInfo</c> object for a plug-in type found at a specified assembly file.
		/// </summary>
		/// <param name="assembly_file">Assembly file that the plug-in type resides in.</param>
        /// <param name="type_name">Name of the plug-in type.</param>
		public PlugInInfo(System.IO.FileInfo assembly_file, string type_name)
		{
			_assembly_file = assembly_file;
            _type_name = type_name;
            // Interfaces stays null with this constructor.
            _interfaces = null;
		}

        /// <summary>
        /// Creates a new <c>PlugInInfo</c> object for a plug-in type found at a specified assembly file.
        /// </summary>
        /// <param name="assembly_file">Assembly file that the plug-in type resides in.</param>
        /// <param name="type_name">Name of the plug-in type.</param>
        /// <param name="interfaces">Implemented interfaces of the plug-in type.</param>
        public PlugInInfo(System.IO.FileInfo assembly_file, string type_name, System.Type[] interfaces)
        {
            _assembly_file = assembly_file;
            _type_name = type_name;
            _interfaces = interfaces;
        }

        /// <summary>
        /// Creates a new <c>PlugInInfo</c> object for a plug-in type found at
        /// a specified assembly file.
        /// </summary>
        /// <param name="file_name">Assembly file that the plug-in type resides in.</param>
        /// <param name="type_name">Name of the plug-in type.</param>
        /// <returns>A new <c>PlugInInfo</c> object.</returns>
        public static PlugInInfo FromFileNameAndTypeName(string file_name, string type_name)
        {
            // The search path is irrelevant here, since SearchPlugIn works only from file_name, so
            // null is passed.
            PlugInManager manager = new PlugInManager(null);
            return manager.SearchPlugIn(file_name, type_name);
        }

        /// <ignore />
        public override bool Equals(object obj)
        {
            PlugInInfo pi = obj as PlugInInfo;
            if (pi == null)
                return false;

            // Equality ignores the directory and the interfaces, comparing only type name and
            // assembly file name.
            if (pi.FullName != FullName)
                return false;

            return true;
        }

        /// <ignore />
        public override int GetHashCode()
        {
            // Built from the same two parts as FullName, so objects that are equal by FullName
            // hash alike.
            return _assembly_file.Name.GetHashCode() ^ _type_name.GetHashCode();
        }
	}
}
