namespace BaseGeneric.Logging
{
    using System;

    /// <summary>
    /// Handler für den Event, dass ein neuer Log-Eintrag in einer Logging-Instanz hinzugefügt wird.
    /// </summary>
    /// <param name="e">Argumente für den neuen Log-Eintrag.</param>
    public delegate void LogEventHandler(LogEventArgs e);

    /// <summary>
    /// Argumente für den Event, dass ein neuer Log-Eintrag in einer Logging-Instanz hinzugefügt wird.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        /// <summary>
        /// Log-Eintrag.
        /// </summary>
        private LogEntry _log_entry;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="log_entry">Log-Eintrag.</param>
        public LogEventArgs(LogEntry log_entry)
        {
            // The entry is held by reference, so handlers see the same object that was logged.
            _log_entry = log_entry;
        }

        /// <summary>
        /// Log-Eintrag.
        /// </summary>
        public LogEntry LogEntry
        {
            get { return _log_entry; }
        }

        /// <summary>
        /// Ausgabe des Log-Eintrags.
        /// </summary>
        public string Message
        {
            // Message and Type forward to the entry and throw if it was constructed with null.
            get { return _log_entry.Message; }
        }

        /// <summary>
        /// Typ des Log-Eintrags.
        /// </summary>
        public LogEntry.LogType Type
        {
            get { return _log_entry.Type; }
        }
    }
}
