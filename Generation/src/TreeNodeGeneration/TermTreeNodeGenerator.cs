/*
 * Shows a term as a tree: a top node carries the term's name, and under it the term's expression
 * tree is mirrored node for node. Each tree node is labelled by the expression node's ToString and
 * tagged with that node. The expression tree is either built from the term by TermUtil or passed
 * in already built.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Configuration.TermTree;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class TermTreeNodeGenerator : TreeNodeGenerator
    {
        private ITerm _term;
        private RootNode _root_node;

        public TermTreeNodeGenerator(Workspace workspace, ITerm term)
            : base(workspace)
        {
            _term = term;
            _root_node = new TermUtil(_term).
                BuildTermTree();
        }

        public TermTreeNodeGenerator(Workspace workspace, ITerm term, 
            RootNode term_root_node)
            : base(workspace)
        {
            _term = term;
            _root_node = term_root_node;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(((INameable) _term).Name);

            node.Tag = _term;
            // Without an expression tree, a single FalseNode is shown under the term instead.
            if (_root_node == null)
                node.Nodes.Add(Generate(new FalseNode()));
            else
                node.Nodes.Add(Generate(_root_node.ExpressionNode));
            return node;
        }

        public override TreeNode Generate(bool recursive)
        {
            return Generate();
        }

        /// <summary>
        /// Recurses depth-first over GetChildNodes, so children appear in enumeration order and the
        /// tree's depth matches the expression's depth.
        /// </summary>
        private TreeNode Generate(ExpressionNode term_node)
        {
            TreeNode node = new TreeNode(term_node.ToString());
            node.Tag = term_node;

            IEnumerator<ExpressionNode> en = term_node.GetChildNodes();
            while (en.MoveNext())
            {
                node.Nodes.Add(Generate(en.Current));
            }

            return node;
        }
    }
}
