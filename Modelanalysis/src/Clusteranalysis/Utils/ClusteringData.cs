using System.Collections.Generic;
using System.Drawing;

using RemoteObjects.ObjectTree.Model;
using Modelanalysis.Clusteranalysis.DataStructures;

namespace Modelanalysis.Clusteranalysis.Utils
{
    /// <summary>
    /// Data of one cluster analysis run, from the chosen cluster object and features over the raw
    /// data and the distance/similarity matrix to the algorithm's results read by the reports.
    /// </summary>
    public class ClusteringData
    {
        #region Auswahl im Dialog
        /// <summary>Names of the selected feature object types.</summary>
        public string[] ClusterVariableList { get; set; }
        /// <summary>Object type of the objects to be clustered.</summary>
        public string ClusterObjectType { get; set; }
        /// <summary>Context in which the cluster objects occur.</summary>
        public string ClusterObjectContext { get; set; }
        public Image ClusterObjectImage { get; set; }
        #endregion

        #region Rohdaten
        /// <summary>Row i of every matrix refers to ClusterObjects[i].</summary>
        public IObjectOccurrence[] ClusterObjects { get; set; }
        public int NumberOfClusters { get; set; }
        /// <summary>Column names of the raw data matrix, sorted.</summary>
        public string[] ObjectVariableNames { get; set; }
        /// <summary>Objects x features, 1 where the object has the feature.</summary>
        public int[,] RawDataMatrix { get; set; }
        public StructureGraph<string>[] StructureGraphs { get; set; }
        public XRepTree<string>[] XRepTrees { get; set; }
        public XRepCluster[] XRepClusters { get; set; }
        #endregion

        #region Matrizen und Ergebnisse
        /// <summary>Working matrix, changed by the algorithms; diagonal -1.</summary>
        public double[,] DistanceSimilarityMatrix { get; set; }
        /// <summary>Unchanged copy of the matrix as computed.</summary>
        public double[,] SavedDistanceSimilarityMatrix { get; set; }
        /// <summary>One row per merge: step, cluster a, cluster b, value, heterogeneity, sum.</summary>
        public double[,] ResultSetMatrix { get; set; }
        public Cluster[] Clusters { get; set; }
        /// <summary>Copy of the working matrix after each merge.</summary>
        public List<double[,]> ClusteringSteps { get; set; }
        /// <summary>K-Means: number of moved objects per pass (1-based).</summary>
        public Dictionary<int, int> KMeansRunOverview { get; set; }
        /// <summary>XRep: the live clusters, keyed by their number after each merge.</summary>
        public Dictionary<int, List<XRepCluster>> ClusterSets { get; set; }
        /// <summary>Object names in dendrogram order.</summary>
        public string[] SortedObjects { get; set; }
        #endregion
    }
}
