/*
 * A Windows Forms panel for editing user groups: the left list picks a group, the upper box edits
 * its name and picture, and the checked list below shows and changes which users belong to it.
 * RefreshView fills the group list and loads the selected group into the editors. Choosing another
 * group first saves a pending name change, and the choice is undone if that save fails.
 * _selectedUserGroup and _lastIndex carry the current group and its row between event handlers.
 * Each list refill detaches that list's own event handler, so changes made by code trigger neither
 * saving nor membership changes.
 */
using System;
using System.Windows.Forms;

using UserManagement.Properties;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.UserManagement;

namespace UserManagement.Content
{
    public partial class ContentUserGroups : ContentBase
    {
        /// <summary>
        /// Group being edited. When it is null, the editors are cleared, renaming does nothing and
        /// check changes in the user list are ignored.
        /// </summary>
        private IUserGroup _selectedUserGroup = null;
        /// <summary>
        /// Row of _selectedUserGroup in listViewUserGroups, or -1 before the first selection. It is
        /// used to restore the selection after a failed save or a deletion.
        /// </summary>
        private int _lastIndex = -1;
        
        #region "New/Dispose"

        private ContentUserGroups()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor builds only the controls. This one also ties the panel to
        /// its window, which supplies the object tree, the user's rights and the images.
        /// </summary>
        public ContentUserGroups(UserManagementWindow window)
            : base(window)
        {
            InitializeComponent();

            // Both lists share the window's image list, so the indices from GetImageIndex("users")
            // and GetImageIndex("user") resolve against it.
            this.listViewUsers.SmallImageList = UserManagementWindow.ImageList;
            this.listViewUserGroups.SmallImageList = UserManagementWindow.ImageList;

            this.EnableButtonsByRights();
        }

        #endregion

        #region "Eingabeprüfung"

        /// <summary>
        /// With no group loaded, any text counts as a new name.
        /// </summary>
        private bool IsDifferentName()
        {
            if (_selectedUserGroup == null)
                return true;

            return textBoxName.Text != _selectedUserGroup.Name;
        }

        /// <summary>
        /// An empty name fails first. Uniqueness is only checked when the text differs from the
        /// group's current name, so the group's own name never counts as taken. The result is both
        /// shown through the error provider and returned.
        /// </summary>
        private bool CheckName()
        {
            string error = "";

            if (textBoxName.Text.Length == 0)
                error = "Der Gruppenname darf nicht leer bleiben!";
            else if ((IsDifferentName()) && (!this.Window.ObjectTreeRoot.NewUserGroupPossible(textBoxName.Text)))
                error = "Der Gruppenname ist bereits belegt!";

            if (error.Length > 0)
            {
                this.errorProviderName.SetError(textBoxName, error);
                return false;
            }
            else
            {
                this.errorProviderName.Clear();
                return true;
            }
        }

        #endregion
        #region "Speicherung"

        /// <summary>
        /// Returns true, which lets callers go on, when there is nothing to save. It returns false
        /// only when a changed name fails CheckName. After renaming, the list is rebuilt so the new
        /// name shows, and the selection is restored by row.
        /// </summary>
        private bool SaveName()
        {
            if (_selectedUserGroup == null)
                return true;

            if (!IsDifferentName())
                return true;

            if (!CheckName())
                return false;

            this.Window.ObjectTreeRoot.RenameUserGroup(_selectedUserGroup, textBoxName.Text);
            this.PopulateUserGroups();

            return true;
        }

        #endregion

        #region "Rechte"

        public override void EnableButtonsByRights()
        {
            base.EnableButtonsByRights();

            // Each right enables its own controls. Editing membership needs both UserGroup_Data
            // and Users_Edit.
            bool bEditRights = this.Window.User.CheckRole(UserGroupRoleType.UserGroup_Edit);
            bool bDeleteRights = this.Window.User.CheckRole(UserGroupRoleType.UserGroup_Delete);
            bool bDataRights = this.Window.User.CheckRole(UserGroupRoleType.UserGroup_Data);

            toolStripButtonAdd.Enabled = bEditRights;
            toolStripButtonDelete.Enabled = bDeleteRights;

            buttonImage.Enabled = bDataRights;
            textBoxName.Enabled = bDataRights;

            listViewUsers.Enabled = bDataRights && this.Window.User.CheckRole(UserGroupRoleType.Users_Edit);

            this.textBoxName.BackColor = System.Drawing.Color.White;
            this.listViewUsers.BackColor = System.Drawing.Color.White;
        }

        #endregion

        #region "Schließbedinungen"

        /// <summary>
        /// An invalid pending name makes SaveChanges return false, which blocks closing.
        /// </summary>
        public override bool ConfirmClose()
        {
            if (!base.ConfirmClose())
                return false;

            return SaveChanges();
        }

        #endregion
        #region "Aktualisierung"

        public override void RefreshView()
        {
            base.RefreshView();

            PopulateUserGroups();
            // On the first fill the row is selected with the handler detached: load its group.
            if (_selectedUserGroup == null && listViewUserGroups.SelectedItems.Count > 0)
            {
                _selectedUserGroup = (IUserGroup)listViewUserGroups.SelectedItems[0].Tag;
                _lastIndex = listViewUserGroups.SelectedIndices[0];
            }
            // Shows the current group, or clears the editors when none is selected.
            UpdateUserGroupData();
        }

        #endregion

        #region "Eigene Methoden"

        private bool SaveChanges()
        {
            return SaveName();
        }

        /// <summary>
        /// Rebuilds the list from the object tree with the selection handler detached. Changes made
        /// here therefore neither save nor replace _selectedUserGroup.
        /// </summary>
        private void PopulateUserGroups()
        {
            listViewUserGroups.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(listViewUserGroups_ItemSelectionChanged);
            this.listViewUserGroups.BeginUpdate();

            // Aktuellen Index merken
            int iIndex = 0;
            if (listViewUserGroups.SelectedIndices.Count > 0)
                iIndex = listViewUserGroups.SelectedIndices[0];
            listViewUserGroups.SelectedIndices.Clear();
            
            listViewUserGroups.Items.Clear();
            
            foreach (IUserGroup userGroup in this.Window.ObjectTreeRoot.UserGroups)
            {
                ListViewItem item = new ListViewItem(userGroup.Name, UserManagementWindow.GetImageIndex("users"));
                item.Tag = userGroup;
                listViewUserGroups.Items.Add(item);
            }

            // The selection is restored by position, not by group. If the list shrank below the
            // old index, nothing is selected. For example, row 2 of 3 selected, then 2 items
            // remain: index 2 is not below 2.
            if (iIndex < listViewUserGroups.Items.Count)
                listViewUserGroups.SelectedIndices.Add(iIndex);

            this.listViewUserGroups.EndUpdate();
            this.listViewUserGroups.Update();
            // The handler is reattached only after the update, so later selections made by code,
            // as in DeleteUserGroup, do go through it.
            listViewUserGroups.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listViewUserGroups_ItemSelectionChanged);
        }

        private void UpdateUserGroupData()
        {
            if (_selectedUserGroup == null)
            {
                textBoxName.Text = "";
                pictureBoxUser.Image = null;
            }
            else
            {
                textBoxName.Text = _selectedUserGroup.Name;

                // The picture is stored as bytes. Null bytes mean no picture.
                if (_selectedUserGroup.Image == null)
                    pictureBoxUser.Image = null;
                else
                    pictureBoxUser.Image = BaseGeneric.Utils.Image.FromBytes(_selectedUserGroup.Image);
            }

            // The check marks depend on the selected group, so the user list is refilled whenever
            // it changes.
            PopulateUsers();
        }

        /// <summary>
        /// Check marks are set while ItemChecked is detached, so filling the list calls neither
        /// JoinGroup nor LeaveGroup. With no group selected, every user appears unchecked.
        /// </summary>
        private void PopulateUsers()
        {
            this.listViewUsers.ItemChecked -= new ItemCheckedEventHandler(listViewUsers_ItemChecked);
            this.listViewUsers.BeginUpdate();
            
            listViewUsers.Items.Clear();

            foreach (IUser user in this.Window.ObjectTreeRoot.Users)
            {
                ListViewItem item = new ListViewItem(user.Displayname, UserManagementWindow.GetImageIndex("user"));
                item.Tag = user;
                if (_selectedUserGroup != null)
                {
                    if (user.IsInGroup(_selectedUserGroup))
                        item.Checked = true;
                }

                listViewUsers.Items.Add(item);
            }

            this.listViewUsers.EndUpdate();
            this.listViewUsers.Update();
            this.listViewUsers.ItemChecked += new ItemCheckedEventHandler(listViewUsers_ItemChecked);
        }

        /// <summary>
        /// Tries UserGroup1, UserGroup2 and so on until NewUserGroupPossible accepts one. Because i
        /// is incremented before the limit test, UserGroup100 already gives i = 101 and returns. So
        /// only UserGroup1 to UserGroup99 are tried, and nothing is created if all are taken.
        /// </summary>
        private void GenerateUserGroup()
        {
            string name;
            int i = 1;

            do
            {
                name = "UserGroup" + (i++).ToString();
                if (i > 100)
                    return;
            } while (!this.Window.ObjectTreeRoot.NewUserGroupPossible(name));

            IUserGroup group = this.Window.ObjectTreeRoot.NewUserGroup(name);
            ListViewItem item = new ListViewItem(group.Name, UserManagementWindow.GetImageIndex("users"));
            item.Tag = group;

            // The new row is appended instead of rebuilding the list. Selecting it raises
            // ItemSelectionChanged, which saves any pending name and loads the new group.
            listViewUserGroups.Items.Add(item);
            listViewUserGroups.SelectedIndices.Clear();
            listViewUserGroups.SelectedIndices.Add(listViewUserGroups.Items.Count - 1);
        }

        /// <summary>
        /// After deletion the same row is selected again, or the last row if the list got shorter.
        /// Example: groups A, B, C with C (row 2) deleted leaves 2 rows; 2 &gt; 2 is false, so row
        /// 1 is selected. Deleting B instead selects row 1, now C.
        /// </summary>
        void DeleteUserGroup()
        {
            if (_selectedUserGroup == null)
                return;

            this.Window.ObjectTreeRoot.DeleteUserGroup(_selectedUserGroup);
            // Clearing the group here makes the selection handler skip saving the deleted group's
            // name.
            _selectedUserGroup = null;

            PopulateUserGroups();

            listViewUserGroups.SelectedIndices.Clear();
            if (listViewUserGroups.Items.Count > 0)
            {
                if (listViewUserGroups.Items.Count > _lastIndex)
                    listViewUserGroups.SelectedIndices.Add(_lastIndex);
                else
                    listViewUserGroups.SelectedIndices.Add(listViewUserGroups.Items.Count - 1);
            }
        }

        #endregion
        #region "Ereignismethoden"

        /// <summary>
        /// Raised for deselection as well as selection. Saving is attempted only when a group is
        /// already loaded. If saving fails, the handler is detached and the selection is put back
        /// on _lastIndex, so the user stays on the group with the invalid name.
        /// </summary>
        private void listViewUserGroups_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (_lastIndex < 0 || _selectedUserGroup == null || SaveChanges())
            {
                // When nothing is selected, the current group is kept and only reloaded.
                if(listViewUserGroups.SelectedItems.Count > 0)
                {
                    _selectedUserGroup = (IUserGroup)e.Item.Tag;
                    _lastIndex = listViewUserGroups.Items.IndexOf(e.Item);
                }
                UpdateUserGroupData();
            }
            else
            {
                listViewUserGroups.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(listViewUserGroups_ItemSelectionChanged);

                listViewUserGroups.SelectedIndices.Clear();

                if (_lastIndex < listViewUserGroups.Items.Count)
                    listViewUserGroups.SelectedIndices.Add(_lastIndex);

                listViewUserGroups.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listViewUserGroups_ItemSelectionChanged);
            }
        }
        
        /// <summary>
        /// Validates on every keystroke so the error shows at once. Saving happens only on Leave.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            CheckName();
        }
        
        private void textBoxName_Leave(object sender, EventArgs e)
        {
            // The result is ignored. An invalid name stays in the box with its error and is
            // checked again when switching groups or closing.
            SaveName();
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            GenerateUserGroup();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteUserGroup();
        }

        /// <summary>
        /// Membership changes as soon as a box is toggled. Joining only happens when
        /// JoinGroupPossible allows it.
        /// </summary>
        private void listViewUsers_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_selectedUserGroup == null)
                return;

            if (e.Item.Checked)
            {
                if (((IUser)e.Item.Tag).JoinGroupPossible(_selectedUserGroup))
                    ((IUser)e.Item.Tag).JoinGroup(_selectedUserGroup);
            }
            else
                ((IUser)e.Item.Tag).LeaveGroup(_selectedUserGroup);
        }

        /// <summary>
        /// The chosen file is shown, converted to bytes, stored on the group and flushed. Any
        /// exception is shown in a message box instead of being passed on.
        /// </summary>
        private void buttonImage_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.bmp, *.png)|*.jpg; *.jpeg; *.gif; *.bmp; *.png";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    this.pictureBoxUser.Image = new System.Drawing.Bitmap(ofd.FileName);
                    _selectedUserGroup.Image = BaseGeneric.Utils.Image.ToBytes(this.pictureBoxUser.Image);
                    _selectedUserGroup.FlushAndNotify();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Fehler beim Laden des Bildes:\n" + ex.Message, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
