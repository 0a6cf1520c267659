/*
 * Checks the cluster-analysis algorithms in two ways. ModelanalysisTests builds ClusterSettings
 * without running a constructor and gives small hand-built matrices, trees and graphs to
 * hierarchical clustering, k-means, the tree-path distance, the structure-graph distance and
 * Tanimoto; each expected number is worked out by hand. ModelanalysisModelTests connects to the
 * shared RemoteServerProcess as admin, builds a small reference model through the client, and runs
 * raw-data generation and the distance matrix on it. Its constructor and Dispose connect before
 * and shut down after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

using Modelanalysis.Clusteranalysis.DataStructures;
using Modelanalysis.Clusteranalysis.HierarchischesClustering;
using Modelanalysis.Clusteranalysis.PartitionierendesClustering;
using Modelanalysis.Clusteranalysis.Utils;
using RemoteClient;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Security;
using Xunit;

using ClusterSettings = Modelanalysis.Clusteranalysis.Settings.Settings;

namespace Tests
{
	/// <summary>
	/// The cluster-analysis algorithms of 012 on small hand-made matrices and trees.
	/// </summary>
	public class ModelanalysisTests
	{
		// Five objects on a line at 0, 1, 3, 6.5 and 11; the distance is their difference.
		private static readonly double[] Points = { 0, 1, 3, 6.5, 11 };

		/// <summary>
		/// Settings without a model: the algorithms read only the chosen strings.
		/// </summary>
		private static ClusterSettings NewSettings(string rate, string method)
		{
			// GetUninitializedObject skips every constructor, so all fields start at their
			// defaults. Only HierarchyList and the two strings are set, so any code path that
			// reads another field sees null or zero.
			ClusterSettings settings = (ClusterSettings)FormatterServices.GetUninitializedObject(typeof(ClusterSettings));
			settings.HierarchyList = new List<string[]>();
			settings.ClusterRateUsed = rate;
			settings.ClusterMethod = method;
			return settings;
		}

		/// <summary>
		/// Builds a 5 × 5 matrix with -1 on the diagonal. Other cells hold the distance |a - b|, or
		/// 1 - distance / 11 as a similarity, where 11 is the largest distance. For the points 1
		/// and 3, the distance 2 gives the similarity 1 - 2/11 ≈ 0.82.
		/// </summary>
		private static ClusteringData LineData(bool similarity)
		{
			int n = Points.Length;
			double[,] matrix = new double[n, n];
			for (int i = 0; i < n; i++)
			{
				for (int j = 0; j < n; j++)
				{
					double distance = Math.Abs(Points[i] - Points[j]);
					matrix[i, j] = i == j ? -1 : (similarity ? 1 - distance / 11 : distance);
				}
			}
			ClusteringData data = new ClusteringData();
			data.ClusterObjects = new IObjectOccurrence[n];
			data.NumberOfClusters = n;
			data.DistanceSimilarityMatrix = matrix;
			// The clone keeps SavedDistanceSimilarityMatrix separate from the working matrix.
			// ResultSetMatrix gets one row for each of the n - 1 = 4 merges.
			data.SavedDistanceSimilarityMatrix = (double[,])matrix.Clone();
			data.ResultSetMatrix = new double[n - 1, 6];
			return data;
		}

		/// <summary>
		/// pairs holds the two cluster indices merged at each step, and values holds the merge
		/// level. With single linkage on distances, 0 and 1 merge at 1, then 2 joins at 2, 3 at 3.5
		/// and 4 at 4.5. With complete linkage, 3 and 4 merge at 4.5, and the last merge lies at
		/// the full span 0 to 11. Similarities are the same levels as 1 - d / 11, for example 0.91
		/// for a distance of 1.
		/// </summary>
		[Theory]
		[InlineData("Single - Linkage", "Distanz", new double[] { 0, 1, 0, 2, 0, 3, 0, 4 }, new double[] { 1, 2, 3.5, 4.5 })]
		[InlineData("Complete - Linkage", "Distanz", new double[] { 0, 1, 0, 2, 3, 4, 0, 3 }, new double[] { 1, 3, 4.5, 11 })]
		[InlineData("Single - Linkage", "Ähnlichkeit", new double[] { 0, 1, 0, 2, 0, 3, 0, 4 }, new double[] { 0.91, 0.82, 0.68, 0.59 })]
		[InlineData("Complete - Linkage", "Ähnlichkeit", new double[] { 0, 1, 0, 2, 3, 4, 0, 3 }, new double[] { 0.91, 0.73, 0.59, 0 })]
		public void HierarchicalLinkageGivesItsMergeOrder(string method, string rate, double[] pairs, double[] values)
		{
			ClusteringData data = LineData(rate == "Ähnlichkeit");
			new HierarchicalClustering(NewSettings(rate, method), data).startAlgorithm(new ProgressBar());

			for (int step = 0; step < values.Length; step++)
			{
				Assert.Equal(pairs[2 * step], data.ResultSetMatrix[step, 1]);
				Assert.Equal(pairs[2 * step + 1], data.ResultSetMatrix[step, 2]);
				// Precision 2 compares after rounding to two decimals, which the rounded
				// similarity values need.
				Assert.Equal(values[step], data.ResultSetMatrix[step, 3], 2);
			}
			// Heterogeneity of {0,1,2}: the sum of its pair distances 1 + 3 + 2.
			if (rate == "Distanz")
			{
				Assert.Equal(6, data.ResultSetMatrix[1, 4], 2);
			}
			Assert.Equal(1, data.NumberOfClusters);
		}

		[Fact]
		public void KMeansLowersHeterogeneity()
		{
			ClusteringData data = LineData(false);
			ClusterSettings settings = NewSettings("Distanz", "K-Means Algorithmus");
			settings.DesiredNumberOfClusters = 2;
			settings.PartitionalClusterGeneration = "Deterministisch";

			// The deterministic start deals the objects out in turn: {0,2,4} and {1,3}; the
			// heterogeneity of a cluster is its pair-distance sum over its size.
			double start = (3 + 11 + 8) / 3.0 + 5.5 / 2;

			new KMeansClustering(settings, data).startAlgorithm(new ProgressBar());

			// The clusters end as {3,4} and {0,1,2}. Their heterogeneities are 4.5/2 = 2.25 and (1
			// + 3 + 2)/3 = 2, together 4.25. That is below the start value of 22/3 + 2.75 ≈ 10.08.
			Assert.Equal(new List<int> { 3, 4 }, Sorted(data.Clusters[0].Members));
			Assert.Equal(new List<int> { 0, 1, 2 }, Sorted(data.Clusters[1].Members));
			double end = data.Clusters[0].Heterogenity + data.Clusters[1].Heterogenity;
			Assert.Equal(4.5 / 2 + 6 / 3.0, end, 6);
			Assert.True(end < start);
			Assert.Equal(0, data.KMeansRunOverview[data.KMeansRunOverview.Count]);
		}

		/// <summary>
		/// Sorts a copy, so the cluster's own member list keeps its order.
		/// </summary>
		private static List<int> Sorted(List<int> members)
		{
			List<int> list = new List<int>(members);
			list.Sort();
			return list;
		}

		/// <summary>
		/// A tree root - A - last, built anew for every call as each object gets its own tree.
		/// </summary>
		private static XRepTree<string> Tree(string name, string last)
		{
			XRepTree<string> tree = new XRepTree<string>(name);
			TreeNode<string> root = new TreeNode<string>("Prozess");
			tree.Root = root;
			// Each node goes both into its parent's Childs and into the tree's own collection,
			// starting with the root.
			tree.Add(root);
			TreeNode<string> a = new TreeNode<string>("A", root);
			root.Childs.Add(a);
			tree.Add(a);
			TreeNode<string> b = new TreeNode<string>(last, a);
			a.Childs.Add(b);
			tree.Add(b);
			return tree;
		}

		[Fact]
		public void XRepPathDistanceOfIdenticalTreesIsZero()
		{
			ClusteringData data = new ClusteringData();
			data.ClusterObjects = new IObjectOccurrence[3];
			data.XRepClusters = new XRepCluster[] {
				new XRepCluster(Tree("x", "B")), new XRepCluster(Tree("y", "B")), new XRepCluster(Tree("z", "C")) };
			ClusterSettings settings = NewSettings("Distanz", "XRep Algorithmus");
			settings.ClusterDistaceRate = "Pfadbasierte Distanz";

			// Trees x and y have identical paths, so their path-based distance must be 0.
			new DaSGenerator(settings, data).calculateDistanceSimilarityMatrix(new ProgressBar());

			Assert.Equal(0, data.DistanceSimilarityMatrix[0, 1], 6);
			// Two of three paths shared: 1 - 2/3.
			Assert.Equal(1 / 3.0, data.DistanceSimilarityMatrix[0, 2], 6);

			// the merge step matches each level of two equal trees node for node
			int[,] matching = (int[,])typeof(Modelanalysis.Clusteranalysis.TreeBasedClustering.XRepClustering).GetMethod("calculateMatchingMatrix",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(new Modelanalysis.Clusteranalysis.TreeBasedClustering.XRepClustering(settings, data), new object[] { Tree("x", "B"), Tree("y", "B") });
			// Reflection reaches the non-public calculateMatchingMatrix; the diagonal cells pair
			// each level with the same level of the other tree.
			Assert.Equal(new[] { 1, 1, 1 }, new[] { matching[0, 0], matching[1, 1], matching[2, 2] });
		}

		[Fact]
		public void TwoObjectsWithNothingToCompareAreAlike()
		{
			ClusteringData data = new ClusteringData();
			data.ClusterObjects = new IObjectOccurrence[2];
			// Two structure graphs that each hold only a Prozess node give the S-Graph distance 0.
			data.StructureGraphs = new[] { new StructureGraph<string>("x"), new StructureGraph<string>("y") };
			data.StructureGraphs[0].AddNode("Prozess");
			data.StructureGraphs[1].AddNode("Prozess");
			ClusterSettings settings = NewSettings("Distanz", "S-Graph Algorithmus");
			settings.ClusterDistaceRate = "S-Graph Distanz";

			new DaSGenerator(settings, data).calculateDistanceSimilarityMatrix(new ProgressBar());

			Assert.Equal(0, data.DistanceSimilarityMatrix[0, 1]);

			// two objects without any of the chosen features
			data.RawDataMatrix = new int[2, 3];
			settings.ClusterDistaceRate = "Tanimoto-Distanz";
			// With all features 0, the Tanimoto ratio shared / (shared + differing) is 0/0. The
			// assertions require a distance of 0 and a similarity of 1 for that case.
			new DaSGenerator(settings, data).calculateDistanceSimilarityMatrix(new ProgressBar());
			Assert.Equal(0, data.DistanceSimilarityMatrix[0, 1]);
			settings.ClusterRateUsed = "Ähnlichkeit";
			settings.ClusterSimilarityRate = "Tanimoto - Koeffizient";
			new DaSGenerator(settings, data).calculateDistanceSimilarityMatrix(new ProgressBar());
			Assert.Equal(1, data.DistanceSimilarityMatrix[0, 1]);
		}
	}
	/// <summary>
	/// Raw data and distance matrix of 012 on a model built through the client on the server
	/// stand-in.
	/// </summary>
	public class ModelanalysisModelTests : IClassFixture<RemoteServerProcess>, IDisposable
	{
		/// <summary>
		/// xUnit creates the class anew for each test, so every test gets its own connection,
		/// opened in the constructor and closed in Dispose.
		/// </summary>
		private readonly IRemotingConnection _connection;

		public ModelanalysisModelTests(RemoteServerProcess server)
		{
			// The principal is made current on the thread before the connection is created.
			// CreateConnection takes it by ref and may replace it.
			H2Principal principal = new H2Principal(new H2Identity("admin", "geheim", "127.0.0.1"));
			Thread.CurrentPrincipal = principal;
			RemotingConnectionProvider provider = new RemotingConnectionProvider(Path.Combine(Path.GetTempPath(), "keine.ini"));
			_connection = provider.CreateConnection(server.Port, RemotingChannel.TCP, ref principal);
			_connection.Connect();
		}

		public void Dispose()
		{
			// The principal the connection ended up with is made current again before the session
			// shuts down and the connection is dropped.
			Thread.CurrentPrincipal = _connection.Principal;
			_connection.ClientUserSession.ShutDown();
			_connection.Disconnect();
		}

		[Fact]
		public void RawDataAndTanimotoDistanceOfAContextRuleWithSeveralOccurrences()
		{
			// Uses the first database the session lists.
			IObjectTreeRoot root = _connection.ClientUserSession.GetObjectTreeRoot(_connection.ClientUserSession.GetDBs()[0], false);
			ILanguage language = root.NewRefModel("Clusterreferenz").NewLanguage("Prozesssprache");
			IObjectTypeDefinition prozess = language.NewObjectTypeDefinition("Prozess");
			IObjectTypeDefinition rolle = language.NewObjectTypeDefinition("Rolle");
			IContext context = language.NewContext("Prozesse");
			IContextRule prozessRule = context.NewContextRule(prozess, true);
			IContextRule rolleRule = context.NewContextRule(rolle, true, prozess);
			// further occurrences of a role stand by a rule that does not instantiate
			context.NewContextRule(rolle, false, prozess);
			IModel model = language.NewModel("Abläufe");

			// P1 has R1 and R2, P2 has R1 and R3, P3 has R3.
			IObjectOccurrence p1 = model.NewObjectDefinition("P1", prozessRule);
			IObjectOccurrence r1 = model.NewObjectDefinition("R1", rolleRule, p1);
			IObjectOccurrence r2 = model.NewObjectDefinition("R2", rolleRule, p1);
			IObjectOccurrence p2 = model.NewObjectDefinition("P2", prozessRule);
			// Adds a second occurrence of R1's definition below P2, so R1 counts as a feature of
			// both P1 and P2.
			model.NewObjectOccurrence(r1, context, p2);
			IObjectOccurrence r3 = model.NewObjectDefinition("R3", rolleRule, p2);
			IObjectOccurrence p3 = model.NewObjectDefinition("P3", prozessRule);
			model.NewObjectOccurrence(r3, context, p3);

			// The data names the objects to cluster (Prozess in context Prozesse) and the variable
			// type Rolle. The code then builds the scheme, fills the values and computes distances
			// from RawDataMatrix, in that order.
			ClusterSettings settings = new ClusterSettings(null, model);
			settings.ClusterRateUsed = "Distanz";
			settings.ClusterDistaceRate = "Tanimoto-Distanz";
			ClusteringData data = new ClusteringData();
			data.ClusterObjectType = "Prozess";
			data.ClusterObjectContext = "Prozesse";
			data.ClusterVariableList = new[] { "Rolle" };
			ProgressBar progress = new ProgressBar();
			RawDataGenerator raw = new RawDataGenerator(settings, data);
			raw.buildRawDataScheme(progress);
			raw.FillRawValues(progress);
			new DaSGenerator(settings, data).calculateDistanceSimilarityMatrix(progress);
			progress.Dispose();

			// Each distinct role becomes one variable column.
			Assert.Equal(new[] { "R1", "R2", "R3" }, data.ObjectVariableNames);
			// The row order of ClusterObjects is not fixed, so rows are looked up by name.
			List<string> objects = data.ClusterObjects.Select(o => o.Name).ToList();
			Assert.Equal(new[] { "P1", "P2", "P3" }, objects.OrderBy(n => n));
			Func<string, int> row = name => objects.IndexOf(name);
			Func<string, int[]> features = name => Enumerable.Range(0, 3).Select(k => data.RawDataMatrix[row(name), k]).ToArray();
			Assert.Equal(new[] { 1, 1, 0 }, features("P1"));
			Assert.Equal(new[] { 1, 0, 1 }, features("P2"));
			Assert.Equal(new[] { 0, 0, 1 }, features("P3"));
			// Tanimoto distance 1 - shared / (shared + only one of them)
			Assert.Equal(1 - 1 / 3.0, data.DistanceSimilarityMatrix[row("P1"), row("P2")], 6);
			Assert.Equal(1 - 1 / 2.0, data.DistanceSimilarityMatrix[row("P3"), row("P2")], 6);
			// P1 {R1,R2} and P3 {R3} share nothing: 1 - 0/3 = 1.
			Assert.Equal(1, data.DistanceSimilarityMatrix[row("P1"), row("P3")], 6);
			// The diagonal holds -1, as in LineData.
			Assert.Equal(-1, data.DistanceSimilarityMatrix[row("P2"), row("P2")]);

			// Tanimoto similarity with a hierarchy in which R2 and R3 stand at the top: the first
			// entry that finds a feature decides, so the same entry given twice changes nothing
			IContext organisation = language.NewContext("Organisation");
			organisation.NewContextRule(rolle, false);
			model.NewObjectOccurrence(r2, organisation, null);
			model.NewObjectOccurrence(r3, organisation, null);
			settings.ClusterRateUsed = "Ähnlichkeit";
			settings.ClusterSimilarityRate = "Tanimoto - Koeffizient";
			Func<int, double> similarity = entries =>
			{
				// Repeat puts the same array into the list entries times.
				settings.HierarchyList = Enumerable.Repeat(new[] { "", "Organisation", "0.5", "Up" }, entries).ToList();
				new DaSGenerator(settings, data).calculateDistanceSimilarityMatrix(progress = new ProgressBar());
				progress.Dispose();
				return data.DistanceSimilarityMatrix[row("P1"), row("P2")];
			};
			Assert.Equal(similarity(1), similarity(2), 6);
		}
	}
}
