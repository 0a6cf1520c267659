/*
 * Turns a model's object occurrences into the raw input for cluster analysis, chosen by the
 * distance mode string in the settings. buildRawDataScheme must run first: it selects the cluster
 * objects (occurrences of the configured type in the configured context) and, for the default
 * mode, also the variable names. FillRawValues then reads those arrays back from the shared
 * ClusteringData. Depending on the mode it builds one structure graph per object, one path tree
 * and XRepCluster per object, or a 0/1 matrix of which variable names appear below each object.
 * Every result is written into the ClusteringData instance, and the progress bar advances once per
 * scanned definition or object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.DataStructures;

namespace Modelanalysis.Clusteranalysis.Utils
{
    /// <summary>
    /// This class generates the raw data matrix.
    /// </summary>
    internal class RawDataGenerator
    {
        /// <summary>
        /// Supplies the model, language, hierarchy list and the distance mode string that drives
        /// both public entry points.
        /// </summary>
        private Settings.Settings _settings;
        /// <summary>
        /// Shared result holder. It is read for the cluster type, context and variable list, and
        /// written with the objects, names, trees, graphs or matrix built here.
        /// </summary>
        private ClusteringData _data;

        #region getter/setter

        /// <summary>
        /// Exposes the same holder the build steps fill, so callers read results from it after
        /// FillRawValues.
        /// </summary>
        public ClusteringData ClusteringData { get => _data; set => _data = value; }
        public Settings.Settings Settings { get => _settings; set => _settings = value; }

        #endregion getter/setter

        #region konstruktoren

        /// <summary>
        /// Only stores the settings and the data holder; no model access happens until
        /// buildRawDataScheme runs.
        /// </summary>
        public RawDataGenerator(Settings.Settings settings, ClusteringData data)
        {
            _settings = settings;
            _data = data;
        }

        #endregion konstruktoren

        #region methoden

        /// <summary>
        /// First phase. Both graph-based modes only need the cluster objects. Any other mode
        /// string, including one that matches neither case exactly, also collects variable names
        /// for the matrix.
        /// </summary>
        public void buildRawDataScheme(ProgressBar progBar)
        {
            switch (_settings.ClusterDistaceRate)
            {
                case "S-Graph Distanz":
                    FindClusterObjects(progBar);
                    break;

                case "Pfadbasierte Distanz":
                    FindClusterObjects(progBar);
                    break;
                default:
                    FindClusterObjectsAndCriterias(progBar);
                    break;
            }
        }

        /// <summary>
        /// Second phase, switched on the same string, so it must follow buildRawDataScheme. Every
        /// branch reads _data.ClusterObjects, and the default branch also needs
        /// _data.ObjectVariableNames, which only FindClusterObjectsAndCriterias sets.
        /// </summary>
        public void FillRawValues(ProgressBar progBar)
        {
            switch (_settings.ClusterDistaceRate)
            {
                case "S-Graph Distanz":
                    buildStructureGraphs(progBar);
                    break;

                case "Pfadbasierte Distanz":
                    buildXRepCluster(progBar);
                    break;
                default:
                    buildRawDataMatrix(progBar);
                    break;
            }
        }

        /// <summary>
        /// Scans the object definitions of the model and keeps at most one occurrence for each
        /// definition of the cluster object type: the first one whose context name equals
        /// ClusterObjectContext.
        /// </summary>
        private void FindClusterObjects(ProgressBar progBar)
        {
            Stack<IObjectOccurrence> objects = new Stack<IObjectOccurrence>();

            progBar.setText("Rohdatenmatrix wird aufgebaut...");
            progBar.setMax(_settings.Model.ObjectDefinitions.Count);
            progBar.Show();

            foreach (IObjectDefinition o in _settings.Model.ObjectDefinitions)
            {
                // A null entry ends the scan, so definitions after it are not examined.
                if (o == null)
                    break;

                string name = o.Name;

                if (o.ObjectTypeDefinition != null && o.ObjectTypeDefinition.Name.Equals(_data.ClusterObjectType))
                {
                    IList<IObjectOccurrence> oos = o.FindObjectOccurrences();

                    foreach (IObjectOccurrence oo in oos)
                    {
                        if (oo.Context.Name.Equals(_data.ClusterObjectContext))
                        {
                            objects.Push(oo);
                            // Stopping here keeps one occurrence per definition even when several
                            // lie in the wanted context.
                            break;
                        }
                    }
                }
                progBar.moveStep();
            }

            // Popping the stack fills the array in reverse discovery order; for example,
            // definitions found as A, B, C give [C, B, A].
            IObjectOccurrence[] cObjectsArray = new IObjectOccurrence[objects.Count];
            for (int i = 0; i < cObjectsArray.Length; i++)
            {
                cObjectsArray[i] = objects.Pop();
            }
            _data.ClusterObjects = cObjectsArray;
        }

        /// <summary>
        /// For each cluster object, builds a tree whose root holds the object's type name and whose
        /// descendants are names of matching occurrences, then wraps it in an XRepCluster. Both
        /// arrays are index-aligned with ClusterObjects.
        /// </summary>
        private void buildXRepCluster(ProgressBar progBar)
        {
            progBar.reset();
            progBar.setText("Rohdaten werden ausgelesen...");
            progBar.setMax(_data.ClusterObjects.Length);
            progBar.Update();
            _data.XRepClusters = new XRepCluster[_data.ClusterObjects.Length];
            _data.XRepTrees = new XRepTree<string>[_data.ClusterObjects.Length];

            for (int i = 0; i < _data.ClusterObjects.Length; i++)
            {

                IObjectOccurrence oo = _data.ClusterObjects[i];
                XRepTree<string> tree = new XRepTree<string>(oo.Name);
                TreeNode<string> node = new TreeNode<string>(oo.ObjectDefinition.ObjectTypeDefinition.Name);
                tree.Root = node;
                tree.Add(node);
                // Every node added to a tree also gets its path registered once in SetOfPaths,
                // starting with the root itself.
                TreePath<string> path = new TreePath<string>(node);
                if (!tree.SetOfPaths.Contains(path))
                {
                    tree.SetOfPaths.Add(path);
                }
                // A non-empty hierarchy list switches to the traversal that inserts implied parent
                // objects between a node and its matching child.
                if (_settings.HierarchyList.Count > 0)
                {
                    traverseObjectForTreeWithImplizitHierarchie(oo, node, tree, _settings.HierarchyList);
                }
                else
                {
                    traverseObjectForTree(oo, node, tree);
                }
                _data.XRepTrees[i] = tree;
                XRepCluster xrepCluster = new XRepCluster(tree);
                _data.XRepClusters[i] = xrepCluster;
                progBar.moveStep();
            }
        }

        /// <summary>
        /// Works like traverseObjectForTree, but each matching child is first walked up through the
        /// hierarchy list. The resulting chain of names is then inserted under node, from the
        /// outermost object down to the child itself.
        /// </summary>
        private void traverseObjectForTreeWithImplizitHierarchie(IObjectOccurrence oo, TreeNode<string> node, XRepTree<string> tree, List<string[]> list)
        {
            IEnumerator<IObjectOccurrence> childs = oo.ChildOccurrences.GetEnumerator();
            while (childs.MoveNext())
            {
                IObjectOccurrence child = childs.Current;
                // realChild keeps the occurrence as found, for the hierarchy walk. child is
                // switched to its defining occurrence for the type test and the recursion.
                IObjectOccurrence realChild = child;
                bool exist = true;
                TreeNode<string> newNode = null;

                //Gewerkstelligen des Masterobject, falls die aktuelle Instanz ein Reused Instanz ist
                if (child.DefiningOccurrence != null)
                {
                    child = child.DefiningOccurrence;
                }

                //Prüfe, ob das aktuelle Objekt das Objekt ist, nach dem gesucht wird
                if (Array.IndexOf(_data.ClusterVariableList, child.ObjectDefinition.ObjectTypeDefinition.Name) != -1)
                {
                    exist = true;
                    Stack<string> stack = new Stack<string>();
                    //Hierarchie auflösen
                    while (exist)
                    {
                        bool fruther = false;
                        if (realChild != null)
                        {
                            stack.Push(realChild.Name);
                            foreach (string[] hierarchy in list)
                            {
                                if (realChild.ObjectDefinition.ObjectTypeDefinition.Name.Equals(hierarchy[0]))
                                {
                                    realChild = getHierarchyObject(hierarchy[1], hierarchy[3], realChild);
                                    fruther = true;
                                    break;
                                }
                            }
                        }
                        if (!fruther)
                        {
                            exist = false;
                        }
                    }
                    /* 
                      Node dem Baum hinzufügen, falls das Eltern-Objekt mit der Hierarchie anders ist
                      als implizit aber aber das aktuelle Objekt nicht
                    */
                    TreeNode<string> currentNode = node;
                    // Popping yields the outermost name first, so nodes are chained downward. A
                    // name already in the tree is not added again, and the chain continues from
                    // the existing node that FindNode locates by value.
                    while (stack.Count > 0)
                    {

                        string name = stack.Pop();
                        newNode = new TreeNode<string>(name, currentNode);
                        if (!tree.Contains(newNode))
                        {
                            currentNode.Childs.Add(newNode);
                            tree.Add(newNode);
                            TreePath<string> path = new TreePath<string>(newNode);
                            if (!tree.SetOfPaths.Contains(path))
                            {
                                tree.SetOfPaths.Add(path);
                            }
                        }
                        currentNode = tree.FindNode(newNode.Value);

                    }
                    // Descent stops at leaves and at objects of type Dimensionsausschnitt. The
                    // recursion starts from the node made for the child's own name, which is the
                    // last one popped.
                    if (child.ChildOccurrences.Count > 0 && !child.ObjectDefinition.ObjectTypeDefinition.Name.Equals("Dimensionsausschnitt"))
                    {
                        traverseObjectForTreeWithImplizitHierarchie(child, newNode, tree, list);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the object one hierarchy step away from oo. With "Down", it looks up the
        /// occurrence named like oo in contextName and returns the last child in its enumeration.
        /// Any other direction value scans the occurrences of that context and returns the first
        /// whose direct children include one named like oo. Null means nothing was found and ends
        /// the caller's walk.
        /// </summary>
        private IObjectOccurrence getHierarchyObject(String contextName, String upOrDown, IObjectOccurrence oo)
        {
            IObjectOccurrence realChild = null;
            if (upOrDown.Equals("Down"))
            {
                IObjectOccurrence parent = _settings.Model.FindObjectOccurrence(contextName, oo.Name);
                // A parent without children leaves the result null.
                if (parent.ChildOccurrences.Count != 0)
                { 
                    IEnumerator<IObjectOccurrence> childs = parent.ChildOccurrences.GetEnumerator();
                    while (childs.MoveNext())
                    {
                        realChild = childs.Current;
                    }
                }
            }
            else
            {
                IContext context = _settings.Language.FindContext(contextName);
                ICollection<IObjectOccurrence> list = _settings.Model.GetContextualObjectOccurrences(context);
                IEnumerator<IObjectOccurrence> listOOs = list.GetEnumerator();
                while (listOOs.MoveNext())
                {
                    IObjectOccurrence parent = listOOs.Current;
                    IEnumerator<IObjectOccurrence> childOccs = parent.ChildOccurrences.GetEnumerator();
                    bool match = false;
                    while (childOccs.MoveNext())
                    {
                        IObjectOccurrence childOcc = childOccs.Current;
                        if (childOcc.Name.Equals(oo.Name))
                        {
                            match = true;
                            break;
                        }
                    }
                    if (match)
                    {
                        realChild = parent;
                        break;
                    }
                }
            }
            return realChild;
        }

        /// <summary>
        /// Copies the matching part of the occurrence tree into the XRepTree. A child is added
        /// under node when its type, as found before switching to its defining occurrence, is in
        /// ClusterVariableList, and only such children are descended into. A non-matching child
        /// hides its whole subtree.
        /// </summary>
        private void traverseObjectForTree(IObjectOccurrence oo, TreeNode<string> node, XRepTree<string> tree)
        {
            IEnumerator<IObjectOccurrence> childs = oo.ChildOccurrences.GetEnumerator();
            while (childs.MoveNext())
            {
                IObjectOccurrence child = childs.Current;
                if (Array.IndexOf(_data.ClusterVariableList, child.ObjectDefinition.ObjectTypeDefinition.Name) != -1)
                {
                    if (child.DefiningOccurrence != null)
                    {
                        child = child.DefiningOccurrence;
                    }
                    TreeNode<string> newNode = new TreeNode<string>(child.Name, node);
                    node.Childs.Add(newNode);
                    tree.Add(newNode);
                    TreePath<string> path = new TreePath<string>(newNode);
                    if (!tree.SetOfPaths.Contains(path))
                    {
                        tree.SetOfPaths.Add(path);
                    }
                    if (child.ChildOccurrences.Count > 0)
                    {
                        traverseObjectForTree(child, newNode, tree);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one structure graph per cluster object, index-aligned with ClusterObjects. Each
        /// graph is named by the occurrence's string form and starts from a node holding its type
        /// name.
        /// </summary>
        private void buildStructureGraphs(ProgressBar progBar)
        {
            progBar.reset();
            progBar.setText("Rohdaten werden ausgelesen...");
            progBar.setMax(_data.ClusterObjects.Length);
            progBar.Update();

            _data.StructureGraphs = new StructureGraph<string>[_data.ClusterObjects.Length];

            for (int i = 0; i < _data.ClusterObjects.Length; i++)
            {
                IObjectOccurrence oo = _data.ClusterObjects[i];

                StructureGraph<string> sgraph = new StructureGraph<string>(_data.ClusterObjects[i].ToString());

                GraphNode<string> node = new GraphNode<string>(oo.ObjectDefinition.ObjectTypeDefinition.Name);
                sgraph.AddNode(node);
                traverseObjectForSgraph(oo, node, sgraph);

                _data.StructureGraphs[i] = sgraph;

                progBar.moveStep();
            }
        }

        /// <summary>
        /// Adds each child, resolved to its defining occurrence, as a new node keyed by name, with
        /// an edge from node. A name the graph already contains gets no new node or edge, and
        /// recursion only follows children that were newly added in this call.
        /// </summary>
        private void traverseObjectForSgraph(IObjectOccurrence oo, GraphNode<string> node, StructureGraph<string> sgraph)
        {
            IEnumerator<IObjectOccurrence> childs = oo.ChildOccurrences.GetEnumerator();
            while (childs.MoveNext())
            {
                IObjectOccurrence child = childs.Current;
                GraphNode<string> newNode = null;
                if (child.DefiningOccurrence != null)
                {
                    child = child.DefiningOccurrence;
                }
                if (!sgraph.Contains(child.Name))
                {
                    newNode = new GraphNode<string>(child.Name);
                    sgraph.AddNode(newNode);
                    sgraph.AddEdge(node, newNode);
                }
                else
                {
                    sgraph.FindeNode(child.Name);
                }
                if (child.ChildOccurrences.Count > 0 && newNode != null)
                {
                    traverseObjectForSgraph(child, newNode, sgraph);
                }
            }
        }

        /// <summary>
        /// Makes the same object selection as FindClusterObjects and also gathers the variable
        /// names: the names of definitions whose type is listed in ClusterVariableList.
        /// </summary>
        private void FindClusterObjectsAndCriterias(ProgressBar progBar)
        {
            Stack<IObjectOccurrence> objects = new Stack<IObjectOccurrence>();
            Stack<String> names = new Stack<String>();
            progBar.setText("Rohdatenmatrix wird aufgebaut...");
            progBar.setMax(_settings.Model.ObjectDefinitions.Count);
            progBar.Show();

            foreach (IObjectDefinition o in _settings.Model.ObjectDefinitions)
            {
                if (o == null)
                    break;

                string name = o.Name;
                foreach (string cvariable in _data.ClusterVariableList)
                {
                    // names.Contains scans the stack, so each definition name is kept once; the
                    // break stops after the first matching variable type.
                    if (o.ObjectTypeDefinition != null && !names.Contains(name) && o.ObjectTypeDefinition.Name.Equals(cvariable))
                    {
                        names.Push(name);
                        break;
                    }
                }

                if (o.ObjectTypeDefinition != null && o.ObjectTypeDefinition.Name.Equals(_data.ClusterObjectType))
                {
                    IList<IObjectOccurrence> oos = o.FindObjectOccurrences();

                    foreach (IObjectOccurrence oo in oos)
                    {
                        if (oo.Context.Name.Equals(_data.ClusterObjectContext))
                        {
                            objects.Push(oo);
                            break;
                        }
                    }
                }

                progBar.moveStep();
            }

            IObjectOccurrence[] cObjectsArray = new IObjectOccurrence[objects.Count];
            for (int i = 0; i < cObjectsArray.Length; i++)
            {
                cObjectsArray[i] = objects.Pop();
            }
            _data.ClusterObjects = cObjectsArray;

            // Names also come out in reverse order; buildRawDataMatrix sorts them before use.
            String[] sNamesArray = new String[names.Count];
            for (int i = 0; i < sNamesArray.Length; i++)
            {
                sNamesArray[i] = names.Pop();
            }

            _data.ObjectVariableNames = sNamesArray;
        }

        /// <summary>
        /// Fills a matrix of ClusterObjects by variable names with 1 where a variable name occurs
        /// anywhere below an object; every other cell stays 0. Sorting the names in place is
        /// required because checkChilds finds columns by binary search. It also reorders
        /// ObjectVariableNames, so column k matches the k-th name after sorting.
        /// </summary>
        private void buildRawDataMatrix(ProgressBar progBar)
        {
            _data.RawDataMatrix = new int[_data.ClusterObjects.Length, _data.ObjectVariableNames.Length];
            quickSort(_data.ObjectVariableNames, 0, _data.ObjectVariableNames.Length - 1);
            progBar.reset();
            progBar.setText("Rohdaten werden ausgelesen...");
            progBar.setMax(_data.ClusterObjects.Length);
            progBar.Update();

            for (int i = 0; i < _data.ClusterObjects.Length; i++)
            {
                IObjectOccurrence oo = _data.ClusterObjects[i];
                // A null entry leaves its row all zeros.
                if (oo != null)
                {
                    checkChilds(oo, i);
                }
                progBar.moveStep();
            }


        }

        /// <summary>
        /// Recursively marks row i for every descendant of oo. The column key is the child's string
        /// form, taken before switching to its defining occurrence, while the descent follows the
        /// defining occurrence. For example, with sorted names [A, B, C], a child shown as B sets
        /// column 1. A child shown as D finds no column and is skipped, though its children are
        /// still visited. Repeated hits just set 1 again.
        /// </summary>
        private void checkChilds(IObjectOccurrence oo, int i)
        {
            IEnumerator<IObjectOccurrence> childs = oo.ChildOccurrences.GetEnumerator();
            while (childs.MoveNext())
            {
                IObjectOccurrence child = childs.Current;
                String name = child.ToString();
                if (child.DefiningOccurrence != null)
                {
                    child = child.DefiningOccurrence;
                }

                int pos = Array.BinarySearch(_data.ObjectVariableNames, name);
                if (pos >= 0)
                {
                    _data.RawDataMatrix[i, pos] = 1;
                }

                if (child.ChildOccurrences.Count != 0)
                {
                    checkChilds(child, i);
                }
            }
        }

        /// <summary>
        /// Sorts a[low..high] in place with CompareTo, using the middle element as pivot and
        /// swapping pairs from both ends. Empty or one-element ranges return at once because high
        /// &gt; low fails. Trace for [c, a, b]: the pivot is a; i stops at 0 and j at 1, and the
        /// swap gives [a, c, b] with i=1, j=0. The right part [c, b] then sorts, giving [a, b, c].
        /// </summary>
        private void quickSort(String[] a, int low, int high)
        {

            int i = low, j = high;
            if (high > low)
            {
                String pivot = a[(low + high) / 2];
                while (i <= j)
                {
                    // The i < high and j > low bounds keep both scans inside the range even after
                    // the pivot value has been swapped elsewhere.
                    while (i < high && a[i].CompareTo(pivot) < 0)
                    {
                        i++;
                    }
                    while (j > low && a[j].CompareTo(pivot) > 0)
                    {
                        j--;
                    }
                    if (i <= j)
                    {
                        String temp = a[j];
                        a[j] = a[i];
                        a[i] = temp;
                        i++;
                        j--;
                    }
                }
                if (low < j)
                {
                    quickSort(a, low, j);
                }
                if (i < high)
                {
                    quickSort(a, i, high);
                }
            }
        }

        #endregion methoden
    }
}
