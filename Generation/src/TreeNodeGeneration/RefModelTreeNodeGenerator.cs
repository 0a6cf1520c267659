/*
 * Builds the tree node for a reference model. Only the workspace's current reference model is
 * opened: it gets the open icon and two group nodes, one holding a node per language and one
 * holding the models of all those languages. Any other reference model stays a closed node without
 * children.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class RefModelTreeNodeGenerator : TreeNodeGenerator
    {
        private IRefModel _ref_model;

        public RefModelTreeNodeGenerator(Workspace workspace, IRefModel ref_model)
            : base(workspace)
        {
            if (ref_model == null)
            {
                throw new ArgumentNullException();
            }

            _ref_model = ref_model;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_ref_model.Name);
            node.Tag = _ref_model;

            node.ImageIndex = (int)H2Std.GetImageIndex("h2solution_closed");
            node.SelectedImageIndex = node.ImageIndex;

            if (Workspace.CurrentRefModel != _ref_model)
            {
                return node;
            }

            node.ImageIndex = (int)H2Std.GetImageIndex("h2solution_open");
            node.SelectedImageIndex = node.ImageIndex;

            // The group nodes come from the base class's GetFrom with a label and an icon name.
            // Their Tag is then set to the label string rather than to a domain object.
            TreeNode languages = GetFrom("Sprachen", "languages");
            TreeNode models = GetFrom("Modelle", "models");

            languages.Tag = "Sprachen";
            models.Tag = "Modelle";

            foreach (ILanguage language in _ref_model.Languages)
            {
                TreeNodeGenerator generator = new LanguageTreeNodeGenerator(Workspace, language);
                languages.Nodes.Add(generator.Generate());

                // Models are gathered into one flat group in language order, so the models group
                // does not show which language a model belongs to.
                foreach (IModel model in language.Models)
                {
                    generator = new ModelTreeNodeGenerator(Workspace, model);
                    models.Nodes.Add(generator.Generate());
                }
            }

            node.Nodes.Add(languages);
            node.Nodes.Add(models);

            return node;
        }

        /// <summary>
        /// The recursive flag is ignored; both overloads build the same node.
        /// </summary>
        public override TreeNode Generate(bool recursive)
        {
            return Generate();
        }
    }
}
