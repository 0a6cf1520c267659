namespace BaseGeneric.Utils
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Statische Klasse mit nützlichen Funktionen zum Umgang mit Strings.
    /// </summary>
    public static class String
    {
        /// <summary>
        /// Verschlüsselt einen String nach dem Verfahren MD5.
        /// </summary>
        /// <param name="inp">Unverschlüsseltert String.</param>
        /// <returns>Verschlüsselter String.</returns>
        public static string Encrypt(string inp)
        {
            // MD5 is a one-way hash, so the result cannot be turned back into the input despite
            // the method name. The output is always 32 lowercase hex characters.
            MD5CryptoServiceProvider MD5Provider = new MD5CryptoServiceProvider();

            // ASCII encoding maps every non-ASCII character to '?', so inputs differing only in
            // such characters hash alike.
            byte[] InputBytes = Encoding.ASCII.GetBytes(inp);

            byte[] OutputBytes;

            OutputBytes = MD5Provider.ComputeHash(InputBytes);

            StringBuilder Output = new StringBuilder();
            for (int i = 0; i < OutputBytes.Length; ++i)
            {
                Output.AppendFormat("{0:x2}", OutputBytes[i]);
            }

            return Output.ToString();
        }

        /// <summary>
        /// Berechnet die Übereinstimmung zweier Strings.
        /// </summary>
        /// <param name="pattern">Muster.</param>
        /// <param name="test">Zu prüfender String.</param>
        /// <returns>Übereinstimmung der Strings.</returns>
        public static float MatchingScore(string pattern, string test)
        {
            // Only an exact, case-sensitive match yields 1; otherwise the score is computed by
            // position.
            if (test.Equals(pattern))
                return 1;

            float score = 0;

            int
                min = Math.Min(pattern.Length, test.Length),
                max = Math.Max(pattern.Length, test.Length),
                matches = 0;

            string
                tl = test.ToLower(),
                pl = pattern.ToLower();

            // Compares characters at the same index only, so an insertion shifts everything after
            // it out of alignment.
            for (int i = 0; i < min; i++)
            {
                if (tl[i] == pl[i]) matches++;
                // Each position scores 1 for a case-insensitive match and another 1 for an exact
                // match, then is halved; "Abc" against "abd" gives (2+1+2+2)*0.5/3 ≈ 0.67.
                if (test[i] == pattern[i]) matches++;
            }

            // Divides by the longer length, so extra trailing characters lower the score; an equal
            // pair of empty strings already returned 1 above.
            score = ((float)matches * 0.5f) / max;

            return score;
        }

        /// <summary>
        /// Berechnet die Levenshtein-Distanz zweier Strings.
        /// </summary>
        /// <param name="s1">Erster String.</param>
        /// <param name="s2">Zweiter String.</param>
        /// <returns>Levenshtein-Distanz der Strings.</returns>
        public static int Levenshtein(string s1, string s2)
        {
            int n = s1.Length;
            int m = s2.Length;

            // An empty string needs exactly one insertion per character of the other.
            if (n == 0)
                return m;

            if (m == 0)
                return n;

            // d[i, j] holds the distance between the first i characters of s1 and the first j of
            // s2.
            int[,] d = new int[n + 1, m + 1];

            // Initialize the arrays.
            for (int i = 0; i <= n; d[i, 0] = i++)
            {
                // Intentionally left blank.
            }

            for (int i = 0; i <= m; d[0, i] = i++)
            {
                // Intentionally left blank.
            }

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    int cost = (s1[i - 1] == s2[j - 1]) ? 0 : 1;

                    // Minimum over deletion, insertion and substitution (or a free match);
                    // "kitten" to "sitting" gives 3.
                    d[i, j] = Math.Min(
                                    Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                                    d[i - 1, j - 1] + cost);
                }
            }

            return d[n, m];
        }

        /// <summary>
        /// Berechnet die Damerau-Levenshtein-Distanz zweier Strings.
        /// </summary>
        /// <param name="s1">Erster String.</param>
        /// <param name="s2">Zweiter String.</param>
        /// <returns>Damerau-Levenshtein-Distanz der Strings.</returns>
        public static int DamerauLevenshtein(string s1, string s2)
        {
            int n = s1.Length;
            int m = s2.Length;

            if (n == 0)
                return m;

            if (m == 0)
                return n;

            int[,] d = new int[n + 1, m + 1];

            // Initialize the arrays.
            for (int i = 0; i <= n; d[i, 0] = i++)
            {
                // Intentionally left blank.
            }

            for (int i = 0; i <= m; d[0, i] = i++)
            {
                // Intentionally left blank.
            }

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    int cost = (s1[i - 1] == s2[j - 1]) ? 0 : 1;

                    d[i, j] = Math.Min(
                                    Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                                    d[i - 1, j - 1] + cost);

                    // Adds adjacent transpositions in the restricted (optimal string alignment)
                    // form; "ab" to "ba" gives 1 instead of 2. The cost passed on is that of the
                    // current pair.
                    if (i > 1 && j > 1 && s1[i - 1] == s2[j - 2] && s1[i - 2] == s2[j - 1])
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + cost);
                }
            }

            return d[n, m];
        }
    }
}
