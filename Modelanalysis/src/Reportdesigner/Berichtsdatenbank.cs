using System.Data.SQLite;
using System.IO;

namespace Modelanalysis.Reportdesigner
{
    /// <summary>
    /// Schema of the standard-report database, shipped as Berichtsdatenbank.sql in this assembly.
    /// Opening the SQLite file creates it when it is missing; this adds the table to it.
    /// </summary>
    internal static class Berichtsdatenbank
    {
        internal static void SchemaAnlegen(SQLiteConnection connection)
        {
            string schema;
            using (Stream stream = typeof(Berichtsdatenbank).Assembly.GetManifestResourceStream("Modelanalysis.Reportdesigner.Berichtsdatenbank.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                schema = reader.ReadToEnd();
            }
            SQLiteCommand statement = new SQLiteCommand(schema, connection);
            statement.ExecuteNonQuery();
        }
    }
}
