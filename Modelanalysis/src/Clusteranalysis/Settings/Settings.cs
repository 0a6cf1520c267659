/*
 * Holds the choices for one cluster-analysis run on one model, shared by reference between the
 * settings dialogs and the report views. Measures, algorithm and method are plain strings that
 * stay null until chosen. Representative starts as an empty string, initial-cluster generation as
 * "Zufallsbasiert", desired clusters as 1, the assignment overview as shown and the distance
 * matrix as hidden. Setters store values without any check. writeClusterToXml reads the similarity
 * measure first and falls back to the distance measure when it is null.
 */
using System.Collections.Generic;

using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Language;

namespace Modelanalysis.Clusteranalysis.Settings
{
    public class Settings
    {
        H2Modelanalysis _stock;
        IModel _model;
        ILanguage _language;
        string _clusterAlgorithm;
        string _clusterDistanceRate;
        string _clusterSimilarityRate;
        string _clusterMethod;
        string _clusterRateUsed;
        List<string[]> _HierarchyList;
        bool _showDistanceMatrix;
        bool _showZuordnugsübersicht;
        string _partitionalClusterGeneration;
        int _desiredClusters;
        string _useAsRepresentative;

        /// <summary>
        /// Reads model.Language once, so model must not be null. Later assigning Model does not
        /// update Language.
        /// </summary>
        public Settings(H2Modelanalysis stock, IModel model)
        {
            
            _stock = stock;
            _model = model;
      
            _language = model.Language;
            _clusterDistanceRate = null;
            _clusterSimilarityRate = null;
            _clusterRateUsed = null;
            _clusterMethod = null;
            // Starts empty rather than null, so readers can iterate it right away.
            _HierarchyList = new List<string[]>();
            _useAsRepresentative = "";
            _desiredClusters = 1;
            _partitionalClusterGeneration = "Zufallsbasiert";
            _showDistanceMatrix = false;
            _showZuordnugsübersicht = true;
            _clusterAlgorithm = null;
        }
        #region Getter-Setter
        /// <summary>
        /// Clusteranalyse-Algorithmus
        /// </summary>
        public string ClusterAlgorithm
        {
            get { return this._clusterAlgorithm; }
            set
            {
                this._clusterAlgorithm = value;
            }
        }
        /// <summary>
        /// Zentraler Zugriff auf die Modelanalyse.
        /// </summary>
        public H2Modelanalysis H2Modelanalysis
        {
            get { return _stock; }
            set
            {
                _stock = value;
            }
        }

        /// <summary>
        /// Zugriff auf das aktuelle Model.
        /// </summary>
        public IModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
            }
        }
        /// <summary>
        /// Zugriff auf die aktuelle Sprache.
        /// </summary>
        public ILanguage Language
        {
            get { return _language; }
            set
            {
                _language = value;
            }
        }
        /// <summary>
        /// Distanzmaß
        /// </summary>
        public string ClusterDistaceRate
        {
            get { return this._clusterDistanceRate; }
            set
            {
                this._clusterDistanceRate = value;
            }
        }
        /// <summary>
        /// siehe distanceRate
        /// </summary>
        public string ClusterSimilarityRate
        {
            // When non-null, this is the measure written to the saved results instead of
            // ClusterDistaceRate.
            get { return this._clusterSimilarityRate; }
            set
            {
                this._clusterSimilarityRate = value;
            }
        }
        /// <summary>
        /// die ausgewählte Clustermethode
        /// </summary>
        public string ClusterMethod
        {
            get { return this._clusterMethod; }
            set
            {
                this._clusterMethod = value;
            }
        }
        /// <summary>
        /// gibt an, welches Maß verwendet wird
        /// </summary>
        public string ClusterRateUsed
        {
            get { return this._clusterRateUsed; }
            set
            {
                this._clusterRateUsed = value;
            }
        }


        public List<string[]> HierarchyList
        {
            get { return this._HierarchyList; }
            // Replaces the whole list, and null is accepted.
            set
            {
                this._HierarchyList = value;
            }
        }



        /// <summary>
        /// gibt an, ob die DistanzMatrix angezeigt werden soll
        /// </summary>
        public bool ShowDistanceMatrix
        {
            get { return this._showDistanceMatrix; }
            set
            {
                this._showDistanceMatrix = value;
            }
        }

        public bool ShowZuordnung
        {
            // Backed by _showZuordnugsübersicht, which starts as true.
            get { return _showZuordnugsübersicht; }
            set { _showZuordnugsübersicht = value; }
        }

        /// <summary>
        /// gibt die generierungsart der initialen Cluster bei KMeans an.
        /// </summary>
        public string PartitionalClusterGeneration
        {
            get { return _partitionalClusterGeneration; }
            set { _partitionalClusterGeneration = value; }
        }

        /// <summary>
        /// gibt die gewünschte Anzahl an Clustern an
        /// </summary>
        public int DesiredNumberOfClusters
        {
            // Starts at 1; there is no range check against the number of objects.
            get { return _desiredClusters; }
            set { _desiredClusters = value; }
        }

        public string UseAsRepresentative
        {
            get { return _useAsRepresentative; }
            set { _useAsRepresentative = value; }
        }

        #endregion
    }
}
