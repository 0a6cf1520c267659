/*
 * Drives the community plug-in's forms and the main program against a throwaway MariaDB database,
 * then checks the rows those forms wrote. CommunityDb is an xUnit class fixture: its constructor
 * drops any database with the same name and creates it through the plug-in's own creation dialog.
 * Exec and Query run parameterised SQL over ODBC, LogOn resets the plug-in's cached global
 * instance and answers its logon dialogs, and Dispose drops the database. CommunityTests shares
 * one CommunityDb and one RemoteServerProcess across all its tests. LoggedOnUser logs on only
 * while no logon has succeeded yet, and Thread seeds a thread with a question post that the later
 * tests build on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommunityPlugin;
using CommunityPlugin.Fenster;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A community database on the MariaDB that CommunityPlugin/setup-mariadb.sh starts
    /// (127.0.0.1:3306, user community), created through "Neue Community" and dropped at the end.
    /// </summary>
    public class CommunityDb : IDisposable
    {
        public const string Server = "127.0.0.1", Port = "3306", User = "community", Password = "community";
        /// <summary>
        /// Suffixing the process ID keeps test runs in different processes on the same server from
        /// sharing or dropping each other's database.
        /// </summary>
        public readonly string Name = "community_test_" + Process.GetCurrentProcess().Id;

        /// <summary>
        /// The drop first removes a database left under this name by an earlier process with the
        /// same ID, so the creation dialog always starts on a name that does not exist yet.
        /// </summary>
        public CommunityDb()
        {
            Exec("", "DROP DATABASE IF EXISTS " + Name);
            // done makes the callback fill only the first DB_new_Server form it receives; every
            // later call, for another form or the same one again, returns at once.
            bool done = false;
            Ui.Drive(f =>
            {
                if (!(f is DB_new_Server) || done) return;
                done = true;
                Ui.Type(f, "hosttextBox", Server);
                Ui.Type(f, "usertextBox", User);
                Ui.Type(f, "passtextBox", Password);
                Ui.Type(f, "datenbanktextBox", Name);
                Ui.Click(f, "anlegenbutton");
            }, () => new DB_new_Server().ShowDialog());
        }

        /// <summary>
        /// An empty db leaves DATABASE blank, and the constructor and Dispose use that to connect
        /// to the server itself, because they create or drop the test database.
        /// </summary>
        static string ConnectionString(string db)
        {
            return "DRIVER={MySQL ODBC 3.51 Driver};SERVER=" + Server + ";PORT=" + Port + ";DATABASE=" + db + ";USER=" + User + ";PASSWORD=" + Password + ";OPTION=3;";
        }

        /// <summary>
        /// Each call opens its own connection and closes it with the using block, so statements
        /// never share a connection across calls.
        /// </summary>
        static int Exec(string db, string sql, params object[] values)
        {
            using (OdbcConnection c = new OdbcConnection(ConnectionString(db)))
            {
                c.Open();
                OdbcCommand command = new OdbcCommand(sql, c);
                // ODBC parameters are positional: each value fills the next ? in order, so values
                // must follow the order of the markers in sql.
                foreach (object v in values) command.Parameters.AddWithValue("?", v);
                command.ExecuteNonQuery();
                // LAST_INSERT_ID() belongs to the connection, so it is read on the same connection
                // right after the statement. On a connection that inserted nothing it is 0, which
                // makes the return value meaningless for DROP or UPDATE.
                command = new OdbcCommand("SELECT LAST_INSERT_ID()", c);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>Runs a statement with ? parameters, returns the new row's ID.</summary>
        public int Exec(string sql, params object[] values)
        {
            return Exec(Name, sql, values);
        }

        /// <summary>
        /// The connection is never opened here: Fill opens and closes it itself. The table comes
        /// back empty when no row matches.
        /// </summary>
        public DataTable Query(string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (OdbcConnection c = new OdbcConnection(ConnectionString(Name)))
            {
                OdbcCommand command = new OdbcCommand(sql, c);
                foreach (object v in values) command.Parameters.AddWithValue("?", v);
                new OdbcDataAdapter(command).Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Logs on through the dialog that the first GlobalData.Instance() opens: the server fields,
        /// "Neu registrieren" for nick, then each password in turn. Returns the message box captions.
        /// </summary>
        public List<string> LogOn(string nick, string password, params string[] tries)
        {
            // Clearing the static _instanz field makes the next GlobalData.Instance() start over,
            // so the logon dialog opens again even when an earlier test has already logged on.
            typeof(GlobalData).GetField("_instanz", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // step tracks progress: 0 before the server form, 1 after it is sent, 2 after
            // registering, then one more for each send of the logon form. With tries = { "falsch"
            // }, step 2 sends "falsch", step 3 sends password, and at step 4 step - 2 = 2 exceeds
            // tries.Length, so nothing more is sent.
            int step = 0;
            List<string> boxes = Ui.Drive(f =>
            {
                if (f is DB_Server && step == 0)
                {
                    step = 1;
                    Ui.Type(f, "hosttextBox", Server);
                    Ui.Type(f, "porttextBox", Port);
                    Ui.Type(f, "datenbanktextBox", Name);
                    Ui.Type(f, "userTextBox", User);
                    Ui.Type(f, "passtextBox", Password);
                    Ui.Click(f, "anmeldebutton");
                }
                else if (f is Userneu && step == 1)
                {
                    step = 2;
                    Ui.Type(f, "nicktextBox", nick);
                    Ui.Type(f, "vornametextBox", "Anna");
                    Ui.Type(f, "nachnametextBox", "Müller");
                    Ui.Type(f, "passtextBox", password);
                    Ui.Type(f, "pass2textBox", password);
                    Ui.Click(f, "registrierenbutton");
                }
                // the only form shown (the previous step's message box is gone; a form another test
                // built or hid and left undisposed stays in OpenForms and is not counted)
                else if (f is DB_Server && step >= 2 && step - 2 <= tries.Length && Application.OpenForms.Cast<Form>().Count(o => o.Visible) == 1)
                {
                    Ui.Type(f, "commusertextBox", nick);
                    // Each wrong try is used in turn, indexed by step - 2. Once the tries are used
                    // up, the registered password is sent last.
                    Ui.Type(f, "commpasstextBox", step - 2 < tries.Length ? tries[step - 2] : password);
                    step++;
                    Ui.Click(f, "sendButton");
                }
            }, () => GlobalData.Instance());
            // LoggedOn becomes true only when the plug-in now holds a user ID other than 0.
            // LoggedOnUser reads it to avoid logging on again.
            LoggedOn = GlobalData.Instance().get_User() != 0;
            return boxes;
        }

        public bool LoggedOn;

        /// <summary>
        /// Takes the ID from the first row; a nick with no row makes Rows[0] throw.
        /// </summary>
        public int UserID(string nick)
        {
            return Convert.ToInt32(Query("SELECT ID FROM user WHERE nick = ?", nick).Rows[0][0]);
        }

        /// <summary>
        /// Connects without a database, as the constructor does, because the test database itself
        /// is what gets dropped.
        /// </summary>
        public void Dispose()
        {
            Exec("", "DROP DATABASE IF EXISTS " + Name);
        }
    }

    /// <summary>
    /// xUnit builds each fixture once for the whole class and passes the same instances to every
    /// test. Rows, the logged-on user and the plug-in's cached state therefore carry over between
    /// tests, so the tests find their data through their own thread or vote IDs.
    /// </summary>
    public class CommunityTests : IClassFixture<CommunityDb>, IClassFixture<RemoteServerProcess>
    {
        readonly CommunityDb db;
        readonly RemoteServerProcess server;

        public CommunityTests(CommunityDb db, RemoteServerProcess server)
        {
            this.db = db;
            this.server = server;
        }

        /// <summary>
        /// The main program logged on to the server stand-in as admin, with the community plug-in
        /// loaded from its DLL; closed (and the shipped server entry restored) by the returned action.
        /// </summary>
        H2Toolset.MainFrame.MainForm StartProgram(out Action close)
        {
            // The program is pointed at the running server's port. The admin logon provides the
            // workspace that the database explorer and the plug-in's menu commands work on. The
            // plug-in is loaded from the assembly file that contains CommunityPlugin, by its full
            // type name.
            MainProgram program = new MainProgram(server.Port);
            H2Toolset.MainFrame.MainForm main = program.Main;
            main.Workspace = H2Toolset.MainFrame.LogOnForm.LogOn(main.Session, program.Entry, "admin", "geheim");
            main.Session.PlugIns.LoadPlugIn(global::PlugIns.PlugInInfo.FromFileNameAndTypeName(
                typeof(CommunityPlugin.CommunityPlugin).Assembly.Location, typeof(CommunityPlugin.CommunityPlugin).FullName));
            // Plug-ins are unloaded before the program closes. Callers run close in a finally
            // block, so a failed step still shuts the program down.
            close = () =>
            {
                main.Session.PlugIns.UnloadAllPlugIns();
                program.Close();
            };
            return main;
        }

        /// <summary>Selects the node, pops the explorer's context menu up and returns the item.</summary>
        static MenuItem Command(H2Toolset.DatabaseExplorer.DatabaseExplorer explorer, object tag, string text)
        {
            // The node carrying tag is selected first, so the menu's popup handlers see that node
            // as the current one.
            explorer.TreeView.SelectedNode = explorer.FindNode(explorer.TreeView.Nodes, tag);
            ContextMenu menu = explorer.TreeView.ContextMenu;
            // OnPopup is protected, so reflection calls it to raise the Popup event the way a
            // right-click would, without showing the menu. Single then throws if no item, or more
            // than one item, has the given text.
            typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
            return menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
        }

        int LoggedOnUser()
        {
            // Registers and logs on with a fixed nick only if no earlier logon in this fixture
            // succeeded; later calls just return the stored user ID.
            if (!db.LoggedOn) db.LogOn("bert", "bert1");
            return GlobalData.Instance().get_User();
        }

        /// <summary>
        /// Seeds the rows a discussion needs: a thread moderated by user on model Vertrieb, a model
        /// holding one question, and that question's top-level post. The post uses beitragID 0 and
        /// links to the question through typ 'frage' and verweisID. Returns the thread ID; callers
        /// read the post's ID back by thread.
        /// </summary>
        int Thread(int user)
        {
            int thread = db.Exec("INSERT INTO thread (moderator, headline, modell, editor) VALUES (?, 'Prozess prüfen', 'Vertrieb', 'sprache')", user);
            int modell = db.Exec("INSERT INTO modell (name) VALUES ('Startmodell')");
            int frage = db.Exec("INSERT INTO frage (text, erlaeuterung, modellID) VALUES ('Fehlt ein Schritt?', '', ?)", modell);
            db.Exec("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES (0, ?, ?, 'frage', ?, NOW())", user, thread, frage);
            return thread;
        }

        [Fact]
        public void RegisteredUserLogsOnAndAWrongPasswordIsRefused()
        {
            // With one wrong try, the logon form is sent twice: first with "falsch", then with the
            // registered password.
            List<string> boxes = db.LogOn("anna", "geheim", "falsch");

            // registered (Hinweis), the wrong password refused (Fehler), then logged on
            Assert.Equal(new[] { "Hinweis", "Fehler" }, boxes);
            Assert.Equal(db.UserID("anna"), GlobalData.Instance().get_User());
            // The stored passwort must differ from the typed password.
            Assert.NotEqual("geheim", db.Query("SELECT passwort FROM user WHERE nick = 'anna'").Rows[0][0]);
        }

        [Fact]
        public void VoteWithTwoAnswersIsStoredUnderThePost()
        {
            int user = LoggedOnUser();
            int thread = Thread(user);
            // The question post is the only beitrag row of this new thread, so Rows[0] is that
            // post.
            int post = Convert.ToInt32(db.Query("SELECT ID FROM beitrag WHERE threadID = ?", thread).Rows[0][0]);

            Abstimmungstart form = new Abstimmungstart(thread, post);
            // Show opens the form modeless, so the test can keep typing and clicking while it is
            // open.
            form.Show();
            Ui.Type(form, "FragetextBox", "Welche Variante?");
            Ui.Type(form, "antworttextBox", "A");
            Ui.Click(form, "AntworthinzuButton");
            // one answer is not enough for a question
            Assert.Equal(new[] { "Fehler" }, Ui.Drive(f => { }, () => Ui.Click(form, "FragehinzuButton")));
            Assert.Empty(Ui.Find<ListBox>(form, "FragenlistBox").Items);
            Ui.Type(form, "antworttextBox", "B");
            Ui.Click(form, "AntworthinzuButton");
            Ui.Click(form, "FragehinzuButton");
            Ui.Click(form, "startbutton");
            // Starting the vote hides the form; it is disposed here because hiding does not
            // release it.
            Assert.False(form.Visible);
            form.Dispose();

            // abstimmung rows from other tests in the fixture remain, and the last row returned is
            // taken as the vote this test created.
            DataRow vote = db.Query("SELECT ID, ersteller FROM abstimmung").Rows.Cast<DataRow>().Last();
            Assert.Equal(user, Convert.ToInt32(vote["ersteller"]));
            DataRow question = db.Query("SELECT ID, text FROM abstimmungfrage WHERE abstimmungID = ?", vote["ID"]).Rows.Cast<DataRow>().Single();
            Assert.Equal("Welche Variante?", question["text"]);
            Assert.Equal(new[] { "A", "B" }, db.Query("SELECT text FROM abstimmungantwort WHERE frageID = ? ORDER BY ID", question["ID"]).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            // the vote's post hangs under the given post, the question's post under the vote's
            DataRow votePost = db.Query("SELECT ID, beitragID FROM beitrag WHERE typ = 'abstimmung' AND verweisID = ?", vote["ID"]).Rows[0];
            Assert.Equal(post, Convert.ToInt32(votePost["beitragID"]));
            Assert.Equal(votePost["ID"], db.Query("SELECT beitragID FROM beitrag WHERE typ = 'abstimmungfrage' AND verweisID = ?", question["ID"]).Rows[0][0]);
        }

        [Fact]
        public void DelphiInterimRoundStoresTheNextRound()
        {
            int user = LoggedOnUser();
            int thread = Thread(user);
            // Builds what the interim round reads: a delphi with its post under the thread, a
            // scale from 1 to 5, and one round-1 scale question whose post hangs under the delphi
            // post.
            int delphi = db.Exec("INSERT INTO delphi (ersteller) VALUES (?)", user);
            int delphiPost = db.Exec("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES (0, ?, ?, 'delphi', ?, NOW())", user, thread, delphi);
            int scale = db.Exec("INSERT INTO delphiskala (von, bis, vontext, bistext) VALUES (1, 5, 'schlecht', 'gut')");
            int question = db.Exec("INSERT INTO delphifrage (delphiID, runde, status, typ, text, verweis) VALUES (?, 1, 1, 'skala', 'Wie vollständig ist das Modell?', ?)", delphi, scale);
            db.Exec("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES (?, ?, ?, 'delphifrage', ?, NOW())", delphiPost, user, thread, question);
            // Two answers, 2 and 4, give the arithmetic mean (2 + 4) / 2 = 3 that the result text
            // is checked for.
            db.Exec("INSERT INTO delphiuserantwort (frageID, userID, wahl, argument) VALUES (?, 1, '2', 'zu grob'), (?, 2, '4', NULL)", question, question);

            Delphizwischenrunde form = new Delphizwischenrunde(delphi);
            form.Show();
            ListView questions = Ui.Find<ListView>(form, "FragenlistView");
            // Focusing the single item and raising the protected OnItemActivate through reflection
            // acts like a double-click. That fills the result box for this question.
            questions.Items.Cast<ListViewItem>().Single().Focused = true;
            typeof(ListView).GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(questions, new object[] { EventArgs.Empty });
            Assert.Contains("Arithmetisches Mittel: 3", Ui.Find<RichTextBox>(form, "ergebnisrichTextBox").Text);

            // the same question again in round 2, then "Speichern"
            Ui.Click(form, "fragespeichernbutton");
            Assert.True(Ui.Find<Button>(form, "fertigbutton").Enabled);
            Ui.Click(form, "fertigbutton");
            Assert.False(form.Visible);
            form.Dispose();

            // ueberfrage links the round-2 question back to the round-1 question it repeats;
            // Single requires exactly one such row.
            DataRow next = db.Query("SELECT ID, runde, typ, text, verweis FROM delphifrage WHERE delphiID = ? AND ueberfrage = ?", delphi, question).Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(next["runde"]));
            Assert.Equal("skala", next["typ"]);
            Assert.Equal("Wie vollständig ist das Modell?", next["text"]);
            // The new question's verweis must lead to a scale whose lower text matches the
            // original scale.
            Assert.Equal("schlecht", db.Query("SELECT vontext FROM delphiskala WHERE ID = ?", next["verweis"]).Rows[0][0]);
            // its post hangs where the question's post hangs, with the same time
            DataRow nextPost = db.Query("SELECT beitragID, datumzeit FROM beitrag WHERE typ = 'delphifrage' AND verweisID = ?", next["ID"]).Rows[0];
            Assert.Equal(delphiPost, Convert.ToInt32(nextPost["beitragID"]));
            Assert.Equal(db.Query("SELECT datumzeit FROM beitrag WHERE typ = 'delphifrage' AND verweisID = ?", question).Rows[0][0], nextPost["datumzeit"]);
            Assert.Empty(db.Query("SELECT ID FROM delphi WHERE ersteller = 'tmp'").Rows);

            // the plug-in's escaping keeps a text with backslashes as typed
            string path = @"C:\Modelle\";
            // The escaped text is placed into the SQL literal by hand, not passed as a parameter.
            // The read-back equals path only if addslashes doubles each backslash, as MySQL string
            // literals require.
            db.Exec("UPDATE delphifrage SET text = '" + new Functions().addslashes(path) + "' WHERE ID = ?", next["ID"]);
            Assert.Equal(path, db.Query("SELECT text FROM delphifrage WHERE ID = ?", next["ID"]).Rows[0][0]);

            // a GoM question ended: its result goes into the quality file, which starts with an XML declaration
            delphi = db.Exec("INSERT INTO delphi (ersteller) VALUES (?)", user);
            db.Exec("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES (0, ?, ?, 'delphi', ?, NOW())", user, thread, delphi);
            // Maps the model of this thread's question to partial model 42; the quality file path
            // below expects a TeilmodellID-42 element.
            db.Exec("INSERT INTO teilmodellids (teilmodellid, modellID) SELECT 42, frage.modellID FROM frage, beitrag WHERE beitrag.threadID = ? AND beitrag.typ = 'frage' AND frage.ID = beitrag.verweisID", thread);
            question = db.Exec("INSERT INTO delphifrage (delphiID, runde, status, typ, text, verweis) VALUES (?, 1, 1, 'gom', 'Ist das Modell richtig?', ?)", delphi, scale);
            // Answers 2 and 4 again, so the mean written to the file must be 3.
            db.Exec("INSERT INTO delphiuserantwort (frageID, userID, wahl, argument) VALUES (?, 1, '2', NULL), (?, 2, '4', NULL)", question, question);
            // The file sits under the application's PlugIns folder, and the directory is created
            // if it is missing. The finally block deletes the file so later runs start without it.
            string quality = Path.Combine(Application.StartupPath, "PlugIns", "teilmodellqualität.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(quality));
            File.WriteAllText(quality, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<modelle />");
            try
            {
                form = new Delphizwischenrunde(delphi);
                form.Show();
                questions = Ui.Find<ListView>(form, "FragenlistView");
                questions.Items.Cast<ListViewItem>().Single().Focused = true;
                typeof(ListView).GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(questions, new object[] { EventArgs.Empty });
                // The question is marked as ended before saving; the result checked in the file
                // comes from that ended question.
                Ui.Find<RadioButton>(form, "FragebeendetradioButton").Checked = true;
                Ui.Click(form, "fragespeichernbutton");
                Ui.Drive(f => { }, () => Ui.Click(form, "fertigbutton"));
                form.Dispose();
                System.Xml.XmlDocument written = new System.Xml.XmlDocument();
                written.Load(quality);
                // The XPath nests the thread's model name Vertrieb, partial model 42 and the gom
                // whose frage equals the question text; its mittel must be 3.
                Assert.Equal(3m, Convert.ToDecimal(written.SelectSingleNode("/modelle/Modell-Vertrieb/TeilmodellID-42/goms/gom[frage='Ist das Modell richtig?']/mittel").InnerText));
            }
            finally
            {
                File.Delete(quality);
            }
        }

        [Fact]
        public void ZurDiskussionOpensTheCommunityWindowWithThreadsAndPosts()
        {
            int user = LoggedOnUser();
            int thread = Thread(user);
            int delphi = db.Exec("INSERT INTO delphi (ersteller) VALUES (?)", user);
            int post = Convert.ToInt32(db.Query("SELECT ID FROM beitrag WHERE threadID = ?", thread).Rows[0][0]);
            // A delphi post placed under the question post gives the question node a Delphi child
            // in the community window.
            db.Exec("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES (?, ?, ?, 'delphi', ?, NOW())", post, user, thread, delphi);

            Action close;
            H2Toolset.MainFrame.MainForm main = StartProgram(out close);
            // The program is closed right after the command. The community window the command
            // opened must still be among the open forms afterwards.
            try { Command(main.DatabaseExplorer, main.Workspace.CurrentModelDB, "Zur Diskussion").PerformClick(); }
            finally { close(); }

            Communityfenster window = Application.OpenForms.OfType<Communityfenster>().Single();
            // Threads from earlier tests are listed as well, and this test's thread is expected as
            // the last node.
            TreeNode threadNode = Ui.Find<TreeView>(window, "threadtreeView").Nodes.Cast<TreeNode>().Last();
            Assert.Equal("Prozess prüfen [Vertrieb]", threadNode.Text);
            TreeNode question = threadNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Frage: Fehlt ein Schritt?", question.Text);
            // With the Delphi node selected, the Delphi button must be enabled and the arguments
            // button disabled.
            Ui.Find<TreeView>(window, "threadtreeView").SelectedNode = question.Nodes.Cast<TreeNode>().Single(n => n.Text == "Delphi");
            Assert.True(Ui.Find<Button>(window, "delphibutton").Enabled);
            Assert.False(Ui.Find<Button>(window, "argumentebutton").Enabled);
            window.Close();
        }
        [Fact]
        public void PartialModelOfTheServerIsUploadedAsDiscussion()
        {
            int user = LoggedOnUser();
            Action close;
            H2Toolset.MainFrame.MainForm main = StartProgram(out close);
            int einkaufID;
            try
            {
                // Prozess over Bericht in the context Ablauf; the model has Einkauf (with a report) and Verkauf
                IRefModel ref_model = main.Workspace.ObjectTreeRoot.NewRefModel("Community");
                main.Workspace.ActivateRefModel(ref_model);
                ILanguage language = ref_model.NewLanguage("Prozesse");
                IObjectTypeDefinition process = language.NewObjectTypeDefinition("Prozess");
                IObjectTypeDefinition report = language.NewObjectTypeDefinition("Bericht");
                IContext context = language.NewContext("Ablauf");
                IContextRule top = context.NewContextRule(process, true);
                IContextRule below = context.NewContextRule(report, true, process);
                IModel model = language.NewModel("Vertrieb");
                IObjectOccurrence einkauf = model.NewObjectDefinition("Einkauf", top, null);
                model.NewObjectDefinition("Monatsbericht", below, einkauf);
                model.NewObjectDefinition("Verkauf", top, null);
                // The definition's ID is kept to compare later with the partial-model ID stored in
                // teilmodellids.
                einkaufID = einkauf.ObjectDefinition.ID;

                MenuItem choose = Command(main.DatabaseExplorer, model, "Teilmodell zur Diskussion auswählen");
                // done makes the callback fill the Modelleinfuegen form only once. listed records
                // the top-level occurrences as the form offers them.
                bool done = false;
                string[] listed = null;
                List<string> boxes = Ui.Drive(f =>
                {
                    if (!(f is Modelleinfuegen) || done) return;
                    done = true;
                    Ui.Type(f, "ueberschrifttextBox", "Einkauf prüfen");
                    Ui.Type(f, "fragetextBox", "Fehlt ein Schritt?");
                    Ui.Find<ComboBox>(f, "contextcomboBox").SelectedIndex = 0;
                    CheckedListBox top_nodes = Ui.Find<CheckedListBox>(f, "firstnodecheckedListBox");
                    listed = top_nodes.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    // Checking item 0 chooses Einkauf, which the assertion below requires to be
                    // listed first.
                    top_nodes.SetItemChecked(0, true);
                    Ui.Click(f, "startbutton");
                }, () => choose.PerformClick());
                Assert.Equal(new[] { "Einkauf", "Verkauf" }, listed);
                Assert.Equal(new[] { "Hinweis" }, boxes);
            }
            finally
            {
                close();
            }

            // Exactly one thread for model Vertrieb must exist. Its headline is the typed heading
            // with the chosen context appended.
            DataRow thread = db.Query("SELECT ID, moderator, headline, editor FROM thread WHERE modell = 'Vertrieb'").Rows.Cast<DataRow>().Single();
            Assert.Equal("Einkauf prüfen (Kontext: Ablauf)", thread["headline"]);
            Assert.Equal(user, Convert.ToInt32(thread["moderator"]));
            DataRow question = db.Query("SELECT frage.text, frage.modellID FROM frage, beitrag WHERE beitrag.threadID = ? AND beitrag.typ = 'frage' AND beitrag.verweisID = frage.ID", thread["ID"]).Rows.Cast<DataRow>().Single();
            Assert.Equal("Fehlt ein Schritt?", question["text"]);
            // the chosen occurrence with its child, each with its type; Verkauf left out
            DataTable elements = db.Query("SELECT element.ID, element.name, element.ueberelement, typ.name AS typ FROM element, typ WHERE element.modellID = ? AND typ.ID = element.typID ORDER BY element.ID", question["modellID"]);
            Assert.Equal(new[] { "Einkauf:Prozess", "Monatsbericht:Bericht" }, elements.Rows.Cast<DataRow>().Select(r => r["name"] + ":" + r["typ"]));
            // Monatsbericht's ueberelement must point at Einkauf's element row, so the parent link
            // survives the upload.
            Assert.Equal(elements.Rows[0]["ID"], elements.Rows[1]["ueberelement"]);
            Assert.Equal(einkaufID, Convert.ToInt32(db.Query("SELECT teilmodellid FROM teilmodellids WHERE modellID = ?", question["modellID"]).Rows[0][0]));
        }
    }
}
