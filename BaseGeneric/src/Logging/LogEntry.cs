namespace BaseGeneric.Logging
{
    using System;

    /// <summary>
    /// Klasse zur Repräsentation eines Log-Eintrags.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Mögliche Typen eines Log-Eintrags.
        /// </summary>
        public enum LogType
        {
            /// <summary>
            /// Log is the default for entries created without an explicit type.
            /// </summary>
            Log,
            Info,
            Success,
            Warning,
            Error
        }

        /// <summary>
        /// Nachricht des Log-Eintrags.
        /// </summary>
        private string _message;

        /// <summary>
        /// Typ des Log-Eintrags.
        /// </summary>
        private LogType _type;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="message">Nachricht des Log-Eintrags.</param>
        public LogEntry(string message)
        {
            // The message is stored as given, including null.
            _message = message;
            _type = LogType.Log;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="message">Nachricht des Log-Eintrags.</param>
        /// <param name="type">Typ des Log-Eintrags.</param>
        public LogEntry(string message, LogType type)
        {
            // Any LogType value is accepted; the HTML log renders unknown values in black.
            _message = message;
            _type = type;
        }

        /// <summary>
        /// Nachricht des Log-Eintrags.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Typ des Log-Eintrags.
        /// </summary>
        public LogType Type
        {
            get { return _type; }
        }
    }
}
