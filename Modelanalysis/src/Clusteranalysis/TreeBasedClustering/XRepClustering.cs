/*
 * Clusters trees agglomeratively: each pass of startAlgorithm merges the two clusters at the
 * smallest non-negative entry of the shared distance matrix, builds the merged cluster's new
 * representative tree and recomputes its distances. Tree distance is one minus the share of root
 * paths the two trees have in common. New representatives come from matching equal node values
 * level by level: buildMatch trims one tree to its matched nodes, buildMerge grafts the other
 * tree's nodes onto a copy, and prune drops leaves of that merged tree. An entry of -1 marks a
 * pair that is no longer compared.
 */
using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Modelanalysis.Clusteranalysis.DataStructures;

namespace Modelanalysis.Clusteranalysis.TreeBasedClustering
{
    /// <summary>
    /// See: Efficient Summarization in ER-Systems
    /// </summary>
    class XRepClustering
    {
        #region Attribute

            /// <summary>
            /// Read once per merge: UseAsRepresentative picks which tree becomes the new cluster
            /// representative.
            /// </summary>
            private Settings.Settings _settings;
            /// <summary>
            /// Shared input and output of a run; startAlgorithm overwrites
            /// DistanceSimilarityMatrix, ResultSetMatrix and the XRepClusters entries in place, so
            /// a second run starts from the state the first one left.
            /// </summary>
            private ClusteringData _data;

            // Hilfsvariablen
            private bool isValueSet = false;            
            private bool hasMoreLevels = false;
            private List<TreeNode<string>> nodesWithChilds = null;
            private List<TreeNode<string>> childNodes = null;
            /// <summary>
            /// Nodes of the two trees last passed to calculateMatchingMatrix, in level order with
            /// the root at index 0; their indices match that matrix's rows and columns and the
            /// marking vectors built from it, so they only fit the pair from the latest call.
            /// </summary>
            private TreeNode<string>[] tree1nodes;
            private TreeNode<string>[] tree2nodes;
       
        #endregion

        #region Properties

            /// <summary>
            /// Get the clustering data.
            /// </summary>
            public ClusteringData ClusteringData
            {
                get { return _data; }
                set { _data = value; }
            }

            /// <summary>
            /// Get the settings.
            /// </summary>
            public Modelanalysis.Clusteranalysis.Settings.Settings Settings
            {
                get { return _settings; }
                set { _settings = value; }
            }
        
        #endregion

        #region Konstruktoren

            /// <summary>
            /// Keeps the given settings and data; no work starts until startAlgorithm is called.
            /// </summary>
            public XRepClustering(Settings.Settings settings, ClusteringData data)
            {
                _settings = settings;
                _data = data;
                nodesWithChilds = new List<TreeNode<string>>();
                childNodes = new List<TreeNode<string>>();              
            }       
        
        #endregion

        #region Methoden
            
            #region startAlgorithm

                /// <summary>
                /// Start the clustering algorithm.
                /// </summary>
                /// <param name="progBar">Progress bar</param>
                public void startAlgorithm(ProgressBar progBar)
                {
            	    // create defined output sizes
                    _data.ClusteringSteps = new List<double[,]>();
            	    // Both result collections are replaced, so steps and cluster sets from an
            	    // earlier run are discarded.
            	    _data.ClusterSets = new Dictionary<int, List<XRepCluster>>();   
            	    
                    progBar.reset();
                    progBar.setText("Schrittweises Zusammenfassen der Cluster...");
                    progBar.setMax(_data.ClusterObjects.Length);                
                    progBar.Update();
                  
                    // iterate over each data object
                    for (int x = 0; x < (_data.ClusterObjects.Length - 1); x++)
                    {   
                        // find minimum value in current matrix --> leads to x and y values of two clusters --> merge them...
                        double minSimilarityDistance = 0;
                        isValueSet = false;
                        int row = 0;
                        int col = 0;    
                        
                        double Val = 0;
                        // Scans only the strict lower triangle (i > j) column by column; the first
                        // non-negative entry seeds the minimum and later ones replace it only if
                        // strictly smaller, so ties keep the earliest. Example: entries [1,0]=0.4,
                        // [2,0]=0.2, [2,1]=0.2 give row 0, col 2.
                        for (int j = 0; j < _data.DistanceSimilarityMatrix.GetLength(1) - 1; j++)
                        {
                            for (int i = j + 1; i < _data.DistanceSimilarityMatrix.GetLength(0); i++)
                            {
                            if (!isValueSet)
                                {
                                if (_data.DistanceSimilarityMatrix[i, j] >= 0)
                                    {
                                        minSimilarityDistance = _data.DistanceSimilarityMatrix[i, j];
                                        // row always receives the smaller index, so the merged
                                        // cluster lives at the lower position and the cluster at
                                        // col is the one emptied.
                                        row = j;
                                        col = i;
                                        isValueSet = true;
                                    }
                                }
                            else if (_data.DistanceSimilarityMatrix[i, j] < minSimilarityDistance && _data.DistanceSimilarityMatrix[i, j] >= 0)
                                {
                                    minSimilarityDistance = _data.DistanceSimilarityMatrix[i, j];
                                    row = j;
                                    col = i;
                                }
                            }
                        }

                        // merge the clusters    
                        mergeClusters(_data.XRepClusters[row], _data.XRepClusters[col]);

                        // update cluster distance matrix
                        for (int i = 0; i < _data.DistanceSimilarityMatrix.GetLength(1); i++)
                        {
                            double val = 0.0;
                            // An entry once marked -1 stays -1, and a tree already in the merged
                            // cluster gets -1 as well, which keeps members of that cluster out of
                            // later searches.
                            if (!_data.XRepClusters[row].Members.Contains(_data.XRepTrees[i]) && _data.DistanceSimilarityMatrix[row, i] != -1)
                            {
                                val = calculateDistance(_data.XRepClusters[row].ClusterRepresentative, _data.XRepClusters[i].ClusterRepresentative);
                            }
                            else
                            {
                                val = -1;
                            }
                            _data.DistanceSimilarityMatrix[row, i] = val;
                            _data.DistanceSimilarityMatrix[i, row] = val;
                            _data.DistanceSimilarityMatrix[col, i] = -1;
                            _data.DistanceSimilarityMatrix[i, col] = -1;                        
                        }

                        // decrement number of clusters
                        _data.NumberOfClusters--;

                        // add results to furthur analysis
                        _data.ResultSetMatrix[x, 0] = x + 1; //alg. lauf                        
                        _data.ResultSetMatrix[x, 1] = row;  //cluster a (index)
                        _data.ResultSetMatrix[x, 2] = col;  //cluster b (index)
                        // Stored values are rounded to two decimals; the unrounded distance is not
                        // kept.
                        _data.ResultSetMatrix[x, 3] = Math.Round(minSimilarityDistance, 2);  //distance | similarity
                        _data.ResultSetMatrix[x, 4] = Math.Round(_data.XRepClusters[row].IntraClusterDistance, 2);  //v_ij (Distance A to New cluster) | x_mod
                        // Sum of IntraClusterDistance over clusters with more than one member,
                        // taken after this merge.
                        Val = Math.Round(CalculateSumOfInhomogenities(), 2);
                        _data.ResultSetMatrix[x, 5] = Val; //inhomogenity, WENN MIN-CLUSTER SIZE = 1 DANN INHOMOGENITY = 0

                        // clusteringsteps = clusterdistance matrix for each algorithm
                        double[,] matrix = new double[_data.ClusterObjects.Length, _data.ClusterObjects.Length];
                        // Array.Copy treats both 2-D arrays as flat row-major sequences and copies
                        // n*n values; the snapshot keeps this step's matrix from being changed by
                        // later passes.
                        Array.Copy(_data.DistanceSimilarityMatrix, matrix, matrix.Length);
                        _data.ClusteringSteps.Add(matrix);

                        // Snapshot of the non-empty clusters: the member list is a new list, but
                        // the representative, merge and matching trees are the same objects the
                        // live cluster holds.
                        List<XRepCluster> clusters = new List<XRepCluster>();
                        for (int i = 0; i < _data.XRepClusters.Length; i++)
                        {
                            if (_data.XRepClusters[i].Members.Count > 0)
                            {
                                XRepCluster newCluster = new XRepCluster();
                                newCluster.Members.AddRange(_data.XRepClusters[i].Members);
                                newCluster.ClusterRepresentative = _data.XRepClusters[i].ClusterRepresentative;                 
                                newCluster.MergeTree = _data.XRepClusters[i].MergeTree;
                                newCluster.MinimalMatchingTree = _data.XRepClusters[i].MinimalMatchingTree;
                                clusters.Add(newCluster);
                            }
                        }
                        _data.ClusterSets.Add(_data.NumberOfClusters, clusters);
                        progBar.moveStep();
                    }

                    // The progress bar is disposed here, so a caller cannot reuse it for another
                    // run.
                    progBar.Hide();
                    progBar.Dispose();
                }

            #endregion    

            #region calculateDistance
            
                /// <summary>
                /// Calculates the distance of two xreptrees
                /// </summary>
                /// <param name="t1">first xreptree</param>
                /// <param name="t2">second xreptree</param>
                /// <returns>distance of two xreptrees</returns>
                private double calculateDistance(XRepTree<string> t1, XRepTree<string> t2)
                {                                                 
                    // Counts the paths of t1 that equal some path of t2 by the path type's Equals;
                    // the break stops at the first match, so each t1 path counts at most once.
                    double weight = 0.0;
                    double result = -1.0;
    	            
                    // iterate over the paths of both xreptrees
                    foreach (TreePath<string> singlePath1 in t1.SetOfPaths)
                    {                        
                        foreach (TreePath<string> singlePath2 in t2.SetOfPaths)
                        {
                            if (singlePath1 != null && singlePath2 != null && singlePath1.Equals(singlePath2))
                            {
                                // si(tk,tl) = 1 - gewicht/max |pathSet(tk)|,|pathSet(tl)|
                                
                                weight++;
                                break;
                            }
                        }
                    }

    	            // Example: 4 and 3 paths with 2 shared give 1 - 2/4 = 0.5; identical path sets
    	            // give 0, disjoint ones 1. With both path sets empty the double division 0/0
    	            // yields NaN.
    	            result = 1 - ((weight) / Math.Max(t1.SetOfPaths.Count, t2.SetOfPaths.Count));

                    return result;
                }
            
            #endregion

            #region mergeClusters
            
                /// <summary>
                /// Merge two xrep-clusters.
                /// </summary>
                /// <param name="cluster1">cluster a</param>
                /// <param name="cluster2">other cluster</param>
                private void mergeClusters(XRepCluster cluster1, XRepCluster cluster2)
                {
    	            // Members are moved before the representative is rebuilt because the
    	            // representative and its IntraClusterDistance are computed over cluster1's
    	            // members, which must already hold both groups; cluster2 keeps its old
    	            // representative for the next call but has no members, so snapshots and the
    	            // inhomogeneity sum skip it.
    	            cluster1.Members.AddRange(cluster2.Members);
                    cluster2.Members.Clear();            
            
                    cluster1.ClusterRepresentative = getNewClusterRepresentative(cluster1, cluster2);          
                }
            
            #endregion

            #region getNewClusterRepresentative
            
                /// <summary>
                /// Returns the new representation tree for a merged cluster.
                /// </summary>
                /// <param name="Cluster1">cluster a</param>
                /// <param name="Cluster2">other cluster</param>
                /// <returns>new representation tree</returns>
                private XRepTree<string> getNewClusterRepresentative(XRepCluster Cluster1, XRepCluster Cluster2)
	            {                
		            XRepTree<string> result, merge, match;	                      
                    
                    #region build matching matrix

        	            // Rows are the nodes of Cluster1's representative and columns those of
        	            // Cluster2's, in the level order stored in tree1nodes and tree2nodes; an
        	            // entry is 1 when two nodes on the same level carry equal values.
        	            int[,] matchingMatrix = calculateMatchingMatrix(Cluster1.ClusterRepresentative, Cluster2.ClusterRepresentative);	        
                        int[] markingVector1 = new int[matchingMatrix.GetLength(0)];

                        // check wether trees are structurally identical
                        int counter = 0;
        	            // For each tree1 node, markingVector1 holds the first tree2 column with a
        	            // 1, or -1 if the node has no partner; counter counts matched nodes.
        	            // Example: row [0,1,1] gives 1, row [0,0,0] gives -1.
        	            for (int i = 0; i < markingVector1.Length; i++)
	                    {			
                            int max = 0;
	                        int index = -1;
                            for (int j = 0; j < matchingMatrix.GetLength(1); j++)
			                {
				                if (matchingMatrix[i, j] > max)
				                {
					                max = matchingMatrix[i, j];
					                index = j;
				                }
			                }	
                            markingVector1[i] = index;;
                            if (index != -1) counter++;
                        }
	
	                    // Same mapping in the other direction: each tree2 node to its first
	                    // matching tree1 row, with counter1 counting the matched ones.
	                    int[] markingVector2 = new int[matchingMatrix.GetLength(1)];
                        int counter1 = 0;
        	            for (int j = 0; j < markingVector2.Length; j++)
	                    {
                            int max = 0;
	                        int index = -1;
			                for (int i = 0; i < matchingMatrix.GetLength(0); i++)
			                {
				                if (matchingMatrix[i, j] > max)
				                {
					                max = matchingMatrix[i, j];
					                index = i;
				                }
			                }			
                            markingVector2[j] = index;
                            if (index != -1) counter1++;
	                    }
	
	                    // The tree with more matched nodes drives the build, and on a tie
	                    // Cluster2's tree is trimmed. In either branch the marking vector and node
	                    // list belong to the tree that buildMatch trims, while buildMerge copies
	                    // the other tree and adds that list's nodes.
	                    if (counter > counter1)
                        {
        	                match = buildMatch(Cluster1.ClusterRepresentative, markingVector1, tree1nodes);      
        	                merge = buildMerge(Cluster2.ClusterRepresentative, markingVector1, tree1nodes);
	                    }
                        else
                        {
                            match = buildMatch(Cluster2.ClusterRepresentative, markingVector2, tree2nodes);     
        	                merge = buildMerge(Cluster1.ClusterRepresentative, markingVector2, tree2nodes);                        
                        }   	         
        	
        	            // Both trees are stored on the surviving cluster, and startAlgorithm
        	            // passes them on into each ClusterSets snapshot.
        	            Cluster1.MergeTree = merge;
        	            Cluster1.MinimalMatchingTree = match;

                        merge.Print();
	
                    #endregion

                    #region merge algorithm

        	            // cluster representative for cluster
        	            switch (_settings.UseAsRepresentative)
	                    {
		                    case "Merge-Tree":
                                result = merge;
		                        Cluster1.IntraClusterDistance = this.computeSumOfDistance(merge, Cluster1.Members);
		                        break;
		                    case "Minimal-Matching-Tree":
                                result = match;	
		                        Cluster1.IntraClusterDistance = this.computeSumOfDistance(match, Cluster1.Members);
		                        break;
		                    default:
		                        result = this.prune(Cluster1, merge, match);			
		                        break;
	                    }         
        	
                    #endregion

        	        return result;
	            }
            
            #endregion

            #region buildMatch
            
                /// <summary>
                /// Build the minimal-matching-tree.
                /// </summary>
                /// <param name="t1">cluster representation</param>
                /// <param name="markingVector1">corresponding cluster elements</param>
                /// <param name="nodeList">list with nodes</param>
                /// <returns>matching tree</returns>
                private XRepTree<string> buildMatch(XRepTree<string> t1, int[] markingVector1, TreeNode<string>[] nodeList)
                {
        	        // Copies t1 node by node with new TreeNode objects, so t1 itself is not
        	        // changed; each parent is looked up in the copy by value, so a parent must
        	        // come before its children in t1.Nodes, and with repeated values FindNode
        	        // decides which node is meant.
        	        XRepTree<string> match = new XRepTree<string>("Match");

                    TreeNode<string> rootNode = new TreeNode<string>(t1.Root.Value);     
                    match.Root = rootNode;
                    match.Add(rootNode);
        
                    foreach (TreeNode<string> node in t1.Nodes)
                    {
                        if (node.Parent != null)
                        {
                            TreeNode<string> parent = match.FindNode(node.Parent.Value);
                            TreeNode<string> newchild = new TreeNode<string>(node.Value, parent);
                            parent.Childs.Add(newchild);
                            match.Add(newchild);
                        }
                    }
      
                    // Walks the level-ordered node list from its end, so deeper unmatched nodes
                    // are removed before their parents and a parent has already lost those
                    // children when its turn comes; nodes marked -1 are looked up by value in the
                    // copy and removed with RemoveLeaf.
                    for (int i = markingVector1.Length - 1; i >= 0; i--)
                    {					
                        if (markingVector1[i] == -1)
			            {
                            TreeNode<string> n = null;
                            n = match.FindNode(nodeList[i].Value);
                            
                            if(n != null)
                                match.RemoveLeaf(n);					
                        }
                    }	
	                
                    return match;
                }
            
            #endregion

            #region buildMerge
            
                /// <summary>
                /// Build the merge-tree.
                /// </summary>
                /// <param name="t1">cluster representation</param>
                /// <param name="markingVector">corresponding cluster elements</param>
                /// <param name="nodeList">list with nodes</param>
                /// <returns>merged tree</returns>
                private XRepTree<string> buildMerge(XRepTree<string> t1, int[] markingVector, TreeNode<string>[] nodeList)
                {
	                // Starts as a fresh copy of t1, built the same way as in buildMatch.
	                XRepTree<string> merge = new XRepTree<string>("Merge");

                    TreeNode<string> rootNode = new TreeNode<string>(t1.Root.Value);     
                    merge.Root = rootNode;
                    merge.Add(rootNode);

                    // XRepTree erstellen	
                    foreach (TreeNode<string> node in t1.Nodes)
                    {
                        if (node.Parent != null)
                        {
                            TreeNode<string> parent = merge.FindNode(node.Parent.Value);
                            TreeNode<string> newchild = new TreeNode<string>(node.Value, parent);
                            parent.Childs.Add(newchild);
                            merge.Add(newchild);
                        }
                    }
	                
                    // Blätter, welche nicht matchen vom merge-Baum holen, und an die matchenden stellen einsetzen (haengen zunächst nur am parent....)
                    for (int i = 1; i < markingVector.Length; i++)
		            {
                        // save nodes
                        if (markingVector[i] == -1)
			            {			
                            // These are the original node objects from the source tree. A new
                            // leaf node with the same value is inserted, so that tree stays as it is.
                            TreeNode<string> unmatched = nodeList[i];                            
                            
                            // Contains is asked about the node object from the other tree, while
                            // the new node is hung under whatever node FindNode returns for the
                            // parent's value.
                            if (unmatched != null && !merge.Contains(unmatched))
                            {
                                TreeNode<string> parentOfUnmatched = merge.FindNode(unmatched.Parent.Value);
                                TreeNode<string> unmatchedCopy = new TreeNode<string>(unmatched.Value, parentOfUnmatched);
                                parentOfUnmatched.Childs.Add(unmatchedCopy);
                                merge.Add(unmatchedCopy);
                            }
		                }
                        else
                        {
			                // Matched nodes go through the same steps as unmatched ones, so every
			                // node of nodeList except the root is considered for insertion
			                // whatever its mark.
			                TreeNode<string> matched = nodeList[i];
                            if (matched != null && !merge.Contains(matched))
                            {              
                                TreeNode<string> parentMatched = merge.FindNode(matched.Parent.Value);
                                TreeNode<string> matchedCopy = new TreeNode<string>(matched.Value, parentMatched);
                                parentMatched.Childs.Add(matchedCopy);                
                                merge.Add(matchedCopy);
                            }
                        }
                    }
        	                
                    return merge;
                }
            
            #endregion

            #region prune
            
                /// <summary>
                /// Prunes the merge-tree and returns the new pruned representation of the cluster.
                /// </summary>
                /// <param name="cluster">merged cluster</param>
                /// <param name="merge">merge-tree</param>
                /// <param name="match">match-tree</param>
                /// <returns>pruned merge-tree</returns>
                private XRepTree<string> prune(XRepCluster cluster, XRepTree<string> merge, XRepTree<string> match)
	            {
                    // ##### algorithm pruning #####
		            double alt = 0;
		            double neu;           
		            bool flag = true;
		            TreeNode<string> removableNode = null;
                    	
                    // Pruning works on a copy of the merge tree, so the merge tree stored on the
                    // cluster keeps all its nodes.
                    XRepTree<string> reducedTree = new XRepTree<string>("Rep");
                    TreeNode<string> rootNode = new TreeNode<string>(merge.Root.Value);
                    List<TreeNode<string>> nodes = new List<TreeNode<string>>(); 

                    reducedTree.Root = rootNode;
                    reducedTree.Add(rootNode);
        
                    foreach (TreeNode<string> node in merge.Nodes)
                    {
                        if (node.Parent != null)
                        {
                            TreeNode<string> parent = reducedTree.FindNode(node.Parent.Value);
                            TreeNode<string> newchild = new TreeNode<string>(node.Value, parent);
                            parent.Childs.Add(newchild);
                            reducedTree.Add(newchild);
                        }

                        // Candidates are the leaves of the merge tree itself; an inner node that
                        // becomes a leaf after pruning is never a candidate.
                        if (node.IsLeaf()) nodes.Add(node);
                    }
                    TreePath<string> path;

		            // Greedy rounds: each round tries every remaining candidate, keeps the one
		            // with the lowest sum, removes it and starts again; the loop ends after a
		            // round in which no removal keeps the sum at or below the current value.
		            while (flag == true)
		            {
			            flag = false;

			            alt = computeSumOfDistance(reducedTree, cluster.Members);	

			            foreach (TreeNode<string> node in nodes)
			            {                             
                            // Removing only the path from SetOfPaths is enough to test the leaf,
                            // because calculateDistance reads nothing but SetOfPaths; the path is
                            // added back after the test.
                            path = reducedTree.FindPath(node.Value);                      
                            reducedTree.SetOfPaths.Remove(path);

				            neu = computeSumOfDistance(reducedTree, cluster.Members);
				            // The test uses <= and updates alt, so each later candidate must match
				            // or beat the best so far and a tie goes to the later candidate.
				            // Example: alt 1.5, leaf A gives 1.2, leaf B gives 1.3: only A is
				            // kept.
				            if (neu <= alt)
				            {
				                alt = neu;
				                removableNode = node;
				                flag = true;
				            }

                            reducedTree.SetOfPaths.Add(path);
			            }

			            // Each round with flag set also drops one candidate from nodes, so the
			            // list shrinks and the loop ends.
			            if (removableNode != null)
			            {                            
                            reducedTree.RemoveLeaf(reducedTree.FindNode(removableNode.Value));                            
                            nodes.Remove(removableNode);
                            removableNode = null;
			            }
		            }
                    
                    // alt is the summed distance of the returned tree to all members, computed at
                    // the start of the last round.
                    cluster.IntraClusterDistance = alt;
		            return(reducedTree);
	            }
            
            #endregion

            #region computeSumOfDistance
            
                /// <summary>
                /// compute the sum of distances between a tree and a element set
                /// </summary>
                /// <param name="tree">tree</param>
                /// <param name="list">set of trees</param>
                /// <returns>sum of distances</returns>
                private double computeSumOfDistance(XRepTree<string> tree, List<XRepTree<string>> list)
	            {
                    // Sums calculateDistance from tree to each member; an empty list gives 0.
                    double Result = 0;
		            foreach (XRepTree<string> tree2 in list)
		            {										                
			            Result += this.calculateDistance(tree, tree2);		            
		            }
		            return Result;
	            }

            #endregion

            #region checkChilds

                /// <summary>
                /// Recursive checking the childs of current level
                /// </summary>
                /// <param name="node">current node</param>
                /// <param name="dict">level doc</param>
                /// <param name="level">current level</param>
                private void checkChilds(TreeNode<string> node, Dictionary<int, List<TreeNode<string>>> dict, int level)
                {    
                    // Depth-first walk that appends each child to the list for its level, so each
                    // level list holds nodes in depth-first visiting order and level keys are
                    // created in increasing order.
                    List<TreeNode<string>> levelNodes;

                    foreach (TreeNode<string> nexNode in node.Childs)
                    {
                        if (!dict.ContainsKey(level))
                        {
                            levelNodes = new List<TreeNode<string>>();
                            levelNodes.Add(nexNode);
                            dict.Add(level, levelNodes);
                        }
                        else
                        {
                            dict[level].Add(nexNode);
                        }                        
                        if (nexNode.Childs.Count > 0)
                        {                            
                            checkChilds(nexNode, dict, level + 1);
                        }         
                    }
                }

            #endregion
        
            #region calculateMatchingMatrix
            
            /// <summary>
            /// Computes the matching matrix for a given pair of trees.
            /// </summary>
            /// <param name="tree1">xreptree a</param>
            /// <param name="tree2">other xreptree</param>
            /// <returns>matching matrix</returns>
            private int[,] calculateMatchingMatrix(XRepTree<string> tree1, XRepTree<string> tree2)
	        {
                // Sized from Nodes.Count, so Nodes must hold exactly the nodes reachable from
                // Root; the level walk below fills tree1nodes and tree2nodes to that length.
                int[,] matrix = new int[tree1.Nodes.Count, tree2.Nodes.Count];

                int count = tree1.Count;
                int count2 = tree2.Count;
                        
                tree1nodes = new TreeNode<string>[tree1.Nodes.Count];
                tree2nodes = new TreeNode<string>[tree2.Nodes.Count];
                Dictionary<int, List<TreeNode<string>>> nodesT1 = new Dictionary<int, List<TreeNode<string>>>();
                Dictionary<int, List<TreeNode<string>>> nodesT2 = new Dictionary<int, List<TreeNode<string>>>();
                List<TreeNode<string>> rootT1 = new List<TreeNode<string>>(); 
                List<TreeNode<string>> rootT2 = new List<TreeNode<string>>(); 
                
		        // Level 0 holds the root alone; checkChilds fills level 1 and deeper.
		        rootT1.Add(tree1.Root);
                int level = 0;
                nodesT1.Add(level, rootT1);                

                rootT2.Add(tree2.Root);
                nodesT2.Add(level, rootT2);

                level++;
                checkChilds(tree1.Root, nodesT1, level);                                   
                checkChilds(tree2.Root, nodesT2, level);                                         
                
                tree1.Print();
                tree2.Print();

                // build final list of all nodes of tree1
                int nodeIndex = 0;
		        // Flattening relies on the dictionary enumerating levels in the order they were
		        // added, root first, then level 1 and so on; the matrix's row and column indices
		        // follow this order.
		        foreach (KeyValuePair<int, List<TreeNode<string>>> pair in nodesT1)
		        {                    
                    foreach (TreeNode<string> node1 in pair.Value)
                    {
                        tree1nodes[nodeIndex] = node1;
                        nodeIndex++;                      
                    }                    
		        }

                // build final list of all nodes of tree2
                nodeIndex = 0;
		        foreach (KeyValuePair<int, List<TreeNode<string>>> pair in nodesT2)
		        {                    
                    foreach (TreeNode<string> node2 in pair.Value)
                    {
                        tree2nodes[nodeIndex] = node2;
                        nodeIndex++;
                    }
		        }

                // fill matching matrix
                int k = 0;
                int l = 0;
                int offset = 0;
                // k walks tree1nodes row by row; l starts each level at offset, the first
                // tree2nodes index of that level, and offset grows by the level's size in tree2.
                // Levels missing from tree2 are deeper than all of its levels, so they come last
                // and skipping them leaves k aligned. Example: level sizes [1,2] and [1,3] compare
                // (0,0), then rows 1-2 against columns 1-3.
                foreach (KeyValuePair<int, List<TreeNode<string>>> pair1 in nodesT1)
                {
                    int j = pair1.Key;
                    List<TreeNode<string>> nodeList1 = pair1.Value;
                    List<TreeNode<string>> nodeList2 = new List<TreeNode<string>>();

                    if (nodesT2.TryGetValue(j, out nodeList2))
                    {
                        // Nodelist enthält die VALUE Deswegen .value verwenden                        
                        foreach (TreeNode<string> tree1node in nodeList1)
                        {       
                            foreach (TreeNode<string> tree2node in nodeList2)
                            {                                
                                // Only value equality on the same level counts; position and
                                // parent are not compared.
                                if (tree1node.Value.Equals(tree2node.Value))
                                {
                                    matrix[k, l] = 1;
                                }                               
                                l++;
                            }
                             k++;
                             l = offset;
                         }
                        offset = offset + nodeList2.Count;                         
                        l = offset;
                    }
                }
                return matrix;
            }

            #endregion

            #region CalculateSumOfInhomogenities
            
                /// <summary>
                /// Calculates the sum of inhomogenities of all clusters.
                /// </summary>
                /// <returns>sum of inhomogenities for all clusters</returns>
                private double CalculateSumOfInhomogenities()
                {
                    // Example: clusters with 3, 1 and 0 members and intra distances 0.8, 0.5 and
                    // 0.2 sum to 0.8, since only the first passes the member test.
                    double result = 0.0;

                    for(int i = 0; i < _data.XRepClusters.Length; i++)
                    {   // Wenn es mehr als einen Datensatz gibt so muss inhomogenität beachtet werden 
                        // (sonst ist inhomogenität = 0 !!!)
                        if (_data.XRepClusters[i].Members.Count > 1)
                        {
                            result = result + _data.XRepClusters[i].IntraClusterDistance;
                        }
                    }
                    return result;
                }
            
            #endregion

            #region Debug Methoden
            
                /// <summary>
                /// Prints an array of integers, for debug issues.
                /// </summary>
                /// <param name="arry">integer array</param>
                /// <returns>string</returns>
                private string printVector(int[] arry)
                {
                    // Joins the values, each followed by ", ", so [1,2] gives "1, 2, ".
                    string result = "";
                    for (int i = 0; i < arry.Length; i++)
                    {
                        result = result + arry[i] + ", ";
                    }
                    return result;
                }

                    /// <summary>
                    /// Prints an array of node objects, for debug issues.
                    /// </summary>
                    /// <param name="arr">node object array</param>
                    /// <returns>string</returns>
                    private string printNodeList(TreeNode<string>[] arr)
                    {
                        // Same format as printVector, using each node's Value.
                        string result = "";
                        for (int i = 0; i < arr.Length; i++)
                        {
                            result = result + arr[i].Value + ", ";
                        }
                        return result;
                    }
            
                #endregion

        #endregion
    }
}
