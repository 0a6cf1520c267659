/*
 * Performs agglomerative hierarchical clustering on a shared ClusteringData object. Each object
 * starts in its own cluster, and each pass finds the closest (or most similar) pair of active
 * clusters in DistanceSimilarityMatrix, merges them and rewrites the survivor's row and column
 * with a Lance-Williams style update. Absorbed rows and columns are marked with -1 so later
 * searches skip them. Each step's pair, merge level and heterogeneities go into ResultSetMatrix,
 * and a copy of the matrix goes into ClusteringSteps. The matrices and ResultSetMatrix must be
 * filled and sized before startAlgorithm runs.
 */
using System.Collections.Generic;
using System;
using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.Utils;
using Modelanalysis.Clusteranalysis.DataStructures;

namespace Modelanalysis.Clusteranalysis.HierarchischesClustering
{
    class HierarchicalClustering
    {
        private Settings.Settings _settings;
        private ClusteringData _data;

        /// <summary>
        /// Records whether the current search pass has found a non-negative entry yet; it is reset
        /// at the start of every pass.
        /// </summary>
        private bool IsValueSet;

        #region Getter and Setter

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

        public HierarchicalClustering(Settings.Settings settings, ClusteringData data)
        {
            _settings = settings;
            _data = data;
        }

        /// <summary>
        /// Runs n-1 merges for n objects. The progress bar is hidden and disposed at the end, so
        /// the caller cannot reuse it.
        /// </summary>
        public void startAlgorithm(Utils.ProgressBar progBar)
        {
            _data.Clusters = new Cluster[_data.ClusterObjects.Length];

            BuildInitialClusters();

            _data.ClusteringSteps = new List<double[,]>();

            progBar.reset();
            progBar.setText("Schrittweises Zusammenfassen der Cluster...");
            progBar.setMax(_data.ClusterObjects.Length);
            progBar.Update();

            double minValue;
            int index1MinValue, index2MinValue;
            double newValue;

            double alpha1 = 0, alpha2 = 0, beta = 0, gamma = 0;
            // With a distance measure, Single uses gamma -0.5, so 0.5a+0.5b-0.5|a-b| gives
            // min(a,b); for a=2, b=6 that is 4-2=2. With similarity the sign flips and gives the
            // max. Complete is the mirror case. Average takes the plain mean of both rows, not
            // weighted by cluster size. Any other method name zeroes every coefficient, so updated
            // entries become 0.
            switch (_settings.ClusterMethod)
            {
                case "Single - Linkage":
                    alpha1 = 0.5;
                    alpha2 = 0.5;
                    if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
                        gamma = 0.5;
                    else
                        gamma = -0.5;
                    break;
                case "Average - Linkage":
                    alpha1 = 0.5;
                    alpha2 = 0.5;
                    break;
                case "Complete - Linkage":
                    alpha1 = 0.5;
                    alpha2 = 0.5;
                    if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
                        gamma = -0.5;
                    else
                        gamma = 0.5;
                    break;
                default:
                    alpha1 = 0;
                    alpha2 = 0;
                    beta = 0;
                    gamma = 0;
                    break;
            }

            // n-1 passes reduce n singleton clusters to one.
            for (int runIndex = 0; runIndex < _data.ClusterObjects.Length - 1; runIndex++)
            {
                minValue = 0;
                IsValueSet = false;
                index1MinValue = 0;
                index2MinValue = 0;
                newValue = 0;

                // Scans the strict lower triangle, where index2 > index1. The first non-negative
                // entry seeds minValue. After that, similarity keeps the largest entry and
                // distance keeps the smallest non-negative one. On ties the earliest pair found is
                // kept.
                for (int index1 = 0; index1 < _data.DistanceSimilarityMatrix.GetLength(1) - 1; index1++)
                {
                    for (int index2 = index1 + 1; index2 < _data.DistanceSimilarityMatrix.GetLength(0); index2++)
                    {
                        if (!IsValueSet)
                        {
                            if (_data.DistanceSimilarityMatrix[index2, index1] >= 0)
                            {
                                minValue = _data.DistanceSimilarityMatrix[index2, index1];
                                index1MinValue = index1;
                                index2MinValue = index2;
                                IsValueSet = true;
                            }
                        }
                        else
                        {
                            if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
                            {
                                if (_data.DistanceSimilarityMatrix[index2, index1] > minValue)
                                {
                                    minValue = _data.DistanceSimilarityMatrix[index2, index1];
                                    index1MinValue = index1;
                                    index2MinValue = index2;
                                }
                            }
                            else
                            {
                                if (_data.DistanceSimilarityMatrix[index2, index1] < minValue && _data.DistanceSimilarityMatrix[index2, index1] >= 0)
                                {
                                    minValue = _data.DistanceSimilarityMatrix[index2, index1];
                                    index1MinValue = index1;
                                    index2MinValue = index2;
                                }
                            }
                        }
                    }
                }

                // index1MinValue is always smaller than index2MinValue, so the lower index
                // survives and holds the merged members.
                mergeClusters(_data.Clusters[index1MinValue], _data.Clusters[index2MinValue]);

                for (int i = 0; i < _data.DistanceSimilarityMatrix.GetLength(1); i++)
                {
                    if (i != index1MinValue && i != index2MinValue)
                    {
                        // Both old rows are read before row index1MinValue is overwritten. The
                        // matrix stays symmetric because the row and the column are written
                        // together.
                        newValue = alpha1 * _data.DistanceSimilarityMatrix[index1MinValue, i] +
                            alpha2 * _data.DistanceSimilarityMatrix[index2MinValue, i] +
                            beta * _data.DistanceSimilarityMatrix[index1MinValue, index2MinValue] +
                            gamma * Math.Abs(_data.DistanceSimilarityMatrix[index1MinValue, i] - _data.DistanceSimilarityMatrix[index2MinValue, i]);
                        _data.DistanceSimilarityMatrix[index1MinValue, i] = newValue;
                        _data.DistanceSimilarityMatrix[i, index1MinValue] = newValue;
                    }
                    // Runs for every i, including the diagonal and [index2, index1], so the whole
                    // row and column of the absorbed cluster become -1. The >= 0 checks in the
                    // search rely on this sentinel.
                    _data.DistanceSimilarityMatrix[index2MinValue, i] = -1;
                    _data.DistanceSimilarityMatrix[i, index2MinValue] = -1;
                }
                // Columns hold: step number starting at 1, surviving index, absorbed index, merge
                // level, the survivor's heterogeneity, and the total over all nonempty clusters.
                // Values are rounded to two decimals.
                _data.ResultSetMatrix[runIndex, 0] = runIndex + 1;
                _data.ResultSetMatrix[runIndex, 1] = index1MinValue;
                _data.ResultSetMatrix[runIndex, 2] = index2MinValue;
                newValue = minValue;
                _data.ResultSetMatrix[runIndex, 3] = Math.Round(newValue, 2);
                _data.ResultSetMatrix[runIndex, 4] = Math.Round(_data.Clusters[index1MinValue].Heterogenity, 2);

                newValue = CalculateSumOfInhomogenities();
                _data.ResultSetMatrix[runIndex, 5] = Math.Round(newValue, 2);

                // Array.Copy treats both 2D arrays as flat row-major blocks, so this is a full
                // snapshot only if the matrix is n by n.
                double[,] saveMatrix = new double[_data.ClusterObjects.Length, _data.ClusterObjects.Length];
                Array.Copy(_data.DistanceSimilarityMatrix, saveMatrix, saveMatrix.Length);

                _data.ClusteringSteps.Add(saveMatrix);
                // Decremented once per merge, so after the loop it has dropped by n-1.
                _data.NumberOfClusters--;



                progBar.moveStep();

            }
            progBar.Hide();
            progBar.Dispose();
        }

        /// <summary>
        /// Creates one Cluster per object, built with that object's index, so cluster positions
        /// match matrix rows.
        /// </summary>
        private void BuildInitialClusters()
        {
            Cluster newCluster;
            for (int i = 0; i < _data.ClusterObjects.Length; i++)
            {
                newCluster = new Cluster(i);
                _data.Clusters[i] = newCluster;
            }
        }

        /// <summary>
        /// Emptying cluster2 makes CalculateSumOfInhomogenities skip it. The survivor's
        /// heterogeneity is recomputed in full rather than updated incrementally.
        /// </summary>
        private void mergeClusters(Cluster cluster1, Cluster cluster2)
        {
            cluster1.Members.AddRange(cluster2.Members);
            cluster2.Members.Clear();
            CalculateHeterogenity(cluster1);
        }

        /// <summary>
        /// Uses SavedDistanceSimilarityMatrix rather than the updated matrix, so it sees the
        /// original pairwise values. A similarity s is turned into 1 - s. Ordered pairs are summed,
        /// so each pair counts twice. For members {0,1,2} with distances 1, 2 and 3, the loop sums
        /// 12. Cost grows with the square of the member count.
        /// </summary>
        private void CalculateHeterogenity(Cluster cluster)
        {
            double heterogenity = 0;

            if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
            {
                foreach (int i in cluster.Members)
                {
                    foreach (int j in cluster.Members)
                    {
                        if (i != j)
                        {
                            heterogenity = heterogenity + (1 - _data.SavedDistanceSimilarityMatrix[i, j]);
                        }
                    }
                }
            }
            else
            {
                foreach (int i in cluster.Members)
                {
                    foreach (int j in cluster.Members)
                    {
                        if (i != j)
                        {
                            heterogenity = heterogenity + _data.SavedDistanceSimilarityMatrix[i, j];
                        }
                    }
                }
            }
            // Halving undoes the double counting of each pair; 12 becomes 6 in the example above.
            heterogenity = heterogenity / 2;
            cluster.Heterogenity = heterogenity;
        }

        /// <summary>
        /// Absorbed clusters keep their old Heterogenity value but are left out because their
        /// member lists are empty.
        /// </summary>
        private double CalculateSumOfInhomogenities()
        {
            double sum = 0;

            for (int i = 0; i < _data.Clusters.Length; i++)
            {
                if (_data.Clusters[i].Members.Count > 0)
                {
                    sum = sum + _data.Clusters[i].Heterogenity;
                }
            }
            return sum;
        }
    }
}
