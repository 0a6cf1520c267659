using System;
using System.Collections.Generic;
using System.Linq;

using Modelanalysis.Clusteranalysis.Settings;
using Modelanalysis.Clusteranalysis.Utils;
using Modelanalysis.Clusteranalysis.DataStructures;

namespace Modelanalysis.Clusteranalysis.PartitionierendesClustering
{
	/// <summary>
	/// Diese Klasse realisiert den K-Means Clusteralgorithmus
	/// Es werden zunächst alle Elemente auf die Cluster verteilt, entweder
	/// deterministisch (reihum) oder zufallsbasiert.
	/// 
	/// Danach wird das gesamte vorhandene Ensemble instanzweise durchgegangen. Für jede Instanz wird
	/// berechnet, wie sich die Heterogenität ändern würde, wenn diese Instanz in jedes andere Cluster
	/// verschoben wird. Grundlage dafür ist die Distanz-/Ähnlichkeitsmatrix.
	/// 
	/// Ist die Verschiebung günstiger als der Verbleib, so wird die Instanz in das Cluster
	/// mit der geringsten Zunahme der Heterogenität geschoben.
	/// 
	/// Nachteil:
	/// Ist der Datensatz sehr groß und trotzdem eine kleine Instanzzahl für die Cluster gewählt, so
	/// wird der Algorithmus rythmisch hinrennen und ein Cluster immer wieder auffrischen.
	/// Darum ist die Zahl der Durchläufe auf 20 begrenzt.
	/// </summary>
	internal class KMeansClustering
	{
		/// <summary>
		/// Set when any object moved in the current pass; cleared at the start of each pass.
		/// </summary>
		bool doAnotherRun = false;
		#region Variablen und Properties

		Settings.Settings _settings;
		ClusteringData _data;

        /// <summary>
        /// Maps each object index to the index of the cluster that currently holds it; kept in step
        /// with the cluster member lists.
        /// </summary>
        int[] _zuordnungsvektor;

		#endregion

		#region Constructor
		public KMeansClustering(Settings.Settings settings, ClusteringData data)
		{
			_settings = settings;
			_data = data;			
		}
		#endregion

		#region startAlgorithm
		public void startAlgorithm(ProgressBar progBar)
		{
			double clusterOneHeterogenityWithout					= 0.0;
			double clusterTwoHeterogenityIncluding					= 0.0;
			double objectHeterogenityWork							= 0.0;
			double objectHeterogenityBest							= 0.0;
			
		

			// Da nicht klar ist, wie viele Iterationen notwendig sind, wird eine Bool-Variable
			// verwendet, die nur bei einer Änderung einen weiteren Durchlauf auslöst.
			_data.Clusters = new Modelanalysis.Clusteranalysis.DataStructures.Cluster[_settings.DesiredNumberOfClusters];
			bool isHeterogenityWorkSet								= false;
			int bestCluster											= -1;			
			double differenceWork									= 0.0;
            int movementCounter = 0;            
            Dictionary<int, int> movementPerloop = new Dictionary<int, int>();

            _zuordnungsvektor = new int[_data.ClusterObjects.Length];

			progBar.reset();			
			progBar.setText("Schrittweises Zusammenfassen der Cluster...");
			// At most 20 passes, each stepping once per object, so the maximum is objects x 20.
			progBar.setMax(_data.ClusterObjects.Length * 20);
			progBar.Update();

			buildInitialClusters(_settings.DesiredNumberOfClusters);

		    double overallHeterogenity = 0;

			for (int i = 0; i < _data.Clusters.Length; i++)
			{
				overallHeterogenity += _data.Clusters[i].Heterogenity;
			}          
			
			doAnotherRun	= true;
			int loopNumber = 0;
			// Stops once a full pass moves nothing, or after 20 passes to end oscillating
			// reassignments.
			while( doAnotherRun && loopNumber < 20)
            {
                // Annehmen, dass nichts mehr passiert
				doAnotherRun = false;
                loopNumber++;
                // Gehe jede Instanz durch
				for (int i = 0; i < _data.ClusterObjects.Length; i++)
				{    
					// Setze voraus, dass in dieser Iteration nichts passiert
                    bestCluster = -1;
                    
                    // Alten Clusterwert bestimmen und die Instanz testweise 
                    // in ein neues stupsen, Heterogenität neu errechnen
                    
                    int itemsOwnCluster = _zuordnungsvektor[i];

				    // Stored heterogeneity of the own cluster while the object is still in it.
				    objectHeterogenityBest	= _data.Clusters[itemsOwnCluster].Heterogenity;

                    // Soll bereits der erste Test alles überschreiben, verwende die Bool-Variable
                    // isHeterogenityWorkSet, um die Werte einmalig reinzuholen

				    _data.Clusters[itemsOwnCluster].Members.Remove(i);
				    // Heterogeneity of the own cluster without the object; the gain of leaving is
				    // the drop from the stored value.
				    objectHeterogenityWork	= CalculateHeterogenity(_data.Clusters[itemsOwnCluster]);

				    // Gehe jedes Cluster durch außer dem eigenen
				    for (int j = 0; j < _data.Clusters.Length; j++)
				    {
					    // Each target is tried by adding the object, measuring and removing it
					    // again, so lists are unchanged after the inner loop.
					    if (j != itemsOwnCluster)
					    {
						    clusterOneHeterogenityWithout = _data.Clusters[j].Heterogenity;

						    // Füge die Instanz in dieses Cluster ein
						    _data.Clusters[j].Members.Add(i);

						    clusterTwoHeterogenityIncluding = CalculateHeterogenity(_data.Clusters[j]);

						    // Move only if leaving lowers the own cluster more than joining raises
						    // the target. Example: own 4.0 to 3.0 gains 1.0; a target going 2.0 to
						    // 2.5 costs 0.5, so it qualifies.
						    if ( objectHeterogenityBest - objectHeterogenityWork > clusterTwoHeterogenityIncluding - clusterOneHeterogenityWithout)
						    {
							    // Schreibe die alte Differenz rein
							    if (isHeterogenityWorkSet == false)
							    {
								    differenceWork		    = clusterTwoHeterogenityIncluding - clusterOneHeterogenityWithout;
								    isHeterogenityWorkSet   = true;
								    bestCluster			    = j;
							    }
							    else
							    {
								    // Among qualifying targets the one with the smallest increase
								    // is kept.
								    if (differenceWork > clusterTwoHeterogenityIncluding - clusterOneHeterogenityWithout)
								    {
									    differenceWork		    = clusterTwoHeterogenityIncluding - clusterOneHeterogenityWithout;
									    bestCluster			    = j;
								    }
							    }
						    }
						    // Entferne die Instanz
						    _data.Clusters[j].Members.Remove(i);
					    }					    
                    }

                    // Wenn eine Änderung eingetreten ist
				    if (bestCluster != -1)
				    {
					    // Ändere die Besitzverhältnisse
                        _data.Clusters[bestCluster].Members.Add(i);
                        // The assignment vector must be updated together with the member lists, or
                        // the next pass reads the wrong own cluster.
                        _zuordnungsvektor[i] = bestCluster;

					    // Reset die Bool-Variable
					    // und lasse den Prozess laufen, bis er stabil ist
					    differenceWork		    = 0.0;
					    // Reset here, so a search that finds no target keeps the flag untouched
					    // for the next object.
					    isHeterogenityWorkSet   = false;
					    doAnotherRun                    = true;
                        movementCounter++;

					    // Berechne Heterogenität in den beiden veränderten Clustern
						_data.Clusters[itemsOwnCluster].Heterogenity	= objectHeterogenityWork;
						// Only the two changed clusters are recalculated; all others keep their
						// stored heterogeneity.
						_data.Clusters[bestCluster].Heterogenity = CalculateHeterogenity(_data.Clusters[bestCluster]);
						overallHeterogenity = 0;

						for (int k = 0; k < _data.Clusters.Length; k++)
						{
							overallHeterogenity = overallHeterogenity + _data.Clusters[k].Heterogenity;
						}            
					}
					else
					{
						// Sonst nimmt die Instanz ihren alten Platz ein
						_data.Clusters[itemsOwnCluster].Members.Add(i);
					}

                    progBar.moveStep();            
                }

                // Records how many objects moved in each pass, keyed by the 1-based pass number.
                movementPerloop.Add(loopNumber, movementCounter);
                movementCounter = 0;

            }
            _data.KMeansRunOverview = movementPerloop;

            // The progress window is disposed here, so later steps sharing it must not use it
            // after k-means.
            progBar.Hide();
            progBar.Dispose();
		}
		#endregion

        #region Build initial clusters        

		private void buildInitialClusters(int numberOfClusters)
		{
			for (int i = 0; i < numberOfClusters; i++)
			{
				Modelanalysis.Clusteranalysis.DataStructures.Cluster cluster = new Modelanalysis.Clusteranalysis.DataStructures.Cluster();
                _data.Clusters[i] = cluster;
			}

			int index = -1;

            #region Generation of Partitions
            switch (_settings.PartitionalClusterGeneration)
			{
				case "Deterministisch":
					// Für alle Objekte durch
					for (int i = 0; i < _data.ClusterObjects.Length; i++)
					{
						// Wähle die Partition, in die auch das Objekt einsortiert wird
						index = i % numberOfClusters;
						_data.Clusters[index].Members.Add(i);
                        _zuordnungsvektor[i] = index;
					}

					break;

				case "Zufallsbasiert":

					// A new unseeded generator per run gives a different start partition each
					// time.
					System.Random random = new System.Random();
					for (int i = 0; i < _data.ClusterObjects.Length; i++)
					{
						index = random.Next(0, numberOfClusters);
						_data.Clusters[index].Members.Add(i);
                        _zuordnungsvektor[i] = index;
					}

					break;
			}
                       
			#endregion

			for (int i = 0; i < _data.Clusters.Length; i++)
			{
				// Runs after all members are assigned; heterogeneity of empty clusters is computed
				// here too.
				_data.Clusters[i].Heterogenity = CalculateHeterogenity(_data.Clusters[i]);
			}

		}
		#endregion
        
		#region Calculations of Heterogenity

		/// <summary>
		/// Errechnet die Heterogenität eines Clusters, bezogen auf die Anzahl seiner Elemente.
		/// Die Berechnung dazu ist über die DistanzÄhnlichkeitsmatrix gegeben.
		/// </summary>		
		private double CalculateHeterogenity(Cluster cluster)
		{
			double heterogenityValue = 0.0;

			// Similarity is turned into a distance as 1 - s, so similarity values are expected in
			// the range 0 to 1.
			if (_settings.ClusterRateUsed.Equals("Ähnlichkeit"))
			{
				foreach (int item in cluster.Members)
				{
					foreach (int nextItem in cluster.Members)
					{
						if ( item != nextItem)
						{
							heterogenityValue += 1 - _data.SavedDistanceSimilarityMatrix[item, nextItem];
						}
					}
				}
			}
			else
			{
				foreach (int item in cluster.Members)
				{
					foreach (int nextItem in cluster.Members)
					{
						if (item != nextItem)
						{
							heterogenityValue += _data.SavedDistanceSimilarityMatrix[item, nextItem];
						}
					}
				}
			}

			// Korrektur, da Matrix symmetrisch
			heterogenityValue = heterogenityValue / 2;

			// Divides by member count; an empty cluster has heterogeneity 0.
			// Example: members with pair distances 2 and 4 and 6 give (2+4+6) / 3 = 4.
			if (cluster.Members.Count == 0)
				return 0.0;
			return (heterogenityValue / cluster.Members.Count);
		}
		#endregion
	}
}
