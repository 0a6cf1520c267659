/*
 * Builds a ListView item that shows an attribute type by name, keeps the object in Tag and takes
 * the image index from H2Dyn.GetImageIndex. The tooltip carries the type text and, for enumeration
 * types, the allowed values.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;

namespace Generation.ListViewItemGeneration
{
    public class AttributeTypeListViewGenerator : ListViewItemGenerator
    {
        private IAttributeType _at = null;

        /// <summary>
        /// A null attribute type is refused here, so Generate can use _at without checks. The
        /// exception carries no parameter name.
        /// </summary>
        public AttributeTypeListViewGenerator(Workspace workspace, IAttributeType at)
            : base(workspace)
        {
            if (at == null)
            {
                throw new ArgumentNullException();
            }

            _at = at;
        }

        public override ListViewItem Generate()
        {
            ListViewItem item = new ListViewItem(_at.Name)
            {
                Tag = _at,
                ImageIndex = (int)H2Dyn.GetImageIndex(_at),
                ToolTipText = _at.Type2String()
            };

            // Enumeration and MultiEnumeration both list their values. With values "a" and "b" the
            // tooltip becomes the Type2String text, then a "-------" line, then "a" and "b", each
            // on its own line. Other types keep only the type text.
            if (_at.Type == RemoteObjects.ObjectTree.Language.ValueType.Enumeration ||
                _at.Type == RemoteObjects.ObjectTree.Language.ValueType.MultiEnumeration)
            {
                item.ToolTipText += "\n-------";

                foreach (String v in _at.Values)
                {
                    item.ToolTipText += "\n" + v;
                }
            }

            return item;
        }
    }
}
