namespace BaseGeneric.Session
{
    using System;
    using BaseGeneric.Logging;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Logging-Mechanismus.
    /// </summary>
    public class Logger : Logging.Logger
    {
        /// <summary>
        /// Informationen zur Log-Datei.
        /// </summary>
        private FileInfo _log_file_info;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="app_name">App-Name der Session, für die ein Logging-Mechanismus erstellt werden soll.</param>
        public Logger(string app_name)
            : base()
        {
            // The file name is fixed, so every instance and application started from the same
            // folder writes into the same file.
            string path = Application.StartupPath + "\\logger.html";

            _log_file_info = new FileInfo(path);

            try
            {
                // CreateText truncates any existing file, so each new Logger drops the previous
                // run's log.
                StreamWriter stream_writer = File.CreateText(_log_file_info.FullName);

                stream_writer.WriteLine("<html>");
                stream_writer.WriteLine("  <head>");
                // app_name is inserted without HTML escaping.
                stream_writer.WriteLine("    <title>" + app_name + " - Log-Datei</title>");
                stream_writer.WriteLine("  </head>");
                stream_writer.WriteLine("  <body>");

                stream_writer.Close();
            }
            catch { }
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        ~Logger()
        {
            try
            {
                // The closing tags are written only if the finalizer runs; after an abrupt exit
                // the file stays unclosed, which browsers tolerate.
                StreamWriter stream_writer = File.AppendText(_log_file_info.FullName);

                stream_writer.WriteLine("  </body>");
                stream_writer.WriteLine("</html>");

                stream_writer.Close();
            }
            catch { }
        }

        /// <summary>
        /// Wird aufgerufen, sobald ein neuer Log-Eintrag hinzugefügt wurde.
        /// </summary>
        /// <param name="e">Argumente für den neuen Log-Eintrag.</param>
        protected override void OnNewLog(LogEventArgs e)
        {
            // The message is inserted verbatim, so markup in a log message is interpreted by the
            // browser.
            string text = MakeHTML(e.LogEntry);

            try
            {
                // The file is opened and closed per entry, so content is on disk right after each
                // log call.
                StreamWriter stream_writer = File.AppendText(_log_file_info.FullName);

                stream_writer.WriteLine(text);

                stream_writer.Close();
            }
            catch { }

            // Calling the base keeps the chain intact for further overrides.
            base.OnNewLog(e);
        }

        /// <summary>
        /// Erstellt einen HTML-String aus einem Log-Eintrag.
        /// </summary>
        /// <param name="log_entry">Log-Eintrag, aus dem der HTML-String erstellt werden soll.</param>
        /// <returns>Aus dem Log-Eintrag erstellter HTML-String.</returns>
        private string MakeHTML(LogEntry log_entry)
        {
            string ret = "    ";

            ret += "<font color=\"#";

            switch (log_entry.Type)
            {
                case LogEntry.LogType.Info:
                    ret += "00008B";
                    break;
                case LogEntry.LogType.Success:
                    ret += "008000";
                    break;
                case LogEntry.LogType.Warning:
                    ret += "FFA500";
                    break;
                case LogEntry.LogType.Error:
                    ret += "FF0000";
                    break;
                default:
                    ret += "000000";
                    break;
            }

            ret += "\">";
            ret += log_entry.Message;
            ret += "</font><br/>";

            return ret;
        }
    }
}
