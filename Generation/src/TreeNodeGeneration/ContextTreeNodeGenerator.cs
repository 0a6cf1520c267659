/*
 * Builds a tree node for a context with one child per context rule, each generated by
 * ContextRuleTreeNodeGenerator. The normal view takes the rules returned by FindContextRules(null)
 * and keeps only those without a parent object type definition. The alternative view lists every
 * rule in the context's own ContextRules collection, unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class ContextTreeNodeGenerator : TreeNodeGenerator
    {
        private IContext _context;
        /// <summary>
        /// Selects the view; it is false unless the three-argument constructor sets it.
        /// </summary>
        private bool _alt_view;

        public ContextTreeNodeGenerator(Workspace workspace, IContext context) : this(workspace, context, false)
        { }

        public ContextTreeNodeGenerator(Workspace workspace, IContext context, bool alt_view)
            : base(workspace)
        {
            if (context == null)
                throw new ArgumentNullException();
            _context = context;
            _alt_view = alt_view;
        }

        public override TreeNode Generate()
        {
            return Generate(false);
        }

        public override TreeNode Generate(bool force_generate_all)
        {
            TreeNode node = new TreeNode(
                ((INameable) _context).Name);

            //ImageKey-Section
            node.Tag = _context;

            // The icon is looked up under the key "context" within the context's language.
            node.ImageIndex = H2Dyn.GetImageIndex(
                ((IContext_Data)_context).Language, 
                "context");
            node.SelectedImageIndex = node.ImageIndex;

            ICollection<IContextRule> context_rules = !_alt_view ?
                ((IContext_BusinessLogic)_context).FindContextRules(null).Values :
                ((IContext_Data)_context).ContextRules;
            foreach (IContextRule rule in context_rules)
            {
                // In the normal view only context rules without a parent object type definition are shown.
                if (!_alt_view && ((IContextRule_Data) rule).ParentObjectTypeDefinition != null)
                    continue;
                ContextRuleTreeNodeGenerator contextRuleNG = new ContextRuleTreeNodeGenerator(
                    Workspace, rule, _alt_view);
                // Passes true as the first argument and the caller's force_generate_all as the
                // second; the parameterless Generate supplies false for the latter.
                node.Nodes.Add(contextRuleNG.Generate(true, force_generate_all));
            }
                
            return node;
        }
    }
}
