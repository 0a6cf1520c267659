namespace BaseGeneric.Session
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using BaseGeneric;
    using BaseGeneric.Settings;

    /// <summary>
    /// Basisklasse für eine Session.
    /// </summary>
    public abstract class BaseSession
    {
        /// <summary>
        /// Einstellungen.
        /// </summary>
        private Settings _settings;

        /// <summary>
        /// Name der Anwendung.
        /// </summary>
        private string _app_name = "";

        /// <summary>
        /// Version der Anwendung.
        /// </summary>
        private string _app_version = "";

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="app_name">Name der Anwendung.</param>
        /// <param name="app_version">Version der Anwendung.</param>
        public BaseSession(string app_name, string app_version)
            : base()
        {
            // Both values must be set before the settings are created, since they name the INI
            // file, section and registry keys.
            _app_name = app_name;
            _app_version = app_version;

            _settings = new Settings(this, _app_name, _app_version);
            // Load returns false when no stored location exists; that result is ignored and the
            // session starts with no entries.
            _settings.Load();
        }

        /// <summary>
        /// Name der Anwendung.
        /// </summary>
        public string AppName
        {
            get { return _app_name; }
        }

        /// <summary>
        /// Version der Anwendung.
        /// </summary>
        public string AppVersion
        {
            get { return _app_version; }
        }

        /// <summary>
        /// Einstellungen.
        /// </summary>
        public Settings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Entfernt die vollständige Pfadangabe des Programms von einem Pfad.
        /// </summary>
        /// <param name="path">Pfad.</param>
        /// <returns>Um den Programmpfad verkleinerter Pfad.</returns>
        public string GetRelativeStartupPath(string path)
        {
            string appPath = Application.StartupPath;

            // Only a path below the startup folder is shortened; the folder itself and a sibling
            // whose name starts with the same text are returned unchanged.
            if (path.StartsWith(appPath + Path.DirectorySeparatorChar))
                path = path.Substring(appPath.Length + 1);

            return path;
        }
    }
}
