/*
 * Builds the tree node for a context rule and, below it, nodes for the context rules found for the
 * rule's child object type definition, colouring nodes by how the rule is defined. A stack of
 * predecessor nodes, handed from each generator to the child generators it creates, tracks the
 * rules already on the current path so a rule is not expanded inside itself. A rule defined in
 * another context takes its children from the origin rule in that context, and that borrowed
 * subtree is shown in light gray. The alternative view shows only the rule itself with its parent
 * definition's name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;
using BaseUI.GUI;
using System.Drawing;

namespace Generation.TreeNodeGeneration
{
    public class ContextRuleTreeNodeGenerator : TreeNodeGenerator
    {
        private IContextRule _context_rule = null;
        /// <summary>
        /// When true, the node's text gets the parent definition's name, no children are built, and
        /// a self-reference keeps its name instead of "...".
        /// </summary>
        private bool _alt_view = false;
        /// <summary>
        /// Set by a parent generator whose subtree is already external. It stops the predecessor
        /// stack from being reset again further down.
        /// </summary>
        private bool _defined_external = false;

        public ContextRuleTreeNodeGenerator(Workspace workspace, IContextRule context_rule)
            : this(workspace, context_rule, false, null, false)
        {
        }

        public ContextRuleTreeNodeGenerator(Workspace workspace, IContextRule context_rule, Stack<TreeNode> pred_nodes)
            : this(workspace, context_rule, false, pred_nodes, false)
        {
        }

        public ContextRuleTreeNodeGenerator(Workspace workspace, IContextRule context_rule, Stack<TreeNode> pred_nodes, bool defined_external)
            : this(workspace, context_rule, false, pred_nodes, defined_external)
        {
        }

        public ContextRuleTreeNodeGenerator(Workspace workspace, IContextRule context_rule, bool alt_view)
            : this(workspace, context_rule, alt_view, null, false)
        {
        }

        public ContextRuleTreeNodeGenerator(Workspace workspace, IContextRule context_rule, bool alt_view, Stack<TreeNode> pred_nodes)
            : this(workspace, context_rule, alt_view, pred_nodes, false)
        {
        }

        /// <summary>
        /// The other five constructors chain here, defaulting alt_view and defined_external to
        /// false and pred_nodes to null.
        /// </summary>
        public ContextRuleTreeNodeGenerator(Workspace workspace, IContextRule context_rule, bool alt_view, Stack<TreeNode> pred_nodes, bool defined_external)
            : base(workspace, pred_nodes)
        {
            if (context_rule == null)
            {
                throw new ArgumentNullException();
            }

            _context_rule = context_rule;
            _alt_view = alt_view;
            _defined_external = defined_external;
        }

        public override TreeNode Generate()
        {
            // Default to generating all subnodes, few exceptions below
            return Generate(true, false);
        }

        /// <summary>
        /// recursive decides whether this node's children get their own children built. Generate()
        /// passes true, and each child is then called with recursive false. Such a child adds
        /// grandchildren only if its rule is external or force_generate_all is set, and those
        /// grandchildren are built with force_generate_all true, so the whole subtree below them
        /// follows.
        /// </summary>
        public TreeNode Generate(bool recursive, bool force_generate_all)
        {
            TreeNode node = new TreeNode(_context_rule.Name)
            {
                Tag = _context_rule,
                ImageIndex = (int)H2Dyn.GetImageIndex(_context_rule),
                SelectedImageIndex = (int)H2Dyn.GetImageIndex(_context_rule),
            };

            if (_alt_view && _context_rule.ParentObjectTypeDefinition != null)
            {
                node.Text += " (" + _context_rule.ParentObjectTypeDefinition.Name + ")";
            }

            bool self_ref = false;

            // Tag is compared by reference, so self_ref is true only when this very rule object
            // already sits on the path.
            foreach (TreeNode predNode in PredNodes)
            {
                self_ref |= predNode.Tag == _context_rule;
            }

            // TRUE if context_rule is defined external
            bool defined_external = (_context_rule.DefiningContext != null);
            // IF defined_external TRUE, origin_context_rule will be the ContextRule (of the parentdefinition of _context_rule), 
            // which is defining the IContext (_context_rule.DefiningContext)
            IContextRule origin_context_rule = _context_rule;

            if (defined_external)
            {
                // if defined_external TRUE look for the origin ContextRule of the external ContextRules and set it as origin_context_rule
                origin_context_rule = _context_rule.DefiningContext.FindContextRule(_context_rule.ChildObjectTypeDefinition, true);

                if (origin_context_rule == null)
                {
                    // no origin ContextRule available set defined_external FALSE
                    origin_context_rule = _context_rule;
                    defined_external = false;
                }
            }

            if (!_alt_view && !self_ref)
            {
                Stack<TreeNode> new_pred_nodes = null;

                // The first external rule on a path starts its children with an empty predecessor
                // stack and does not push itself. Any other rule copies the stack and pushes its
                // own node. The copy reverses the stack's order, which does not matter because
                // only membership is checked.
                if (defined_external && !_defined_external)
                {
                    new_pred_nodes = new Stack<TreeNode>();
                }
                else
                {
                    new_pred_nodes = new Stack<TreeNode>(PredNodes);
                    new_pred_nodes.Push(node);
                }

                // Children come from origin_context_rule's Context for its child object type
                // definition: the defining context's rule for an external rule, and this rule
                // otherwise.
                IDictionary<int, IContextRule> cr_dic = origin_context_rule.Context.FindContextRules(origin_context_rule.ChildObjectTypeDefinition);

                foreach (IContextRule cr in cr_dic.Values)
                {
                    if (cr.ChildObjectTypeDefinition == null) continue;

                    bool cr_self_ref = false;

                    foreach (TreeNode predNode in new_pred_nodes)
                    {
                        cr_self_ref |= predNode.Tag == cr;
                    }

                    if (!cr_self_ref)
                    {
                        // Once this rule or any ancestor is external, every descendant generator
                        // is constructed as external.
                        ContextRuleTreeNodeGenerator generator = new ContextRuleTreeNodeGenerator(Workspace, cr, new_pred_nodes, _defined_external ? true : defined_external);

                        if (recursive)
                        {
                            node.Nodes.Add(generator.Generate(!recursive, defined_external ? true : force_generate_all));
                        }
                        else if (defined_external || force_generate_all)
                        {
                            node.Nodes.Add(generator.Generate(recursive, true));
                        }
                    }
                }
            }

            if (defined_external)
            {
                // Light gray is applied to the child nodes through TraversePreOrder; this node's
                // own colour is left unchanged in this case.
                Action<TreeNode> novizeColor = x => x.ForeColor = Color.LightGray;
                BaseUI.GUI.Utils.TraversePreOrder(node.Nodes, new BaseUI.GUI.Utils.TraverseFunctor(novizeColor));
            }
            else if (_context_rule.InstantiationDefinition)
            {
                // Instantiation definitions are blue, or dark blue if they also copy the subtree.
                // A rule that only copies the subtree is dark magenta.
                node.ForeColor = Color.Blue;

                if (_context_rule.CopySubtree)
                {
                    node.ForeColor = Color.DarkBlue;
                }

            }
            else if (_context_rule.CopySubtree)
            {
                node.ForeColor = Color.DarkMagenta;
            }

            if (!_alt_view)
            {
                // In the normal view a self-referencing rule, which had no children built above,
                // is shown as "...".
                if (self_ref)
                {
                    node.Text = "...";
                }
            }

            return node;
        }
    }
}
