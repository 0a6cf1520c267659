namespace BaseGeneric.Settings
{
    /// <summary>
    /// Klasse zur Repräsentation eines Einstellungseintrags.
    /// </summary>
    internal class SettingsEntry
    {
        /// <summary>
        /// Name des Einstellungseintrags.
        /// </summary>
        private string _name;

        /// <summary>
        /// Wert des Einstellungseintrags.
        /// </summary>
        private string _value;

        /// <summary>
        /// Dirty-Flag.
        /// </summary>
        private bool _dirty;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public SettingsEntry()
        {
            // Entries created without a value hold an empty string, not null.
            _name = "";
            _value = "";
            // A fresh entry counts as already persisted; only the setter path in Settings marks
            // entries dirty.
            _dirty = false;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="name">Name des Einstellungseintrags.</param>
        public SettingsEntry(string name)
        {
            _name = name;
            _value = "";
            _dirty = false;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="name">Name des Einstellungseintrags.</param>
        /// <param name="value">Wert des Einstellungseintrags.</param>
        public SettingsEntry(string name, string value)
        {
            _name = name;
            _value = value;
            _dirty = false;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="name">Name des Einstellungseintrags.</param>
        /// <param name="value">Wert des Einstellungseintrags.</param>
        /// <param name="dirty">Dirty-Flag.</param>
        public SettingsEntry(string name, string value, bool dirty)
        {
            _name = name;
            _value = value;
            _dirty = dirty;
        }

        /// <summary>
        /// Name des Einstellungseintrags.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Wert des Einstellungseintrags.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Dirty-Flag.
        /// </summary>
        public bool Dirty
        {
            get { return _dirty; }
            // Save methods write only dirty entries and clear the flag after each successful
            // write.
            set { _dirty = value; }
        }
    }
}
