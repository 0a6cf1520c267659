/*
 * Builds a tree node for a language, with one child per model of that language, each made by
 * ModelTreeNodeGenerator. The node's lock state is shown through MarkLocked.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class LanguageTreeNodeGenerator : TreeNodeGenerator
    {
        private ILanguage _language;

        public LanguageTreeNodeGenerator(Workspace workspace, ILanguage language)
            : base(workspace)
        {
            if (language == null)
                throw new ArgumentNullException();
            _language = language;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(((INameable) _language).Name);
            //ImageKey-Section
            node.Tag = _language;
            // Tag must already be set, because MarkLocked reads the node's Tag as the lockable,
            // nameable object that decides the text suffix and the color.
            MarkLocked(node);
            node.ImageIndex = H2Std.GetImageIndex("language");
            node.SelectedImageIndex = node.ImageIndex;

            foreach (IModel m in ((ILanguage_Data) _language).Models)
            {
                ModelTreeNodeGenerator mgen = new ModelTreeNodeGenerator(Workspace, m);
                node.Nodes.Add(mgen.Generate());
            }

            return node;
        }

        /// <summary>
        /// The recursive flag is ignored; the models are added in every case.
        /// </summary>
        public override TreeNode Generate(bool recursive)
        {
            return Generate();
        }
    }
}
