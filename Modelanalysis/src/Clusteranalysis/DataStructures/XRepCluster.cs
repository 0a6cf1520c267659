using System.Collections.Generic;

namespace Modelanalysis.Clusteranalysis.DataStructures
{
    /// <summary>
    /// Cluster of the XRep algorithm: its member trees, the representative tree and the merge and
    /// minimal matching trees of its last merge.
    /// </summary>
    public class XRepCluster
    {
        private List<XRepTree<string>> _members;
        private XRepTree<string> _clusterRepresentative;
        private XRepTree<string> _mergeTree;
        private XRepTree<string> _minimalMatchingTree;
        private double _intraClusterDistance;

        // Konstruktoren
        public XRepCluster()
        {
            _members = new List<XRepTree<string>>();
            _intraClusterDistance = 0.0;
        }

        /// <summary>
        /// A single object: its tree is member, representative, merge and matching tree at once.
        /// </summary>
        public XRepCluster(XRepTree<string> tree) : this()
        {
            _members.Add(tree);
            _clusterRepresentative = tree;
            _mergeTree = tree;
            _minimalMatchingTree = tree;
        }

        // Properties
        public List<XRepTree<string>> Members
        {
            get { return _members; }
            set { _members = value; }
        }
        public XRepTree<string> ClusterRepresentative
        {
            get { return _clusterRepresentative; }
            set { _clusterRepresentative = value; }
        }
        public XRepTree<string> MergeTree
        {
            get { return _mergeTree; }
            set { _mergeTree = value; }
        }
        public XRepTree<string> MinimalMatchingTree
        {
            get { return _minimalMatchingTree; }
            set { _minimalMatchingTree = value; }
        }
        public double IntraClusterDistance
        {
            get { return _intraClusterDistance; }
            set { _intraClusterDistance = value; }
        }
    }
}
