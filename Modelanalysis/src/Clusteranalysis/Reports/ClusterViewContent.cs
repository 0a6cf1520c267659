/*
 * Shows cluster-analysis results as a tree and saves them to an XML file. Three writers fill the
 * tree, and each clears it first. One handles representative-based clusters, one handles k-means
 * clusters whose members are indices into the data's objects, and one handles hierarchical results
 * rebuilt from a merge table. writeClusterToXml reads back whichever top-level nodes and children
 * the tree holds at that moment, so it is meaningful only after one of the writers has run.
 * Settings and data come in through the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.IO;

using Session.PlugIns;

using Modelanalysis.Clusteranalysis.Utils;
using Modelanalysis.Clusteranalysis.DataStructures;

using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Language;

using System.Xml;

namespace Modelanalysis.Clusteranalysis.Reports
{
    class ClusterViewContent : PlugInFriendlyUserControl
    {
        private IContainer components;
        private TreeView treeViewClusterView;
        /// <summary>
        /// One list per object. Slot i starts with object i alone; each merge moves members into
        /// one list and empties the other, and a null slot ends every scan.
        /// </summary>
        private List<string>[] _clusterZuordnung;
        private Settings.Settings _settings;
        private ClusteringData _data;

        #region Component Designer generierter Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeViewClusterView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeViewClusterView
            // 
            this.treeViewClusterView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewClusterView.Location = new System.Drawing.Point(0, 0);
            this.treeViewClusterView.Name = "treeViewClusterView";
            this.treeViewClusterView.Size = new System.Drawing.Size(386, 356);
            this.treeViewClusterView.TabIndex = 0;
            // 
            // ClusterViewContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewClusterView);
            this.Name = "ClusterViewContent";
            this.Size = new System.Drawing.Size(386, 356);
            this.ResumeLayout(false);
        }

        #endregion

        public ClusterViewContent(PlugInFriendlyForm parent, Settings.Settings settings, ClusteringData data) : base(parent)
        {
            InitializeComponent();
            _settings = settings;
            _data = data;
        }

        public void writeXRepCluster(List<XRepCluster> clusters)
        {
            // Clearing first makes Nodes[count - 1] the node just added for cluster number count.
            treeViewClusterView.Nodes.Clear();
            int count = 1;
            string clusterNames;
            foreach (XRepCluster xRepCluster in clusters)
            {
                clusterNames = "Cluster " + count;
                treeViewClusterView.Nodes.Add(clusterNames);

                // The four children are added in a fixed order, so indices 0 to 3 below mean
                // representative, merge tree, matching tree and members.
                treeViewClusterView.Nodes[count - 1].Nodes.Add("Repräsentant");
                treeViewClusterView.Nodes[count - 1].Nodes.Add("MergeTree");
                treeViewClusterView.Nodes[count - 1].Nodes.Add("MatchingTree");
                treeViewClusterView.Nodes[count - 1].Nodes.Add("Clusterobjekte");

                addChildsToTreeView(xRepCluster.ClusterRepresentative.Root, treeViewClusterView.Nodes[count - 1].Nodes[0]);
                addChildsToTreeView(xRepCluster.MergeTree.Root, treeViewClusterView.Nodes[count - 1].Nodes[1]);
                addChildsToTreeView(xRepCluster.MinimalMatchingTree.Root, treeViewClusterView.Nodes[count - 1].Nodes[2]);

                foreach (XRepTree<string> member in xRepCluster.Members)
                {
                    treeViewClusterView.Nodes[count - 1].Nodes[3].Nodes.Add(member.Name);
                }
                count++;
            }
        }

        /// <summary>
        /// Copies a tree depth-first; the given node itself becomes a new child of parent, and its
        /// children hang under that copy.
        /// </summary>
        private void addChildsToTreeView(TreeNode<string> node, System.Windows.Forms.TreeNode parent)
        {
            System.Windows.Forms.TreeNode tmp = new System.Windows.Forms.TreeNode(node.Value);
            parent.Nodes.Add(tmp);

            foreach (TreeNode<string> item in node.Childs)
            {
                addChildsToTreeView(item, tmp);
            }
        }

        /// <summary>
        /// Schreibt die Ergebnisse des Hierarchischen Clusterns in die TreeView
        /// </summary>
        /// <param name="number">Anzahl der Cluster</param>
        public void writeHClusters(int number, double[,] values, IObjectOccurrence[] occurences)
        {
            treeViewClusterView.Nodes.Clear();
            // A fresh image list with one image, so index 0 below always refers to the
            // cluster-object image.
            treeViewClusterView.ImageList = new ImageList();
            treeViewClusterView.ImageList.Images.Add(_data.ClusterObjectImage);
            _clusterZuordnung = new List<string>[occurences.Length];

            int count = 0;
           // Fills _clusterZuordnung by replaying the merges; it must run before the loop below
           // reads the slots.
           BuildClusterArray(values, occurences, number);

            // Slots emptied by merges are skipped and count only rises for kept slots, so names
            // stay consecutive: with 4 objects and 2 wanted clusters, two merges leave two
            // non-empty lists, shown as "Cluster 1" and "Cluster 2".
            for (int i = 0; i < _clusterZuordnung.Length; i++)
            {
                if (_clusterZuordnung[i] == null)
                    break;
                if (_clusterZuordnung[i].Count > 0)
                {
                    string clusterNames = "Cluster " + (count + 1);
                    treeViewClusterView.Nodes.Add(clusterNames);
                    IEnumerator<string> it = _clusterZuordnung[i].GetEnumerator();
                    while (it.MoveNext())
                    {
                        TreeNode treeNode = new TreeNode();
                            treeNode.Text = it.Current;
                            treeNode.SelectedImageIndex = 0;
                        treeViewClusterView.Nodes[count].Nodes.Add(treeNode);
                    }
                    count++;
                }
            }
        }

        public void writeKMeansClusters(Cluster[] clusters)
        {
            treeViewClusterView.Nodes.Clear();
            treeViewClusterView.ImageList = new ImageList();
            treeViewClusterView.ImageList.Images.Add(_data.ClusterObjectImage);
            // Node i belongs to clusters[i], so a cluster without members still shows as an empty
            // node.
            for (int i = 0; i < clusters.Length; i++)
            {
                treeViewClusterView.Nodes.Add("Cluster " + (i + 1));
                foreach (int member in clusters[i].Members)
                {
                    TreeNode treeNode = new TreeNode();
                    // Members are indices into _data.ClusterObjects, and the tree shows each
                    // object's name.
                    treeNode.Text = _data.ClusterObjects[member].Name;
                    treeNode.SelectedImageIndex = 0;
                    treeViewClusterView.Nodes[i].Nodes.Add(treeNode);
                }
            }
        }

        /// <summary>
        /// Diese Funktion schreibt die Ergebnisse der Clusteranalyse in eine XML.
        /// </summary>
        public void writeClusterToXml()
        {
            XmlDocument document;
            XmlNode root;
            XmlNode all;

            // An existing file is extended. Its root's first child is taken as the container of
            // models, which is the "Modelle" element the else branch creates for a new file.
            if (File.Exists(Application.StartupPath + "\\PlugIns\\Clusteranalysen.xml"))
            {
                document = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                document.XmlResolver = null;
                document.Load(Application.StartupPath + "\\PlugIns\\Clusteranalysen.xml");

                root = document.DocumentElement;
                all = root.FirstChild;
            }
            else
            {
                #region Setup der XML
                // Setup the xml
                document = new XmlDocument();

                root = document.CreateElement("Clusteranalysen");
                document.AppendChild(root);
                all = document.CreateElement("Modelle");
                root.AppendChild(all);
                #endregion
            }

            XmlNode model = null;

            #region durchläuft alle vorhandenen Modelle und sucht nach dem ausgewähltem. Gibt es das Modell noch nicht, wird ein neues erstellt
            // Spaces become underscores because XML element names cannot contain them.
            string modelname = _settings.Model.Name.Replace(' ', '_');

            // There is no break, so if several children share the name, the last one is used.
            foreach (XmlNode x in all.ChildNodes)
            {
                if (x.Name.Equals(modelname))
                    model = x;
            }

            if (model == null)
            {
                model = document.CreateElement(modelname);
                all.AppendChild(model);
            }
            #endregion

            #region schreiben
            DateTime date = System.DateTime.Now.Date;
            // The element name includes the current date as dd.MM.yyyy; a culture's short date
            // may hold characters not allowed in XML names.
            XmlNode analyse = document.CreateElement("Clusteranalyse_" + date.ToString("dd.MM.yyyy"));            
            // Each save appends a new analysis element, so saving twice on one day gives two
            // siblings with the same name.
            model.AppendChild(analyse);

            analyse.AppendChild(document.CreateElement("Clusterobjekt")).InnerText = _data.ClusterObjectType;

            // A set similarity measure takes precedence; otherwise the distance measure is
            // written, and both go into the same Distanzmass element.
            if (_settings.ClusterSimilarityRate != null)
            {
                analyse.AppendChild(document.CreateElement("Distanzmass")).InnerText = _settings.ClusterSimilarityRate;
            }
            else analyse.AppendChild(document.CreateElement("Distanzmass")).InnerText = _settings.ClusterDistaceRate;

            analyse.AppendChild(document.CreateElement("Clusterverfahren")).InnerText = _settings.ClusterMethod;

            XmlNode clusters = document.CreateElement("Clusters");
            analyse.AppendChild(clusters);

            #region Schreibt die einzelnen Cluster raus
            // Each top-level node becomes an element, for example "Cluster 1" becomes Cluster_1
            // with children Objekt0, Objekt1 and so on. In the representative layout these
            // children are the four category labels, not their subtrees.
            foreach (TreeNode node in treeViewClusterView.Nodes)
            {
                int count = 0;
                string clustername = node.Text.Replace(' ', '_');
                XmlNode cluster = document.CreateElement(clustername);
                clusters.AppendChild(cluster);
                foreach (TreeNode cNode in node.Nodes)
                {
                    cluster.AppendChild(document.CreateElement("Objekt" + count)).InnerText = cNode.Text;
                    count++;
                }
            }
            #endregion

            // Writes the whole document, including earlier analyses that were loaded, back over
            // the file.
            document.Save(Application.StartupPath + "\\PlugIns\\Clusteranalysen.xml");
            MessageBox.Show("Ergebnisse wurden erfolgreich gespeichert", "Speichern erfolgreich");
            #endregion
        }
        
        /// <summary>
        /// Rebuilds a hierarchical partition from the merge table. Each row is one merge, and
        /// columns 1 and 2 hold the indices of the two objects joined. Only the first
        /// objects.Length - NumberOfClusters rows are applied, limited by the row count: 5 objects
        /// and 2 clusters give 3 merges. Objects are matched by their ToString text.
        /// </summary>
        private void BuildClusterArray(double[,] array, IObjectOccurrence[] objects, int NumberOfClusters)
        {
            int count = 0;
            //array.GetLength(0) = anzahl der Zusamemnfügevorgänge -1
             
            int anzahlCluster = objects.Length - NumberOfClusters;

            int clusterOne = 0;
            int clusterTwo = 0; 
            
            for (int i = 0; i < objects.Length; i++)
            {
                List<string> newcluster = new List<string>();
                newcluster.Add(objects[i].ToString());
                _clusterZuordnung[i] = newcluster; 
            }
            while (count < array.GetLength(0) && count < anzahlCluster)
            {
                // The index is stored as a double; Convert.ToInt32 rounds it to the nearest
                // integer.
                int index = Convert.ToInt32(array[count, 1]);
                string s1 = objects[index].ToString();
                index = Convert.ToInt32(array[count, 2]);
                string s2 = objects[index].ToString();
                //schau ob im array ein bereits vorhandenes steht

                for (int i = 0; i < _clusterZuordnung.Length; i++)
                {
                    if (_clusterZuordnung[i] == null)
                        break;
                    if (_clusterZuordnung[i].Contains(s1))
                    {
                        clusterOne = i;
                    }
                    if (_clusterZuordnung[i].Contains(s2))
                    {
                        clusterTwo = i;
                    }
                }
                // The second cluster's members move into the first; the emptied slot is skipped
                // when the tree is built.
                _clusterZuordnung[clusterOne].AddRange(_clusterZuordnung[clusterTwo]);
                _clusterZuordnung[clusterTwo].Clear();
                count++;
            }            
        }
    }
}
