/*
 * Holds process-wide connection settings and the current user id behind a lazily created shared
 * instance. The first call to Instance creates the object and then shows the DB_Server dialog
 * modally before returning, so that caller blocks until the dialog closes. The settings start
 * empty, except for the fixed ODBC driver name. The setters store values unchanged, and
 * GetConnectionString and get_Community join them into strings. destroy drops the shared instance,
 * so the next Instance call builds a fresh, empty object and shows the dialog again.
 */
using System;
using System.Windows.Forms;


namespace CommunityPlugin
{
    class GlobalData
    {

        /* ------------------------------------------------------------------------ */
        /*    parameter
        /* ------------------------------------------------------------------------ */
        private static GlobalData _instanz; // ich bin ein singleton

        private string host = "";
        private string port = "";
        private string user = "";
        private string password = "";
        private string database = "";
        private string driver = "MySQL ODBC 3.51 Driver";
        /// <summary>
        /// Stays 0 until set_userID is called.
        /// </summary>
        private int userID;

        /// <summary>
        /// The constructor is public, so objects created directly are separate from the shared
        /// instance returned by Instance.
        /// </summary>
        public GlobalData() { }
        /* ------------------------------------------------------------------------ */
        /*    Konstruktor & verwandtes
        /* ------------------------------------------------------------------------ */
        public static GlobalData Instance()
        {
            if (_instanz == null)
            {
                // The field is set before the dialog opens, so any Instance call made while the
                // dialog runs gets this same object instead of creating another one.
                _instanz = new GlobalData();
                Fenster.DB_Server server = new Fenster.DB_Server();
                server.ShowDialog();
            }
            return _instanz;
        }

        /* ------------------------------------------------------------------------ */
        /*    Object methods
        /* ------------------------------------------------------------------------ */
        public string GetConnectionString()
        {
            string con;
            // Values are inserted without quoting, so host db, port 3306, database x, user u and
            // password p give DRIVER={MySQL ODBC 3.51
            // Driver};SERVER=db;PORT=3306;DATABASE=x;USER=u;PASSWORD=p;OPTION=3;.
            con = "DRIVER={" + this.driver + "};SERVER=" + this.host + ";PORT=" + this.port
                 + ";DATABASE=" + this.database + ";USER=" + this.user + ";PASSWORD=" + this.password + ";OPTION=3;";

            return con;
        }

        public int get_User()
        {
            return this.userID;
        }

        public void destroy()
        {
            // Only the static reference is cleared, and callers that still hold the old object
            // keep its values.
            _instanz = null;
        }

        /* ------------------------------------------------------------------------ */
        /*    Setter
        /* ------------------------------------------------------------------------ */

        public void SetHost(string host)
        {
            this.host = host;
        }

        public void SetPort(string port)
        {
            this.port = port;
        }

        public void SetUser(string user)
        {
            this.user = user;
        }

        public void SetPassword(string password)
        {
            this.password = password;
        }

        public void SetDatabase(string database)
        {
            this.database = database;
        }

        /* ------------------------------------------------------------------------ */
        /*    Getter
        /* ------------------------------------------------------------------------ */
        public string get_Community()
        {
            // With database community, host localhost and port 3306, this gives
            // community@localhost:3306.
            string com = this.database + "@" + this.host + ":" + this.port;
            return com;
        }

        /* ------------------------------------------------------------------------ */
        /*    Zuweisen
        /* ------------------------------------------------------------------------ */
        public void set_userID(int userID)
        {
            this.userID = userID;
        }

    }
}
