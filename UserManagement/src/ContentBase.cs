using System.Windows.Forms;

namespace UserManagement.Content
{
    /// <summary>
    /// Base of the pages of the user management window: gives them the window (with the object
    /// tree root and the logged-in user) and the calls the window makes on its pages.
    /// </summary>
    public class ContentBase : UserControl
    {
        private UserManagementWindow _window;

        #region "New"

        /// <summary>
        /// For the designer only: no window, so no page data can be read.
        /// </summary>
        protected ContentBase()
        {
        }

        public ContentBase(UserManagementWindow window)
        {
            _window = window;
        }

        #endregion

        public UserManagementWindow Window
        {
            get { return _window; }
        }

        /// <summary>
        /// Enables the page's controls by the rights of the logged-in user.
        /// </summary>
        public virtual void EnableButtonsByRights()
        {
        }

        /// <summary>
        /// Saves pending input; false keeps the page open (the input is invalid).
        /// </summary>
        public virtual bool ConfirmClose()
        {
            return true;
        }

        /// <summary>
        /// Reads the page's data from the server again.
        /// </summary>
        public virtual void RefreshView()
        {
        }
    }
}
