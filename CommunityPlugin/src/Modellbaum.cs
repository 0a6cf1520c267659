/*
 * Builds and edits two WinForms tree views from database tables: a model tree of elements and a
 * language tree of types and the rules that link them. lade_modell finds the base model, loads the
 * language tree when editing, and calls lade_regeln to make one merged edge-and-type image per
 * rule before it recursively adds element rows under their ueberelement parent. The regeldaten
 * table ties these together: each rule row stores the index of its image in bilder, so a node's
 * ImageIndex identifies its rule, and the save methods turn that index back into a regelID. The
 * editing methods move, delete and re-edge nodes and mark changes by back color, and saving writes
 * that color out as the neu value. lade_regeln must have run before saving, edge lookups or
 * lade_mergemodell, because all of them read regeldaten and bilder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace CommunityPlugin
{
    /// <summary>
    /// Holds the model tree, the language tree and the optional edit controls. It also keeps the
    /// rule table and image lists that both trees and the save methods share.
    /// </summary>
    class Modellbaum  // wird für die PlugIns auf Client-Seite benötigt
    {
        GlobalData globale_daten = GlobalData.Instance();

        // Ressourcen
        private System.Data.DataTable regeldaten = new System.Data.DataTable();
        /// <summary>
        /// Merged 32x16 images, one per rule row, in the order lade_regeln reads the rules. Each
        /// row's imageID is its index in this list.
        /// </summary>
        private System.Windows.Forms.ImageList bilder = new System.Windows.Forms.ImageList();
        /// <summary>
        /// Type images for the language tree. The list grows in height to fit the tallest type
        /// image added so far.
        /// </summary>
        private System.Windows.Forms.ImageList typbilder = new System.Windows.Forms.ImageList();

        // Felder
        private TreeView _modellfenster;
        /// <summary>
        /// Tree of types and rules that the user picks from. Only the second and third constructors
        /// set it.
        /// </summary>
        private TreeView _sprachfenster;
        private TextBox _knotenname;
        /// <summary>
        /// Edge-type dropdown filled by fuelle_kantendropdown. Its entries after the first are
        /// TextIDObjekt values whose id is an image index in bilder.
        /// </summary>
        private ComboBox _kantentyp;
        private PictureBox _kantenbild;
        /// <summary>
        /// When true, any type may sit under any parent: add_erlaubt always allows it, and edge
        /// lookups ignore the parent.
        /// </summary>
        private bool _freier_editor;
        /// <summary>
        /// False means read-only display. Loaded nodes are then colored by their neu value, and the
        /// move, delete and edge changes refuse to act and return false.
        /// </summary>
        private bool editable;

        /// <summary>
        /// Read-only view of a model tree. editable keeps its default false, so start leaves the
        /// unset language window untouched.
        /// </summary>
        public Modellbaum(TreeView modellfenster)
        {
            _modellfenster = modellfenster;
            start();
        }

        /// <summary>
        /// Language-tree-only editor. It does not call start, so regeldaten gets no columns, and it
        /// fills the language tree at once from the given model's types.
        /// </summary>
        public Modellbaum(TreeView sprachfenster, int modellid, bool freier_editor)
        {
            _freier_editor = freier_editor;
            _sprachfenster = sprachfenster;
            _sprachfenster.LabelEdit = false;
            editable = true;
            lade_sprache(modellid);
        }

        /// <summary>
        /// Full editor with both trees, the name box, the edge dropdown and the edge preview
        /// picture. start then configures both windows.
        /// </summary>
        public Modellbaum(TreeView modellfenster, TreeView sprachfenster, TextBox knotenname, ComboBox kantentyp, bool freier_editor, PictureBox kantenbild)
        {           
            try
            {
                //Felder ggf. mit Parametern füllen
                _modellfenster = modellfenster;
                _sprachfenster = sprachfenster;
                _knotenname = knotenname;
                _kantentyp = kantentyp;
                _freier_editor = freier_editor;
                _kantenbild = kantenbild;

                // Only these plain field assignments are inside the try, so editable becomes true
                // whenever they complete.
                editable = true; // wenn alles geklappt hat

            }
            catch 
            {
                // ansonsten im Window Mode öffnen ohne Editiermöglichkeiten
                editable = false;
            }
            _modellfenster.LabelEdit = true;
            start();
        }

        /// <summary>
        /// Applies the window settings and creates the regeldaten columns. It must run once before
        /// lade_regeln, which fills rows into those columns.
        /// </summary>
        private void start()
        {
            // Turns off in-place label editing of the model tree for every constructor that calls
            // start.
            _modellfenster.LabelEdit = false;
            // The language window exists only in edit mode, so its settings are applied here and
            // nowhere else.
            if (editable)
            {
                // editierbarer Modus aktivieren
                _sprachfenster.HideSelection = false;
                _modellfenster.AllowDrop = true;
                _sprachfenster.Cursor = Cursors.Hand;
            }
            // Keeps the selected model node highlighted while focus is on another control.
            _modellfenster.HideSelection = false;

            //Regelanzeige vorbereiten
            regeldaten.Columns.Add("regelID", typeof(int));
            // regeldaten has one row per rule: its ID, the child and parent type IDs, the index of
            // its merged image in bilder, and the rule name.
            regeldaten.Columns.Add("childID", typeof(int));
            regeldaten.Columns.Add("parentID", typeof(int));
            regeldaten.Columns.Add("imageID", typeof(int));
            regeldaten.Columns.Add("name", typeof(string));
        }

        /// <summary>
        /// Puts the edge image into the left 16x16 half and the type image into the right half of a
        /// 32x16 bitmap, scaling each to 16x16. This matches the bilder ImageSize set in
        /// lade_regeln.
        /// </summary>
        private Image bildermerge(Image bild1, Image bild2)
        {
            Bitmap bitmap = new Bitmap(32,16);
            Graphics grafik = null;
            grafik = Graphics.FromImage(bitmap);
            grafik.DrawImage(bild1, 0, 0, 16, 16);
            grafik.DrawImage(bild2, 16, 0, 16, 16);
            grafik.Dispose();
            return bitmap;
        }

        // Gives the type image list the size of the image just added. Setting ImageSize drops the
        // list's images, so they are added again in the same order and their indices stay valid.
        private void typbilder_vergroessern(Image curImage)
        {
            List<Image> vorhandene = new List<Image>();
            // Stops one short of Count because the last entry is curImage itself, which was just
            // added. It is appended once after the loop, so the order stays the same.
            for (int j = 0; j < typbilder.Images.Count - 1; j++) vorhandene.Add(typbilder.Images[j]);
            vorhandene.Add(curImage);
            // Uses the full size of the new image, so the width also changes to that image's
            // width, not only the height.
            typbilder.ImageSize = curImage.Size;
            typbilder.Images.Clear();
            foreach (Image bild in vorhandene) typbilder.Images.Add(bild);
        }

        // Text für SQL-Literale maskieren
        private static string sql_text(string wert)
        {
            // Doubles backslashes and single quotes so the text can sit inside a quoted literal:
            // it's becomes it''s, and a\b becomes a\\b. null is returned unchanged.
            if (wert == null) return wert;
            return wert.Replace("\\", "\\\\").Replace("'", "''");
        }


        // Laden aus der Datenbank -------------------------------------------------------------

        public void lade_regeln(int vatermodellID)
        {
            // regeldaten und bilder aufbauen / neu laden
            regeldaten.Clear();
            // Rebuilds the rule table and its images for the given base model. Both are cleared
            // first, so imageID equals the row position; for example, the third rule read gets
            // imageID 2.
            bilder.Images.Clear();
            bilder.ColorDepth = ColorDepth.Depth32Bit;
            // Setting these before any image is added keeps every merged 32x16 bitmap at full size
            // in the list.
            bilder.ImageSize = new Size(32, 16);

            // The connection is opened per call and closed at the end of the method.
            DBfunctions database = new DBfunctions();
            database.DBconnect();

            // Joins each rule to its child type, so every row carries the child's type image and
            // the rule's own edge image, ordered by type ID.
            System.Data.DataTable regelgruppen = database.DBlesen("SELECT typ.bild AS typbild, regel.kantenbild AS kantenbild, regel.ID AS regelID, regel.parentID AS parentID, typ.ID AS typID, regel.name AS name FROM typ, regel " +
                                                    "WHERE typ.modellID = '" + vatermodellID + "' AND regel.childID=typ.ID ORDER BY typ.ID");

            // Code um eine Bilderliste für die Regeldaten aufzubauen
            foreach (DataRow item in regelgruppen.Rows)
            {
                // A missing edge blob is DBNull, and the cast to byte[] then throws. The catch
                // below keeps the default line image in that case.
                Image curImageKante;
                curImageKante = Properties.Resources.strich; // "keine_Kante" Bild nehemn
                try
                {
                    MemoryStream memstream = new MemoryStream();
                    byte[] pic = (byte[])item["kantenbild"];
                    memstream.Write(pic, 0, pic.Length);
                    curImageKante = Image.FromStream(memstream);
                }
                catch { } // bei Fehler => Bild bleibt Standard

                Image curImageTyp;
                // Same fallback for the type image: the resource stays in place when the blob is
                // null or unreadable.
                curImageTyp = Properties.Resources.leer; // "leer" Bild nehmen
                try
                {
                    MemoryStream memstream = new MemoryStream();
                    byte[] pic = (byte[])item["typbild"];
                    memstream.Write(pic, 0, pic.Length);
                    curImageTyp = Image.FromStream(memstream);
                }
                catch { } // bei Fehler => Bild bleibt Standard/ Mit Leerbild
                // One image is added per rule row even when both halves are defaults, so image
                // indices and rule rows stay in step.
                bilder.Images.Add(bildermerge(curImageKante,curImageTyp));

                // neue Regelzeile anlegen
                DataRow row = regeldaten.NewRow();
                row["regelID"] = Convert.ToInt32(item["regelID"]);
                row["childID"] = Convert.ToInt32(item["typID"]);
                row["parentID"] = Convert.ToInt32(item["parentID"]);
                // Index of the image just added, which is the key the tree nodes and the save
                // methods use for this rule.
                row["imageID"] = bilder.Images.Count - 1;
                row["name"] = Convert.ToString(item["name"]);
                regeldaten.Rows.Add(row);
            }

            database.DBclose();
            // The model tree shows rule images, so node image indices point into bilder.
            _modellfenster.ImageList = bilder; // Anzeigelisten zugewiesen            
        }

        /// <summary>
        /// Fills the model tree from the element rows of modellID. The language tree and rule
        /// images come from its base model.
        /// </summary>
        public void lade_modell(int modellID)
        {
            _modellfenster.Nodes.Clear();

            DBfunctions database = new DBfunctions();
            database.DBconnect();
            // modellID must name an existing modell row; with no row, Rows[0] throws.
            System.Data.DataTable vergleich = database.DBlesen("SELECT vaterID FROM modell WHERE ID = '" + modellID + "'");
            int vaterID = Convert.ToInt32(vergleich.Rows[0][0]); // VatermodellID holen
            // A vaterID of 0 means the model is itself a base model, so its own ID is used for the
            // types and rules.
            if (vaterID == 0) { vaterID = modellID; }
            if (editable)
            {
                lade_sprache(vaterID); // Sprache laden
            }
            // Kept so lade_altesprache can reload the language tree and speicher_modell(string)
            // can store it as the new model's vaterID.
            _modellfenster.Tag = vaterID; // wird bei Baumanzeigefehler gebraucht

            // Must come before the elements are added, because get_element_bild_ID looks up image
            // indices in regeldaten.
            lade_regeln(vaterID); // für die Verbindungslinien im Regelbaum

            // Rows come ordered by rang, which the save methods write as each node's position
            // among its siblings.
            System.Data.DataTable elementliste = database.DBlesen("SELECT * FROM element WHERE modellID='" + modellID + "' ORDER BY rang");
            database.DBclose();

            // überhalb geht die rekursive Erstellung los
            DataRow[] grayrows = elementliste.Select("ueberelement = '0'");
            for (int i = 0; i < grayrows.Length; i++)
            {
                // The node key is the type ID and the text is the element name. Both image indices
                // are the rule's merged image, or 0 when the rule is not found.
                TreeNode ichnode = _modellfenster.Nodes.Add(Convert.ToString(grayrows[i]["typID"]), Convert.ToString(grayrows[i]["name"]), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])));
                // Colors are set only in read-only mode: neu 1 is LightGreen, 0 is LightCoral and
                // 2 is Beige. If the neu column is missing or null, the exception is swallowed and
                // the node keeps its default color.
                try
                {
                    // geändert=> andere Farbe
                    if (!(editable) && Convert.ToInt32(grayrows[i]["neu"])==1)
                    {
                        ichnode.BackColor = Color.LightGreen;
                    }
                    if (!(editable) && Convert.ToInt32(grayrows[i]["neu"]) == 0)
                    {
                        ichnode.BackColor = Color.LightCoral;
                    }
                    if (!(editable) && Convert.ToInt32(grayrows[i]["neu"]) == 2)
                    {
                        ichnode.BackColor = Color.Beige;
                    }
                }
                catch { }

                // Adds this element's children: rows whose ueberelement equals this element's ID.
                lade_modell(modellID, Convert.ToInt32(grayrows[i]["ID"]), ichnode, bilder, regeldaten, elementliste);
            }
            // All levels are shown expanded after loading.
            _modellfenster.ExpandAll();
        }

        /// <summary>
        /// Depth-first helper for lade_modell. It adds each row whose ueberelement is ueberknotenID
        /// under akt_knoten, then recurses with that row's ID.
        /// </summary>
        private void lade_modell(int modellID, int ueberknotenID, TreeNode akt_knoten, ImageList images, DataTable regeldaten, DataTable modellknoten)
        {
            // ueberknotenID is an element ID from the same table, so each row lands under exactly
            // the element it names.
            DataRow[] grayrows = modellknoten.Select("ueberelement = '" + ueberknotenID + "'");

            for (int i = 0; i < grayrows.Length; i++)
            {
                TreeNode ichnode = akt_knoten.Nodes.Add(Convert.ToString(grayrows[i]["typID"]), Convert.ToString(grayrows[i]["name"]), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])));
                try
                {
                    // geändert=> andere Farbe
                    if (!(editable) && Convert.ToInt32(grayrows[i]["neu"]) == 1)
                    {
                        ichnode.BackColor = Color.LightGreen;
                    }
                    if (!(editable) && Convert.ToInt32(grayrows[i]["neu"]) == 0)
                    {
                        ichnode.BackColor = Color.LightCoral;
                    }
                    if (!(editable) && Convert.ToInt32(grayrows[i]["neu"]) == 2)
                    {
                        ichnode.BackColor = Color.Beige;
                    }
                }
                catch { }

                // Recurses with the same element table, so the database is queried only once for
                // the whole tree.
                lade_modell(modellID, Convert.ToInt32(grayrows[i]["ID"]), ichnode, images, regeldaten, modellknoten);
            }
        }

        /// <summary>
        /// Reloads the language tree for the base model ID that lade_modell stored in the model
        /// window's Tag.
        /// </summary>
        public void lade_altesprache()
        {
            lade_sprache(Convert.ToInt32(_modellfenster.Tag));
        }

        /// <summary>
        /// Fills the language tree with the types of modellID. The free editor shows them as a flat
        /// list; the guided editor shows them as a tree built from the rules. Nothing happens when
        /// not editable.
        /// </summary>
        public void lade_sprache(int modellID)
        {
            // Marks the window as showing the language, as opposed to "modell" set by
            // lade_mergemodell.
            _sprachfenster.Tag = "sprache";
            if (editable)
            {
            // The image list and the nodes are cleared together, so node image indices start from
            // 0 again.
            typbilder.Images.Clear();
            _sprachfenster.Nodes.Clear();
            typbilder.ColorDepth = ColorDepth.Depth32Bit;
            _sprachfenster.ImageList = typbilder;

            DBfunctions database = new DBfunctions();
            database.DBconnect();

            // In free mode every type of the model is a root node, with no parent structure.
            if (_freier_editor) // wenn freier Editor => alle Typen zeigen
            {
                // alle Typen eines Modells holen
                System.Data.DataTable typen = database.DBlesen("SELECT * FROM typ WHERE modellID='" + modellID + "'");

                foreach (DataRow item in typen.Rows)
                {
                    Image curImage;
                    curImage = Properties.Resources.leer;
                    try
                    {
                        MemoryStream memstream = new MemoryStream();
                        byte[] pic = (byte[])item["bild"];
                        memstream.Write(pic, 0, pic.Length);
                        curImage = Image.FromStream(memstream);
                    }
                    catch { } // bei Fehler => Bild bleibt Standard
                    // The image is added before the height check, which is why
                    // typbilder_vergroessern treats the last entry as the new image.
                    typbilder.Images.Add(curImage);
                    Size groesse = typbilder.ImageSize;
                    // For example, with the default 16-pixel list height and a 24x24 image, the
                    // list becomes 24x24 and all earlier images are re-added at that size.
                    if (groesse.Height < curImage.Height)
                    {
                        typbilder_vergroessern(curImage);
                    }

                    // Read after any resize. Re-adding keeps the order, so the new image is still
                    // last.
                    int imgindex = typbilder.Images.Count - 1;

                    // The node key is the type ID; the private lade_sprache matches child rules
                    // against it as parentID.
                    _sprachfenster.Nodes.Add(Convert.ToString(item["ID"]), Convert.ToString(item["name"]), imgindex, imgindex);
                }

            }
            else // geführter Editor => nur Baumtyp zeigen
            {

                // alle Typen eines Modells inkl. der Regeln holen
                System.Data.DataTable typen = database.DBlesen("SELECT typ.*, regel.parentID, regel.childID FROM typ, regel WHERE typ.modellID='" + modellID + "' AND regel.childID=typ.ID AND regel.kantenbild IS NULL");

                // Only rules without an edge image are read, and of those, the ones with parentID
                // 0 give the top-level types.
                DataRow[] grayrows = typen.Select("parentID='0'");

                foreach (DataRow item in grayrows)
                {
                    Image curImage;
                    curImage = Properties.Resources.leer;
                    try
                    {
                        MemoryStream memstream = new MemoryStream();
                        byte[] pic = (byte[])item["bild"];
                        memstream.Write(pic, 0, pic.Length);
                        curImage = Image.FromStream(memstream);
                    }
                    catch { } // bei Fehler => Bild bleibt Standard
                    typbilder.Images.Add(curImage);
                    if (typbilder.ImageSize.Height < curImage.Height)
                    {
                        typbilder_vergroessern(curImage);
                    }

                    int imgindex = typbilder.Images.Count - 1;

                    _sprachfenster.Nodes.Add(Convert.ToString(item["ID"]), Convert.ToString(item["name"]), imgindex, imgindex);
                }

                // Each root is expanded from the same rule table, so the database is read once for
                // the whole tree.
                foreach (TreeNode item in _sprachfenster.Nodes)
                {
                    lade_sprache(modellID, item, typen);
                }
            }

            database.DBclose();
            _sprachfenster.ExpandAll();
            }
        }

        /// <summary>
        /// Adds every type whose rule names this node's type as parent, then expands each new child
        /// unless its type already appears among its ancestors.
        /// </summary>
        private void lade_sprache(int modellID, TreeNode node, DataTable typen)
        {
            // A type allowed under several parents appears under each of them, because rows are
            // matched by parentID only.
            DataRow[] grayrows = typen.Select("parentID='"+node.Name+"'");

            foreach (DataRow item in grayrows)
            {
                Image curImage;
                curImage = Properties.Resources.leer;
                try
                {
                    MemoryStream memstream = new MemoryStream();
                    byte[] pic = (byte[])item["bild"];
                    memstream.Write(pic, 0, pic.Length);
                    curImage = Image.FromStream(memstream);
                }
                catch { } // bei Fehler => Bild bleibt Standard
                typbilder.Images.Add(curImage);
                if (typbilder.ImageSize.Height < curImage.Height)
                {
                    typbilder_vergroessern(curImage);
                }

                int imgindex = typbilder.Images.Count - 1;

                node.Nodes.Add(Convert.ToString(item["ID"]), Convert.ToString(item["name"]), imgindex, imgindex);
            }

            // Children are expanded only after all siblings are added, so the tree is built level
            // by level under each node.
            foreach (TreeNode item in node.Nodes)
            {
                // This guard ends cyclic rules. For A, B, A: the second A node is added, but it
                // matches the first A higher up and is not expanded.
                if (keine_rekursion(item, item.Parent))
                {
                    lade_sprache(modellID, item, typen);
                }
            }
        }

        // testet ob das Element nicht schon oben vorhanden ist (Rekursion)
        private bool keine_rekursion(TreeNode testnode, TreeNode vergleichnode)
        {
            // Walks up from vergleichnode and compares type IDs held in Name. The first match
            // means the type is already an ancestor.
            if (vergleichnode.Name == testnode.Name)
            {
                return false;
            }
            else if (vergleichnode.Parent == null)
            {
                // Reaching the root without a match means the type is new on this path.
                return true;
            }
            else
            {
                return keine_rekursion(testnode, vergleichnode.Parent);
            }
        }

        // Hilfsfunktionen für das Laden des Modellbaums ---------------------------------------

        private int get_element_bild_ID(int regelID)
        {
            // 0 is returned when no rule matches, so such nodes show the first rule's image.
            int rückgabe = 0;
            try
            {
                // Select returns an empty array when regelID is unknown; indexing [0] then throws
                // and the catch keeps 0.
                rückgabe = (int)regeldaten.Select("regelID='"+regelID+"'")[0]["imageID"];
            }
            catch { }
            return rückgabe;
        }


        /// <summary>
        /// Returns the image index of the rule named 'keine Kante' for this child type. In the
        /// guided editor the rule must also match the parent type.
        /// </summary>
        public int get_kantenbild(int parentID, int childID)
        {
            // bestimme die Kante anhand der ParentelementID und der Childelement ID
            DataRow[] grayrows = regeldaten.Select("parentID= '" + parentID + "' AND childID='" + childID + "' AND name='keine Kante'");
            // The free editor ignores the parent and takes any such rule for the child type.
            if (_freier_editor)
            {
                grayrows = regeldaten.Select("childID='" + childID + "' AND name='keine Kante'");
            }
            // Callers need such a rule to exist; with no match, indexing [0] throws.
            return Convert.ToInt32(grayrows[0]["imageID"]);
        }

        // Speichern in die Datenbank ----------------------------------------------------------

        public int speicher_modell(int modellID)
        {
            // Writes every node of the model tree as a new element row of modellID and returns
            // modellID, or -1 on any exception. The connection is opened once and shared with
            // speicher_Knoten for the whole save.
            DBfunctions database = new DBfunctions();
            database.DBconnect();
            int zaehler;
            try
            {
                // Counts the root nodes, and each one's count is stored as its Rang.
                zaehler = 0;

                TreeNodeCollection elemente = _modellfenster.Nodes; // Alle folgenden Elemente sind von der Wurzel abhängig
                foreach (TreeNode item in elemente)
                {
                    // The back color sets the neu value: LightGreen gives 1, LightCoral 0, Beige
                    // 2. Other colors are written without a neu column.
                    if (item.BackColor == Color.LightGreen)
                    {
                        // regelID is found by looking up the node's ImageIndex in regeldaten. This
                        // works because each rule row has its own imageID, so a changed edge also
                        // changes the stored rule.
                        if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0','1')"))
                        { // fals es wieder ohne das neu Attribut geht weil es noch nicht übernommen wurde
                            // If the insert with neu is reported as failed, the same row is
                            // written again without that column.
                            database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");
                        }
                    }
                    else if (item.BackColor == Color.LightCoral)
                    {
                        if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0','0')"))
                        { // fals es wieder ohne das neu Attribut geht weil es noch nicht übernommen wurde
                            database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");
                        }
                    }
                    else if (item.BackColor == Color.Beige) // für Nodes deren Kinder verändert wurden
                    {
                        if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0','2')"))
                        { // fals es wieder ohne das neu Attribut geht weil es noch nicht übernommen wurde
                            database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");
                        }
                    }
                    else
                    {
                        database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");

                    }

                    // LAST_INSERT_ID belongs to the current connection, which is why the same
                    // DBfunctions object is passed on. The ID becomes the ueberelement of this
                    // node's children.
                    DataTable elementID = database.DBlesen("SELECT LAST_INSERT_ID()"); // zum Vaterknoten wird eine neue ID gesucht  (wird für die Kinder gebraucht) u
                    int vaterID = Convert.ToInt32(elementID.Rows[0][0]); // aktualisiertVatellementID holen
                    zaehler++;

                    // rekursiv auch die Kinder speichern
                    speicher_Knoten(item, modellID, vaterID, database);
                }

                // On success the connection is closed here; the catch below closes it on failure.
                database.DBclose();
                return modellID;
            }

            catch
            {
                database.DBclose();
                return -1;
            }
        }

        /// <summary>
        /// Saves the tree as a new model named speichername, with the base model ID from the model
        /// window's Tag as vaterID. It returns the new ID, or -1 on any exception.
        /// </summary>
        public int speicher_modell(string speichername) // als neues Modell, name als Parameter
        {
            DBfunctions database = new DBfunctions();
            database.DBconnect();

            try
            {
                // The Tag holds an int set by lade_modell and is converted to text for the insert.
                database.DBschreiben("INSERT INTO modell (vaterID, name)" +
                                    "VALUES ('" + sql_text(Convert.ToString(_modellfenster.Tag)) + "','" + sql_text(speichername) + "')");

                //neue ID wird gesucht
                DataTable modellID = database.DBlesen("SELECT LAST_INSERT_ID()");
                // Every element row below uses this new ID instead of the loaded model's ID.
                int neuesmodellID = Convert.ToInt32(modellID.Rows[0][0]);

                // Ab hier dasselbe wie oben nur mit der neuen modellID
                int zaehler;
                zaehler = 0;

                TreeNodeCollection elemente = _modellfenster.Nodes; // Alle folgenden Elemente sind von der Wurzel abhängig
                foreach (TreeNode item in elemente)
                {
                    if (item.BackColor == Color.LightGreen)
                    {
                        if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0','1')"))
                        {
                            database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");
                        }
                    }
                    else if (item.BackColor == Color.LightCoral)
                    {
                        if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0','0')"))
                        {
                            database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");
                        }
                    }
                    else if (item.BackColor == Color.Beige)
                    {
                        if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0','2')"))
                        {
                            database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");
                        }
                    }
                    else
                    {
                        database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                                        "VALUES ('" + sql_text(item.Text) + "','" + sql_text(item.Name) + "','" + neuesmodellID + "','" + regeldaten.Select("imageID='" + item.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','0')");

                    }

                    // Gives the new ID of this root element so its children can point at it.
                    DataTable elementID = database.DBlesen("SELECT LAST_INSERT_ID()"); // zum Vaterknoten wird eine neue ID gesucht  (wird für die Kinder gebraucht) u
                    int vaterID = Convert.ToInt32(elementID.Rows[0][0]); // aktualisiertVatellementID holen
                    zaehler++;

                    // hier auch die Kinder speichern
                    speicher_Knoten(item, neuesmodellID, vaterID, database);
                }

                database.DBclose();
                return neuesmodellID;
            }

            catch
            {
                database.DBclose();
                return -1;
            }
        }

        /// <summary>
        /// Saves the children of vater depth-first, each with ueberknotenID as ueberelement. It
        /// recurses into every child before moving to the next sibling.
        /// </summary>
        private void speicher_Knoten(TreeNode vater, int modellID, int ueberknotenID, DBfunctions database)
        {
            // Rang restarts at 0 for each parent, so it is the node's position among its siblings.
            int zaehler = 0;

            foreach (TreeNode child in vater.Nodes)
            {
                // Colors map to neu as in speicher_modell: LightGreen 1, LightCoral 0, Beige 2.
                if (child.BackColor == Color.LightGreen) // dieser Knoten wurde neu hinzugefügt
                {
                    if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "','1')"))
                    { // falls irgendewas es ohne klappt
                        database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "')");
                    }
                }
                else if (child.BackColor == Color.LightCoral) // dieser Knoten wurde verändert
                {
                    if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "','0')"))
                    { // falls irgendewas es ohne klappt
                        database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "')");
                    }
                } 
                else if (child.BackColor == Color.Beige)
                {
                    if (!database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement, neu)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "','2')"))
                    { // falls irgendewas es ohne klappt
                        database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "')");
                    }
                }
                else // normaler Knoten
                {
                    database.DBschreiben("INSERT INTO element (name, typID, modellID, regelID, Rang, ueberelement)" +
                    "VALUES ('" + sql_text(child.Text) + "','" + sql_text(child.Name) + "','" + modellID + "','" + regeldaten.Select("imageID='" + child.ImageIndex + "'")[0]["regelID"] + "','" + zaehler + "','" + ueberknotenID + "')");
                }

                // Must be read right after this child's insert and before the recursion, because
                // the grandchildren's inserts would replace the last ID.
                DataTable elementID = database.DBlesen("SELECT LAST_INSERT_ID()"); // zum Vaterknoten wird eine neue ID gesucht  (wird für die Kinder gebraucht) u
                int vaterID = Convert.ToInt32(elementID.Rows[0][0]); // aktualisiertVatellementID holen
                speicher_Knoten(child, modellID, vaterID, database); // rekursiver Aufruf

                // Incremented after the recursion; the grandchildren use their own counter.
                zaehler++;
            }
        }

        // Update des Modellbaums auf der Client Seite -----------------------------------------

        public bool add_erlaubt(int parentID, int childID)
        {
            // The free editor allows every parent and child pair.
            if (_freier_editor)
            {
                return true;
            }
            // Otherwise a rule row with exactly this parent and child type is required. For
            // example, parent 3 with child 7 is allowed only if such a row exists.
            DataRow[] grayrows = regeldaten.Select("parentID= '" + parentID + "' AND childID='" + childID + "'");
            if (grayrows.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a node and its subtree from the model tree. It marks the parent as changed
        /// unless the parent or the removed node is new.
        /// </summary>
        public bool delete_knoten(TreeNode zuloeschen)
        {
            // In read-only mode nothing is removed and false is returned.
            if (!(editable)) return false;

            // fals es vorher schon keine Kinder hatte kann der Elternknoten wieder auf grün hochgestuft werden
            try
            {
                // A root node has no Parent, so this throws and the catch leaves the colors as
                // they are.
                if ((zuloeschen.Parent.BackColor != Color.LightGreen) && (zuloeschen.BackColor != Color.LightGreen))
                {
                    zuloeschen.Parent.BackColor = Color.LightCoral;
                }
            }
            catch { }

            // TreeNodeCollection.Remove takes the node out of whatever collection holds it, so
            // nested nodes are removed too.
            _modellfenster.Nodes.Remove(zuloeschen);
            _modellfenster.SelectedNode = null;
            return true;
        }

        /// <summary>
        /// Swaps the node with its previous sibling. The first sibling stays where it is, and the
        /// node is selected again either way.
        /// </summary>
        public bool up_knoten(TreeNode zuverschieben)
        {
            if (!(editable)) return false;

            // A null parent means a top-level node, which is moved within the tree's own node
            // collection.
            TreeNode eltern = zuverschieben.Parent;

            if (eltern != null)
            {
                // An Index of 0 means there is no earlier sibling, so no move happens.
                if ((zuverschieben.Index - 1) >= 0)
                {
                    _modellfenster.Nodes.Remove(zuverschieben);
                    eltern.Nodes.Insert(zuverschieben.Index - 1, zuverschieben);
                }
            }
            else
            {
                if ((zuverschieben.Index - 1) >= 0)
                {
                    _modellfenster.Nodes.Remove(zuverschieben);
                    _modellfenster.Nodes.Insert(zuverschieben.Index - 1, zuverschieben);
                }
            }

            // Reselects the node so it stays highlighted after the reinsert.
            _modellfenster.SelectedNode = zuverschieben;
            return true;
        }

        /// <summary>
        /// Swaps the node with its next sibling. The last sibling stays where it is.
        /// </summary>
        public bool down_knoten(TreeNode zuverschieben)
        {
            if (!(editable)) return false;

            TreeNode eltern = zuverschieben.Parent;

            if (eltern != null)
            {
                // The move only happens when a later sibling exists under the same parent.
                if ((zuverschieben.Index + 1) <= eltern.Nodes.Count - 1)
                {
                    _modellfenster.Nodes.Remove(zuverschieben);
                    eltern.Nodes.Insert(zuverschieben.Index + 1, zuverschieben);
                }
            }
            else
            {
                // Same bound check for top-level nodes, using the tree's own node count.
                if ((zuverschieben.Index + 1) <= _modellfenster.Nodes.Count - 1)
                {
                    _modellfenster.Nodes.Remove(zuverschieben);
                    _modellfenster.Nodes.Insert(zuverschieben.Index + 1, zuverschieben);
                }
            }

            _modellfenster.SelectedNode = zuverschieben;
            return true;
        }

        /// <summary>
        /// Fills the edge dropdown with the rules allowed for this node's type under its current
        /// parent. The preview picture shows the node's current image.
        /// </summary>
        public void fuelle_kantendropdown(TreeNode node)
        {
            _kantentyp.Items.Clear();
            // A top-level node has no Parent; the exception is caught and parentid stays 0, which
            // matches rules for top-level types.
            int parentid = 0;
            try
            {
                parentid = Convert.ToInt32(node.Parent.Name);
            }
            catch { }
            // Index 0 is a plain string prompt; change_kante cannot cast it and leaves the node
            // unchanged.
            _kantentyp.Items.Add("Bitte Kante wählen");
            DataRow[] possibleKanten = regeldaten.Select("childID='" + node.Name + "' AND parentID='" + parentid + "'");
            if (_freier_editor)
            {
                // In the free editor the parent is ignored and every rule for this child type is
                // offered.
                possibleKanten = regeldaten.Select("childID='" + node.Name + "'");
            }

            // Names already added are skipped, so when several rules share a name, the first one
            // read gives the image index.
            List<string> doppelte = new List<string>();
            foreach (DataRow item in possibleKanten)
            {
                TextIDObjekt objekt = new TextIDObjekt();
                objekt.set_id(Convert.ToInt32(item["imageID"]));
                objekt.set_text(Convert.ToString(item["name"]));
                // A List lookup by name, checked before adding, so each rule name appears once in
                // the dropdown.
                if (doppelte.IndexOf(Convert.ToString(item["name"])) < 0) // falls noch nicht vorhanden
                {
                    _kantentyp.Items.Add(objekt);
                    doppelte.Add(Convert.ToString(item["name"]));
                }
            }
            // Selects the prompt entry, so no edge is chosen until the user picks one.
            _kantentyp.SelectedIndex = 0;
            // The model tree's image list is bilder, so the preview shows the merged edge-and-type
            // image.
            _kantenbild.Image = _modellfenster.ImageList.Images[node.SelectedImageIndex];

        }

        /// <summary>
        /// Sets the node's images to the chosen rule's image index. The save methods later read
        /// that index back as the rule.
        /// </summary>
        public bool change_kante(TreeNode node)
        {
            if (!(editable)) return false;

            try
            {
                // Throws when the prompt string or nothing is selected; the catch then keeps the
                // node as it was.
                TextIDObjekt objekt = (TextIDObjekt)_kantentyp.SelectedItem;
                node.ImageIndex = objekt.get_id();
                node.SelectedImageIndex = objekt.get_id();
            }
            catch { }
            // Returns true even when no edge was applied, as long as the tree is editable.
            return true;
        }

        // Helper Funktion
        public bool get_freier_editor()
        {
            return _freier_editor;
        }

        /// <summary>
        /// Shows another model's elements in the language window, with rule images from bilder.
        /// Image lookups use the regeldaten of the last lade_regeln call and give 0 for unknown
        /// rules.
        /// </summary>
        public void lade_mergemodell(int modellID)
        {
            // The "modell" tag tells other code that the window now holds a model instead of the
            // language tree.
            _sprachfenster.Tag = "modell"; // zum Erkennungszweck im Mergefenster => BaumLadenNeu funktion

            // Shares bilder with the model tree, so both windows use the same rule image indices.
            _sprachfenster.ImageList = bilder;

            _sprachfenster.Nodes.Clear();

            DBfunctions database = new DBfunctions();
            database.DBconnect();

            // Elements are read ordered by rang and are not colored, whatever their neu value.
            System.Data.DataTable elementliste = database.DBlesen("SELECT * FROM element WHERE modellID='" + modellID + "' ORDER BY rang");
            database.DBclose();

            // überhalb geht die rekursive Erstellung los
            DataRow[] grayrows = elementliste.Select("ueberelement = '0'");
            for (int i = 0; i < grayrows.Length; i++)
            {
                // Nodes are keyed by type ID like those in lade_modell, so the same tree helpers
                // can compare them.
                TreeNode ichnode = _sprachfenster.Nodes.Add(Convert.ToString(grayrows[i]["typID"]), Convert.ToString(grayrows[i]["name"]), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])));

                lade_mergemodell(modellID, Convert.ToInt32(grayrows[i]["ID"]), ichnode, bilder, regeldaten, elementliste);
            }
            _sprachfenster.ExpandAll();
        }

        /// <summary>
        /// Depth-first helper for lade_mergemodell. It adds each row whose ueberelement is
        /// ueberknotenID under akt_knoten, then recurses with that row's ID.
        /// </summary>
        private void lade_mergemodell(int modellID, int ueberknotenID, TreeNode akt_knoten, ImageList images, DataTable regeldaten, DataTable modellknoten)
        {
            // Filters the element table loaded once by lade_mergemodell, so the recursion makes no
            // further database calls.
            DataRow[] grayrows = modellknoten.Select("ueberelement = '" + ueberknotenID + "'");

            for (int i = 0; i < grayrows.Length; i++)
            {
                TreeNode ichnode = akt_knoten.Nodes.Add(Convert.ToString(grayrows[i]["typID"]), Convert.ToString(grayrows[i]["name"]), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])), get_element_bild_ID(Convert.ToInt32(grayrows[i]["regelID"])));

                lade_mergemodell(modellID, Convert.ToInt32(grayrows[i]["ID"]), ichnode, images, regeldaten, modellknoten);
            }
        }

    }



}
