using System;
using System.Drawing;


namespace EditorTreeView
{
	/// <summary>
	/// EditorNode class is the actual nodes that exists in the tree. Each node has
	/// a collection of child nodes.
	/// </summary>
	public class EditorNode
	{
		private int depth;
		private int index;
		private int absoluteIndex;
		private	int imageIndex;
		private int selectedImageIndex;
		private int edgeImageIndex;

		private string text;

		private bool isExpanded;
		private bool isSelected;
		private bool isEditing;

		private EditorNode parent;
		private EditorTree treeView;
		private EditorNodeCollection parentCollection;
		
		private int visibleChildrenCount;
		/// <summary>
		/// The shared format object of the node. Changing a format property points the node
		/// to a matching format object instead of editing the shared one.
		/// </summary>
		private EditorNodeFormat nodeFormat;

		private int id;
		private int currentWidth;

		private object tag;

		/// <summary>
		/// The child nodes of this node.
		/// </summary>
		public EditorNodeCollection Nodes;

		/// <summary>
		/// Default constructor makes an EditorNode with an empty string as text.
		/// </summary>
		public EditorNode() : this("")
		{
		}

		/// <summary>
		/// Fields are reset in the helper before the text is assigned, so the helper's empty text
		/// never wins.
		/// </summary>
		public EditorNode(string text)
		{
			EditorNodeHelper();

			this.text = text;
		}

		private void EditorNodeHelper()
		{
			depth = 0;
			index = -1;
			absoluteIndex = -1;
			imageIndex = -1;
			selectedImageIndex = -1;
			edgeImageIndex = -1;

			text = "";

			isExpanded = false;
			isSelected = false;
			isEditing = false;

			parent = null;
			treeView = null;
			parentCollection = null;

			visibleChildrenCount = 0;

			nodeFormat = Session.DefaultNodeFormat;

			id = 0;

			currentWidth = 0;

			tag = null;

			// The node handles its own collection's events, so adding or removing a child updates
			// the counts on this node and its ancestors.
			Nodes = new EditorNodeCollection(this);

			Nodes.Added += new NodeAdded(Nodes_Added);
			Nodes.Removed += new NodeRemoved(Nodes_Removed);
		}

        /// <summary>
        /// An event for when a node has been renamed.
        /// </summary>
        public event NodeRenamed Renamed;

        /// <summary>
        /// The system.object that is going to be stored by the node.
        /// </summary>
        public object Tag
		{
			get{return tag;}
			set{tag = value;}
		}

		/// <summary>
		/// This property controls the node's nodeFormat. The nodeFormat holds the foreColor, backColor, and font
		/// of the node.
		/// </summary>
		public EditorNodeFormat Format
		{
			get
			{
				return nodeFormat;
			}
			set
			{
				nodeFormat = value;
			}
		}

		/// <summary>
		/// This property controls the node's foreColor. foreColor is stored in the node's nodeFormat.
		/// Setting it points the node to the session's format object with the requested values.
		/// </summary>
		public Color ForeColor
		{
			get{return nodeFormat.ForeColor;}
			set
			{
				// Only the color changes; the font is passed through, so the matched format keeps
				// this node's font.
				nodeFormat = Session.GetNodeFormatObject(value, nodeFormat.BackColor, nodeFormat.Font);
			}
		}

		/// <summary>
		/// Returns the Font property of the node. This is a read only property to use this property to
		/// change the font of the node use the Bold, Italic, Underline, and Strikeout properties.
		/// </summary>
		public Font Font
		{
			get{return nodeFormat.Font;}
		}

		/// <summary>
		/// This property controls the node's bold value. If the node's bold value is changed it runs the
		/// property through the session and returns a new nodeFormat or its original nodeFormat.
		/// </summary>
		public bool Bold
		{
			get{return nodeFormat.Font.Bold;}
			set
			{
				// Only the bold flag is toggled; other style flags are kept. Example: Italic with
				// value true gives Bold | Italic.
				FontStyle style = value ? (nodeFormat.Font.Style | FontStyle.Bold) : (nodeFormat.Font.Style & ~FontStyle.Bold);
				// The new font is always Tahoma 10 whatever the current font is, so a format with
				// another family or size loses it here.
				Font tempFont = new Font("Tahoma", 10, style);
				nodeFormat = Session.GetNodeFormatObject(nodeFormat.ForeColor, nodeFormat.BackColor, tempFont);
			}
		}

		/// <summary>
		/// This property controls the node's italic value. If the node's italic value is changed it runs the
		/// property through the session and returns a new nodeFormat or its original nodeFormat.
		/// </summary>
		public bool Italic
		{
			get{return nodeFormat.Font.Italic;}
			set
			{
				FontStyle style = value ? (nodeFormat.Font.Style | FontStyle.Italic) : (nodeFormat.Font.Style & ~FontStyle.Italic);
				Font tempFont = new Font("Tahoma", 10, style);
				nodeFormat = Session.GetNodeFormatObject(nodeFormat.ForeColor, nodeFormat.BackColor, tempFont);
			}
		}

		/// <summary>
		/// This property controls the node's underline value. If the node's underline value is changed it runs the
		/// property through the session and returns a new nodeFormat or its original nodeFormat.
		/// </summary>
		public bool Underline
		{
			get{return nodeFormat.Font.Underline;}
			set
			{
				FontStyle style = value ? (nodeFormat.Font.Style | FontStyle.Underline) : (nodeFormat.Font.Style & ~FontStyle.Underline);
				Font tempFont = new Font("Tahoma", 10, style);

				nodeFormat = Session.GetNodeFormatObject(nodeFormat.ForeColor, nodeFormat.BackColor, tempFont);
			}
		}

		/// <summary>
		/// This property controls the node's strikeout value. If the node's strikeout value is changed it runs the
		/// property through the session and returns a new nodeFormat or its original nodeFormat.
		/// </summary>
		public bool Strikeout
		{
			get{return nodeFormat.Font.Strikeout;}
			set
			{
				FontStyle style = value ? (nodeFormat.Font.Style | FontStyle.Strikeout) : (nodeFormat.Font.Style & ~FontStyle.Strikeout);
				Font tempFont = new Font("Tahoma", 10, style);

				nodeFormat = Session.GetNodeFormatObject(nodeFormat.ForeColor, nodeFormat.BackColor, tempFont);
			}
		}

		/// <summary>
		/// Returns a pointer to the node that is the next node in the parents collection. If the node
		/// is at the end of the collection it will return null.
		/// </summary>
		public EditorNode NextNode
		{
			get
			{
				// Index is the position in the parent collection; -1 for a node not yet placed,
				// which gives Index + 1 = 0 and so the first sibling.
				if(parentCollection != null && Index + 1 < parentCollection.Count)
				{
					return(parentCollection[Index + 1]);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the node directly under the current node, expanded or not. It could be a child node,
		/// otherwise, it recurses up the tree until it finds the next node. If the node is the last
		/// node it returns null.
		/// </summary>
		public EditorNode NextTreeNode
		{
			get
			{
				if(parentCollection != null)
				{
					// Children come first in depth-first order, whether the node is expanded or
					// not.
					if(Nodes.Count > 0)
					{
						return Nodes[0];
					}
					if(parentCollection != null && Index + 1 < parentCollection.Count)
					{
						return(parentCollection[Index + 1]);
					}
					if(treeView != null)
					{
						// Top-level nodes go straight to the root's collection; deeper nodes climb
						// through getNextParentChild.
						if(parent != treeView.RootNode)
						{							
							if(getNextParentChild(parent, index) != null)							
							{								
								return getNextParentChild(parent, index);	
							}							
							return null;							
						}
						else
						{
							if(treeView.RootNode.Nodes.Count > index + 1)
							{
								return treeView.RootNode.Nodes[index + 1];
							}
							return null;
						}
					}
					return null;
				}
				return null;
			}
		}

		/// <summary>
		/// Helper method for the NextTreeNode method. It initially passes a node's parent and index
		/// and it checks to see if the parent's collection contains a node with a higher index value.
		/// If it does it gets that node. If it doesn't it makes the parent the new node, gets the next
		/// index value of the old parent, and passes it back to itself until it find s the next node
		/// or it returns null.
		/// </summary>
		/// <param name="node">The parent of the node to be edited</param>
		/// <param name="index">The index of the node to be edited</param>
		private EditorNode getNextParentChild(EditorNode node, int index)
		{
			// Called with the parent and the old child's index, so Count > index + 1 means a later
			// sibling of that child exists.
			if(node.Nodes.Count > index + 1)
			{
				return node.Nodes[index + 1];
			}
			if(node.treeView != null)
			{
				if(node.parent == node.treeView.RootNode)
				{
					// At the top level the next node is found in the tree's own Nodes collection,
					// using this node's index there.
					if(node.treeView.Nodes.Count > node.index + 1)
					{
						return node.treeView.Nodes[node.index + 1];
					}
					return null;
				}
				// No later sibling here, so it moves one level up and looks past this node's own
				// position.
				return getNextParentChild(node.parent, node.index);
			}
			return null;
		}

		/// <summary>
		/// Returns a pointer to the node that is the previous node in the parents collection. If the node
		/// is at the start of the collection it will return null.
		/// </summary>
		public EditorNode PrevNode
		{
			get
			{
				if(parentCollection != null && Index > 0)
				{
					return(parentCollection[Index - 1]);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the node directly above the current node, expanded or not. It could be a child node,
		/// otherwise, it recurses up the tree until it finds the next node. If the node is the first
		/// node it returns null.
		/// </summary>
		public EditorNode PrevTreeNode
		{
			get
			{
				if(parentCollection != null)
				{
					// treeView is used without a null check here, so a node with a parent
					// collection but no tree throws.
					if(parent != treeView.RootNode)
					{
						if(index > 0)
						{
							// The node above a later sibling is the deepest last descendant of the
							// sibling before it.
							return getLastLeaf(parent.Nodes[index - 1]);
						}
						// The first child of a non-top-level node has its parent directly above
						// it.
						return parent;
					}
					if(index > 0)
					{
						return getLastLeaf(treeView.Nodes[index - 1]);
					}
					return null;
				}
				return null;
			}
		}

		private EditorNode getLastLeaf(EditorNode node)
		{
			if(node.Nodes.Count == 0)
			{
				return node;
			}
			return getLastLeaf(node.Nodes[node.Nodes.Count - 1]);
		}

		/// <summary>
		/// This property controls the selected value of the node. It ensures that no node is ever
		/// selected twice. 
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				isSelected = value;
				if(TreeView != null)
				{
					// The Contains check keeps the node from being listed twice when it is
					// selected again.
					if(value == true && !treeView.SelectedNodes.Contains(this))
					{
						treeView.SelectedNodes.Add(this);
					}
					else if(value == false)
					{
						treeView.SelectedNodes.Remove(this);
					}
				}
			}
		}

		/// <summary>
		/// Must be set manually. Tells whether the node is being edited or not.
		/// </summary>
		public bool IsEditing
		{
			get{return isEditing;}
			set{isEditing = value;}
		}

		/// <summary>
		/// Controls the node's parent's collection.
		/// </summary>
		public EditorNodeCollection ParentCollection
		{
			get{return parentCollection;}
			set{parentCollection = value;}
		}

		public int CurrentWidth
		{
			get{return currentWidth;}
		}

		/// <summary>
		/// Controls the text value of the node. Updates the width and notifies the tree after the text is set.
		/// </summary>
		public string Text
		{
			get{return text;}
			set
			{
				text = value;
				if(TreeView != null)
				{
					currentWidth = TreeView.GetNodeWidth(this);
					TreeView.NodeRenamed(this);
				}
			}
		}

		/// <summary>
		/// Controls the image index of the node.
		/// </summary>
		public int ImageIndex
		{
			get{return imageIndex;}
			set{imageIndex = value;}
		}

		/// <summary>
		/// Controls the state when the node is selected.
		/// </summary>
		public int SelectedImageIndex
		{
			get{return selectedImageIndex;}
			set{selectedImageIndex = value;}
		}

		/// <summary>
		/// Controls what image the node uses for the underline/ plus sign.
		/// </summary>
		public int EdgeImageIndex
		{
			get{return edgeImageIndex;}
			set{edgeImageIndex = value;}
		}

		/// <summary>
		/// Controls the value of the node used to determine whether or not the node should show it's
		/// children.
		/// </summary>
		public bool IsExpanded
		{
			get
			{
				return isExpanded;
			}
			set
			{
				// A node with no children can never be expanded, whatever value is set.
				if(Nodes.Count == 0)
				{
					isExpanded = false;
					visibleChildrenCount = 0;
					return;
				}
				isExpanded = value;
				if(isExpanded)
				{
					EditorNode node = this;
					// Walks up while each ancestor is expanded, recomputing its count as its
					// direct children plus their visible descendants. Example: three children, one
					// showing two of its own, gives 5.
					while(node != null && node != TreeView.RootNode)
					{
						// A collapsed ancestor shows nothing, so the walk stops there and the
						// counts above it stay as they were.
						if(!node.IsExpanded)
						{
							return;
						}
						node.VisibleChildrenCount = node.Nodes.Count;
						for(int i = 0; i < node.Nodes.Count; i++)
						{
							node.VisibleChildrenCount += node.Nodes[i].VisibleChildrenCount;
						}
						node = node.Parent;
					}
				}
				else
				{
					EditorNode node = Parent;
					// Each expanded ancestor loses this node's visible descendants. That happens
					// before this count is cleared, since it is the value being subtracted.
					while(node != null && node != TreeView.RootNode && node.isExpanded)
					{
						node.VisibleChildrenCount -= VisibleChildrenCount;
						node = node.Parent;
					}
					visibleChildrenCount = 0;
				}
			}
		}

		/// <summary>
		/// Controls the node's parent value. If the node's depth is 0 it sets it to the parent's 
		/// depth plus 1.
		/// </summary>
		public EditorNode Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
				// Depth is only filled in when still 0, so a node moved under a new parent keeps
				// its old depth.
				if(Depth == 0 && parent != null)
				{
					Depth = parent.Depth + 1;
				}
			}
		}

		/// <summary>
		/// Controls the node's index.
		/// </summary>
		public int Index
		{
			get{return index;}
			set{index = value;}
		}

		/// <summary>
		/// Controls the node's depth. The depth is only set if it is greater than the parent's depth
		/// and less than the depth of all the children.
		/// </summary>
		public int Depth
		{
			get
			{
				return depth;
			}
			set
			{
				bool canSet = true;
				// A depth is refused unless it is greater than the parent's and less than every
				// child's. The width is still recomputed either way.
				if(parent != null && value <= (parent.Depth))
				{
					canSet = false;
				}
				if(Nodes.Count > 0 && value >= getMinChildDepth())
				{
					canSet = false;
				}
				if(canSet)
				{
					depth = value;
				}
				if(TreeView != null)
				{
					currentWidth = TreeView.GetNodeWidth(this);
					treeView.Invalidate();
				}
			}
		}

		/// <summary>
		/// Controls the visible child count of the node.
		/// </summary>
		public int VisibleChildrenCount
		{
			get{return visibleChildrenCount;}
			set{visibleChildrenCount = value;}
		}

		/// <summary>
		/// Controls the index of the node among all the nodes of the tree.
		/// </summary>
		public int AbsoluteIndex
		{
			get{return absoluteIndex;}
			set{absoluteIndex = value;}
		}

		public EditorTree TreeView
		{
			get{return treeView;}
			set{treeView = value;}
		}

		/// <summary>
		/// Gets and sets the Id of the node.
		/// </summary>
		public int Id
		{
			get{return id;}
			set{id = value;}
		}

		/// <summary>
		/// Sets the node to the expanded state if it has children, otherwise it simply ignores the call.
		/// It then updates the parent nodes to the correct visible child count and refreshes the tree.
		/// </summary>
        public void Expand()
        {
            TreeView.BeforeNodeExpand(this);
            // The before-expand notice is sent even when nothing expands, such as for a leaf or an
            // already expanded node.
            if (Nodes.Count > 0 && isExpanded == false)
            {
                IsExpanded = true;
                TreeView.NodeExpanded(this);
                TreeView.Refresh();
            }
        }

		/// <summary>
		/// Sets the node to the collapsed state if it has children, otherwise it simply ignores the call.
		/// It then updates the parent nodes to the correct visible child count and refreshes the tree.
		/// </summary>
		public void Collapse()
		{
			if(Nodes.Count > 0 && isExpanded == true)
			{
				IsExpanded = false;
				TreeView.NodeCollapsed(this);
				TreeView.Refresh();
			}
		}

		/// <summary>
		/// A helper function for the Depth property. It checks each of the child nodes and returns the 
		/// depth of the child node with the lowest depth.
		/// </summary>
		private int getMinChildDepth()
		{
			// -1 is returned only when there are no children; Depth checks Nodes.Count first, so
			// that value is never compared.
			int minDepth = -1;
			for(int i = 0; i < Nodes.Count; i++)
			{
				if(minDepth == -1 || Nodes[i].Depth < minDepth)
				{
					minDepth = Nodes[i].Depth;
				}
			}
			return minDepth;
		}

		/// <summary>
		/// Expands all the children of a particular node then it refreshes the tree. If the node has
		/// no children it simply ignores the call.
		/// </summary>
        public void ExpandAll()
        {
            TreeView.BeforeNodeExpand(this);
            if (Nodes.Count > 0)
            {
                // This node is expanded before its descendants, so their expansion is counted
                // while this node is already open.
                IsExpanded = true;
                expandAllHelper(Nodes);
                TreeView.Refresh();
            }
        }

		public void CollapseAll()
		{
			if(Nodes.Count > 0)
			{
				// This node is collapsed before its descendants, so the ancestors' counts drop by
				// the full visible count.
				IsExpanded = false;
				collapseAllHelper(Nodes);
				TreeView.Refresh();
			}
		}

		/// <summary>
		/// A helper method for the expand all method. Recurses itself down the tree, expanding all the
		/// children. 
		/// </summary>
		/// <param name="myCollection"></param>
        private void expandAllHelper(EditorNodeCollection myCollection)
        {
            foreach (EditorNode node in myCollection)
            {
                TreeView.BeforeNodeExpand(node);
                if (node.Nodes.Count > 0)
                {
                    node.IsExpanded = true;
                    TreeView.NodeExpanded(node);
                    expandAllHelper(node.Nodes);
                }
            }
        }

		private void collapseAllHelper(EditorNodeCollection myCollection)
		{
			foreach(EditorNode node in myCollection)
			{
				if(node.Nodes.Count > 0)
				{
					node.IsExpanded = false;
					collapseAllHelper(node.Nodes);
				}
			}
		}

		/// <summary>
		/// This delegate function is called when a node is added to a collection of the node. It
		/// checks to see if the parent node is expanded and if so it updates the visible child count
		/// of the parent nodes, then it tells the treeview that the node was added.
		/// </summary>
		public void Nodes_Added(EditorNode node)
		{
			node.TreeView = treeView;
			node.currentWidth = TreeView.GetNodeWidth(node);
			// This node and its expanded ancestors below the root gain one; the walk stops at the
			// first collapsed one.
			if(IsExpanded)
			{
				EditorNode tempNode = this;
				while(tempNode != null && tempNode != TreeView.RootNode && tempNode.IsExpanded)
				{
					tempNode.VisibleChildrenCount += 1;
					tempNode = tempNode.Parent;
				}
			}
            TreeView.NodeAdded(node);
		}

		/// <summary>
		/// Used to remove an element from the parents Collection. It calls the Nodes_Removed delegate
		/// function to adjust tree sizes.
		/// </summary>
		public void Remove()
		{
			parent.Nodes.Remove(this);
		}

		/// <summary>
		/// This is a delegate function. When the node is removed from the parent collection it updates
		/// all the proper tree values for the correct visible child count.
		/// </summary>
		/// <param name="myNode"></param>
		private void Nodes_Removed(EditorNode myNode)
		{
			// Selected descendants of the removed node are also dropped from the selection, depth
			// first.
			if (treeView.SelectedNodes.Count > 0)
			{
				Nodes_RemovedHelper(myNode);
			}
			EditorNode node = this;
			// This node and its expanded ancestors up to the root lose the removed node plus its
			// visible descendants. Like the add path, this stops at the first collapsed one.
			while(node != null && node != TreeView.RootNode && node.isExpanded)
			{
				node.visibleChildrenCount -= (myNode.VisibleChildrenCount + 1);
				node = node.Parent;
			}
				
			TreeView.NodeRemoved(myNode);
		}

		/// <summary>
		/// A helper method for the node removed delegate. It recurses down the node that was
		/// removed, removing anything from the selected nodes that was selected.
		/// </summary>
		/// <param name="startNode">The node is to start recursing.</param>
		private void Nodes_RemovedHelper(EditorNode startNode)
		{
			if(startNode.Nodes.Count > 0)
			{
				for(int i = 0; i < startNode.Nodes.Count; i++)
				{
					Nodes_RemovedHelper(startNode.Nodes[i]);
				}
			}
			if(treeView.SelectedNodes.Contains(startNode))
			{
				treeView.SelectedNodes.Remove(startNode);
			}
		}

		/// <summary>
		/// ReadOnly property returns the number of descendant nodes the node has.
		/// </summary>
		public int ChildrenCount
		{
			get
			{
				return ChildrenCountHelper(0, this);
			}
		}

		/// <summary>
		/// A helper method to produce the childrenCount property. Recurses itself from the given node.
		/// Adds to the val element.
		/// </summary>
		/// <param name="val">Used to input a "starting point" for the function.</param>
		/// <param name="startNode">Used to say where to start calculating.</param>
		private int ChildrenCountHelper(int val, EditorNode startNode)
		{
			// Counts all descendants, expanded or not. Example: two children with three
			// grandchildren in total gives 5.
			val += startNode.Nodes.Count;
			for(int i = 0; i < startNode.Nodes.Count; i++)
			{
				val = ChildrenCountHelper(val, startNode.Nodes[i]);
			}

			return val;
		}

		/// <summary>
		/// Begins editing the node, allowing the user to enter in text. Makes sure that the node has a
		/// treeview.
		/// </summary>
		public void BeginEdit()
		{
			if(TreeView != null)
			{
				TreeView.BeginNodeEdit(this);
			}
		}

		/// <summary>
		/// Stops the node from editing.
		/// </summary>
		/// <param name="cancel">Whether or not the new text should be cancelled.</param>
		public void EndEdit(bool cancel)
		{}
	}
}
