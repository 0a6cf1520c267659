/*
 * Holds the child nodes of one owner node in an ArrayList. Unless built as standalone, it keeps
 * each node's links in step with the tree: Index (its position in this list), Parent,
 * ParentCollection and AbsoluteIndex (its position in the depth-first flattening of the whole
 * tree). Add and Insert give the new node an AbsoluteIndex one past its previous sibling's last
 * descendant, then shift later nodes up by one. Remove and RemoveAt shift later nodes back by the
 * size of the removed subtree before the node leaves the list. Added and Removed fire after these
 * updates.
 */
namespace EditorTreeView
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class EditorNodeCollection : ICollection, IEnumerable
    {
        /// <summary>
        /// When true, only the list changes: no node fields are set, no positions shift and no
        /// events fire.
        /// </summary>
        private bool standalone;
        private ArrayList nodes;
        private EditorNode owner;
        private NodeAdded add;
        private NodeRemoved remove;

        /// <summary>
        /// The accessors run under MethodImplOptions.Synchronized, which locks this instance, so
        /// concurrent subscriptions cannot lose handlers.
        /// </summary>
        public event NodeAdded Added
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.add = (NodeAdded) Delegate.Combine(this.add, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.add = (NodeAdded) Delegate.Remove(this.add, value);
            }
        }

        public event NodeRemoved Removed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.remove = (NodeRemoved) Delegate.Combine(this.remove, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.remove = (NodeRemoved) Delegate.Remove(this.remove, value);
            }
        }

        public EditorNodeCollection(EditorNode initialOwner)
        {
            this.nodes = new ArrayList();
            this.owner = initialOwner;
        }

        public EditorNodeCollection(EditorNode initialOwner, bool standalone)
        {
            this.nodes = new ArrayList();
            this.owner = initialOwner;
            this.standalone = standalone;
        }

        /// <summary>
        /// Returns the list index. The new node is last, so its Index equals that value, and
        /// UpdateSubsequentNodes skips it (skipNodes 1) while adding 1 to the nodes that follow it.
        /// </summary>
        public int Add(EditorNode myNode)
        {
            int index = this.nodes.Add(myNode);
            if (!this.standalone)
            {
                myNode.Index = index;
                this.InitializeNode(myNode);
                this.UpdateSubsequentNodes(myNode, 1, true, 1);
                if (this.add != null)
                {
                    this.add(myNode);
                }
            }
            return index;
        }

        /// <summary>
        /// Same steps as Add(EditorNode), for a node built from text, but returns the node instead
        /// of its index.
        /// </summary>
        public EditorNode Add(string text)
        {
            EditorNode node = new EditorNode(text);
            int index = this.nodes.Add(node);
            if (!this.standalone)
            {
                node.Index = index;
                this.InitializeNode(node);
                this.UpdateSubsequentNodes(node, 1, true, 1);
                if (this.add != null)
                {
                    this.add(node);
                }
            }
            return node;
        }

        /// <summary>
        /// Removing one node at a time through RemoveAt keeps Index and AbsoluteIndex consistent
        /// and raises Removed for each node. The repaint is requested only when the owner is
        /// attached to a tree.
        /// </summary>
        public void Clear()
        {
            while (this.nodes.Count > 0)
            {
                this.RemoveAt(0);
            }
            if ((!this.standalone && (this.owner != null)) && (this.owner.TreeView != null))
            {
                this.owner.TreeView.Invalidate();
            }
        }

        public bool Contains(EditorNode myNode)
        {
            return this.nodes.Contains(myNode);
        }

        public void CopyTo(Array array, int index)
        {
        }

        public IEnumerator GetEnumerator()
        {
            return new EditorNodeEnumerator(this);
        }

        /// <summary>
        /// Example: under the root, if A (AbsoluteIndex 0) has children at 1 and 2, a node placed
        /// after A gets 3, one past A's last descendant. The first child of a non-root parent gets
        /// the parent's value plus 1, and the first top-level node gets 0. Requires owner.TreeView
        /// to be set.
        /// </summary>
        private int getAbsoluteIndex(EditorNode myNode)
        {
            int index = myNode.Index;
            if (myNode.Parent != this.owner.TreeView.RootNode)
            {
                if (index == 0)
                {
                    return (myNode.Parent.AbsoluteIndex + 1);
                }
                return (this.getLastAbsoluteIndex(myNode.Parent.Nodes[index - 1]) + 1);
            }
            if (index == 0)
            {
                return 0;
            }
            return (this.getLastAbsoluteIndex(this[index - 1]) + 1);
        }

        /// <summary>
        /// Follows the last child down to a leaf, which holds the highest AbsoluteIndex in the
        /// subtree.
        /// </summary>
        private int getLastAbsoluteIndex(EditorNode myNode)
        {
            if (myNode.Nodes.Count > 0)
            {
                return this.getLastAbsoluteIndex(myNode.Nodes[myNode.Nodes.Count - 1]);
            }
            return myNode.AbsoluteIndex;
        }

        public int IndexOf(EditorNode myNode)
        {
            return this.nodes.IndexOf(myNode);
        }

        /// <summary>
        /// Parent is set first because getAbsoluteIndex compares it with the tree's root node.
        /// </summary>
        private void InitializeNode(EditorNode myNode)
        {
            myNode.Parent = this.Owner;
            myNode.AbsoluteIndex = this.getAbsoluteIndex(myNode);
            myNode.ParentCollection = this;
        }

        /// <summary>
        /// Nodes after the insertion point moved up one slot, so their Index values are raised to
        /// match.
        /// </summary>
        public void Insert(int index, EditorNode myNode)
        {
            this.nodes.Insert(index, myNode);
            if (!this.standalone)
            {
                myNode.Index = index;
                this.InitializeNode(myNode);
                for (int i = index + 1; i < this.nodes.Count; i++)
                {
                    (this.nodes[i] as EditorNode).Index++;
                }
                this.UpdateSubsequentNodes(myNode, 1, true, 1);
                if (this.add != null)
                {
                    this.add(myNode);
                }
            }
        }

        public void Remove(EditorNode myNode)
        {
            try
            {
                if (!this.standalone)
                {
                    // Runs while the node is still listed, starting the walk at the node itself.
                    // The shift is -(ChildrenCount + 1), so removing a node with ChildrenCount 2
                    // moves a later node from AbsoluteIndex 7 to 4.
                    this.UpdateSubsequentNodes(myNode, (myNode.ChildrenCount * -1) - 1, true, 1);
                }
                this.nodes.Remove(myNode);
                if (!this.standalone)
                {
                    // Entries after the removed slot slid down one, so their Index values drop.
                    // This relies on myNode.Index still holding the old position.
                    for (int i = myNode.Index; i < this.nodes.Count; i++)
                    {
                        (this.nodes[i] as EditorNode).Index--;
                    }
                    if (this.remove != null)
                    {
                        this.remove(myNode);
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public void RemoveAt(int index)
        {
            EditorNode myNode = null;
            // An out-of-range index leaves myNode null. In standalone mode, ArrayList.RemoveAt
            // then throws ArgumentOutOfRangeException.
            if ((index >= 0) && (index < this.nodes.Count))
            {
                myNode = this.nodes[index] as EditorNode;
            }
            if (!this.standalone)
            {
                this.UpdateSubsequentNodes(myNode, (myNode.ChildrenCount * -1) - 1, true, 1);
            }
            this.nodes.RemoveAt(index);
            if (!this.standalone)
            {
                for (int i = index; i < this.nodes.Count; i++)
                {
                    (this.nodes[i] as EditorNode).Index--;
                }
                if (this.remove != null)
                {
                    this.remove(myNode);
                }
            }
        }

        /// <summary>
        /// Adds val to AbsoluteIndex for startNode, its later siblings and all their subtrees,
        /// leaving out the first skipNodes nodes met. skipNodes is passed by value, so decrements
        /// inside a recursive call do not reach the caller. With checkParent set, it then climbs
        /// from startNode's parent to the first ancestor, short of the root, that has a next
        /// sibling, and continues from that sibling.
        /// </summary>
        private void UpdateSubsequentNodes(EditorNode startNode, int val, bool checkParent, int skipNodes)
        {
            for (EditorNode node = startNode; node != null; node = node.NextNode)
            {
                if (skipNodes == 0)
                {
                    node.AbsoluteIndex += val;
                }
                else
                {
                    skipNodes--;
                }
                if (node.Nodes.Count > 0)
                {
                    this.UpdateSubsequentNodes(node.Nodes[0], val, false, skipNodes);
                }
            }
            if (checkParent)
            {
                EditorNode myNode = startNode.Parent;
                while (myNode != this.owner.TreeView.RootNode)
                {
                    if (myNode.NextNode != null)
                    {
                        this.UpdateSubsequentNodes(myNode.NextNode, val, true, skipNodes);
                        break;
                    }
                    myNode = myNode.Parent;
                }
            }
        }

        public EditorNode this[int index]
        {
            get
            {
                return (this.nodes[index] as EditorNode);
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public EditorNode Owner
        {
            get
            {
                return this.owner;
            }
        }

        public int Count
        {
            get
            {
                return this.nodes.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return null;
            }
        }
    }
}
