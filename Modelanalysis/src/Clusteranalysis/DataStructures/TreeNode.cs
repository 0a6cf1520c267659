using System.Collections.Generic;

namespace Modelanalysis.Clusteranalysis.DataStructures
{
    /// <summary>
    /// Node of an XRep tree. The parent is only referenced; callers add the node to the parent's
    /// Childs themselves.
    /// </summary>
    public class TreeNode<T> : Node<T>
    {
        private TreeNode<T> parent;
        private List<TreeNode<T>> childs = new List<TreeNode<T>>();

        // Konstruktoren
        public TreeNode(T value) : base(value) { }
        public TreeNode(T value, TreeNode<T> parent) : base(value)
        {
            this.parent = parent;
        }

        public bool IsLeaf()
        {
            return childs.Count == 0;
        }

        // Properties
        public TreeNode<T> Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public List<TreeNode<T>> Childs
        {
            get { return childs; }
        }
    }
}
