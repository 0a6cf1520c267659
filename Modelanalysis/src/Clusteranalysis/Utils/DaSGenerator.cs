/*
 * Builds the pairwise distance or similarity matrix that the clustering works on and writes it
 * into the shared ClusteringData. The settings choose the family, distance or similarity, and then
 * the measure: binary feature comparisons on RawDataMatrix, shared neighbours of structure graphs,
 * or shared root paths of cluster representative trees. Each measure fills the upper triangle and
 * mirrors it, puts -1 on the diagonal and advances the progress bar once per row. After a build,
 * calculateDistanceSimilarityMatrix stores a separate copy of the matrix for export.
 */
using System;
using System.Windows.Forms;

using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.DataStructures;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;

namespace Modelanalysis.Clusteranalysis.Utils
{   
    class DaSGenerator
    {
        /// <summary>
        /// Read for the chosen measure, the hierarchy list and the model used for hierarchy
        /// lookups.
        /// </summary>
        private Settings.Settings _settings;
        /// <summary>
        /// Supplies the objects and inputs and receives both matrices.
        /// </summary>
        private ClusteringData _data;

        #region Properties

        public ClusteringData ClusteringData
        {
            get { return _data; }
            set { _data = value; }
        }

        public Settings.Settings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        #endregion

        //Konstruktor
        public DaSGenerator(Settings.Settings settings, ClusteringData data)
        {
            this._settings = settings;
            this._data = data;

        }

        /// <summary>
        /// Unknown ClusterRateUsed values build nothing and leave both matrices as they were.
        /// </summary>
        public void calculateDistanceSimilarityMatrix(ProgressBar progBar)
        {
            //Ähnlichkeits- oder Distanzmatrix erstellen
            switch (_settings.ClusterRateUsed)
            {
                case "Distanz":

                    buildDistanceMatrix(progBar);
                    // Array.Copy copies a two-dimensional array element by element in row order,
                    // so the saved matrix is a separate array that later writes to
                    // DistanceSimilarityMatrix do not reach.
                    _data.SavedDistanceSimilarityMatrix = new double[_data.ClusterObjects.Length, _data.ClusterObjects.Length];
                    //Matrix für den Export auf Kopie der Distanzmatrix setzen
                    Array.Copy(_data.DistanceSimilarityMatrix, _data.SavedDistanceSimilarityMatrix, _data.DistanceSimilarityMatrix.Length);
                    break;

                case "Ähnlichkeit":

                    buildSimilarityMatrix(progBar);
                    _data.SavedDistanceSimilarityMatrix = new double[_data.ClusterObjects.Length, _data.ClusterObjects.Length];
                    //Matrix für den Export auf Kopie der Ähnlichkeitsmatrix setzen
                    Array.Copy(_data.DistanceSimilarityMatrix, _data.SavedDistanceSimilarityMatrix, _data.DistanceSimilarityMatrix.Length);
                    break;


            }
        }

        #region Distanzmatrix

        private void buildDistanceMatrix(ProgressBar progBar)
        {
            double distance = 0;
            double simi = 0;
            double getRate = 0.0;

            // Sized by object count; the graph and tree measures loop over their own arrays, which
            // must not be longer.
            _data.DistanceSimilarityMatrix = new double[_data.ClusterObjects.Length, _data.ClusterObjects.Length];

            progBar.reset();
            progBar.setText("Ähnlichkeitsmatrix wird erstellt...");
            // One step per outer row, so the bar is full after the last row.
            progBar.setMax(_data.ClusterObjects.Length);
            progBar.Update();

            // An unlisted measure name leaves the new matrix all zero, diagonal included.
            switch (_settings.ClusterDistaceRate)
            {
                    #region Tanimoto-Distanz

                // Only cells that are exactly 0 or 1 take part; any other value is skipped.
                case "Tanimoto-Distanz":
                    //Aufbau der oberen Dreiecksmatrix
                    for (int i = 0; i < _data.ClusterObjects.Length; i++)
                    {
                        //Hauptdiagonale mit -1 initialisieren
                        _data.DistanceSimilarityMatrix[i, i] = -1;
                        // Only j > i is computed, and each result is written to both cells.
                        for (int j = i + 1; j < _data.ClusterObjects.Length; j++)
                        {
                            simi = 0;
                            distance = 0;
                            //Überpruefe die Objekte anhand des Attribute / Merkmale
                            for (int k = 0; k < _data.RawDataMatrix.GetLength(1); k++)
                            {
                                getRate = 0;

                                // A feature both objects have counts as a match and as part of the
                                // union.
                                if (_data.RawDataMatrix[i, k] == 1 && _data.RawDataMatrix[j, k] == 1)
                                {
                                    simi++;
                                    distance++;
                                    // Skips the one-sided checks below for a matched feature.
                                    continue;
                                }

                                // A feature held by only one object adds 1 to the denominator;
                                // getRate is 0 at this point, so the hierarchy setting does not
                                // change that.
                                if (_data.RawDataMatrix[i, k] == 1 && _data.RawDataMatrix[j, k] == 0)
                                {
                                    if (_settings.HierarchyList.Count > 0)
                                    {
                                        //Die Distanz kommt vom Element zum Ebene.
                                        if (getRate == 0)
                                        {
                                            distance += 1;
                                        }
                                        else
                                        {
                                            distance += Convert.ToDouble(getRate);
                                        }
                                    }
                                    else
                                    {
                                        distance++;
                                    }

                                }
                                else if (_data.RawDataMatrix[i, k] == 0 && _data.RawDataMatrix[j, k] == 1)
                                {
                                    if (_settings.HierarchyList.Count > 0)
                                    {
                                        //Die Distanz kommt vom Element zum Ebene.
                                        if (getRate == 0)
                                        {
                                            distance += 1;
                                        }
                                        else
                                        {
                                            distance += Convert.ToDouble(getRate);
                                        }
                                    }
                                    else
                                    {
                                        distance++;
                                    }

                                }
                            }
                            //Tanimoto-Koeffizient als Wert in die Distanzmatrix; two objects
                            // without any of the features differ in none: 0.
                            _data.DistanceSimilarityMatrix[j, i] = distance == 0 ? 0 : 1 - simi / distance;
                            // For example, 2 shared features and 2 features held by one side give
                            // 1 - 2/4 = 0.5.
                            _data.DistanceSimilarityMatrix[i, j] = distance == 0 ? 0 : 1 - simi / distance;
                        }
                        progBar.moveStep();
                    }
                    break;
                #endregion

                #region S-Graph-Distanz
                // Compares graphs node by node: each pair of nodes with the same value scores once
                // if the two share at least one neighbour value.
                case "S-Graph Distanz":

                    simi = 0;
                    getRate = -1;
                    // Indexed in step with ClusterObjects, so row i of the matrix is graph i.
                    for (int i = 0; i < _data.StructureGraphs.Length; i++)
                    {
                        _data.DistanceSimilarityMatrix[i, i] = -1;
                        for (int j = i + 1; j < _data.StructureGraphs.Length; j++)
                        {

                            simi = 0;
                            StructureGraph<string> StGraph1 = _data.StructureGraphs[i];
                            StructureGraph<string> StGraph2 = _data.StructureGraphs[j];
                            foreach (GraphNode<string> graphNode1 in StGraph1.Nodes)
                            {
                                foreach (GraphNode<string> graphNode2 in StGraph2.Nodes)
                                {

                                    // Every node of graph 1 is tried against every node of graph
                                    // 2, so a value repeated in one graph can score more than
                                    // once.
                                    if (graphNode1.Value.Equals(graphNode2.Value))
                                    {
                                        foreach (Node<string> node1 in graphNode1.Neighbors)
                                        {
                                            // Neighbours are compared by value, each graph holds
                                            // its own node instances.
                                            if (graphNode2.Neighbors.FindByValue(node1.Value) != null)
                                            {
                                                simi++;
                                                // Stops after the first shared neighbour, so a node
                                                // pair adds at most 1.
                                                break;
                                            }

                                        }

                                    }
                                }
                            }

                            // Distance = 1 - matches / total edges of both graphs: 3 matches over
                            // 4 + 6 edges gives 0.7. Two edgeless graphs differ in no edge: 0.
                            getRate = StGraph1.EdgeCount + StGraph2.EdgeCount == 0 ? 0 : 1 - simi / (StGraph1.EdgeCount + StGraph2.EdgeCount);

                            // Distance Matrix(Dreiecksmatrix) wird gefüllt
                            _data.DistanceSimilarityMatrix[i, j] = getRate;
                            // Symmetrie
                            _data.DistanceSimilarityMatrix[j, i] = getRate;
                        }
                        progBar.moveStep();
                    }

                    break;
                #endregion

                #region PfadBasierte Distanz
                // Compares the representative trees of two clusters by their stored root paths.
                case "Pfadbasierte Distanz":
                    simi = 0;
                    getRate = -1;
                    for (int i = 0; i < _data.XRepClusters.Length; i++)
                    {
                        _data.DistanceSimilarityMatrix[i, i] = -1;
                        for (int j = i + 1; j < _data.XRepClusters.Length; j++)
                        {

                            simi = 0;
                            XRepCluster ClusterX = _data.XRepClusters[i];
                            XRepCluster ClusterY = _data.XRepClusters[j];
                            // Each path of X counts once if Y has an equal path; the break keeps
                            // duplicate paths in Y from counting twice.
                            foreach (TreePath<string> pathX in ClusterX.ClusterRepresentative.SetOfPaths)
                            {
                                foreach (TreePath<string> pathY in ClusterY.ClusterRepresentative.SetOfPaths)
                                {
                                    // Paths match when they hold the same values from the root.
                                    if (pathX.Equals(pathY))
                                    {
                                        simi++;
                                        break;
                                    }
                                }
                            }
                            // Divides by the larger path count: 3 shared paths with 4 and 5 paths
                            // give 1 - 3/5 = 0.4, and identical path sets give 0.
                            getRate = 1 - simi / (Math.Max(ClusterX.ClusterRepresentative.SetOfPaths.Count, ClusterY.ClusterRepresentative.SetOfPaths.Count));

                            _data.DistanceSimilarityMatrix[i, j] = getRate;
                            _data.DistanceSimilarityMatrix[j, i] = getRate;
                        }
                        progBar.moveStep();
                    }
                    break;
                #endregion
            }
        }

        #endregion

        #region Ähnlichkeitsmatrix

        /// <summary>
        /// Works like buildDistanceMatrix, but the value grows with likeness; only the Tanimoto
        /// branch consults the hierarchy list.
        /// </summary>
        private void buildSimilarityMatrix(ProgressBar progBar)
        {
            double simi = 0;
            double distance = 0;
            double getRate = 0.0;
            _data.DistanceSimilarityMatrix = new double[_data.ClusterObjects.Length, _data.ClusterObjects.Length];

            progBar.reset();
            progBar.setText("Ähnlichkeitsmatrix wird erstellt...");
            progBar.setMax(_data.ClusterObjects.Length);
            progBar.Update();

            // An unlisted measure name leaves the matrix all zero.
            switch (_settings.ClusterSimilarityRate)
            {
                #region Tanimoto-Koeffizient

                // Tanimoto similarity divides shared features by the features held by at least one
                // object, and a hierarchy can turn a one-sided feature into a partial match.
                case "Tanimoto - Koeffizient":

                    //Aufbau der oberen Dreiecksmatrix
                    for (int i = 0; i < _data.ClusterObjects.Length; i++)
                    {
                        //Hauptdiagonale mit -1 initialisieren
                        _data.DistanceSimilarityMatrix[i, i] = -1;
                        for (int j = i + 1; j < _data.ClusterObjects.Length; j++)
                        {
                            simi = 0;
                            distance = 0;

                            //Überpruefe die Objekte anhand des Attribute / Merkmale
                            for (int k = 0; k < _data.RawDataMatrix.GetLength(1); k++)
                            {
                                getRate = 0;

                                if (_data.RawDataMatrix[i, k] == 1 && _data.RawDataMatrix[j, k] == 1)
                                {
                                    simi++;
                                    distance++;
                                    continue;
                                }

                                // Object i has feature k and object j lacks it, but the hierarchy
                                // may still credit j for a related element.
                                if (_data.RawDataMatrix[i, k] == 1 && _data.RawDataMatrix[j, k] == 0)
                                {
                                    if (_settings.HierarchyList.Count > 0)
                                    {
                                        // Each entry is a string array with the context name at
                                        // index 1, the weight at index 2 and the direction at
                                        // index 3 ("Down", or anything else for up). Only the
                                        // first entry whose context holds the feature is used; if
                                        // none does, the feature adds nothing to either count.
                                        foreach (string[] hirarchie in _settings.HierarchyList)
                                        {

                                            // Looks up the feature by its variable name within the
                                            // entry's context.
                                            IObjectOccurrence ou1 = ((IModel_BusinessLogic)_settings.Model).FindObjectOccurrence(hirarchie[1], _data.ObjectVariableNames[k]);

                                            IObjectOccurrence ou_Tochter = null;

                                            // If the feature is missing from this context, the
                                            // loop moves on to the next entry.
                                            if (ou1 != null)
                                            {
                                                if (hirarchie[3].Equals("Down"))
                                                {
                                                    // Down takes the last child occurrence the loop
                                                    // visits; with no children ou_Tochter stays null and
                                                    // the feature counts as a plain mismatch.
                                                    foreach (IObjectOccurrence IOT in ou1.ChildOccurrences)
                                                    {
                                                        ou_Tochter = IOT;
                                                    }
                                                }
                                                else
                                                {
                                                    ou_Tochter = ou1.ParentOccurrence;
                                                }


                                                // The match is checked against object j, the one
                                                // lacking the feature.
                                                if (ou_Tochter != null && hasHierarchyMatch(_data.ClusterObjects[j], ou_Tochter.Name, hirarchie[1], hirarchie[3]))
                                                {
                                                    // The configured weight is parsed with the current
                                                    // culture and added to the numerator. For example, 2
                                                    // shared features plus one related mismatch of
                                                    // weight 0.5 and one unrelated mismatch give 2.5 / 4
                                                    // = 0.625.
                                                    simi = simi + Convert.ToDouble(hirarchie[2]);
                                                    distance++;

                                                    break;
                                                }
                                                else
                                                {
                                                    distance++;
                                                }
                                                // Also reached on a miss, so only the first entry
                                                // found in a context is tried.
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        distance++;
                                    }

                                }
                                else if (_data.RawDataMatrix[i, k] == 0 && _data.RawDataMatrix[j, k] == 1)
                                {
                                    // Mirror of the branch above with the roles swapped: object j
                                    // has the feature and object i lacks it.
                                    if (_settings.HierarchyList.Count > 0)
                                    {
                                        foreach (string[] hirarchie in _settings.HierarchyList)
                                        {
                                            IObjectOccurrence ou1 = ((IModel_BusinessLogic)_settings.Model).FindObjectOccurrence(hirarchie[1], _data.ObjectVariableNames[k]);
                                            IObjectOccurrence ou_Tochter = null;

                                            if (ou1 != null)
                                            {
                                                if (hirarchie[3].Equals("Down"))
                                                {
                                                    foreach (IObjectOccurrence IOT in ou1.ChildOccurrences)
                                                    {
                                                        ou_Tochter = IOT;
                                                    }
                                                }
                                                else
                                                {
                                                    ou_Tochter = ou1.ParentOccurrence;
                                                }

                                                // Object i, the one lacking the feature, is checked
                                                // here.
                                                if (ou_Tochter != null && hasHierarchyMatch(_data.ClusterObjects[i], ou_Tochter.Name, hirarchie[1], hirarchie[3]))
                                                {
                                                    simi = simi + Convert.ToDouble(hirarchie[2]);
                                                    distance++;
                                                    break;
                                                }
                                                else
                                                {
                                                    distance++;

                                                }
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        distance++;
                                    }
                                }
                            }
                            //Tanimoto-Koeffizient als Wert in die Distanzmatrix; with nothing
                            // counted the two objects are alike: 1.
                            _data.DistanceSimilarityMatrix[j, i] = distance == 0 ? 1 : simi / distance;
                            _data.DistanceSimilarityMatrix[i, j] = distance == 0 ? 1 : simi / distance;
                        }
                        progBar.moveStep();
                    }
                    break;
                #endregion

                #region Russel & Rao-Koeffizient

                // Russel & Rao divides shared features by all features compared. Every value pair
                // adds 1 to the denominator, pairs of 0 included, so 2 shared features out of 8
                // give 0.25; the hierarchy list is not consulted.
                case "Russel & Rao - Koeffizient":

                    //Aufbau der oberen Dreiecksmatrix
                    for (int i = 0; i < _data.ClusterObjects.Length; i++)
                    {
                        _data.DistanceSimilarityMatrix[i, i] = -1;
                        for (int j = i + 1; j < _data.ClusterObjects.Length; j++)
                        {
                            //Russel & Rao-Koeffizient zahler 1:simi
                            simi = 0;
                            //Russel & Rao-Koeffizient nenner 2:distance         
                            distance = 0;
                            //Überpruefe die Objekten anhand des Attribute / Merkmale 
                            for (int k = 0; k < _data.RawDataMatrix.GetLength(1); k++)
                            {
                                getRate = 0;

                                if (_data.RawDataMatrix[i, k] == 1 && _data.RawDataMatrix[j, k] == 1)
                                {
                                    simi++;
                                    distance++;
                                    continue;
                                }

                                if (_data.RawDataMatrix[i, k] == 1 && _data.RawDataMatrix[j, k] == 0)
                                {
                                    //Die Aehnlichkeit kommt vom Element zum Objekt.
                                    if (getRate == 0)
                                    {
                                        distance += 1;
                                    }
                                    else
                                    {
                                        distance += Convert.ToDouble(getRate);
                                    }

                                }
                                else if (_data.RawDataMatrix[i, k] == 0 && _data.RawDataMatrix[j, k] == 1)
                                {
                                    //Die Aehnlichkeit kommt vom Element zum Objekt.
                                    if (getRate == 0)
                                    {
                                        distance += 1;
                                    }
                                    else
                                    {
                                        distance += Convert.ToDouble(getRate);
                                    }

                                }
                                else
                                {
                                    // Covers pairs where both are 0 and any values other than 0
                                    // and 1.
                                    distance++;
                                }
                            }

                            //Russel & Rao-Koeffizient als Wert in die Ähnlichkeitsmatrix
                            _data.DistanceSimilarityMatrix[j, i] = simi / distance;
                            _data.DistanceSimilarityMatrix[i, j] = simi / distance;
                        }
                        progBar.moveStep();
                    }
                    break;

                    #endregion
            }
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Hilfsmethode für die Überprüfung der Hierarchieelemente
        /// </summary>
        /// <param name="object1">Das zu überprüfende Objekt</param>
        /// <param name="NameDesDemMermmalÜbergeordnetenElements">Name des gesuchten Hierarchieelements</param>
        /// <param name="ContextName">Kontext der aktuellen Hierarchie</param>
        /// <param name="upDown">Richtung der aktuellen Hierarchie</param>
        /// <returns>True für Hierarchie-Match; False wenn keine Übereinstimmung</returns>

        bool hasHierarchyMatch(IObjectOccurrence object1, string NameDesDemMermmalÜbergeordnetenElements, string ContextName, string upDown)
        {
            // True if any child of the object, taken as its defining occurrence when it has one,
            // carries the target name. It is also true when that child's name is found in the
            // context and its last child (Down) or its parent (otherwise) carries the target Name.
            foreach (IObjectOccurrence ou in object1.ChildOccurrences)
            {
                IObjectOccurrence ou2 = ou;
                if (ou2.DefiningOccurrence != null)
                {
                    ou2 = ou2.DefiningOccurrence;
                }
                // The direct check compares ToString, while the indirect check below compares
                // Name.
                string s = ou2.ToString();
                if (s.Equals(NameDesDemMermmalÜbergeordnetenElements))
                {
                    return true;
                }

                // Looks the child's name up again within the hierarchy's context to step one level
                // along it.
                IObjectOccurrence existContextOU = ((IModel_BusinessLogic)_settings.Model).FindObjectOccurrence(ContextName, s);

                if (existContextOU != null)
                {
                    IObjectOccurrence child_Parent = null;

                    //Down
                    if (upDown.Equals("Down"))
                    {
                        foreach (IObjectOccurrence IOT in existContextOU.ChildOccurrences)
                        {
                            child_Parent = IOT;
                        }
                    }
                    else
                    {
                        child_Parent = existContextOU.ParentOccurrence;
                    }

                    if (child_Parent != null && child_Parent.Name.Equals(NameDesDemMermmalÜbergeordnetenElements))
                    {
                        return true;
                    }
                }
            }
            // Reached when no child matched directly or through the context; an object without
            // children always ends here.
            return false;
        }
        #endregion
    }
}
