/*
 * Builds a tree node for a relation between two configuration parameter values. One child node
 * hangs under it for each of the two values, in the order ConfigParamValue1 then
 * ConfigParamValue2.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class ConfigParamValueOntologyTreeNodeGenerator : TreeNodeGenerator
    {
        private IConfigParamValueOntology _cpvo = null;

        public ConfigParamValueOntologyTreeNodeGenerator(Workspace workspace, IConfigParamValueOntology cpvo)
            : base(workspace)
        {
            if (cpvo == null)
            {
                throw new ArgumentNullException();
            }

            _cpvo = cpvo;
        }

        public override TreeNode Generate()
        {
            // Only the Exclude type gets the "Ausschluss-Beziehung" label; every other type value
            // falls to "Bedingungs-Beziehung".
            string label = _cpvo.Type == ConfigParamValueOntologyType.Exclude ? "Ausschluss-Beziehung" : "Bedingungs-Beziehung";

            TreeNode node = new TreeNode(label)
            {
                Tag = _cpvo,
                ImageIndex = (int)H2Dyn.GetImageIndex(_cpvo),
                SelectedImageIndex = (int)H2Dyn.GetImageIndex(_cpvo),
            };

            // Both children are built by ConfigParamValueTreeNodeGenerator with the same
            // workspace, and the generator variable is reused for the second value.
            TreeNodeGenerator generator = new ConfigParamValueTreeNodeGenerator(Workspace, _cpvo.ConfigParamValue1);
            node.Nodes.Add(generator.Generate());

            generator = new ConfigParamValueTreeNodeGenerator(Workspace, _cpvo.ConfigParamValue2);
            node.Nodes.Add(generator.Generate());

            return node;
        }
    }
}
