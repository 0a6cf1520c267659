/*
 * Turns one object type definition into a list view item. The item carries the definition's name
 * as text, the definition itself as Tag, and the icon that H2Dyn chooses for it.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree;
using Session.AppData;

namespace Generation.ListViewItemGeneration
{
    public class ObjectTypeDefinitionListViewItemGenerator : ListViewItemGenerator
    {
        private IObjectTypeDefinition _otd;

        public ObjectTypeDefinitionListViewItemGenerator(Workspace workspace,
            IObjectTypeDefinition otd)
            : base(workspace)
        {
            // Null is rejected at construction, so Generate never casts a null definition.
            if (otd == null)
                throw new ArgumentNullException();
            _otd = otd;
        }

        public override ListViewItem Generate()
        {
            ListViewItem item = new ListViewItem(((INameable) _otd).Name);

            //ImageKey-Section
            item.Tag = _otd;
            item.ImageIndex = H2Dyn.GetImageIndex(_otd);

            return item;
        }
    }
}
