namespace ModelEditor.Misc
{
	using System;
	using System.Collections.Generic;
	using EditorTreeView;
	using RemoteObjects.ObjectTree;
	using RemoteObjects.ObjectTree.Model;

	internal static class Utils
	{
		/// <summary>
		/// Holds the per-node action. The parameterless form binds to the virtual
		/// MyCallbackFunction, so a subclass override is what runs.
		/// </summary>
		public class TraverseFunctor
		{
			private Action<EditorNode> _action;

			public TraverseFunctor()
			{
				_action = MyCallbackFunction;
			}

			public TraverseFunctor(TraverseFunction callback)
			{
				_action = callback.Invoke;
			}

			public TraverseFunctor(Action<EditorNode> action)
			{
				_action = action;
			}

			public Action<EditorNode> Action
			{
				get { return _action; }
			}

			protected virtual void MyCallbackFunction(EditorNode node)
			{
			}
		}

		public delegate void TraverseFunction(EditorNode node);

		/// <summary>
		/// Depth-first traversal that visits each node before its children.
		/// </summary>
		public static void TraversePreOrder(EditorNodeCollection nodes, TraverseFunctor functor)
		{
			foreach (EditorNode node in nodes) {
				functor.Action(node);
				TraversePreOrder(node.Nodes, functor);
			}
		}

		public static void TraversePreOrder(EditorNodeCollection nodes, Action<EditorNode> action)
		{
			TraversePreOrder(nodes, new TraverseFunctor(action));
		}

		/// <summary>
		/// Depth-first traversal that visits all children before their parent, so leaves are
		/// handled first.
		/// </summary>
		public static void TraversePostOrder(EditorNodeCollection nodes, TraverseFunctor functor)
		{
			foreach (EditorNode node in nodes) {
				TraversePostOrder(node.Nodes, functor);
				functor.Action(node);
			}
		}

		/// <summary>
		/// Looks for a H2ModelTreeNode in a collection of treenodes by a given tag.
		/// </summary>
		/// <param name="nodes">The node collection that contains our candidates.</param>
		/// <param name="tag">The tag of the node onto which we want to find.</param>
		/// <param name="searchAllChildren">Do you wish to search decendend nodes, too? If yes set this flag to true, else it's faster when set to false.</param>
		/// <returns>The node or null</returns>
		public static EditorNode FindH2ModelTreeNodeByTag(EditorNodeCollection nodes, object tag, bool searchAllChildren)
		{
			foreach (EditorNode child in nodes) {
				// Tags are compared by reference, so an equal but distinct object does not match.
				// Direct children are checked before any subtree.
				if (child.Tag == tag)
					return child;
			}

			if (!searchAllChildren) {
				return null;
			}

			foreach (EditorNode node in nodes) {
				EditorNode child = FindH2ModelTreeNodeByTag(node.Nodes, tag, true);

				if (child != null) {
					return child;
				}
			}

			return null;
		}

		/// <summary>
		/// Conform the view-master of a tree node. The keys are not changed.
		/// </summary>
		/// <param name="src_node">master node</param>
		/// <param name="dst_node">view node to modify towards the master node</param>
		/// <param name="recursive">Also conform all child nodes.</param>
		/// <param name="lazy">When set to true then don't inspect the parents node collection.
		/// (This is a very rough correction strategy which does not reveal 
		/// "moved-to-the-end-of-the-collection" nodes that can be safely ignored.)</param>
		public static bool ConformH2ModelTreeNode(EditorNode src_node, EditorNode dst_node, bool recursive, bool lazy)
		{
			bool success = true;

			// Only display properties are copied; Tag stays as it is.
			dst_node.Text = src_node.Text;
			dst_node.ImageIndex = src_node.ImageIndex;
			dst_node.SelectedImageIndex = src_node.SelectedImageIndex;
			dst_node.Bold = src_node.Bold;
			dst_node.EdgeImageIndex = src_node.EdgeImageIndex;
			dst_node.ForeColor = src_node.ForeColor;
			dst_node.Format = src_node.Format;

			if (recursive) {
				success &= ConformH2ModelTreeNodeCollection(src_node.Nodes, dst_node.Nodes, true, lazy);
			}

			return success;
		}

		/// <summary>
		/// Conform the node collection of a tree node. The keys are matched.
		/// </summary>
		/// <param name="src_nodes">master collection</param>
		/// <param name="dst_nodes">view collection to modify towards the master collection</param>
		/// <param name="recursive">Also conform children.</param>
		/// <param name="lazy">When set to true then don't inspect the parents node collection.
		/// (This is a very rough correction strategy which does not reveal 
		/// "moved-to-the-end-of-the-collection" nodes that can be safely ignored.)</param>
		public static bool ConformH2ModelTreeNodeCollection(EditorNodeCollection src_nodes, EditorNodeCollection dst_nodes, bool recursive, bool lazy)
		{
			bool success = true;

			// After step i, dst_nodes[0..i] carry the same tags as src_nodes[0..i], in the same
			// order.
			for(int i=0; i<src_nodes.Count; ++i)
			{
				EditorNode src_node = src_nodes[i];

				// Look up the matching node with root-level key checking.
				EditorNode dst_node = FindH2ModelTreeNodeByTag(dst_nodes, src_node.Tag, false);
				bool found_dst = (dst_node!=null);

				if (!found_dst) {
					dst_node = new EditorNode(src_node.Text);
					dst_node.Tag	= src_node.Tag;
					// Inserting at i keeps positions aligned with the source.
					dst_nodes.Insert(i, dst_node); // NOTE: Order!
					// A new node is always filled completely, with all its children, whatever the
					// recursive and lazy flags say.
					ConformH2ModelTreeNode(src_node, dst_node, true, false);
				}
				else {
					int dst_idx = dst_node.Index;

					if (dst_idx!=i) {
						try {
							//swap...
							EditorNode swap = dst_nodes[i];

							// The found node moves to i, and the node that was at i goes to the
							// end. For example, dst [A,B,C] with src [C,A,B] becomes [C,B,A] at
							// i=0 and [C,A,B] at i=1. Exceptions are swallowed and the order is
							// left as it was.
							dst_nodes.Remove(dst_node);
							dst_nodes.Remove(swap);

							dst_nodes.Insert(i, dst_node);
							dst_nodes.Add(swap);
						}
						catch (System.Exception) {
						}
					}

					// In lazy mode, existing nodes and their subtrees keep their old text and
					// images; only new nodes get filled.
					if (!lazy) {
						success &= ConformH2ModelTreeNode(src_node, dst_node, recursive, lazy);
					}
				}
			}

			// Leftover nodes have been pushed past src_nodes.Count, so trimming from the end
			// removes exactly those.
			while (dst_nodes.Count > src_nodes.Count)
			{
				dst_nodes.RemoveAt(dst_nodes.Count - 1);
			}

			return success;
		}
	}
}
