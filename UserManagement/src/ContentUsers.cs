using System;
using System.Windows.Forms;

using RemoteObjects.ObjectTree.UserManagement;

namespace UserManagement.Content
{
    /// <summary>
    /// The server's users: create (with the password typed in), delete, rename, set the password.
    /// </summary>
    public class ContentUsers : ContentBase
    {
        private ListView listViewUsers = new ListView();
        private Button buttonAdd = new Button();
        private Button buttonDelete = new Button();
        private TextBox textBoxName = new TextBox();
        private TextBox textBoxPassword = new TextBox();
        private Button buttonPassword = new Button();
        private ErrorProvider errorProvider = new ErrorProvider();

        /// <summary>
        /// Null when no user is selected. Rights and all edit handlers test it.
        /// </summary>
        private IUser _selectedUser = null;

        #region "New"

        public ContentUsers(UserManagementWindow window)
            : base(window)
        {
            GroupBox groupBoxList = new GroupBox();
            groupBoxList.Text = "Benutzer auswählen";
            // Fixed pixel bounds inside the 660 by 400 control set below.
            groupBoxList.SetBounds(3, 3, 200, 394);
            buttonAdd.Text = "Anlegen";
            buttonAdd.SetBounds(6, 17, 90, 24);
            buttonDelete.Text = "Löschen";
            buttonDelete.SetBounds(104, 17, 90, 24);
            listViewUsers.SetBounds(6, 44, 188, 344);
            listViewUsers.View = View.List;
            listViewUsers.MultiSelect = false;
            listViewUsers.HideSelection = false;
            listViewUsers.SmallImageList = UserManagementWindow.ImageList;
            groupBoxList.Controls.Add(buttonAdd);
            groupBoxList.Controls.Add(buttonDelete);
            groupBoxList.Controls.Add(listViewUsers);

            GroupBox groupBoxUser = new GroupBox();
            groupBoxUser.Text = "Benutzer";
            groupBoxUser.SetBounds(209, 3, 448, 120);
            Label labelName = new Label();
            labelName.Text = "Benutzername";
            labelName.SetBounds(6, 22, 200, 16);
            textBoxName.SetBounds(6, 40, 200, 20);
            Label labelPassword = new Label();
            labelPassword.Text = "Passwort";
            labelPassword.SetBounds(6, 66, 200, 16);
            textBoxPassword.SetBounds(6, 84, 200, 20);
            textBoxPassword.UseSystemPasswordChar = true;
            buttonPassword.Text = "Passwort setzen";
            buttonPassword.SetBounds(216, 82, 120, 24);
            groupBoxUser.Controls.AddRange(new Control[] { labelName, textBoxName, labelPassword, textBoxPassword, buttonPassword });

            errorProvider.ContainerControl = this;
            this.Controls.Add(groupBoxList);
            this.Controls.Add(groupBoxUser);
            this.Size = new System.Drawing.Size(660, 400);

            buttonAdd.Click += new EventHandler(buttonAdd_Click);
            buttonDelete.Click += new EventHandler(buttonDelete_Click);
            listViewUsers.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listViewUsers_ItemSelectionChanged);
            textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
            textBoxName.Leave += new EventHandler(textBoxName_Leave);
            buttonPassword.Click += new EventHandler(buttonPassword_Click);

            // With no user selected, only Add can be enabled.
            this.EnableButtonsByRights();
        }

        #endregion

        #region "Rechte"

        public override void EnableButtonsByRights()
        {
            base.EnableButtonsByRights();

            buttonAdd.Enabled = this.Window.User.CheckRole(UserGroupRoleType.CreateUsers);
            // Delete needs a selected user as well as the right.
            buttonDelete.Enabled = _selectedUser != null && this.Window.User.CheckRole(UserGroupRoleType.DeleteUsers);

            // Each user edits their own data; other users need the right to edit users.
            bool bEditRights = _selectedUser != null
                && (_selectedUser.ID == this.Window.User.ID || this.Window.User.CheckRole(UserGroupRoleType.EditUsers));
            textBoxName.Enabled = bEditRights;
            buttonPassword.Enabled = bEditRights;
        }

        #endregion

        #region "Schließbedingungen"

        public override bool ConfirmClose()
        {
            // Short-circuits: the name is not saved when the base refuses to close.
            return base.ConfirmClose() && SaveName();
        }

        #endregion

        #region "Aktualisierung"

        public override void RefreshView()
        {
            base.RefreshView();

            PopulateUsers();
        }

        #endregion

        #region "Eigene Methoden"

        private bool CheckName()
        {
            string error = "";
            // Trimmed, so a name of only spaces counts as empty. The name that gets saved is not
            // trimmed.
            if (textBoxName.Text.Trim().Length == 0)
                error = "Der Benutzername darf nicht leer bleiben!";
            else if (_selectedUser != null && textBoxName.Text != _selectedUser.Name && this.Window.ObjectTreeRoot.FindUser(textBoxName.Text) != null)
                error = "Der Benutzername ist bereits belegt!";

            // An empty message removes the marker.
            errorProvider.SetError(textBoxName, error);
            return error.Length == 0;
        }

        private bool SaveName()
        {
            if (_selectedUser == null || textBoxName.Text == _selectedUser.Name)
                return true;
            if (!CheckName())
                return false;

            this.Window.ObjectTreeRoot.RenameUser(_selectedUser, textBoxName.Text);
            // The row text is updated in place, so the selection and handlers are left alone.
            foreach (ListViewItem item in listViewUsers.Items)
                if (((IUser)item.Tag).ID == _selectedUser.ID)
                    item.Text = _selectedUser.Displayname;
            return true;
        }

        /// <summary>
        /// Fills the list from the server and selects the selected user again (or none).
        /// </summary>
        private void PopulateUsers()
        {
            // Detached so that rebuilding the list does not run the save-and-select path.
            listViewUsers.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(listViewUsers_ItemSelectionChanged);
            listViewUsers.BeginUpdate();
            listViewUsers.Items.Clear();

            ListViewItem selected = null;
            foreach (IUser user in this.Window.ObjectTreeRoot.Users)
            {
                ListViewItem item = new ListViewItem(user.Displayname, UserManagementWindow.GetImageIndex("user"));
                item.Tag = user;
                listViewUsers.Items.Add(item);
                if (_selectedUser != null && user.ID == _selectedUser.ID)
                    selected = item;
            }
            if (selected != null)
                selected.Selected = true;

            listViewUsers.EndUpdate();
            listViewUsers.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listViewUsers_ItemSelectionChanged);
            // A user no longer listed, such as one just deleted, leaves nothing selected and the
            // fields empty.
            SelectUser(selected == null ? null : (IUser)selected.Tag);
        }

        private void SelectUser(IUser user)
        {
            _selectedUser = user;
            // Detached so that loading a stored name does not run CheckName.
            textBoxName.TextChanged -= new EventHandler(textBoxName_TextChanged);
            textBoxName.Text = user == null ? "" : user.Name;
            textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
            // The password field is cleared so it is never carried over to another user.
            textBoxPassword.Text = "";
            errorProvider.Clear();
            // Edit rights depend on which user is selected.
            EnableButtonsByRights();
        }

        #endregion

        #region "Ereignismethoden"

        private void listViewUsers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Deselect events are ignored, so the loaded user stays until another row is selected.
            if (!e.IsSelected)
                return;
            // A pending invalid name keeps the old user selected.
            if (!SaveName())
            {
                // This fires the handler again with IsSelected false, and that call returns at
                // once.
                e.Item.Selected = false;
                return;
            }
            SelectUser((IUser)e.Item.Tag);
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            CheckName();
        }

        private void textBoxName_Leave(object sender, EventArgs e)
        {
            SaveName();
        }

        /// <summary>
        /// Creates "User1", "User2", ... with the password typed in, which must not be empty.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A pending invalid rename blocks creation.
            if (!SaveName())
                return;
            if (textBoxPassword.Text.Length == 0)
            {
                errorProvider.SetError(textBoxPassword, "Bitte zuerst das Passwort des neuen Benutzers eingeben!");
                return;
            }

            string name;
            int i = 1;
            do
            {
                // Candidates run User1 to User99. When all are taken, the method returns and no
                // user is created.
                name = "User" + (i++).ToString();
                if (i > 100)
                    return;
            } while (this.Window.ObjectTreeRoot.FindUser(name) != null);

            // Set before the rebuild so that PopulateUsers selects the new row.
            _selectedUser = this.Window.ObjectTreeRoot.NewUser(name, textBoxPassword.Text);
            PopulateUsers();
            // Focus lets the generated name be overwritten, and Leave then saves it.
            textBoxName.Focus();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (_selectedUser == null)
                return;
            if (MessageBox.Show(this, "Benutzer \"" + _selectedUser.Name + "\" löschen?", "Benutzer löschen",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // A typed but unsaved name is dropped along with the user.
            this.Window.ObjectTreeRoot.DeleteUser(_selectedUser);
            // Cleared first so that the rebuild selects nothing and empties the fields.
            _selectedUser = null;
            PopulateUsers();
        }

        private void buttonPassword_Click(object sender, EventArgs e)
        {
            if (_selectedUser == null)
                return;
            if (textBoxPassword.Text.Length == 0)
            {
                errorProvider.SetError(textBoxPassword, "Das Passwort darf nicht leer bleiben!");
                return;
            }

            // Applied at once and independent of SaveName.
            _selectedUser.Password = textBoxPassword.Text;
            textBoxPassword.Text = "";
            // Removes any empty-password marker left from an earlier attempt.
            errorProvider.SetError(textBoxPassword, "");
        }

        #endregion
    }
}
