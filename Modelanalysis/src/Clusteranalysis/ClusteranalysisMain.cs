/*
 * Drives a dialog in which the user chooses a context, then a cluster object from that context's
 * rules, then features, a measure, a method and an algorithm, and finally starts a clustering run.
 * OnInitUI fills the context drop-down. Picking a context sets _context and refills the cluster
 * object drop-down. Picking a cluster object sets _rule, enables the method combo boxes and fills
 * the available-features tree. The combo box handlers keep related controls consistent, and the OK
 * handler copies every choice into the shared Settings and ClusteringData objects before handing
 * both to Clusteranalyseprozess.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RemoteObjects;
using Session;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

using H2Toolset;

using Generation;
using RemoteObjects.ObjectTree;
using Session.PlugIns;
using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.Utils;
using Modelanalysis.Clusteranalysis;

namespace Modelanalysis.Clusteranalysis
{
    public partial class ClusteranalysisMain : PlugInFriendlyForm
    {
        #region Konstruktor
        /// <summary>
        /// Only builds the controls; _model, _settings and the other fields stay unset, so only the
        /// two-argument constructor prepares the form for OnInitUI and the OK handler.
        /// </summary>
        public ClusteranalysisMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the Settings and ClusteringData objects that buttonOK_Click fills and passes on;
        /// the language is read from the model once here and used for all later context and type
        /// definition lookups.
        /// </summary>
        public ClusteranalysisMain(H2Modelanalysis stock, IModel model)
        {
            InitializeComponent();

            _settings = new Settings.Settings(stock, model);
            _data = new ClusteringData();

            _stock = stock;
            _model = model;
            _language = _model.Language;
            // Starts empty; UpdateComboBoxClusterObjects appends each rule it lists, and the
            // cluster object click handler searches it by name.
            _ctxtRules = new List<IContextRule>();
            
        }
        #endregion

        #region Variablen
        private H2Modelanalysis _stock;        

        private IModel _model;

        private ILanguage _language;

        /// <summary>
        /// Null until a context menu item is clicked, and reset to null by UpdateComboBoxCTXs when
        /// it is not among the language's contexts.
        /// </summary>
        private IContext _context;

        /// <summary>
        /// buttonOK_Click refuses to start while this is null.
        /// </summary>
        private IContextRule _rule;

        private List<IContextRule> _ctxtRules;

        /// <summary>
        /// Feature rules for the chosen object type, built by addContextRules and turned into tree
        /// nodes by FillTreeView.
        /// </summary>
        private List<IContextRule> _nodes;

        private Settings.Settings _settings;

        private ClusteringData _data;        

        /// <summary>
        /// Leaf counts per depth filled by getHierarchieLevel; indices 0 to 3 hold depths 0 to 3,
        /// and index 4 holds depth 4 and everything deeper.
        /// </summary>
        int[] _hierarchieLevels = new int[5];
        #endregion

        #region Properties
        public H2Modelanalysis Stock
        {
            get { return _stock; }
        }

        public ILanguage Language
        {
            get { return _language; }
        }

        public IModel Model
        {
            get { return _model; }
        }

        public IContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public Settings.Settings Settings
        {
            get { return _settings; }
        }
        #endregion

        #region inherited Methoden
        /// <summary>
        /// Requires _model and _language to be set, since both names are shown before the context
        /// list is built.
        /// </summary>
        protected override void OnInitUI(object sender, EventArgs e)
        {
            base.OnInitUI(sender, e);

            //Aktuelle Modelleinstellungen anzeigen            
            this.textBoxModel.Text = _model.Name;
            this.textBoxLanguage.Text = _language.Name;

            
            
            //ComboBoxen mit aktuellen Werten befüllen
            UpdateComboBoxCTXs();
                      
            base.UpdateUI();
        }

        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);
        }

        #endregion
        /// <summary>
        /// Vorhandene Kontexte in den Kontextbutton laden, falls der gesetzte Kontext nicht mehr vorhanden ist,
        /// wird er zurückgesetzt.
        /// </summary>
        private void UpdateComboBoxCTXs()
        {            
            // Both feature trees are emptied as well, so any feature selection is dropped whenever
            // the context list is rebuilt.
            this.toolStripDropDownButtonKontext.DropDownItems.Clear();
            this.treeViewAusgewählteMerkmale.Nodes.Clear();
            this.treeViewVerfügbareMerkmale.Nodes.Clear();
            
            bool found = false;

            // The cast exposes the Contexts collection; each context becomes a menu item wired to
            // the same handler as the drop-down button itself.
            foreach (IContext c in ((ILanguage_Data)this.Model.Language).Contexts)
            {
                Image img = H2Dyn.GetImageList(c.Language).Images[H2Dyn.GetImageIndex(c)];
                // Falls back to the generic context image when the language image lookup yields
                // null.
                if (img == null)
                {
                    img = H2Std.ImageList.Images[H2Std.GetImageIndex("context")];
                }

                ToolStripMenuItem tsmItem = new ToolStripMenuItem(c.Name, img);
                tsmItem.Click += new EventHandler(this.toolStripDropDownButtonKontext_Click);
                this.toolStripDropDownButtonKontext.DropDownItems.Add(tsmItem);
                // For interface-typed operands == compares references, so found is true only if
                // the very object held in _context is listed.
                found |= c == this._context;
            }
            // When _context is null or not listed, the button returns to the placeholder text and
            // image and the context is cleared.
            if (!found)
            {
                this.toolStripDropDownButtonKontext.Image = H2Std.ImageList.Images[H2Std.GetImageIndex("context")];
                this.toolStripDropDownButtonKontext.Text = "<Kein Kontext>";
                this._context = null;
            }
        }

        /// <summary>
        /// Laden aller zum Kontext gethörigen Schablonen in die toolStripDropDownButtonClusterobject,
        /// aktuelle Merkmallisten löschen
        /// </summary>
        /// <param name="context"></param>
        private void UpdateComboBoxClusterObjects(IContext context)
        {
            // Features depend on the chosen object type, so both trees are emptied here too.
            this.toolStripDropDownButtonClusterobject.DropDownItems.Clear();
            this.treeViewAusgewählteMerkmale.Nodes.Clear();
            this.treeViewVerfügbareMerkmale.Nodes.Clear();
            
            
            List<string> names = new List<string>();

            bool found = false;

            // Lists only rules with InstantiationDefinition set, and only the first rule per name;
            // two rules named X give one menu entry.
            foreach (IContextRule cr in context.ContextRules)
            {
                if (!names.Contains(cr.Name))
                {
                    if (cr.InstantiationDefinition)                    
                    {
                        Image img = H2Dyn.GetImageList(context.Language).Images[H2Dyn.GetImageIndex(cr)];
                        if (img == null)
                        {
                            img = H2Std.ImageList.Images[H2Std.GetImageIndex("context")];
                        }

                        ToolStripMenuItem tsmItem = new ToolStripMenuItem(cr.Name, img);
                        tsmItem.Click += new EventHandler(this.toolStripDropDownButtonClusterobject_Click);
                        this.toolStripDropDownButtonClusterobject.DropDownItems.Add(tsmItem);
                        // Same reset logic as for contexts: a previously chosen rule that is not
                        // listed again is cleared.
                        found |= cr == this._rule;

                        names.Add(cr.Name);
                        _ctxtRules.Add(cr);
                    }
                }
            }
            if (!found)
            {
                this.toolStripDropDownButtonClusterobject.Image = H2Std.ImageList.Images[H2Std.GetImageIndex("context")];
                this.toolStripDropDownButtonClusterobject.Text = "<Kein Clusterobjekt>";
                this._rule = null;
            }
        }

        /// <summary>
        /// Both trees get the language's image list so the indices from H2Dyn.GetImageIndex refer
        /// to it; this only collects rules into _nodes, and FillTreeView must run afterwards to add
        /// nodes.
        /// </summary>
        private void UpdateTreeViews(IObjectTypeDefinition otd)
        {
            this.Cursor = Cursors.WaitCursor;    
            
            treeViewVerfügbareMerkmale.ImageList = H2Dyn.GetImageList(this._language);
            treeViewAusgewählteMerkmale.ImageList = H2Dyn.GetImageList(this._language);
           
            addContextRules(otd, this._context);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps each rule with a non-null, non-empty name whose name has not been seen yet, so
        /// every feature name appears once; a null dictionary leaves _nodes as a fresh empty list,
        /// and FillTreeView then adds nothing.
        /// </summary>
        private void addContextRules(IObjectTypeDefinition parent_otd, IContext context)
        {
            List<string> tmp = new List<string>();
            
            _nodes = new List<IContextRule>();
            
            IDictionary<int, IContextRule> crUsedByOWList = context.FindContextRules(parent_otd);

            if (crUsedByOWList == null)
            {
                return;
            }

            foreach (IContextRule cr in crUsedByOWList.Values)
            {
                string name = cr.Name;
                if (name != null && !name.Equals("") && !tmp.Contains(name))
                {
                    _nodes.Add(cr);
                    tmp.Add(name);
                }
            }
        }

        /// <summary>
        /// Adds one root node per entry of _nodes, keeping the rule in Tag and using the same image
        /// for normal and selected state; it does not clear the tree itself.
        /// </summary>
        private void FillTreeView()
        {
            TreeNode ncr;

            foreach (IContextRule n in _nodes)
            {
                ncr = new TreeNode(n.Name);
                ncr.Tag = n;
                ncr.ImageIndex = H2Dyn.GetImageIndex(n);
                ncr.SelectedImageIndex = ncr.ImageIndex;
   
                treeViewVerfügbareMerkmale.Nodes.Add(ncr);               
            }
        }

        /// <summary>
        /// Berechnet die maximale Hierarchietiefe im Modell      
        /// </summary>        
        /// <param name="ctx">Aktueller Kontext in dem die Berechnung ausgeführt werden soll</param>        
        /// <returns></returns>
        int GetMaxHierarchie(IContext ctx)
        {
            int maxLevel = 0;
            int currentLevel = 0;

            ICollection<IObjectOccurrence> OccurenceList = _model.GetContextualObjectOccurrences(ctx);

            foreach (IObjectOccurrence io in OccurenceList)
            {
                if (io.IsRoot)
                {
                    currentLevel = getHierarchieLevel(io,0);
                    if (currentLevel > maxLevel)
                    {
                        maxLevel = currentLevel;
                    }
                }

            }
            return maxLevel;
        }

        /// <summary>
        /// Rekursive Methode um die Hierachiestufen zu bestimmen       
        /// </summary>
        /// <param name="occurence">Objektauftreten vom Typ Root</param>
        /// <param name="currentLevel">Aktuelle Hierarchiestufe</param>
        /// <returns></returns>
        int getHierarchieLevel(IObjectOccurrence occurence, int currentLevel)
        {            
            int childLevel = currentLevel + 1;

            ICollection<IObjectOccurrence> tmp;
            //Anzahl der objekt ocurrences yum nächsten Level
            bool hierarchie_abbruch_bedingung = (occurence.DefiningOccurrence == null || occurence.ContextRule == null ||
                occurence.ContextRule.DefiningContext == null || occurence.ContextRule.Instantiation != InstantiationType.References);

            // An occurrence without its own children that meets those conditions is expanded
            // through its defining occurrence's children, so referenced structures count toward
            // depth.
            if (occurence.ChildOccurrences.Count == 0 && !hierarchie_abbruch_bedingung)
            {
                tmp = occurence.DefiningOccurrence.ChildOccurrences;
              
            }
            else
            {
                tmp = occurence.ChildOccurrences;
            }            
            
            //Abbruchbedingung wenn keine Kindknoten vorhanden sind
            if (tmp.Count == 0 )
            {                             
                // Caps the index at 4 to stay inside the five-element array; a leaf at level 7
                // increments index 4.
                if(currentLevel > 4)
                {
                    _hierarchieLevels[4]++;
                }
                else
                {
                    _hierarchieLevels[currentLevel]++;
                }
            }  
            
            int childToLevel = 0;
                   
            //rekursiver Aufruf für jede Ocurrence 
            foreach (IObjectOccurrence ol in tmp)
            {               
                childToLevel = getHierarchieLevel(ol, currentLevel + 1);   
                if (childToLevel > childLevel)
                {                    
                    childLevel = childToLevel;
                }
                
            }

            return childLevel;
            
        }
        
        #region Events
        /// <summary>
        /// Eventhandler für die Kontextauswahl
        /// Festlegen des aktuellen Kontextes, laden passender Schablonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripDropDownButtonKontext_Click(object sender, EventArgs e)
        {          
            Cursor.Current = Cursors.WaitCursor;
            //Bild und Text des DropDowButton ändern            
            ToolStripMenuItem tsmitem = sender as ToolStripMenuItem;
            // The drop-down button is wired to this handler too; its sender is no
            // ToolStripMenuItem, so the cast gives null and the click ends here.
            if (tsmitem == null)
            {
                return;
            }
            this.toolStripDropDownButtonKontext.Text = tsmitem.Text;

            // Both the image and _context are found by the menu text, so the chosen context is the
            // one whose name matches that text.
            this.toolStripDropDownButtonKontext.Image = H2Dyn.GetImageList(this.Model.Language).Images[H2Dyn.GetImageIndex(this.Model.Language.FindContext((tsmitem.Text)))];

            this._context = this._language.FindContext(tsmitem.Text);

            //Button freischalten und ClusterObjekte aktualisieren
            this.toolStripDropDownButtonClusterobject.Enabled = true;
            // Refilling the cluster objects also clears both feature trees.
            this.UpdateComboBoxClusterObjects(this._context);
            
            Cursor.Current = Cursors.Default;
        }

        
        /// <summary>
        /// Event für das DropDownItem der ClusterObjektliste.
        /// Festlagen des Typen für die zuklassierenden Objektauftreten,laden der entsprechenden Merkmale in die Baumansicht
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripDropDownButtonClusterobject_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ToolStripMenuItem tsmitem = sender as ToolStripMenuItem;
            if (tsmitem == null)
            {
                return;
            }
            this.toolStripDropDownButtonClusterobject.Text = tsmitem.Text;
            this.toolStripDropDownButtonClusterobject.Image = tsmitem.Image;

            
            // First rule with the clicked name wins; if none matches, _rule keeps its previous
            // value.
            foreach (IContextRule cr in this._ctxtRules)
            {
                if (cr.Name.Equals(tsmitem.Text))
                {
                    _rule = cr;
                    break;
                }
            }

            //Auswahlbasierte Merkmalslisten aufbauen
            IObjectTypeDefinition otd = this._language.FindObjectTypeDefinition(_rule.Name);
                      
            
            
            //Schablonenspezifische Merkmale in die Treeviews laden
            comboBoxAlgorithm.Enabled = true;
            comboBoxDistance.Enabled = true;
            comboBoxSimilarity.Enabled = true;
            comboBoxVerfahren.Enabled = true;
            // UpdateTreeViews fills _nodes and FillTreeView turns them into nodes, so this order
            // is required.
            UpdateTreeViews(otd);
            FillTreeView();
            
            Cursor.Current = Cursors.Default;
        }               

        /// <summary>
        /// Wählt die Distanz als Maß aus, bei graphbasierten Distanzen werden alle verfügbaren Merkmale übernommen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Radio buttons in the same group box exclude each other, so this also unchecks
            // Ähnlichkeit.
            this.radioButtonDistanz.Checked = true;

            string distanceType = comboBoxDistance.SelectedItem as string;

            // For the two graph-based distances every available feature is moved: clones of a
            // snapshot array go to the selected tree, then the originals are cleared.
            // Tanimoto-Distanz leaves both trees unchanged.
            if (distanceType.Equals("S-Graph Distanz") || distanceType.Equals("Pfadbasierte Distanz"))
            {
                //if merkmale in verfuegbare merkmale  => SGraph => kopiere Merkmale nach ausgewählte Merkmalsliste
                TreeNode[] tmp = new TreeNode[treeViewVerfügbareMerkmale.Nodes.Count];
                treeViewVerfügbareMerkmale.Nodes.CopyTo(tmp, 0);

                for(int i = 0; i < tmp.Length;i++)
                {
                    TreeNode cloneNode = tmp[i].Clone() as TreeNode;
                    treeViewAusgewählteMerkmale.Nodes.Add(cloneNode);
                }
                treeViewVerfügbareMerkmale.Nodes.Clear();    
            }
        }

        

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    
        /// <summary>
       /// Behandelt die Mausklicks auf die + und - Buttons, die die aktuell ausgewählten Knotenelemente von einem Baum
       /// in einen anderen verschieben.
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            
            // Moves the selected node object itself; with nothing selected nothing happens.
            TreeNode tn = treeViewVerfügbareMerkmale.SelectedNode;
            if (tn == null)
            {
                return;
            }
            // A TreeNode can belong to only one tree, so it is removed from its tree before being
            // added to the other.
            treeViewVerfügbareMerkmale.Nodes.Remove(tn);
            treeViewAusgewählteMerkmale.Nodes.Add(tn);                        
        }
       
        /// <summary>
       /// Behandelt die Mausklicks auf die + und - Buttons, die die aktuell ausgewählten Knotenelemente von einem Baum
       /// in einen anderen verschieben.
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewAusgewählteMerkmale.SelectedNode;
            if (tn == null)
            {
                return;
            }
            treeViewAusgewählteMerkmale.Nodes.Remove(tn);
            treeViewVerfügbareMerkmale.Nodes.Add(tn);
        }


        private void buttonHierarchie_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared _settings object modally, so its changes are present
            // when OK runs.
            HierarchischesClustering.HierarchicalMethodSettings dialog = new HierarchischesClustering.HierarchicalMethodSettings(_settings);
            dialog.InitUI();
            dialog.ShowDialog();
        }

        private void comboBoxSimilarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.radioButtonÄhnlichkeit.Checked = true;
        }

        private void comboBoxVerfahren_SelectedIndexChanged(object sender, EventArgs e)
        {
            string verfahren = comboBoxVerfahren.SelectedItem as string;

            // The cases match the designer's item strings exactly; each one replaces the algorithm
            // list, which drops any earlier algorithm choice, and only the partitioning method
            // enables the cluster count and start partition controls.
            switch (verfahren)
            {
                case "Hierarchisches Verfahren":
                    
                    comboBoxAlgorithm.Items.Clear();
                    comboBoxAlgorithm.Items.Add("Single - Linkage");                    
                    comboBoxAlgorithm.Items.Add("Average - Linkage");
                    comboBoxAlgorithm.Items.Add("Complete - Linkage");
                    this.numericUpDown1.Enabled = false;
                    this.comboBoxStartpartition.Enabled = false;
                    break;

                case "Partitionierendes Verfahren":
                    
                    comboBoxAlgorithm.Items.Clear();
                    comboBoxAlgorithm.Items.Add("K-Means Algorithmus");

                    this.numericUpDown1.Enabled = true;
                    this.comboBoxStartpartition.Enabled = true; 
                    break;

                case "Graphentheoretisches Verfahren":
                    
                    comboBoxAlgorithm.Items.Clear();
                    comboBoxAlgorithm.Items.Add("S-Graph Algorithmus");
                    comboBoxAlgorithm.Items.Add("XRep Algorithmus");
                    this.numericUpDown1.Enabled = false;
                    this.comboBoxStartpartition.Enabled = false;
                    break;
                default:
                    
                    break;


            }
        }

        private void treeViewVerfügbareMerkmale_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-click reuses the button logic, which acts on the tree's SelectedNode.
            buttonAdd_Click(sender, e);
        }

        private void treeViewAusgewählteMerkmale_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            buttonRemove_Click(sender, e);
        }

        /// <summary>
        /// Settings are written before the checks; when a check fails, a message is shown and the
        /// form stays open with those settings already stored, while _data is left untouched.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //Einstellungen aus den ComboBoxen holen
            _settings.ClusterAlgorithm = this.comboBoxVerfahren.SelectedItem as string;
            

            // Only the measure of the checked radio button is stored, and ClusterRateUsed records
            // which of the two measures applies.
            if (this.radioButtonÄhnlichkeit.Checked)
            {
                _settings.ClusterSimilarityRate = this.comboBoxSimilarity.SelectedItem as string;
                _settings.ClusterRateUsed = "Ähnlichkeit";
            }

            if (this.radioButtonDistanz.Checked)
            {                
                _settings.ClusterDistaceRate = this.comboBoxDistance.SelectedItem as string;
                _settings.ClusterRateUsed = "Distanz";
            }
            //Cluster Methode
            _settings.ClusterMethod = this.comboBoxAlgorithm.SelectedItem as string;
            //Matrix Checkbox prüfen
            if (this.checkBoxMatrix.Checked)
            {
                _settings.ShowDistanceMatrix =  true;
            }
            else
            {
                _settings.ShowDistanceMatrix = false;
            }

            if (this.checkBoxZuordnung.Checked)
            {
                _settings.ShowZuordnung = true;    
            }
            else
            {
                _settings.ShowZuordnung = false;    
            }
            
            //Cluster-Objekt Typ
            if(this._rule == null)
            {
                MessageBox.Show("Bitte zunächst ein Clusterobjekt auswählen","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }            
                                  
            //Merkmale aus der Baumansicht holen
            TreeNode[] nodes = new TreeNode[this.treeViewAusgewählteMerkmale.Nodes.Count];
            string[] variable = new string[nodes.Length];
            treeViewAusgewählteMerkmale.Nodes.CopyTo(nodes, 0);
            //eine leere Merkmalsliste ist nicht gültig
            if (nodes.Length == 0)
            {
                MessageBox.Show("Bitte Merkmale zum Identifizieren der Cluster auswählen","Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }
            
            for (int a = 0; a < nodes.Length; a++)
            {
                variable[a] = nodes[a].Text;
            }
            //Merkmale und  Clusterobjekt übergeben
            _data.ClusterVariableList = variable;
            _data.ClusterObjectType = ((INameable)_rule).Name;
            _data.ClusterObjectContext = ((INameable)_context).Name;

            //Anzahl der Cluster
            _settings.DesiredNumberOfClusters = Convert.ToInt32(numericUpDown1.Value);

            // Stores the displayed text, Zufallsbasiert by default because the designer selects
            // index 1.
            _settings.PartitionalClusterGeneration = comboBoxStartpartition.Text;

            _data.ClusterObjectImage = this.toolStripDropDownButtonClusterobject.Image;


            //Clusteranalyse starten       
            Clusteranalyseprozess analyse = new Clusteranalyseprozess(_settings,_data);
            // The form is closed and disposed once beginClustering returns.
            analyse.beginClustering();

            //Fenster schließen
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Only the two graph algorithms pick a distance; setting SelectedItem raises
        /// comboBoxDistance_SelectedIndexChanged, which also moves all available features into the
        /// selected tree.
        /// </summary>
        private void comboBoxAlgorithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            //übergeben eine Distanz an den algorithmus
            //funktion gilt ausschließlich für graphtheoretische algorithmen
            string algorithm = comboBoxAlgorithm.SelectedItem as string;

            if (algorithm.Equals("S-Graph Algorithmus"))
            {
                this.comboBoxDistance.SelectedItem = "S-Graph Distanz";
            }
            else if (algorithm.Equals("XRep Algorithmus"))
            {
                this.comboBoxDistance.SelectedItem = "Pfadbasierte Distanz";
            }
        }


    }
        #endregion
}
