/*
 * Builds the tree node for a model database. Every database first gets the closed-database icon.
 * Only the workspace's current database switches to the open icon and gets a child for each
 * reference model of the workspace's object tree root.
 */
using System;
using System.Windows.Forms;
using Session.AppData;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.Connection;

namespace Generation.TreeNodeGeneration
{
    public class ModelDBTreeNodeGenerator : TreeNodeGenerator
    {
        private ModelDB_DTO _model_db;

        public ModelDBTreeNodeGenerator(Workspace workspace, ModelDB_DTO model_db)
            : base(workspace)
        {
            if (model_db == null)
            {
                throw new ArgumentNullException();
            }

            _model_db = model_db;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_model_db.Name);
            node.Tag = _model_db;

            node.ImageIndex = (int)H2Std.GetImageIndex("database_closed");
            node.SelectedImageIndex = node.ImageIndex;

            // Other databases stop here as a single closed node without children. The children
            // below are taken from Workspace.ObjectTreeRoot, not from _model_db itself.
            if (Workspace.CurrentModelDB != _model_db)
            {
                return node;
            }

            node.ImageIndex = (int)H2Std.GetImageIndex("database_open");
            node.SelectedImageIndex = node.ImageIndex;

            foreach (IRefModel ref_model in Workspace.ObjectTreeRoot.RefModels)
            {
                TreeNodeGenerator generator = new RefModelTreeNodeGenerator(Workspace, ref_model);
                node.Nodes.Add(generator.Generate());
            }

            return node;
        }
    }
}
