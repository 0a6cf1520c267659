/*
 * Keeps a tree of values as a flat node list plus a list of root-to-node paths. Each Add records
 * the node together with a TreePath snapshot built by walking the node's Parent chain, so a node's
 * ancestors must be linked before it is added. RemoveLeaf undoes both records, matching paths by
 * value. Paths compare equal when they hold the same values in the same order, which lets the
 * path-based distance compare paths taken from different trees.
 */
using System;
using System.Collections.Generic;

namespace Modelanalysis.Clusteranalysis.DataStructures
{
    public class TreePath<T>
    {
        /// <summary>
        /// Values from the root down to the node, with the root at index 0.
        /// </summary>
        T[] elements;
    
        /// <summary>
        /// A null node yields an empty path.
        /// </summary>
        public TreePath(TreeNode<T> node)
        {
            // Walking up through Parent gives leaf-first order, and the stack reverses it: for
            // root R, child A and grandchild B, pushing B, A, R and then popping gives [R, A, B].
            Stack<T> tempStack = new Stack<T>();
            while (node != null)
            {
                tempStack.Push(node.Value);
                node = node.Parent;
            }

            elements = new T[tempStack.Count];
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i] = tempStack.Pop();
            }

        }

        /// <summary>
        /// Linear scan with Equals that is true if the value sits anywhere in the path, not only at
        /// its end; elements must be non-null.
        /// </summary>
        public bool Contains(T name)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                if (elements[i].Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        // Two paths are equal when they hold the same values in the same order.
        public override bool Equals(object obj)
        {
            TreePath<T> other = obj as TreePath<T>;
            if (other == null || other.elements.Length != elements.Length)
            {
                return false;
            }
            for (int i = 0; i < elements.Length; i++)
            {
                if (!Equals(elements[i], other.elements[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Mixes the length and each element in order, so paths that are equal under Equals
            // hash alike: a one-element path whose element hashes to h gives 1 * 31 + h.
            int hash = elements.Length;
            foreach (T element in elements)
            {
                hash = hash * 31 + (element == null ? 0 : element.GetHashCode());
            }
            return hash;
        }
    
        /// <summary>
        /// Joins with " --&gt; ", so [R, A, B] gives "R --&gt; A --&gt; B"; it expects at least one
        /// element, because an empty path would index -1.
        /// </summary>
        public string getPathString()
        {
            string pathString = "";
            for (int i = 0; i < elements.Length - 1; i++)
            {
                pathString = pathString + elements[i] + " --> ";
            }
            pathString = pathString + elements[elements.Length - 1];
            return pathString;
        }
    }

    public class XRepTree<T>
    {
        // Members
        private TreeNode<T> root;
        private string name;
        /// <summary>
        /// One snapshot per added node, not rebuilt when parents change later.
        /// </summary>
        private List<TreePath<T>> paths;
        /// <summary>
        /// Kept by Add and RemoveLeaf, though the setter can overwrite it independently of the node
        /// list.
        /// </summary>
        private int count;
        private NodeList<T> nodes;

        // Konstruktoren
        public XRepTree(string name)
        {
            root = null;
            paths = new List<TreePath<T>>();
            nodes = new NodeList<T>();
            this.name = name;
            count = 0;
        }

        //Löscht Struktur
        public virtual void Clear()
        {
            // Only the root reference is dropped; the node list, the paths and the count stay as
            // they are.
            root = null;
        }

        //Füget dem Baum einen neuen Knoten hinzu
        public void Add(TreeNode<T> node)
        {
            // The node is not checked against existing ones, so adding it twice lists it twice and
            // stores two equal paths.
            nodes.Add(node);
            count++;

            //Liste mit Pfaden im Baum mit neuem Pfad mit angeglichenen Knoten erweitern
            TreePath<T> pathNode = new TreePath<T>(node);
            this.SetOfPaths.Add(pathNode);
        }

        public void RemoveLeaf(TreeNode<T> node)
        {
            // The node must have a parent, because the parent is found again by value through
            // node.Parent.Value.
            nodes.Remove(node);
            TreeNode<T> parentNode = FindNode(node.Parent.Value);
            if (parentNode != null)
            {
                parentNode.Childs.Remove(node);
            }
            count--;
            // Matching paths are gathered first and removed afterwards, since removing from
            // SetOfPaths inside its own foreach would throw. Every path that holds the leaf's
            // value anywhere is removed, so the same value in another branch takes that branch's
            // paths too.
            List<TreePath<T>> LPN = new List<TreePath<T>>();
            foreach (TreePath<T> path in this.SetOfPaths)
            {
                if (path != null)
                {
                    if (path.Contains(node.Value))
                    {
                        LPN.Add(path);
                    }
                }
            }

            foreach (TreePath<T> path in LPN)
            {
                this.SetOfPaths.Remove(path);
            }

        }

        //Found Node in the Tree.
        public TreeNode<T> FindNode(T name)
        {
            // Returns the first node whose value equals name, or null if there is none.
            foreach (TreeNode<T> node in nodes)
            {
                if (node.Value.Equals(name))
                    return node;

            }
            return null;
        }

        //Found path in the tree.
        public TreePath<T> FindPath(T name)
        {
            // Returns the first stored path, in insertion order, that contains the value anywhere,
            // which is not necessarily the path ending at it.
            foreach (TreePath<T> path in paths)
            {
                if (path != null)
                {
                    if (path.Contains(name))
                    {
                        return path;
                    }
                }
            }
            return null;
        }

        //Überprüft ob in Nodelist ein Node vorkommt
        public bool Contains(TreeNode<T> node)
        {
            foreach (TreeNode<T> xnode in nodes)
            {
                // A node counts as present when it and its parent match by value; two nodes without
                // a parent match, one without a parent does not.
                if (node.Value.Equals(xnode.Value))
                {
                    if (node.Parent == null || xnode.Parent == null
                        ? node.Parent == null && xnode.Parent == null
                        : node.Parent.Value.Equals(xnode.Parent.Value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //Trees
        public void Print()
        {
            // Level 0 holds the root alone and traverseTree fills the deeper levels; Root must be
            // set, since its children are read.
            Dictionary<int, List<TreeNode<T>>> levelDictionary = new Dictionary<int, List<TreeNode<T>>>();
            List<TreeNode<T>> rootList = new List<TreeNode<T>>();
            rootList.Add(root);
            levelDictionary.Add(0, rootList);
            traverseTree(root, levelDictionary, 1);
        }

        //Print Path
        public void PrintPaths()
        {
        }

        //Private
        private void traverseTree(TreeNode<T> node, Dictionary<int, List<TreeNode<T>>> dict, int level)
        {
            List<TreeNode<T>> nextLevel;
            // Depth-first: each child is appended to its level's list before its own subtree is
            // visited. A root R with children A and B, where A has child C, gives level 1 [A, B]
            // and level 2 [C].
            foreach (TreeNode<T> n in node.Childs)
            {
                if (!dict.ContainsKey(level))
                {
                    nextLevel = new List<TreeNode<T>>();
                    nextLevel.Add(n);
                    dict.Add(level, nextLevel);
                }
                else
                {
                    dict[level].Add(n);
                }

                if (n.Childs.Count > 0)
                {
                    traverseTree(n, dict, level + 1);
                }
            }
        }

        // Properties
        public TreeNode<T> Root
        {
            get
            {
                return root;
            }
            set
            {
                root = value;
            }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public List<TreePath<T>> SetOfPaths
        {
            // The live list is returned, so callers adding to it bypass Add and leave Count
            // unchanged.
            get { return paths; }
        }
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        public NodeList<T> Nodes
        {
            get
            {
                return nodes;
            }
        }
    }
}
