namespace BaseGeneric.Logging
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Klasse zur Erstellung eines einfachen Logging-Mechanismuss.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Globale Logging-Instanz.
        /// </summary>
        private static Logger _global_logger = new Logger();

        /// <summary>
        /// Alle Log-Einträge.
        /// </summary>
        private Queue<LogEntry> _log_entries;

        /// <summary>
        /// Maximale Anzahl von Log-Einträgen.
        /// </summary>
        private int _max_log_entries;

        /// <summary>
        /// Interner Event für neue Log-Einträge.
        /// </summary>
        private event LogEventHandler _on_new_log;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Logger()
        {
            // Entries are kept oldest first, so trimming with Dequeue always drops the oldest.
            _log_entries = new Queue<LogEntry>();

            // A negative limit means unbounded; zero keeps no entries at all, though NewLog still
            // fires.
            _max_log_entries = -1;

            // OnNewLog is wired in as the first handler, so subclass overrides run before any
            // external NewLog subscribers, and the event is never null when raised.
            _on_new_log += new LogEventHandler(OnNewLog);
        }

        /// <summary>
        /// Globale Logging-Instanz.
        /// </summary>
        public static Logger GlobalLogger
        {
            get { return _global_logger; }
            // Replacing the global instance does not carry over entries or subscribers from the
            // previous one.
            set { _global_logger = value; }
        }

        /// <summary>
        /// Alle Log-Einträge.
        /// </summary>
        public IEnumerator<LogEntry> LogEntries
        {
            // The enumerator walks the live queue; logging while it is in use invalidates it.
            get { return _log_entries.GetEnumerator(); }
        }

        /// <summary>
        /// Maximale Anzahl von Log-Einträgen.
        /// </summary>
        public int MaxLogEntries
        {
            get { return _max_log_entries; }
            set
            {
                // Storing a negative value only lifts the limit; entries already dropped are not
                // restored.
                if((_max_log_entries = value) < 0)
                    return;

                while(_log_entries.Count > _max_log_entries)
                    _log_entries.Dequeue();
            }
        }

        /// <summary>
        /// Event für neuen Log-Eintrag.
        /// </summary>
        public event LogEventHandler NewLog
        {
            add { _on_new_log += value; }
            remove { _on_new_log -= value; }
        }

        /// <summary>
        /// Fügt ein einfaches Log zur Logging-Instanz hinzu.
        /// </summary>
        /// <param name="message">Nachricht des Log-Eintrags.</param>
        public void Log(string message)
        {
            Log(new LogEntry(message));
        }

        /// <summary>
        /// Fügt ein einfaches Log zur Logging-Instanz hinzu.
        /// </summary>
        /// <param name="message">Nachricht des Log-Eintrags.</param>
        /// <param name="type">Typ des Log-Eintrags.</param>
        public void Log(string message, LogEntry.LogType type)
        {
            Log(new LogEntry(message, type));
        }

        /// <summary>
        /// Fügt ein Exception-Log zur Logging-Instanz hinzu.
        /// </summary>
        /// <param name="exception">Exception, zu der ein Log-Eintrag erstellt werden soll.</param>
        public void Log(Exception exception)
        {
            // Source and StackTrace may be null for an exception that was never thrown; string
            // concatenation then contributes nothing.
            string message = "Exception in " + exception.Source;

            message += "\n\n" + exception.Message + "\n\n";

            message += exception.StackTrace;

            Log(new LogEntry(message, LogEntry.LogType.Error));
        }

        /// <summary>
        /// Fügt einen Log-Eintrag der Logging-Instanz hinzu.
        /// </summary>
        /// <param name="log_entry">Hinzuzufügender Log-Eintrag.</param>
        public void Log(LogEntry log_entry)
        {
            _log_entries.Enqueue(log_entry);

            // Trim after enqueueing so the new entry counts toward the limit; with limit 3 and 3
            // stored, the fourth evicts the first.
            if(_max_log_entries >= 0)
                while(_log_entries.Count > _max_log_entries)
                    _log_entries.Dequeue();

            // Raised even when a limit of zero already removed the entry again.
            _on_new_log(new LogEventArgs(log_entry));
        }

        /// <summary>
        /// Wird aufgerufen, sobald ein neuer Log-Eintrag hinzugefügt wurde.
        /// </summary>
        /// <param name="e">Argumente für den neuen Log-Eintrag.</param>
        protected virtual void OnNewLog(LogEventArgs e) { }
    }
}
