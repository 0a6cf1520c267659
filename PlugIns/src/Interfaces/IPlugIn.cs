namespace PlugIns.Interfaces
{
	/// <summary>
	/// <c>IModule</c> is the interface that all modules, including plug-ins, should implement.
	/// </summary>
	public interface IModule
	{
		/// <summary>
		/// The name of the module.
		/// </summary>
		string Name
		{
			get;
		}

		/// <summary>
		/// The version of the module.
		/// </summary>
		Version Version
		{
			get;
		}

		/// <summary>
		/// Gets the author of the module.
		/// </summary>
		string Author
		{
			get;
		}

		/// <summary>
		/// Gets a short description of the module.
		/// </summary>
		/// <remarks>
		/// This may contain the functionalities of the module.
		/// </remarks>
		string Description
		{
			get;
		}
	}

	/// <summary>
	/// <c>IPlugInInterface</c> is the interface that all plug-ins should implement.
	/// </summary>
	public interface IPlugInInterface : IModule
	{
        // Properties
		/// <summary>
		/// The version of <c>IPlugInInterface</c> assembly that this <c>IPlugIn</c> supports.
		/// </summary>
		Version SupportVersion
		{
			// Wrappers forward this unchanged from the plug-in.
			get;
		}

        // Virtual methods (Callbacks in other words)
		/// <summary>
		/// Initializes the plug-in with the specified host module.
		/// This method is called when the plug-in is loaded.
		/// </summary>
		/// <param name="host">Host module to bind to.
		/// The host module object should be cast to the type(or interface) expected by this plug-in.
		/// </param>
		/// <returns><c>true</c> if the plug-in is initialized successfully; <c>false</c> (and unloaded), otherwise.</returns>
		/// <remarks>
		/// This is called _after_ the constructor and _before_ all other methods
		/// that will be called later in this class.
		/// </remarks>
        bool Init(IHost host);

		/// <summary>
		/// Shuts down the plug-in. This method is called when the parent module unloads this plug-in.
		/// </summary>
		/// <returns><c>true</c> if the plug-in is shutted down successfully; <c>false</c>, otherwise.</returns>
		bool ShutDown();
	}

	/// <summary>
	/// <c>IPlugIn</c> is the type the plug-in manager searches for; the wrapper implements only
	/// <c>IPlugInInterface</c> and is therefore not found as a plug-in itself.
	/// </summary>
	public interface IPlugIn : IPlugInInterface
	{
	}
}
