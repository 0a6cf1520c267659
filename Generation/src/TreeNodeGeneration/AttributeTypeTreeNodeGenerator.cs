/*
 * Builds a childless tree node for one attribute type, whose tooltip describes the type and, for
 * enumeration types, also lists the allowed values.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class AttributeTypeTreeNodeGenerator : TreeNodeGenerator
    {
        private IAttributeType _at;

        public AttributeTypeTreeNodeGenerator(Workspace workspace, IAttributeType at)
            : base(workspace)
        {
            if (at == null)
                throw new ArgumentNullException();
            _at = at;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(((INameable) _at).Name);

            //ImageKey-Section
            node.Tag = _at;
            node.ImageIndex = H2Dyn.GetImageIndex(_at);
            node.SelectedImageIndex = node.ImageIndex;
            // Type2String supplies the first line of the tooltip.
            node.ToolTipText = ((IAttributeType_BusinessLogic) _at).Type2String();

            // For Enumeration and MultiEnumeration types, a separator line and then one line per
            // value are appended. For example, values "yes" and "no" give the type text, then
            // "-------", "yes" and "no" on separate lines.
            if (((IAttributeType_Data) _at).Type == RemoteObjects.ObjectTree.Language.ValueType.Enumeration ||
                ((IAttributeType_Data) _at).Type == RemoteObjects.ObjectTree.Language.ValueType.MultiEnumeration)
            {
                node.ToolTipText += "\n-------";
                foreach (string answer in ((IAttributeType_Data) _at).Values)
                {
                    node.ToolTipText += "\n" + answer;
                }
            }

            return node;
        }
    }
}
