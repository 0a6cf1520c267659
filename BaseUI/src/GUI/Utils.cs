/*
 * Static helpers for Windows Forms trees and lists: traversing TreeNode hierarchies, collecting
 * child controls, finding nodes, list items and default menu items, and conforming one collection
 * to another. The conform methods pair each source entry with a destination entry that has the
 * same Tag (compared by reference). They move that entry to the source position, insert clones for
 * missing entries and remove the surplus, so a displayed tree or list is updated in place. For
 * tree nodes, the pairing goes through FindTreeNode, which chooses between nodes sharing a Tag by
 * the Damerau-Levenshtein distance of their lowercased texts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BaseUI.GUI
{
	static public class Utils
	{
		#region TraverseTree

		public delegate void TraverseFunction( TreeNode node );
		
		/// <summary>
		/// Wraps a TreeNode callback for the traversal methods. The parameterless constructor binds
		/// the virtual MyCallbackFunction, so a subclass that overrides it supplies the action.
		/// </summary>
		public class TraverseFunctor
		{
			System.Action<TreeNode> _action;

			public TraverseFunctor()
			{
				_action = new Action<TreeNode>( MyCallbackFunction );
			}

			public TraverseFunctor( TraverseFunction callback )
			{
				_action = new Action<TreeNode>( callback.Invoke );
			}

			public TraverseFunctor( Action<TreeNode> action )
			{
				_action = action;
			}

			public System.Action<TreeNode> Action
			{
				get { return _action; }
			}

			virtual protected void MyCallbackFunction( TreeNode node )
			{

			}
		}
		
		/// <summary>
		/// Visits each node before its children; top-level nodes R, whose child A has a child A1,
		/// and B are visited as R, A, A1, B.
		/// </summary>
		static public void TraversePreOrder( TreeNodeCollection nodes, TraverseFunctor functor )
		{
			foreach( TreeNode node in nodes )
			{
				functor.Action( node );
				TraversePreOrder( node.Nodes, functor );
			}
		}
		static public void TraversePreOrder( TreeNodeCollection nodes, TraverseFunction callback ) { TraversePreOrder( nodes, new TraverseFunctor( callback ) ); }

		/// <summary>
		/// Visits children before their parent, so the same tree gives A1, A, R, B.
		/// </summary>
		static public void TraversePostOrder( TreeNodeCollection nodes, TraverseFunctor functor )
		{
			foreach( TreeNode node in nodes )
			{
				TraversePostOrder( node.Nodes, functor );
				functor.Action( node );
			}
		}
		#endregion

		#region Tree Utilities
		/// <returns>Returns a list of all children in window by a depth-first search (DFS)</returns>
		static public List<Control> GetAllChildControlsRecursive( Control window )
		{
			// A null window or one without children gives an empty list; the window itself is
			// never included.
			List<Control> children = new List<Control>();

			if( window == null || window.Controls.Count == 0 ) { return children; }

			// get children recursively
			Stack<Control> stackChildren = new Stack<Control>();
			// Parallel stacks: stackChildren holds the path from window to the current control,
			// and stackIndex the next child index to visit for each entry on that path.
			Stack<int> stackIndex = new Stack<int>();
			stackChildren.Push( window );
			stackIndex.Push( 0 );

			while( true )
			{
				// All children of the top control have been visited, so step back to its parent.
				if( stackIndex.Peek() >= stackChildren.Peek().Controls.Count )
				{
					stackChildren.Pop();
					stackIndex.Pop();
				}
				else
				{
					Control control = stackChildren.Peek();
					int index = stackIndex.Pop();
					stackChildren.Push( control.Controls[index] );
					children.Add( control.Controls[index] );
					// Moves the parent's index past this child, then pushes 0 so the child's own
					// children come next; window with children X (holding Y) and Z yields X, Y, Z.
					stackIndex.Push( ++index );
					stackIndex.Push( 0 );
				}
				// Ends once the window itself has been popped after its last child.
				if( stackChildren.Count == 0 ) { break; }
			}

			return children;
		}

		/// <summary>
		/// True when ancestor is descendant itself or any of its parents; a null descendant gives
		/// false.
		/// </summary>
		static public bool SameHierarchyBranch( Control ancestor, Control descendant )
		{
			while( descendant != null )
			{
				if( descendant == ancestor ) { return true; }
				descendant = descendant.Parent;
			}
			return false;
		}

		static public TreeNode FindTreeNodeByTag( TreeNodeCollection nodes, object tag, bool searchAllChildren )
		{
			return FindTreeNodeByTag( nodes, tag, searchAllChildren, 0 );
		}

		static public TreeNode FindTreeNodeByTag( TreeNodeCollection nodes, object tag, bool searchAllChildren, int offset )
		{
			// Tags are compared by reference, since == on object does not call Equals. The whole
			// current level is checked from offset on before any subtree, and subtrees are
			// searched from index 0.
			for( int i = offset; i < nodes.Count; ++i )
			{
				TreeNode node = nodes[i];
				if( node.Tag == tag ) { return node; }
			}

			if( !searchAllChildren ) { return null; }

			for( int i = offset; i < nodes.Count; ++i )
			{
				TreeNode node = nodes[i];
				TreeNode matchingNode = FindTreeNodeByTag( node.Nodes, tag, searchAllChildren );
				if( matchingNode != null ) { return matchingNode; }
			}

			return null;
		}
		
		static public TreeNode FindTreeNode( TreeNodeCollection nodes, TreeNode pattern, bool searchAllChildren )
		{
			return FindTreeNode( nodes, pattern, searchAllChildren, 0 );
		}

		static public TreeNode FindTreeNode( TreeNodeCollection nodes, TreeNode pattern, bool searchAllChildren, int offset )
		{
			// use damerau-levenshtein distance

			TreeNode match = null;
			int distance = int.MaxValue;
			// Among nodes with the pattern's Tag, the smallest edit distance between lowercased
			// texts wins, and on a tie the earlier node is kept; pattern "Foo" against "fo"
			// (distance 1) and "bar" (distance 3) returns "fo".
			string text = pattern.Text.ToLower();

			for( int i = offset; i < nodes.Count; ++i )
			{
				TreeNode node = nodes[i];
				if( node.Tag == pattern.Tag )
				{
					if( match == null )
					{
						match = node;
						distance = BaseGeneric.Utils.String.DamerauLevenshtein( text, match.Text.ToLower() );
					}
					else
					{
						int new_distance = BaseGeneric.Utils.String.DamerauLevenshtein( text, node.Text.ToLower() );
						if( new_distance < distance )
						{
							match = node;
							distance = new_distance;
						}
					}
				}
			}

			if( !searchAllChildren ) { return match; }

			for( int i = offset; i < nodes.Count; ++i )
			{
				TreeNode node = nodes[i];
				// A deeper candidate replaces the current match only with a strictly smaller
				// distance. With no match on this level, distance is still int.MaxValue, so any
				// deeper candidate wins.
				TreeNode candidate = FindTreeNode( node.Nodes, pattern, true );
				if( candidate != null )
				{
					int new_distance = BaseGeneric.Utils.String.DamerauLevenshtein( text, candidate.Text.ToLower() );
					if( new_distance < distance )
					{
						match = candidate;
						distance = new_distance;
					}
				}
			}

			return match;
		}
		#endregion
		
		#region ListView/ListItem Utilities

		// Note: Needed to change generic List to IEnumerator in order to support both ListView.ListViewItemCollection and List<ListViewItem>
		static public ListViewItem FindListViewItemByTag( IEnumerator<ListViewItem> it_items, object tag )
		{
			return FindListViewItemByTag( it_items, tag, 0 );
		}

		static public ListViewItem FindListViewItemByTag( IEnumerator<ListViewItem> it_items, object tag, int offset )
		{
			// The enumerator is consumed, so each search needs a fresh one; items before offset
			// are still stepped over one by one.
			for( int i=0; it_items.MoveNext(); ++i )
			{
				if( i < offset ) { continue; }

				ListViewItem item = it_items.Current;
				if( item.Tag == tag ) { return item; }
			}
			return null;
		}

		static public ListViewItem FindListViewItemByTag( ListView.ListViewItemCollection items, object tag )
		{
			return FindListViewItemByTag( items, tag, 0 );
		}

		static public ListViewItem FindListViewItemByTag( ListView.ListViewItemCollection items, object tag, int offset )
		{
			for( int i = offset; i < items.Count; ++i )
			{
				ListViewItem item = items[i];
				if( item.Tag == tag ) { return item; }
			}
			return null;
		}

		#endregion

        #region TreeNode conforming

        static public bool ConformTreeNode( TreeNode src_node, TreeNode dst_node, bool recursive, bool lazy )
        {
            return Utils.ConformTreeNode( src_node, dst_node, recursive, lazy, false );
        }

        /// <summary>
        /// Copies the display properties; an exception while setting them returns false and skips
        /// the children. With recursive set, the result also includes the children's outcome.
        /// </summary>
        static public bool ConformTreeNode( TreeNode src_node, TreeNode dst_node, bool recursive, bool lazy, bool ignore_sorting )
        {
            bool ret_val = true;

            try
            {
                dst_node.Text = src_node.Text;
                dst_node.ToolTipText = src_node.ToolTipText;
                dst_node.ImageIndex = src_node.ImageIndex;
                dst_node.SelectedImageIndex = src_node.SelectedImageIndex;
                dst_node.ForeColor = src_node.ForeColor;
                dst_node.BackColor = src_node.BackColor;
                dst_node.Checked = src_node.Checked;
            }
            catch
            {
                return false;
            }

            if( recursive )
            {
                // ignore_sorting applies to this level only: the nested calls from
                // ConformTreeNodeCollection use the four-argument ConformTreeNode, which passes
                // false.
                ret_val &= ConformTreeNodeCollection( src_node.Nodes, dst_node.Nodes, true, lazy, ignore_sorting );
            }

            return ret_val;
        }

		static public bool ConformTreeNodeCollection( TreeNodeCollection src_nodes, TreeNodeCollection dst_nodes, bool recursive, bool lazy )
		{
			bool ret_val = true;
			for( int i=0; i<src_nodes.Count; ++i )
			{
				TreeNode node = src_nodes[i];
				// Starting at i keeps nodes already placed at lower indices from being matched
				// again.
				TreeNode conform_node = FindTreeNode( dst_nodes, node, false, i );
				if( conform_node == null )
				{
					conform_node = node.Clone() as TreeNode;
					// TreeNode.Clone copies the whole subtree, so a new node needs no further
					// conforming.
					dst_nodes.Insert( i, conform_node );

					if( conform_node.Parent != null )
					{
						conform_node.Parent.Expand();
					}
				}
				else
				{
					int conform_index = conform_node.Index;
					if( conform_index != i )
					{
						try
						{
							// Example: destination A, B, C with C wanted at 0. Removing C and A,
							// inserting C at 0 and appending A gives C, B, A, so A can still be
							// matched at a later index. Exceptions are swallowed and the loop goes
							// on.
							TreeNode dst_node = dst_nodes[i];
							dst_nodes.Remove( conform_node );
							dst_nodes.Remove( dst_node );
							dst_nodes.Insert( i, conform_node );
							dst_nodes.Add( dst_node );
						}
						catch( System.Exception ) { }
					}

					// With lazy set, matched nodes keep their properties and children as they are.
					if( !lazy )
					{
						ret_val &= ConformTreeNode( node, conform_node, recursive, lazy );
					}
				}
			}

			// Once the loop has filled indices 0 to src_nodes.Count - 1, trimming from the end
			// drops the remaining destination nodes.
			while( dst_nodes.Count > src_nodes.Count )
			{
				dst_nodes.RemoveAt( dst_nodes.Count - 1 );
			}

			return ret_val;
        }

        static public bool ConformTreeNodeCollection( TreeNodeCollection src_nodes, TreeNodeCollection dst_nodes, bool recursive, bool lazy, bool ignore_sorting )
        {
            bool ret_val = true;
            for( int i = 0; i < src_nodes.Count; ++i )
            {
                TreeNode node = src_nodes[i];
                // With ignore_sorting, the whole level is searched and new nodes are appended
                // rather than inserted.
                TreeNode conform_node = FindTreeNode( dst_nodes, node, false, ignore_sorting ? 0 : i );
                if( conform_node == null )
                {
                    conform_node = node.Clone() as TreeNode;
                    if( ignore_sorting ) { dst_nodes.Add( conform_node ); }
                    else { dst_nodes.Insert( i, conform_node ); }

                    if( conform_node.Parent != null )
                    {
                        conform_node.Parent.Expand();
                    }
                }
                else
                {
                    int conform_index = conform_node.Index;
                    if( conform_index != i && !ignore_sorting )
                    {
                        try
                        {
                            TreeNode dst_node = dst_nodes[i];
                            dst_nodes.Remove( conform_node );
                            dst_nodes.Remove( dst_node );
                            dst_nodes.Insert( i, conform_node );
                            dst_nodes.Add( dst_node );
                        }
                        catch( System.Exception ) { }
                    }

                    if( !lazy )
                    {
                        ret_val &= ConformTreeNode( node, conform_node, recursive, lazy );
                    }
                }
            }

            if( ignore_sorting )
            {
                Stack<int> dead_candidates = new Stack<int>();
                // Each destination node with no source node of the same Tag and a close text is
                // marked. Indices are pushed in rising order and popped in falling order, so each
                // RemoveAt leaves the other stored indices valid.
                for( int i = 0; i < dst_nodes.Count; ++i )
                {
                    TreeNode node = dst_nodes[i];
                    TreeNode conform_node = FindTreeNode( src_nodes, node, false );
                    if( conform_node == null )
                    {
                        dead_candidates.Push( i );
                    }
                }
                while( dead_candidates.Count > 0 )
                {
                    dst_nodes.RemoveAt( dead_candidates.Pop() );
                }
            }
            else
            {
                while( dst_nodes.Count > src_nodes.Count )
                {
                    dst_nodes.RemoveAt( dst_nodes.Count - 1 );
                }
            }

            return ret_val;
        }
        #endregion

        #region ListViewItem conforming

        static public bool ConformListViewItem( ListViewItem src_item, ListViewItem dst_item )
        {
            bool ret_val = true;

            try
            {
                dst_item.Text = src_item.Text;
                dst_item.ToolTipText = src_item.ToolTipText;
                dst_item.ImageIndex = src_item.ImageIndex;
            }
            catch
            {
                return false;
            }

            return ret_val;
        }

		static public bool ConformListViewItemCollection( List<ListViewItem> src_items, ListView.ListViewItemCollection dst_items, bool lazy )
		{
            return Utils.ConformListViewItemCollection( src_items, dst_items, lazy, false );
        }

        static public bool ConformListViewItemCollection( List<ListViewItem> src_items, ListView.ListViewItemCollection dst_items, bool lazy, bool ignore_sorting )
        {
            bool ret_val = true;
            for( int i=0; i<src_items.Count; ++i )
			{
				ListViewItem item = src_items[i];
                // List items match by Tag alone; their text is not compared.
                ListViewItem conform_item = Utils.FindListViewItemByTag( dst_items, item.Tag, ignore_sorting ? 0 : i );
				if( conform_item == null )
				{
					conform_item = item.Clone() as ListViewItem;
                    if( ignore_sorting ) { dst_items.Add( conform_item ); }
                    else { dst_items.Insert( i, conform_item ); }
				}
				else
				{
					int conform_index = conform_item.Index;
                    if( conform_index != i && !ignore_sorting )
					{
                        try
                        {
                            ListViewItem dst_item = dst_items[i];
                            dst_items.Remove( conform_item );
                            dst_items.Remove( dst_item );
                            dst_items.Insert( i, conform_item );
                            dst_items.Add( dst_item );
                        }
                        catch( System.Exception ) { }
					}

					if( !lazy )
					{
                        ret_val &= ConformListViewItem( item, conform_item );
					}
				}
			}

            if( ignore_sorting )
            {
                Stack<int> dead_candidates = new Stack<int>();
                for( int i = 0; i < dst_items.Count; ++i )
                {
                    ListViewItem node = dst_items[i];
                    // A fresh enumerator is taken for each lookup because the search consumes it.
                    ListViewItem conform_node = Utils.FindListViewItemByTag( src_items.GetEnumerator(), node.Tag );
                    if( conform_node == null )
                    {
                        dead_candidates.Push( i );
                    }
                }
                while( dead_candidates.Count > 0 )
                {
                    dst_items.RemoveAt( dead_candidates.Pop() );
                }
            }
            else
            {
                while( dst_items.Count > src_items.Count )
                {
                    dst_items.RemoveAt( dst_items.Count - 1 );
                }
            }

			return ret_val;
        }
        #endregion

        #region MenuItem Utilities

        /// <summary>
        /// Returns the first default item on this level before searching submenus depth first;
        /// gives null when there is none.
        /// </summary>
        static public MenuItem FindDefaultMenuItem( System.Windows.Forms.Menu.MenuItemCollection items, bool searchAllChildren )
		{
			foreach( MenuItem item in items )
			{
                if( item.DefaultItem )
                {
                    return item;
                }
			}

            if( !searchAllChildren ) { return null; }

			foreach( MenuItem item in items )
			{
                MenuItem defaultItem = FindDefaultMenuItem( item.MenuItems, true );
                if( defaultItem != null )
                {
                    return defaultItem;
                }
			}

			return null;
		}

		#endregion
	}
}
