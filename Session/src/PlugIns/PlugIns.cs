/*
 * Runs a session's plug-ins through a plug-in manager and keeps a list of plug-ins to load at
 * startup. LoadPlugIn and UnloadPlugIn pair the manager's load and unload with the plug-in's own
 * Init and ShutDown calls. The auto-load list is one string in the session settings under
 * "PlugInAutoLoad", made of semicolon-separated "relativeFile:TypeName" patterns from
 * GetPlugInPatternString. SetAutoLoadPlugIn edits that string, GetAutoLoadPlugIn searches it, and
 * AutoLoadPlugIns splits it back into entries and loads each one.
 */
namespace Session.PlugIns
{
	using System;
	using System.Collections.Generic;
	using global::PlugIns;
	using global::PlugIns.Interfaces;
	
	public class PlugIns : BaseGeneric.Session.SessionComponent
	{
		#region Private Members
		private IHost _horst;
		private PlugInManager _plug_in_manager;
		#endregion
		
		public PlugIns(Session session, IHost plug_in_host)
			: base(session)
		{
			_horst = plug_in_host;
			_plug_in_manager = new PlugInManager(null);
		}

		public IHost PlugInHost
		{
			get { return _horst; }
		}
		
		public IEnumerator<PlugInWrapper> LoadedPlugIns
		{
			get { return _plug_in_manager.GetPlugIns(); }
		}
		
		/// <summary>
		/// Returns null both when the plug-in is already loaded and when the manager cannot load
		/// it, so callers cannot tell these cases apart. Only a plug-in loaded by this call gets
		/// Init with the host.
		/// </summary>
		public PlugInWrapper LoadPlugIn(PlugInInfo pii)
		{
			if (_plug_in_manager.Contains(pii)) {
				return null;
			}
			
			PlugInWrapper plug_in = _plug_in_manager.LoadPlugIn(pii);
			if (plug_in == null) {
				return null;
			}
			
			plug_in.Init(this.PlugInHost);
			return plug_in;
			
		}
		
		/// <summary>
		/// ShutDown runs while the manager still holds the plug-in. The manager then unloads it by
		/// the full name taken from the wrapper's own PlugInInfo.
		/// </summary>
		public bool UnloadPlugIn(PlugInInfo pii)
		{
			PlugInWrapper plug_in = _plug_in_manager.Find(pii);
			if (plug_in == null) {
				return false;
			}
			plug_in.ShutDown();
			_plug_in_manager.UnloadPlugIn(plug_in.PlugInInfo.FullName);
			return true;
		}
		
		public bool PlugInLoaded(PlugInInfo pii)
		{
			return _plug_in_manager.Contains(pii);
		}
		
		/// <summary>
		/// Always returns true. Example with the pattern "P\A.dll:A.Main": disabling turns
		/// "X:Y;P\A.dll:A.Main;Z:W" into "X:Y;Z:W", and enabling on "X:Y" gives
		/// "X:Y;P\A.dll:A.Main".
		/// </summary>
		public bool SetAutoLoadPlugIn(PlugInInfo pii, bool auto_load)
		{
			string pattern = GetPlugInPatternString(pii);
			
			string settings_key = "PlugInAutoLoad";
			string auto_load_string = Session.Settings.GetValue(settings_key, String.Empty, true);
			int index = auto_load_string.IndexOf(pattern);
			bool found = (index >= 0);
			
			if (found && !auto_load) {
				// If anything follows the pattern, the character right after it (the ';'
				// separator) is removed as well. A pattern at the end leaves its leading ';'
				// behind, which the next append and AutoLoadPlugIns both tolerate.
				if (auto_load_string.Length > index + pattern.Length) {
					auto_load_string = auto_load_string.Remove(index, pattern.Length + 1).Trim();
				} else {
					auto_load_string = auto_load_string.Remove(index, pattern.Length).Trim();
				}
				Session.Settings[settings_key] = auto_load_string;
			}
			
			// Found with auto_load set, or not found with auto_load cleared, leaves the settings
			// untouched.
			if (!found) {
				if (auto_load) {
					if (auto_load_string.Length > 0 && auto_load_string[auto_load_string.Length - 1] != ';') {
						auto_load_string += ';';
					}
					auto_load_string += pattern;
					
					Session.Settings[settings_key] = auto_load_string;
				}
			}
			
			return true;
		}
		
		public bool GetAutoLoadPlugIn(PlugInInfo pii)
		{
			string pattern = GetPlugInPatternString(pii);
			
			string settings_key = "PlugInAutoLoad";
			string auto_load_string = Session.Settings.GetValue(settings_key, String.Empty, true);
			
			return auto_load_string.IndexOf(pattern) >= 0;
		}
		
		public bool AutoLoadPlugIns()
		{
			bool result = true;
			
			string settings_key = "PlugInAutoLoad";
			string auto_load_string = Session.Settings.GetValue(settings_key, String.Empty, true);
			
			// RemoveEmptyEntries drops the empty piece left by a trailing ';'.
			string[] plug_ins = auto_load_string.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
			string[] plug_in_parts;
			PlugInInfo pii;
			foreach (string plug_in in plug_ins) {
				plug_in_parts = plug_in.Split(new char[] {':'}, StringSplitOptions.RemoveEmptyEntries);
				// The file is stored relative to the startup folder (see GetPlugInPatternString).
				pii = PlugInInfo.FromFileNameAndTypeName(System.Windows.Forms.Application.StartupPath + "\\" + plug_in_parts[0], plug_in_parts[1]);
				// A failed entry, such as a file that is gone, does not stop the remaining ones from loading.
				result &= (pii != null && LoadPlugIn(pii) != null);
			}
			
			return result;
		}
		
		/// <summary>
		/// The loaded plug-ins are copied to a stack first, so the manager's collection does not
		/// change while it is being enumerated. They are unloaded in reverse enumeration order, and
		/// the result is false if any unload fails.
		/// </summary>
		public bool UnloadAllPlugIns()
		{
			bool result = true;
			Stack<PlugInInfo> loaded_plug_ins = new Stack<PlugInInfo>();
			IEnumerator<PlugInWrapper> plug_in_enumerator = _plug_in_manager.GetPlugIns();
			while (plug_in_enumerator.MoveNext()) {
				PlugInWrapper wrapper = plug_in_enumerator.Current;
				loaded_plug_ins.Push(wrapper.PlugInInfo);
			}
			while (loaded_plug_ins.Count > 0) {
				PlugInInfo pii = loaded_plug_ins.Pop();
				result &= UnloadPlugIn(pii);
			}
			return result;
		}
		
		/// <summary>
		/// The file path is made relative to the startup folder, for example
		/// "PlugIns\A.dll:A.Main". AutoLoadPlugIns rebuilds the full path by prefixing
		/// Application.StartupPath.
		/// </summary>
		private string GetPlugInPatternString(PlugInInfo pii)
		{
			return String.Format("{0}:{1}", Session.GetRelativeStartupPath(pii.AssemblyFile.FullName), pii.TypeName);
		}
	}
}
