/*
 * Builds a leaf tree node for a model with the "model" icon, after passing the node to
 * TreeNodeGenerator.MarkLocked.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class ModelTreeNodeGenerator : TreeNodeGenerator
    {
        private IModel _model;

        public ModelTreeNodeGenerator(Workspace workspace, IModel model)
            : base(workspace)
        {
            if (model == null)
            {
                throw new ArgumentNullException();
            }

            _model = model;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_model.Name);
            node.Tag = _model;

            TreeNodeGenerator.MarkLocked(node);
            node.ImageIndex = (int)H2Std.GetImageIndex("model");
            node.SelectedImageIndex = node.ImageIndex;

            return node;
        }

        /// <summary>
        /// The recursive flag is ignored. A model node gets no children here, so both overloads
        /// give the same node.
        /// </summary>
        public override TreeNode Generate(bool recursive)
        {
            return Generate();
        }
    }
}
