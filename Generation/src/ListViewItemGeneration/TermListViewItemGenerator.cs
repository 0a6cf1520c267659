/*
 * Builds a ListView item for a configuration term, with the term's name as text, the term in Tag
 * and the image index that H2Dyn.GetImageIndex gives for it.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;
using Session.AppData;

namespace Generation.ListViewItemGeneration
{
    public class TermListViewItemGenerator : ListViewItemGenerator
    {
        private ITerm _term = null;

        /// <summary>
        /// A null term is refused here with ArgumentNullException, which keeps Generate free of
        /// null checks.
        /// </summary>
        public TermListViewItemGenerator(Workspace workspace, ITerm term)
            : base(workspace)
        {
            if (term == null)
            {
                throw new ArgumentNullException();
            }

            _term = term;
        }

        public override ListViewItem Generate()
        {
            ListViewItem item = new ListViewItem(_term.Name)
            {
                Tag = _term,
                ImageIndex = (int)H2Dyn.GetImageIndex(_term)
            };

            return item;
        }
    }
}
