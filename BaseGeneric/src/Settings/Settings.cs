namespace BaseGeneric.Settings
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.IO;

    using BaseGeneric;
    using BaseGeneric.Session;
    using Win32;

    /// <summary>
    /// Klasse für Einstellungen.
    /// </summary>
    public class Settings : SessionComponent
    {
        /// <summary>
        /// Mögliche Orte für Einstellungen.
        /// </summary>
        public enum Location
        {
            NONE,
            FILE_CURRENT_USER,
            FILE_LOCAL_MACHINE,
            REGISTRY_CURRENT_USER,
            REGISTRY_LOCAL_MACHINE
        }

        /// <summary>
        /// Einstellungeinträge.
        /// </summary>
        private Dictionary<string, SettingsEntry> _entries;

        /// <summary>
        /// Ort der Einstellungen.
        /// </summary>
        private Location _location;

        /// <summary>
        /// Dateipfad der Einstellungen, falls Location FILE_*.
        /// </summary>
        private string _filePath;

        /// <summary>
        /// Dateiname der Einstellungen.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Section der Dateien, in denen die Einstellungen liegen.
        /// </summary>
        private string _fileSection;

        /// <summary>
        /// Registry-Eintrag, falls Location REGISTRY_*.
        /// </summary>
        private RegistryKey _regKey;

        /// <summary>
        /// Registry-Einträge, in denen die Einstellungen liegen.
        /// </summary>
        private List<string> _regSubKeys;

        /// <summary>
        /// Dateipfad der Einstellungen für den aktuellen Benutzer.
        /// </summary>
        private string _filePathCurrentUser;

        /// <summary>
        /// Dateipfad der Einstellungen für den gesamten Computer.
        /// </summary>
        private string _filePathLocalMachine;

        /// <summary>
        /// Registry-Eintrag der Einstellungen für den aktuellen Benutzer.
        /// </summary>
        private RegistryKey _regKeyCurrentUser;

        /// <summary>
        /// Registry-Eintrag der Einstellungen für den gesamten Computer.
        /// </summary>
        private RegistryKey _regKeyLocalMachine;

        /// <summary>
        /// Einstellungen in der Datei für den aktuellen Benutzer vorhanden?
        /// </summary>
        private bool _flagFileCurrentUser;

        /// <summary>
        /// Einstellungen in der Datei für den gesamten Computer vorhanden?
        /// </summary>
        private bool _flagFileLocalMachine;

        /// <summary>
        /// Einstellungen an dem Ort HKEY_CURRENT_USER\Software\_appName_\_appVersion_ vorhanden?
        /// </summary>
        private bool _flagRegCurrentUser;

        /// <summary>
        /// Einstellungen an dem Ort HKEY_LOCAL_MACHINE\Software\_appName_\_appVersion_ vorhanden?
        /// </summary>
        private bool _flagRegLocalMachine;

        /// <summary>
        /// Name der Anwendung.
        /// </summary>
        private string _appName;

        /// <summary>
        /// Version der Anwendung.
        /// </summary>
        private string _appVersion;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="session">Session.</param>
        /// <param name="app_name">Name der Anwendung.</param>
        /// <param name="app_version">Version der Anwendung.</param>
        public Settings(BaseSession session, string app_name, string app_version)
            : base(session)
        {
            _appName = app_name;
            _appVersion = app_version;

            _entries = new Dictionary<string, SettingsEntry>();

            // The settings root lives under the program folder, so writing requires write access
            // there.
            if (!Directory.Exists(Application.StartupPath + "\\Settings\\"))
                Directory.CreateDirectory(Application.StartupPath + "\\Settings\\");

            // Per-user files are told apart by the login name only; both paths end with a
            // separator because the file name is appended directly.
            _filePathCurrentUser = Application.StartupPath + "\\Settings\\" + Environment.UserName + "\\";
            _filePathLocalMachine = Application.StartupPath + "\\Settings\\All Users\\";

            _regKeyCurrentUser = Registry.CurrentUser;
            _regKeyLocalMachine = Registry.LocalMachine;

            // One INI file per application; each version gets its own section inside it.
            _fileName = _appName + ".ini";
            _fileSection = _appVersion;

            _regSubKeys = new List<string>();

            // Index 0 must stay the versioned key: every check, load and save uses it. Later
            // indexes are parents removed by the Clear methods once empty.
            _regSubKeys.Add("Software\\" + _appName + "\\" + _appVersion);
            _regSubKeys.Add("Software\\" + _appName);

            _location = Location.NONE;
            _filePath = "";
            _regKey = null;

            // Only determines the location; loading happens later through Load.
            DetermineDataLocation();
        }

        /// <summary>
        /// Ort der Einstellungen.
        /// </summary>
        public Location DataLocation
        {
            get { return _location; }
        }

        /// <summary>
        /// Prüft, ob die Einstellungen in der Datei für den aktuellen Benutzer vorhanden sind.
        /// </summary>
        public bool IsFileCurrentUserAvailable
        {
            get { return _flagFileCurrentUser; }
        }

        /// <summary>
        /// Prüft, ob die Einstellungen in der Datei für den gesamten Computer vorhanden sind.
        /// </summary>
        public bool IsFileLocalMachineAvailable
        {
            get { return _flagFileLocalMachine; }
        }

        /// <summary>
        /// Prüft, ob die Einstellungen an dem Ort HKEY_CURRENT_USER\Software\_appName_\_appVersion_ vorhanden sind.
        /// </summary>
        public bool IsRegCurrentUserAvailable
        {
            get { return _flagRegCurrentUser; }
        }

        /// <summary>
        /// Prüft, ob die Einstellungen an dem Ort HKEY_LOCAL_MACHINE\Software\_appName_\_appVersion_ vorhanden sind.
        /// </summary>
        public bool IsRegLocalMachineAvailable
        {
            get { return _flagRegLocalMachine; }
        }

        public string this[string entry_name]
        {
            // Throws KeyNotFoundException for unknown names; GetValue returns a default instead.
            get { return _entries[entry_name].Value; }
            set
            {
                SettingsEntry entry;

                // A missing name is added on write, and every write marks the entry dirty even if
                // the value did not change.
                if (!_entries.TryGetValue(entry_name, out entry))
                    _entries.Add(entry_name, entry = new SettingsEntry(entry_name));

                entry.Value = value;
                entry.Dirty = true;
            }
        }

        /// <summary>
        /// Namen der Einstellungsschlüssle.
        /// </summary>
        public IEnumerator<string> EntryNames
        {
            // Enumerates the live key collection; setting a new entry while enumerating
            // invalidates it.
            get { return _entries.Keys.GetEnumerator(); }
        }

        /// <summary>
        /// Gibt den Wert zu einem Einstellungsschlüssel zurück. Ist kein Wert vorhanden, so wird der Standardwert verwendet.
        /// </summary>
        /// <param name="entry_name">Name des Einstellungsschlüssels.</param>
        /// <param name="default_value">Standardwert.</param>
        /// <param name="set_if_not_exists">Setzt den Standardwert, falls kein Schlüssel vorhanden war.</param>
        /// <returns>Wert des Einstellungsschlüssels oder Standardwert.</returns>
        public string GetValue(string entry_name, string default_value, bool set_if_not_exists)
        {
            SettingsEntry entry;
            // An existing entry wins, even with an empty value; the default applies only to
            // missing names.
            if (_entries.TryGetValue(entry_name, out entry))
                return entry.Value;

            if (set_if_not_exists)
                SetValue(entry_name, default_value);

            return default_value;
        }

        /// <summary>
        /// Gibt den Wert zu einem Einstellungsschlüssel zurück. Ist kein Wert vorhanden, so wird der Standardwert verwendet.
        /// </summary>
        /// <param name="entry_name">Name des Einstellungsschlüssels.</param>
        /// <param name="default_value">Standardwert.</param>
        /// <returns>Wert des Einstellungsschlüssels oder Standardwert.</returns>
        public string GetValue(string entry_name, string default_value)
        {
            return GetValue(entry_name, default_value, false);
        }

        /// <summary>
        /// Gibt den Wert zu einem Einstellungsschlüssel zurück.
        /// </summary>
        /// <param name="entry_name">Name des Einstellungsschlüssels.</param>
        /// <returns>Wert des Einstellungsschlüssels oder Standardwert.</returns>
        public string GetValue(string entry_name)
        {
            return GetValue(entry_name, "");
        }

        /// <summary>
        /// Setzt den Wert zu einem Einstellungsschlüssel.
        /// </summary>
        /// <param name="entry_name">Name des Einstellungsschlüssels.</param>
        /// <param name="value">Wert des Einstellungsschlüssels.</param>
        public void SetValue(string entry_name, string value)
        {
            this[entry_name] = value;
        }

        /// <summary>
        /// Prückt, ob die Einstellungen in der Datei für den aktuellen Benutzer vorhanden sind.
        /// </summary>
        public bool CheckFileCurrentUser()
        {
            _flagFileCurrentUser = false;

            // A missing file simply means no settings; the flag was already cleared above.
            if (!File.Exists(_filePathCurrentUser + _fileName))
                return false;

            IniFile ini_file = new IniFile(_filePathCurrentUser + _fileName);

            string[] Sections = ini_file.GetAllSections();

            foreach (string Section in Sections)
            {
                // The file counts only if it contains a section named after the app version, so
                // other versions' data is ignored.
                if (Section == _fileSection)
                {
                    _flagFileCurrentUser = true;
                    break;
                }
            }

            return _flagFileCurrentUser;
        }

        /// <summary>
        /// Prückt, ob die Einstellungen in der Datei für den gesamten Computer vorhanden sind.
        /// </summary>
        public bool CheckFileLocalMachine()
        {
            _flagFileLocalMachine = false;

            if (!File.Exists(_filePathLocalMachine + _fileName))
                return false;

            IniFile ini_file = new IniFile(_filePathLocalMachine + _fileName);

            string[] sections = ini_file.GetAllSections();

            foreach (string Section in sections)
            {
                if (Section == _fileSection)
                {
                    _flagFileLocalMachine = true;
                    break;
                }
            }

            return _flagFileLocalMachine;
        }

        /// <summary>
        /// Prückt, ob die Einstellungen an dem Ort HKEY_CURRENT_USER\Software\_appName_\_appVersion_ vorhanden sind.
        /// </summary>
        public bool CheckRegCurrentUser()
        {
            RegistryKey registry_key = null;

            // Only the versioned key counts; the key for the app name alone is not enough.
            _flagRegCurrentUser = (registry_key = _regKeyCurrentUser.OpenSubKey(_regSubKeys[0])) != null;

            // Closed right away since only existence is checked.
            if (_flagRegCurrentUser)
                registry_key.Close();

            return _flagRegCurrentUser;
        }

        /// <summary>
        /// Prückt, ob die Einstellungen an dem Ort HKEY_LOCAL_MACHINE\Software\_appName_\_appVersion_ vorhanden sind.
        /// </summary>
        public bool CheckRegLocalMachine()
        {
            RegistryKey registry_key = null;

            _flagRegLocalMachine = (registry_key = _regKeyLocalMachine.OpenSubKey(_regSubKeys[0])) != null;

            if (_flagRegLocalMachine)
                registry_key.Close();

            return _flagRegLocalMachine;
        }

        /// <summary>
        /// Bestimmt den Ort fund setzt alle Flags sowie den Dateipfad o. Registry-Eintrag auf den letzten Ort.
        /// Prioritäten der Orte:
        /// FILE_CURRENT_USER, REGISTRY_CURRENT_USER, FILE_LOCAL_MACHINE, REGISTRY_LOCAL_MACHINE.
        /// </summary>
        public Location DetermineDataLocation()
        {
            // All state is reset first, so a location that disappeared since the last call is not
            // kept.
            _location = Location.NONE;
            _flagFileCurrentUser = false;
            _flagFileLocalMachine = false;
            _flagRegCurrentUser = false;
            _flagRegLocalMachine = false;
            _regKey = null;
            _filePath = "";

            // All four checks run regardless of priority so every flag reflects the current state.
            CheckFileCurrentUser();
            CheckFileLocalMachine();
            CheckRegCurrentUser();
            CheckRegLocalMachine();

            // Einträge im gesamten Computer sind in der Registry deprecated
            if (_flagFileLocalMachine && _flagRegLocalMachine)
            {
                try
                {
                    ClearRegLocalMachine();
                }
                catch { }
            }

            // Setting user.

            if (_flagFileCurrentUser)
            {
                _location = Location.FILE_CURRENT_USER;
                _filePath = _filePathCurrentUser;
            }
            else
                if (_flagRegCurrentUser)
                {
                    _location = Location.REGISTRY_CURRENT_USER;
                    _regKey = _regKeyCurrentUser;
                }

            // Setting local machine.

            else
                if (_flagFileLocalMachine)
                {
                    _location = Location.FILE_LOCAL_MACHINE;
                    _filePath = _filePathLocalMachine;
                }
                else
                    if (_flagRegLocalMachine)
                    {
                        _location = Location.REGISTRY_LOCAL_MACHINE;
                        _regKey = _regKeyLocalMachine;
                    }

            return _location;
        }

        /// <summary>
        /// Setzt alle Einstellungeinträge auf dirty.
        /// </summary>
        public void SetAllDirty()
        {
            foreach (SettingsEntry entry in _entries.Values)
                entry.Dirty = true;
        }

        /// <summary>
        /// Lädt die Einstellungen vom letzten Ort. Prioritäten der Orte:
        /// FILE_CURRENT_USER, REGISTRY_CURRENT_USER, FILE_LOCAL_MACHINE, REGISTRY_LOCAL_MACHINE.
        /// </summary>
        public bool Load()
        {
            // A location found earlier is reused without rechecking; call DetermineDataLocation to
            // pick up changes such as newly created stores.
            if (_location == Location.NONE)
                if (DetermineDataLocation() == Location.NONE)
                    return false;

            switch (_location)
            {
                case Location.FILE_CURRENT_USER:
                case Location.FILE_LOCAL_MACHINE:
                    return LoadFromLocalFile();
                case Location.REGISTRY_CURRENT_USER:
                case Location.REGISTRY_LOCAL_MACHINE:
                    return LoadFromRegistry();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lädt die Einstellungen von einer Datei.
        /// </summary>
        private bool LoadFromLocalFile()
        {
            if (_filePath == "")
                return false;

            // Loading replaces all entries, including unsaved dirty ones.
            _entries.Clear();

            IniFile ini_file = new IniFile(_filePath + _fileName);

            string[] section_keys = ini_file.GetAllSectionKeys(_fileSection);

            _entries.Clear();

            foreach (String key in section_keys)
            {
                string value = ini_file.GetKeyValue(_fileSection, key, "");

                // Loaded entries start clean, so only later changes are written back.
                _entries.Add(key, new SettingsEntry(key, value));
            }

            return true;
        }

        /// <summary>
        /// Lädt die Einstellungen von der Registry.
        /// </summary>
        private bool LoadFromRegistry()
        {
            if (_regKey == null)
                return false;

            // Read-only access suffices for loading.
            RegistryKey registry_key = _regKey.OpenSubKey(_regSubKeys[0]);

            if (registry_key == null)
                return false;

            string[] value_names = registry_key.GetValueNames();

            _entries.Clear();

            foreach (String value_name in value_names)
            {
                // Every value kind is turned into text with ToString, so a multi-string value
                // loads as its type name and a DWORD as its decimal digits.
                string value = registry_key.GetValue(value_name).ToString();

                _entries.Add(value_name, new SettingsEntry(value_name, value));
            }

            registry_key.Close();

            return true;
        }

        /// <summary>
        /// Schreibt die Einstellungen an den letzten Ort.
        /// Prioritäten der Orte:
        /// FILE_CURRENT_USER, REGISTRY_CURRENT_USER, FILE_LOCAL_MACHINE, REGISTRY_LOCAL_MACHINE.
        /// </summary>
        public bool Flush()
        {
            // With no store yet, nothing is saved and entries stay dirty; a Create method must run
            // first and DetermineDataLocation be called again.
            if (_location == Location.NONE)
                if (DetermineDataLocation() == Location.NONE)
                    return false;

            switch (_location)
            {
                case Location.FILE_CURRENT_USER:
                case Location.FILE_LOCAL_MACHINE:
                    return SaveToLocalFile();
                case Location.REGISTRY_CURRENT_USER:
                case Location.REGISTRY_LOCAL_MACHINE:
                    return SaveToRegistry();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Schreibt die Einstellungen an eine Datei.
        /// </summary>
        private bool SaveToLocalFile()
        {
            IniFile ini_file = new IniFile(_filePath + _fileName);

            foreach (SettingsEntry entry in _entries.Values)
            {
                if (entry.Dirty)
                {
                    // Stops at the first failed write; entries written before it stay clean, the
                    // rest stay dirty for a retry.
                    if (!ini_file.WriteKeyValue(_fileSection, entry.Name, entry.Value))
                        return false;

                    entry.Dirty = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Schreibt die Einstellungen in die Registry.
        /// </summary>
        private bool SaveToRegistry()
        {
            // The second argument requests write access, which SetValue needs.
            RegistryKey registry_key = _regKey.OpenSubKey(_regSubKeys[0], true);

            if (registry_key == null)
                return false;

            foreach (SettingsEntry entry in _entries.Values)
            {
                if (entry.Dirty)
                {
                    try
                    {
                        // Every value is written as a string, whatever kind it had when loaded.
                        registry_key.SetValue(entry.Name, entry.Value);
                    }
                    catch
                    {
                        registry_key.Close();

                        return false;
                    }

                    entry.Dirty = false;
                }
            }

            registry_key.Close();

            return true;
        }

        /// <summary>
        /// Erstellt die Datei der Einstellungen für den aktuellen Benutzer und prüft, ob sie beschrieben werden kann.
        /// </summary>
        public bool CreateFileCurrentUser()
        {
            _flagFileCurrentUser = false;

            // CreateDirectory throws rather than returning null on failure, so errors surface as
            // exceptions here.
            if (!Directory.Exists(_filePathCurrentUser) && Directory.CreateDirectory(_filePathCurrentUser) == null)
                return false;

            if (!File.Exists(_filePathCurrentUser + _fileName))
            {
                // Creates the empty file so the INI writes below have a target.
                FileStream file_stream = File.Create(_filePathCurrentUser + _fileName);

                if (file_stream == null)
                    return false;

                file_stream.Close();
            }

            IniFile ini_file = new IniFile(_filePathCurrentUser + _fileName);

            // A throwaway key is written and removed to prove the file is writable; it also leaves
            // the version section in place, which later makes the file count as available.
            if (!ini_file.WriteKeyValue(_fileSection, "foo", "77"))
                return false;

            if (!ini_file.RemoveKey(_fileSection, "foo"))
                return false;

            _flagFileCurrentUser = true;

            return true;
        }

        /// <summary>
        /// Erstellt die Datei der Einstellungen für den gesamten Computer und prüft, ob sie beschrieben werden kann.
        /// </summary>
        public bool CreateFileLocalMachine()
        {
            _flagFileLocalMachine = false;

            if (!Directory.Exists(_filePathLocalMachine) && Directory.CreateDirectory(_filePathLocalMachine) == null)
                return false;

            if (!File.Exists(_filePathLocalMachine + _fileName))
            {
                FileStream file_stream = File.Create(_filePathLocalMachine + _fileName);

                if (file_stream == null)
                    return false;

                file_stream.Close();
            }

            IniFile ini_file = new IniFile(_filePathLocalMachine + _fileName);

            if (!ini_file.WriteKeyValue(_fileSection, "foo", "77"))
                return false;

            if (!ini_file.RemoveKey(_fileSection, "foo"))
                return false;

            _flagFileLocalMachine = true;

            return true;
        }

        /// <summary>
        /// Erstellt den Ort HKEY_CURRENT_USER\Software\_appName_\_appVersion_ für die Einstellungen.
        /// </summary>
        public bool CreateRegCurrentUser()
        {
            _flagRegCurrentUser = false;

            // Creating the key also creates its missing parents.
            if (_regKeyCurrentUser.CreateSubKey(_regSubKeys[0]) == null)
                return false;

            _flagRegCurrentUser = true;

            // Returns true when the key was created; the flag reflects success as well.
            return true;
        }

        /// <summary>
        /// Erstellt den Ort HKEY_LOCAL_MACHINE\Software\_appName_\_appVersion_ für die Einstellungen.
        /// </summary>
        public bool CreateRegLocalMachine()
        {
            _flagRegLocalMachine = false;

            if (_regKeyLocalMachine.CreateSubKey(_regSubKeys[0]) == null)
                return false;

            _flagRegLocalMachine = true;

            return true;
        }

        /// <summary>
        /// Löscht alle Einstellungen in der Datei für den aktuellen Benutzer.
        /// </summary>
        public bool ClearFileCurrentUser()
        {
            IniFile ini_file = new IniFile(_filePathCurrentUser + _fileName);

            // Removes only this version's section; other versions in the same file stay.
            ini_file.RemoveSection(_fileSection);

            // The file, and then its folder if nothing else remains there, is deleted only once no
            // version has data left. Deletion errors are ignored and the re-check below reports
            // the result.
            if (ini_file.GetAllSections().Length == 0)
            {
                try
                {
                    File.Delete(_filePathCurrentUser + _fileName);

                    if (Directory.GetFiles(_filePathCurrentUser).Length == 0)
                        Directory.Delete(_filePathCurrentUser);
                }
                catch { }
            }

            // Success means no settings remain at this place, judged by a fresh check.
            return !CheckFileCurrentUser();
        }

        /// <summary>
        /// Löscht alle Einstellungen in der Datei für den gesamten Computer.
        /// </summary>
        public bool ClearFileLocalMachine()
        {
            IniFile ini_file = new IniFile(_filePathLocalMachine + _fileName);

            ini_file.RemoveSection(_fileSection);

            if (ini_file.GetAllSections().Length == 0)
            {
                try
                {
                    File.Delete(_filePathLocalMachine + _fileName);

                    if (Directory.GetFiles(_filePathLocalMachine).Length == 0)
                        Directory.Delete(_filePathLocalMachine);
                }
                catch { }
            }

            return !CheckFileLocalMachine();
        }

        /// <summary>
        /// Löscht alle Einstellungen am Ort HKEY_CURRENT_USER\Software\_appName_.
        /// </summary>
        public bool ClearRegCurrentUser()
        {
            // Relies on the flag set by the last check, so a key that appeared since then is not
            // removed.
            if (!_flagRegCurrentUser)
                return false;

            // Removes the versioned key with all subkeys; parents go only when they have no
            // subkeys left, values on them are not considered.
            _regKeyCurrentUser.DeleteSubKeyTree(_regSubKeys[0]);

            for (int i = 1; i < _regSubKeys.Count; i++)
            {
                RegistryKey registry_key = _regKeyCurrentUser.OpenSubKey(_regSubKeys[i]);

                if (registry_key != null)
                {
                    bool is_empty = registry_key.GetSubKeyNames().Length == 0;

                    registry_key.Close();

                    if (is_empty)
                        _regKeyCurrentUser.DeleteSubKeyTree(_regSubKeys[i]);
                }
            }

            return !CheckRegCurrentUser();
        }

        /// <summary>
        /// Löscht alle Einstellungen am Ort HKEY_LOCAL_MACHINE\Software\_appName_.
        /// </summary>
        public bool ClearRegLocalMachine()
        {
            if (!_flagRegLocalMachine)
                return false;

            _regKeyLocalMachine.DeleteSubKeyTree(_regSubKeys[0]);

            for (int i = 1; i < _regSubKeys.Count; i++)
            {
                RegistryKey registry_key = _regKeyLocalMachine.OpenSubKey(_regSubKeys[i]);

                if (registry_key != null)
                {
                    bool is_empty = registry_key.GetSubKeyNames().Length == 0;

                    registry_key.Close();

                    if (is_empty)
                        _regKeyLocalMachine.DeleteSubKeyTree(_regSubKeys[i]);
                }
            }

            return !CheckRegLocalMachine();
        }
    }
}
