/*
 * Runs one complete cluster analysis on the shared ClusteringData object, which every helper and
 * algorithm receives together with the settings. beginClustering first builds the raw-data scheme,
 * then the raw values, then the distance/similarity matrix, and then allocates the result matrix.
 * It then branches on the algorithm name: hierarchical, k-means or the XRep method. Each of these
 * runs its algorithm and shows a modal report. One progress window is passed through all steps.
 */
using System;
using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.HierarchischesClustering;
using Modelanalysis.Clusteranalysis.PartitionierendesClustering;
using Modelanalysis.Clusteranalysis.TreeBasedClustering;
using Modelanalysis.Clusteranalysis.Reports;
using Modelanalysis.Clusteranalysis.Utils;


namespace Modelanalysis.Clusteranalysis
{
	internal class Clusteranalyseprozess
	{
		Settings.Settings _settings;
		ClusteringData _data;

        /// <summary>
        /// Created once per instance and handed to each stage, so all stages report into the same
        /// window.
        /// </summary>
        ProgressBar progBarWdw;
		#region Constructor
		public Clusteranalyseprozess(Settings.Settings settings, ClusteringData data)
		{
			_settings = settings;
			_data = data;
            progBarWdw = new ProgressBar();
            
		}
		#endregion

        #region Public methods
        

		public Settings.Settings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public ClusteringData Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public void beginClustering()
		{
			RawDataGenerator rawDataGen = new RawDataGenerator(_settings, _data);
			DaSGenerator dasGen = new DaSGenerator(_settings, _data);

			rawDataGen.buildRawDataScheme(progBarWdw);

			// The object count is read after buildRawDataScheme has run and before the values are
			// filled.
			_data.NumberOfClusters = _data.ClusterObjects.Length;

			rawDataGen.FillRawValues(progBarWdw);

			dasGen.calculateDistanceSimilarityMatrix(progBarWdw);

			// Has one row for each of ClusterObjects.Length - 1 steps and six columns;
			// ZuordnungsContent shows exactly these rows and columns. For example, 5 objects give
			// a 4 × 6 matrix.
			_data.ResultSetMatrix = new double[_data.ClusterObjects.Length - 1, 6];

			// Labels are matched by exact string. A value that matches no case runs no algorithm
			// and shows no report, although the matrix has already been computed.
			switch (_settings.ClusterAlgorithm)
			{
				case "Hierarchisches Verfahren":

					HierarchicalClustering algo = new HierarchicalClustering(_settings, _data);
					
					algo.startAlgorithm(progBarWdw);						

					HierarchicalReport report = new HierarchicalReport(_settings, _data);
					report.InitUI();
					report.ShowDialog();
					break;

				case "Partitionierendes Verfahren":

					KMeansClustering alg = new KMeansClustering(_settings, _data);

					alg.startAlgorithm(progBarWdw);

					double overallHeterogenity = 0;

					for(int i=0; i < _data.Clusters.Length; i++)
					{
						overallHeterogenity += _data.Clusters[i].Heterogenity;
					}					

					PartitioningReport partReport = new PartitioningReport(_settings, _data);
					partReport.InitUI();
					
					partReport.ShowDialog();

					break;

				case "Graphentheoretisches Verfahren":
					
					// Equals is called on ClusterMethod, so it must be non-null in this branch.
					if (_settings.ClusterMethod.Equals("XRep Algorithmus"))
					{
						//XRep Algorithmus
						XRepClustering funAlg = new XRepClustering(_settings, _data);

						funAlg.startAlgorithm(progBarWdw);

						HierarchicalReport report3 = new HierarchicalReport(_settings, _data);
						report3.InitUI();
						report3.ShowDialog();
					}
					else
					{ 
						//S-Graph Algorithmus
						

					}

					break;
			}
        }

        #endregion
	}
}
