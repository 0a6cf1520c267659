/*
 * Builds a ListView item for a data type: its name as text, the object itself in Tag, and the
 * image index from H2Dyn.GetImageIndex. No tooltip is set.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;

namespace Generation.ListViewItemGeneration
{
    public class DataTypeListViewItemGenerator : ListViewItemGenerator
    {
        private IDataType _dt = null;

        /// <summary>
        /// Throws ArgumentNullException for a null data type, so Generate never sees a null _dt.
        /// </summary>
        public DataTypeListViewItemGenerator(Workspace workspace, IDataType dt)
            : base(workspace)
        {
            if (dt == null)
            {
                throw new ArgumentNullException();
            }

            _dt = dt;
        }

        public override ListViewItem Generate()
        {
            return new ListViewItem(_dt.Name)
            {
                Tag = _dt,
                ImageIndex = (int)H2Dyn.GetImageIndex(_dt)
            };
        }
    }
}
