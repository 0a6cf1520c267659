using System;
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree;
using Session.AppData;
using System.Windows.Forms;

namespace Generation.TreeNodeGeneration
{
    /// <summary>
    /// Base for generators that build Windows Forms TreeNodes; a workspace is always required and
    /// subclasses override Generate.
    /// </summary>
    public abstract class TreeNodeGenerator
    {
        private Workspace _workspace;
        /// <summary>
        /// Shared stack of predecessor nodes; never null, an empty stack is made when none is
        /// given.
        /// </summary>
        private Stack<TreeNode> _pred_nodes;

        protected TreeNodeGenerator(Workspace workspace) : this(workspace, null)
        {
        }

        protected TreeNodeGenerator(Workspace workspace, Stack<TreeNode> pred_nodes)
        {
            if (workspace == null)
                throw new ArgumentNullException();
            _workspace = workspace;
            _pred_nodes = pred_nodes;
            if (_pred_nodes == null)
                _pred_nodes = new Stack<TreeNode>();
        }

        protected Workspace Workspace
        {
            get { return _workspace; }
        }

        protected Stack<TreeNode> PredNodes
        {
            get { return _pred_nodes; }
        }

        public virtual TreeNode Generate()
        {
            return Generate(true);
        }

        public virtual TreeNode Generate(bool recursive)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public static TreeNode GetFrom(string text, string image_key)
        {
            TreeNode node = new TreeNode(text);
            node.ImageIndex = H2Std.GetImageIndex(image_key);
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }

        public static TreeNode GetFrom(string text, string image_key,
            IRefModel ref_model)
        {
            TreeNode node = new TreeNode(text);
            node.ImageIndex = H2Dyn.GetImageIndex(ref_model, image_key);
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }

        public static TreeNode GetFrom(string text, string image_key,
            ILanguage language)
        {
            TreeNode node = new TreeNode(text);
            node.ImageIndex = H2Dyn.GetImageIndex(language, image_key);
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }

        /// <summary>
        /// Markiert einen Knoten als gesperrt. Achte dabei auf die 
        /// korrekte Kombination der Parameter.
        /// </summary>
        /// <param name="node">
        /// Der zu markierende Knoten.
        /// </param>
        public static void MarkLocked(TreeNode node)
        {
            // With no flags, the object in Tag alone decides the lock state.
            MarkLocked(node, false, false);
        }

        /// <summary>
        /// Markiert einen Knoten als gesperrt. Achte dabei auf die 
        /// korrekte Kombination der Parameter.
        /// </summary>
        /// <param name="node">
        /// Der zu markierende Knoten.
        /// </param>
        /// <param name="hasEditorLock">
        /// Wahr, falls der Knoten aktuell oder in dieser Sitzung gesperrt ist
        /// / war.
        /// </param>
        /// <param name="isEditorLockHeld">
        /// Wahr, falls der aktuelle Arbeiter die aktuelle Sperre eines Knotens
        /// hat.
        /// </param>
        public static void MarkLocked(TreeNode node, bool hasEditorLock,
            bool isEditorLockHeld)
        {
            // Tag must implement both IEditorLockable and INameable, or the checks below throw.
            var object_tree_node = node.Tag as IEditorLockable;
            var object_tree_node_data = node.Tag as INameable;

            if (hasEditorLock || object_tree_node.HasEditorLock)
            {
                // The text is rebuilt from the name each call, so calling this again does not
                // append the suffix twice.
                node.Text = object_tree_node_data.Name + " [gesperrt]";
                if (isEditorLockHeld || object_tree_node.IsEditorLockHeld)
                    node.ForeColor = System.Drawing.Color.LimeGreen;
                else
                    node.ForeColor = System.Drawing.Color.OrangeRed;
            }
            else
            {
                node.Text = object_tree_node_data.Name;
                // An unlocked node is reset to black, which also clears colour left from an
                // earlier lock.
                node.ForeColor = System.Drawing.Color.Black;
            }
        }
    }
}
