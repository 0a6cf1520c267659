/*
 * Builds a tree node for a configuration parameter, tagged with the parameter. Below it goes one
 * child node per value, each made by ConfigParamValueTreeNodeGenerator.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class ConfigParamTreeNodeGenerator : TreeNodeGenerator
    {
        private IConfigParam _cp;

        public ConfigParamTreeNodeGenerator(Workspace workspace, IConfigParam cp)
            : base(workspace)
        {
            if (cp == null)
                throw new ArgumentNullException();
            _cp = cp;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(((INameable) _cp).Name);

            //ImageKey-Section
            node.Tag = _cp;
            // The icon comes from H2Dyn for this parameter and is reused as the selected image.
            node.ImageIndex = H2Dyn.GetImageIndex(_cp);
            node.SelectedImageIndex = node.ImageIndex;

            // Each value becomes a leaf; a parameter without values yields a node without
            // children.
            foreach (IConfigParamValue t in ((IConfigParam_Data) _cp).Values)
            {
                ConfigParamValueTreeNodeGenerator cpv_gen =
                    new ConfigParamValueTreeNodeGenerator(Workspace, t);
                node.Nodes.Add(cpv_gen.Generate());
            }

            return node;
        }
    }
}
