using System;
using System.Windows.Forms;

using Generation;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.UserManagement;
using Session.AppData;
using UserManagement.Content;

namespace UserManagement
{
    /// <summary>
    /// Dialog of the user management: the server's users, the user groups and the rights, one page
    /// each. Pages are refreshed when shown and saved (ConfirmClose) before another page is shown or
    /// the window closes.
    /// </summary>
    public class UserManagementWindow : Form
    {
        private Workspace _workspace;
        private IUser _user;
        private TabControl _tabControl;
        private ContentBase[] _pages;
        private Button _buttonClose;

        #region "Bilder"

        /// <summary>
        /// The shared list of the standard icons (keys "users", "user", "refmodel", "language", "model").
        /// </summary>
        public static ImageList ImageList
        {
            get { return H2Std.ImageList; }
        }

        public static int GetImageIndex(string key)
        {
            return H2Std.GetImageIndex(key);
        }

        #endregion

        #region "New"

        public UserManagementWindow(Workspace workspace)
        {
            _workspace = workspace;
            _user = workspace.ObjectTreeRoot.GetCurrentUser();

            this.Text = "Benutzerverwaltung - " + _user.Name;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            _pages = new ContentBase[] { new ContentUsers(this), new ContentUserGroups(this), new ContentRights(this) };
            string[] titles = new string[] { "Benutzer", "Benutzergruppen", "Rechte" };

            _tabControl = new TabControl();
            _tabControl.Location = new System.Drawing.Point(3, 3);
            for (int i = 0; i < _pages.Length; i++)
            {
                TabPage page = new TabPage(titles[i]);
                page.Controls.Add(_pages[i]);
                _tabControl.TabPages.Add(page);
            }
            _tabControl.Deselecting += new TabControlCancelEventHandler(tabControl_Deselecting);
            _tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);

            _buttonClose = new Button();
            _buttonClose.Text = "Schließen";
            _buttonClose.Size = new System.Drawing.Size(80, 24);
            _buttonClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = _buttonClose;

            this.Controls.Add(_tabControl);
            this.Controls.Add(_buttonClose);
        }

        #endregion

        public IObjectTreeRoot ObjectTreeRoot
        {
            get { return _workspace.ObjectTreeRoot; }
        }

        /// <summary>
        /// The logged-in user, whose rights enable the pages' controls.
        /// </summary>
        public IUser User
        {
            get { return _user; }
        }

        public ContentBase CurrentPage
        {
            get { return _pages[_tabControl.SelectedIndex]; }
        }

        /// <summary>
        /// The rights of the logged-in user may have changed: every page enables its controls again.
        /// </summary>
        public void EnableButtonsByRights()
        {
            foreach (ContentBase page in _pages)
                page.EnableButtonsByRights();
        }

        #region "Ereignismethoden"

        /// <summary>
        /// The pages have scaled themselves to the screen's font: the tabs take the largest, the
        /// window the tabs.
        /// </summary>
        private void FitPages()
        {
            int width = 0, height = 0;
            foreach (ContentBase page in _pages)
            {
                width = Math.Max(width, page.Width);
                height = Math.Max(height, page.Height);
            }
            _tabControl.Size = new System.Drawing.Size(width + 20, height + 40);
            System.Drawing.Rectangle inner = _tabControl.DisplayRectangle;
            _tabControl.Size = new System.Drawing.Size(_tabControl.Width + width - inner.Width, _tabControl.Height + height - inner.Height);
            _buttonClose.Location = new System.Drawing.Point(_tabControl.Right - _buttonClose.Width, _tabControl.Bottom + 6);
            this.ClientSize = new System.Drawing.Size(_tabControl.Right + 3, _buttonClose.Bottom + 6);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FitPages();
            CurrentPage.RefreshView();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!CurrentPage.ConfirmClose())
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        private void tabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex >= 0 && !_pages[e.TabPageIndex].ConfirmClose())
                e.Cancel = true;
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentPage.RefreshView();
            CurrentPage.EnableButtonsByRights();
        }

        #endregion
    }
}
