/*
 * Builds a tree node for a hierarchy level set. It adds one child per level, following the chain
 * from TopHierarchyLevel through each level's ChildHierarchyLevel.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;


namespace Generation.TreeNodeGeneration
{
    public class HierarchyLevelSetTreeNodeGenerator : TreeNodeGenerator
    {
        private IHierarchyLevelSet _hls = null;

        public HierarchyLevelSetTreeNodeGenerator(Workspace workspace, IHierarchyLevelSet hls)
            : base(workspace)
        {
            if (hls == null)
            {
                throw new ArgumentNullException();
            }

            _hls = hls;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_hls.Name)
            {
                Tag = _hls,
                ImageIndex = (int)H2Dyn.GetImageIndex(_hls),
                SelectedImageIndex = (int)H2Dyn.GetImageIndex(_hls)
            };

            // Levels come out top to bottom. A null TopHierarchyLevel gives a node without
            // children, and the loop ends only where a level's ChildHierarchyLevel is null.
            for (IHierarchyLevel hl = _hls.TopHierarchyLevel; hl != null; hl = hl.ChildHierarchyLevel)
            {
                TreeNodeGenerator generator = new HierarchyLevelTreeNodeGenerator(Workspace, hl);
                node.Nodes.Add(generator.Generate());
            }

            return node;
        }
    }
}
