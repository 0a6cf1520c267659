/*
 * Base for list view item generators: subclasses take a workspace and override Generate. The
 * static GetFrom helpers build a plain item from text and an image key, looked up either in the
 * shared H2Std image list or through H2Dyn for a language.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using Session.AppData;

namespace Generation.ListViewItemGeneration
{
    public class ListViewItemGenerator
    {
        private Workspace _workspace;

        protected ListViewItemGenerator(Workspace workspace)
        {
            _workspace = workspace;
        }
        
        protected Workspace Workspace
        {
            get { return _workspace; }
        }

        /// <summary>
        /// Leaves Workspace null, unlike the protected constructor, which stores one.
        /// </summary>
        public ListViewItemGenerator()
        {
        }

        public virtual ListViewItem Generate()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public static ListViewItem GetFrom(string text, string image_key)
        {
            ListViewItem item = new ListViewItem(text);
            item.ImageIndex = H2Std.GetImageIndex(image_key);
            return item;
        }

        public static ListViewItem GetFrom(string text, string image_key,
            ILanguage language)
        {
            ListViewItem item = new ListViewItem(text);
            item.ImageIndex = H2Dyn.GetImageIndex(language, image_key);
            return item;
        }
    }
}
