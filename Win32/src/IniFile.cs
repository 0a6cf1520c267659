using System;
using System.Collections.Generic;
using System.IO;

namespace Win32
{
    /// <summary>
    /// Liest und schreibt eine INI-Datei ([Sektion], Schlüssel=Wert) ohne die Profil-Funktionen
    /// von kernel32, damit sie auch unter Mono läuft. Sektionen und Schlüssel ohne Beachtung der
    /// Groß-/Kleinschreibung; jede Änderung wird sofort in die Datei geschrieben.
    /// </summary>
    public class IniFile
    {
        private string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Liefert die Namen aller Sektionen; leer, wenn die Datei fehlt.
        /// </summary>
        public string[] GetAllSections()
        {
            List<string> sections = new List<string>();

            foreach (string line in ReadLines())
            {
                string name = SectionName(line);

                if (name != null)
                    sections.Add(name);
            }

            return sections.ToArray();
        }

        /// <summary>
        /// Liefert die Schlüssel einer Sektion; leer, wenn Sektion oder Datei fehlen.
        /// </summary>
        public string[] GetAllSectionKeys(string section)
        {
            List<string> keys = new List<string>();
            List<string> lines = ReadLines();
            int start = FindSection(lines, section);

            for (int i = start + 1; start >= 0 && i < lines.Count && SectionName(lines[i]) == null; i++)
            {
                string key = KeyName(lines[i]);

                if (key != null)
                    keys.Add(key);
            }

            return keys.ToArray();
        }

        /// <summary>
        /// Liefert den Wert eines Schlüssels oder den Vorgabewert, wenn er fehlt.
        /// </summary>
        public string GetKeyValue(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, FindSection(lines, section), key);

            if (index < 0)
                return defaultValue;

            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Schreibt einen Wert; legt Datei und Sektion bei Bedarf an.
        /// </summary>
        public bool WriteKeyValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, section);

            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }

            int index = FindKey(lines, start, key);

            if (index >= 0)
                lines[index] = key + "=" + value;
            else
                lines.Insert(SectionEnd(lines, start), key + "=" + value);

            return WriteLines(lines);
        }

        /// <summary>
        /// Entfernt einen Schlüssel; die (evtl. leere) Sektion bleibt stehen.
        /// </summary>
        public bool RemoveKey(string section, string key)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, FindSection(lines, section), key);

            if (index >= 0)
                lines.RemoveAt(index);

            return WriteLines(lines);
        }

        /// <summary>
        /// Entfernt eine Sektion mit allen Schlüsseln.
        /// </summary>
        public bool RemoveSection(string section)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, section);

            if (start < 0)
                return true;

            lines.RemoveRange(start, SectionEnd(lines, start) - start);

            return WriteLines(lines);
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(_path))
                return new List<string>();

            return new List<string>(File.ReadAllLines(_path));
        }

        private bool WriteLines(List<string> lines)
        {
            try
            {
                File.WriteAllLines(_path, lines.ToArray());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string SectionName(string line)
        {
            string text = line.Trim();

            if (text.StartsWith("[") && text.EndsWith("]"))
                return text.Substring(1, text.Length - 2).Trim();

            return null;
        }

        private static string KeyName(string line)
        {
            string text = line.Trim();
            int equals = text.IndexOf('=');

            if (equals <= 0 || text.StartsWith(";"))
                return null;

            return text.Substring(0, equals).Trim();
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
                if (string.Equals(SectionName(lines[i]), section, StringComparison.OrdinalIgnoreCase))
                    return i;

            return -1;
        }

        /// <summary>
        /// Zeile nach der letzten Schlüsselzeile der Sektion (Leerzeilen davor gehören nicht dazu).
        /// </summary>
        private static int SectionEnd(List<string> lines, int start)
        {
            int end = start + 1;

            for (int i = start + 1; i < lines.Count && SectionName(lines[i]) == null; i++)
                if (lines[i].Trim() != "")
                    end = i + 1;

            return end;
        }

        private static int FindKey(List<string> lines, int start, string key)
        {
            for (int i = start + 1; start >= 0 && i < lines.Count && SectionName(lines[i]) == null; i++)
                if (string.Equals(KeyName(lines[i]), key, StringComparison.OrdinalIgnoreCase))
                    return i;

            return -1;
        }
    }
}
