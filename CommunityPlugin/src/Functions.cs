/*
 * Provides string and database lookup helpers. addslashes doubles backslashes and puts a backslash
 * before single quotes. get_User_komplett reads one user row and formats it as nick followed by
 * the first and last name in parentheses.
 */
using System;

using System.Data;

namespace CommunityPlugin
{
    class Functions
    {
        public Functions()
        {}

        /* ------------------------------------------------------------------------ */
        /*    addslashes
        /* ------------------------------------------------------------------------ */
        public string addslashes(string text)
        {
            // Backslashes and single quotes are escaped; a text like O'Neil becomes O\'Neil.
            text = text.Replace("\\", "\\\\").Replace("'", "\\'");
            return text;
        }

        /* ------------------------------------------------------------------------ */
        /*    DB abfragen ...
        /* ------------------------------------------------------------------------ */
        public string get_User_komplett(int ID)
        {
            string user = "Unbekannter User";
            try
            {
                DBfunctions func = new DBfunctions();
                func.DBconnect();
                // On its first call, Instance shows the DB_Server dialog modally, so the first
                // lookup can wait on user input.
                GlobalData gd = GlobalData.Instance();
                DataTable dt_user = func.DBlesen("SELECT nick, nachname, vorname FROM user WHERE ID = '" + ID + "'");
                // Rows[0] throws when no user has this ID, and the catch then leaves the fallback
                // text in place.
                user = dt_user.Rows[0]["nick"] + " (" + dt_user.Rows[0]["vorname"]
                     + " " + dt_user.Rows[0]["nachname"] + ")";
                func.DBclose();
            }
            catch
            { }
            // Any failure, whether in the connection, the query or a missing column, yields
            // "Unbekannter User" instead of an exception.
            return user;
        }
    }
}
