-- Schema of the standard-report database (SQLite file PlugIns\Berichtsdesigner): one row per
-- saved report, its name and its layout as XML (columns, then rows; see Berichtsdatenanzeige).
CREATE TABLE IF NOT EXISTS Standardberichte(Name TEXT, Tabellenstruktur TEXT);
