using System;

using RemoteObjects.ObjectTree.UserManagement;


using ListViewItem = System.Windows.Forms.ListViewItem;

namespace Generation.ListViewItemGeneration
{
    /// <summary>
    /// Builds a list view entry for one user, with the user object as tag and the standard user
    /// icon.
    /// </summary>
    public class UserListViewItemGenerator : ListViewItemGenerator
    {
        private IUser _user;

        /// <summary>
        /// Create a new instance of the <see cref="UserListViewItemGenerator"/> class.
        /// </summary>
        /// <param name="workspace">the workspace in whose context the list view item is to be generated</param>
        /// <param name="user">the user for which the list view item is to be generated</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the user is null.
        /// </exception>
        public UserListViewItemGenerator(Session.AppData.Workspace workspace, IUser user) : base(workspace)
        {
            // Rejected up front because Generate reads the user's name without further checks.
            if (user == null)
            {
                throw new ArgumentNullException();
            }
            _user = user;
        }

        /// <summary>
        /// Generate the list view item for the given user.
        /// </summary>
        /// <returns>the generated list view item</returns>
        public override ListViewItem Generate()
        {
            // The icon index refers to the standard image list, so the hosting list view must use
            // that list.
            return new ListViewItem() { Text = _user.Name, Tag = _user, ImageIndex = H2Dyn.GetImageIndex(_user) };
        }
    }
}
