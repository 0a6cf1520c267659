/*
 * Builds one list view item for an edge type, with the edge type's name as its text, the edge type
 * itself in Tag, and the icon that H2Dyn picks for it.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree;
using Session.AppData;

namespace Generation.ListViewItemGeneration
{
    public class EdgeTypeListViewItemGenerator : ListViewItemGenerator
    {
        private IEdgeType _et;

        public EdgeTypeListViewItemGenerator(Workspace workspace, IEdgeType et)
            : base(workspace)
        {
            // Null is rejected here, so Generate can cast without checks.
            if (et == null)
                throw new ArgumentNullException();
            _et = et;
        }

        public override ListViewItem Generate()
        {
            ListViewItem item = new ListViewItem(((INameable) _et).Name);

            //ImageKey-Section
            item.Tag = _et;
            item.ImageIndex = H2Dyn.GetImageIndex(_et);

            return item;
        }
    }
}
