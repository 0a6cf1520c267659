/*
 * Builds a single leaf tree node for one hierarchy level, with its name as text, the level in Tag
 * and the same H2Dyn image index for normal and selected state.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;


namespace Generation.TreeNodeGeneration
{
    public class HierarchyLevelTreeNodeGenerator : TreeNodeGenerator
    {
        private IHierarchyLevel _hl = null;

        /// <summary>
        /// Refuses a null level with ArgumentNullException, so Generate can read _hl directly.
        /// </summary>
        public HierarchyLevelTreeNodeGenerator(Workspace workspace, IHierarchyLevel hl)
            : base(workspace)
        {
            if (hl == null)
            {
                throw new ArgumentNullException();
            }

            _hl = hl;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_hl.Name)
            {
                Tag = _hl,
                ImageIndex = (int)H2Dyn.GetImageIndex(_hl),
                SelectedImageIndex = (int)H2Dyn.GetImageIndex(_hl),
            };

            return node;
        }
    }
}
