/*
 * Builds a leaf tree node for a single user, with the user's name as text, the user object in Tag
 * and the H2Dyn image index for both normal and selected state.
 */
using System;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.UserManagement;
using Session.AppData;

namespace Generation.TreeNodeGeneration
{
    public class UserTreeNodeGenerator : TreeNodeGenerator
    {
        private IUser _user = null;

        public UserTreeNodeGenerator(Workspace workspace, IUser user)
            : base(workspace)
        {
            if (user == null)
            {
                throw new ArgumentNullException();
            }

            _user = user;
        }

        public override TreeNode Generate()
        {
            TreeNode node = new TreeNode(_user.Name)
            {
                Tag = _user,
                ImageIndex = (int)H2Dyn.GetImageIndex(_user),
                SelectedImageIndex = (int)H2Dyn.GetImageIndex(_user),
            };            

            return node;
        }

        /// <summary>
        /// The recursive flag has no effect, since a user node has no children to build.
        /// </summary>
        public override TreeNode Generate(bool recursive)
        {
            return Generate();
        }
    }
}
