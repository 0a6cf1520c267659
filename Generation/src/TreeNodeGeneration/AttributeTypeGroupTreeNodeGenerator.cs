/*
 * Builds a tree node for an attribute type group, with the group kept in Tag. Under it goes one
 * child node per attribute type in the group, each produced by an AttributeTypeTreeNodeGenerator
 * that shares the same workspace.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class AttributeTypeGroupTreeNodeGenerator : TreeNodeGenerator
    {
        private IAttributeTypeGroup _atg;

        public AttributeTypeGroupTreeNodeGenerator(Workspace workspace,
            IAttributeTypeGroup atg)
            : base(workspace)
        {
            if (atg == null)
                throw new ArgumentNullException();
            _atg = atg;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(((INameable) _atg).Name);

            //ImageKey-Section
            node.Tag = _atg;
            node.ImageIndex = H2Dyn.GetImageIndex(_atg);
            // The selected image matches, so the icon does not change when the node is selected.
            node.SelectedImageIndex = node.ImageIndex;

            // Children follow the order of the AttributeTypes enumeration; an empty group yields a
            // node without children.
            foreach (IAttributeType t in ((IAttributeTypeGroup_Data) _atg).AttributeTypes)
            {
                AttributeTypeTreeNodeGenerator atgen = new
                    AttributeTypeTreeNodeGenerator(Workspace, t);
                node.Nodes.Add(atgen.Generate());
            }

            return node;
        }
    }
}
