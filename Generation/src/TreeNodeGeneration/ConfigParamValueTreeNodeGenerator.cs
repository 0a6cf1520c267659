/*
 * Builds a childless tree node for one configuration parameter value: its name as text, the value
 * object in Tag, and the H2Dyn icon, used both when selected and when not.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class ConfigParamValueTreeNodeGenerator : TreeNodeGenerator
    {
        private IConfigParamValue _cpv;

        public ConfigParamValueTreeNodeGenerator(Workspace workspace, IConfigParamValue cpv)
            : base(workspace)
        {
            // Null is rejected when the generator is created.
            if (cpv == null)
                throw new ArgumentNullException();
            _cpv = cpv;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(((INameable) _cpv).Name);

            //ImageKey-Section
            node.Tag = _cpv;
            node.ImageIndex = H2Dyn.GetImageIndex(_cpv);
            node.SelectedImageIndex = node.ImageIndex;

            return node;
        }
    }
}
