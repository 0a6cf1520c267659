/*
 * Builds a tree node for a user group, tagged with the group. It adds a child node for each of its
 * users, built by UserTreeNodeGenerator in the order the Users collection yields them.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.UserManagement;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class UserGroupTreeNodeGenerator : TreeNodeGenerator
    {
        private IUserGroup _group = null;

        public UserGroupTreeNodeGenerator(Workspace workspace, IUserGroup group)
            : base(workspace)
        {
            if (group == null)
            {
                throw new ArgumentNullException();
            }

            _group = group;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_group.Name)
            {
                Tag = _group,
                ImageIndex = (int)H2Dyn.GetImageIndex(_group),
                SelectedImageIndex = (int)H2Dyn.GetImageIndex(_group)
            };            

            foreach (IUser user in _group.Users)
            {
                TreeNodeGenerator generator = new UserTreeNodeGenerator(Workspace, user);
                node.Nodes.Add(generator.Generate());
            }

            return node;
        }

        /// <summary>
        /// Ignores recursive. The group and its users are always built one level deep, since user
        /// nodes have no children.
        /// </summary>
        public override TreeNode Generate(bool recursive)
        {
            return Generate();
        }
    }
}
