/*
 * Edits permissions in a panel with two trees and two checkbox panels. The left tree lists user
 * groups with their users. The right tree lists ref models, their languages and their models. One
 * checkbox panel shows global roles and the other shows the roles for the selected object tree
 * node; they sit in the same place and only one is visible at a time. Selecting a node stores its
 * Tag in _selectedUserGroup or _selectedObjectTree. Every role change goes through AddRole,
 * RemoveRole or SetRoles, which write only to a selected IUserGroup and then call UpdateRights to
 * reload the checkboxes and their enabled state. The trees are filled only by RefreshView, and it
 * fills the user tree first so the object tree can be colored for the chosen group.
 */
namespace UserManagement.Content
{
    public class ContentRights : ContentBase
    {
        #region Components
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Three levels deep: ref model, then language, then model. Each node's Tag holds the
        /// domain object it shows, and ColorizeObjectTree and the selection handler cast those Tags
        /// back.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewObjectTree;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Holds the checkboxes for the selected object tree node. It has the same location and
        /// size as groupBoxAdminRights, so the code shows one or the other by toggling Visible.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxRights;
        /// <summary>
        /// Switches back to the global-role panel by clearing the object tree selection.
        /// </summary>
        private System.Windows.Forms.Button buttonAdminRights;
        /// <summary>
        /// Pushes the group's roles on the selected node down to every node below it.
        /// </summary>
        private System.Windows.Forms.Button buttonCopyRights;
        /// <summary>
        /// Holds the global-role checkboxes, shown while _selectedObjectTree is null.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxAdminRights;
        /// <summary>
        /// Top-level nodes are groups and their children are users; each node's Tag holds the
        /// IUserGroup or IUser it shows.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewUserGroups;
        private System.Windows.Forms.CheckBox checkBoxEditUsers;
        private System.Windows.Forms.CheckBox checkBoxCreateUsers;
        private System.Windows.Forms.CheckBox checkBoxCreateProjects;
        private System.Windows.Forms.CheckBox checkBoxGrantRights;
        /// <summary>
        /// Master checkbox of the global panel: while it is checked, the other eight global
        /// checkboxes are disabled and mirror its state.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAdmin;
        private System.Windows.Forms.CheckBox checkBoxCreateUserGroups;
        private System.Windows.Forms.CheckBox checkBoxDeleteUsers;
        private System.Windows.Forms.CheckBox checkBoxDeleteUserGroups;
        private System.Windows.Forms.CheckBox checkBoxEditUserGroups;
        /// <summary>
        /// SetCheckBoxesState changes its label and visibility to match the level of the selected
        /// object tree node.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCreateSublevel;
        private System.Windows.Forms.CheckBox checkBoxDelete;
        private System.Windows.Forms.CheckBox checkBoxEdit;
        private System.Windows.Forms.CheckBox checkBoxRead;
        private System.Windows.Forms.CheckBox checkBoxRights;
        /// <summary>
        /// Master checkbox of the node panel; while it is checked, the five node checkboxes next to
        /// it are disabled and mirror its state.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.Button buttonCollapseAll;
        private System.Windows.Forms.Button buttonExpandAll;
        private System.Windows.Forms.Button buttonPaste;
        private System.Windows.Forms.Button buttonCopy;

        #endregion

        #region Private vars

        /// <summary>
        /// Tag of the selected user tree node, either an IUserGroup or an IUser; the methods tell
        /// the two apart with as-casts. It starts null, and PopulateUserGroups sets it to the first
        /// group while it is still null.
        /// </summary>
        private object _selectedUserGroup;
        /// <summary>
        /// Tag of the selected object tree node (IRefModel, ILanguage or IModel), or null while the
        /// global panel is shown. This null test picks the branch in EnableButtonsByRights,
        /// SetCheckBoxesState and the copy and paste handlers.
        /// </summary>
        private object _selectedObjectTree;
        /// <summary>
        /// Filled by the copy button while the global panel is shown; null means nothing was
        /// copied, so paste does nothing. It is kept across selection changes, so the set can be
        /// pasted onto another group.
        /// </summary>
        private RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType? _copiedUserGroupRole;
        /// <summary>
        /// Filled by the copy button while a node is selected; null means nothing was copied. It is
        /// kept across selection changes, so the set can be pasted onto another node or group.
        /// </summary>
        private RemoteObjects.ObjectTree.UserManagement.RelationRoleType? _copiedRelationRole;
        #endregion

        // Dispose

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the Dispose() path; with disposing false,
            // only the base class cleans up.
            if (disposing
                && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        // Components
        
        #region Components
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeViewUserGroups = new System.Windows.Forms.TreeView();
            this.treeViewObjectTree = new System.Windows.Forms.TreeView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonPaste = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonCollapseAll = new System.Windows.Forms.Button();
            this.buttonExpandAll = new System.Windows.Forms.Button();
            this.buttonCopyRights = new System.Windows.Forms.Button();
            this.buttonAdminRights = new System.Windows.Forms.Button();
            this.groupBoxRights = new System.Windows.Forms.GroupBox();
            this.checkBoxCreateSublevel = new System.Windows.Forms.CheckBox();
            this.checkBoxDelete = new System.Windows.Forms.CheckBox();
            this.checkBoxEdit = new System.Windows.Forms.CheckBox();
            this.checkBoxRead = new System.Windows.Forms.CheckBox();
            this.checkBoxRights = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.groupBoxAdminRights = new System.Windows.Forms.GroupBox();
            this.checkBoxDeleteUserGroups = new System.Windows.Forms.CheckBox();
            this.checkBoxEditUserGroups = new System.Windows.Forms.CheckBox();
            this.checkBoxCreateUserGroups = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteUsers = new System.Windows.Forms.CheckBox();
            this.checkBoxEditUsers = new System.Windows.Forms.CheckBox();
            this.checkBoxCreateUsers = new System.Windows.Forms.CheckBox();
            this.checkBoxCreateProjects = new System.Windows.Forms.CheckBox();
            this.checkBoxGrantRights = new System.Windows.Forms.CheckBox();
            this.checkBoxAdmin = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxRights.SuspendLayout();
            this.groupBoxAdminRights.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeViewUserGroups);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 394);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Benutzer-/Gruppe auswählen";
            // 
            // treeViewUserGroups
            // 
            this.treeViewUserGroups.HideSelection = false;
            this.treeViewUserGroups.Location = new System.Drawing.Point(6, 19);
            this.treeViewUserGroups.Name = "treeViewUserGroups";
            this.treeViewUserGroups.Size = new System.Drawing.Size(188, 369);
            this.treeViewUserGroups.TabIndex = 1;
            this.treeViewUserGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewUserGroups_AfterSelect);
            // 
            // treeViewObjectTree
            // 
            this.treeViewObjectTree.HideSelection = false;
            this.treeViewObjectTree.Location = new System.Drawing.Point(6, 19);
            this.treeViewObjectTree.Name = "treeViewObjectTree";
            this.treeViewObjectTree.Size = new System.Drawing.Size(350, 273);
            this.treeViewObjectTree.TabIndex = 0;
            this.treeViewObjectTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjectTree_AfterSelect);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonPaste);
            this.groupBox2.Controls.Add(this.buttonCopy);
            this.groupBox2.Controls.Add(this.buttonCollapseAll);
            this.groupBox2.Controls.Add(this.buttonExpandAll);
            this.groupBox2.Controls.Add(this.buttonCopyRights);
            this.groupBox2.Controls.Add(this.buttonAdminRights);
            this.groupBox2.Controls.Add(this.treeViewObjectTree);
            this.groupBox2.Location = new System.Drawing.Point(209, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 298);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Objektbaumelement auswählen";
            // 
            // buttonPaste
            // 
            this.buttonPaste.Location = new System.Drawing.Point(362, 242);
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new System.Drawing.Size(80, 50);
            this.buttonPaste.TabIndex = 6;
            this.buttonPaste.Text = "Rechtesatz einfügen";
            this.buttonPaste.UseVisualStyleBackColor = true;
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(362, 186);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(80, 50);
            this.buttonCopy.TabIndex = 5;
            this.buttonCopy.Text = "Rechtesatz kopieren";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.Location = new System.Drawing.Point(361, 46);
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.Size = new System.Drawing.Size(21, 21);
            this.buttonCollapseAll.TabIndex = 2;
            this.buttonCollapseAll.Text = "-";
            this.buttonCollapseAll.UseVisualStyleBackColor = true;
            this.buttonCollapseAll.Click += new System.EventHandler(this.buttonCollapseAll_Click);
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.Location = new System.Drawing.Point(362, 19);
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.Size = new System.Drawing.Size(21, 21);
            this.buttonExpandAll.TabIndex = 1;
            this.buttonExpandAll.Text = "+";
            this.buttonExpandAll.UseVisualStyleBackColor = true;
            this.buttonExpandAll.Click += new System.EventHandler(this.buttonExpandAll_Click);
            // 
            // buttonCopyRights
            // 
            this.buttonCopyRights.Location = new System.Drawing.Point(362, 130);
            this.buttonCopyRights.Name = "buttonCopyRights";
            this.buttonCopyRights.Size = new System.Drawing.Size(80, 50);
            this.buttonCopyRights.TabIndex = 4;
            this.buttonCopyRights.Text = "Rechte auf Unterebenen übertragen";
            this.buttonCopyRights.UseVisualStyleBackColor = true;
            this.buttonCopyRights.Click += new System.EventHandler(this.buttonCopyRights_Click);
            // 
            // buttonAdminRights
            // 
            this.buttonAdminRights.Location = new System.Drawing.Point(362, 74);
            this.buttonAdminRights.Name = "buttonAdminRights";
            this.buttonAdminRights.Size = new System.Drawing.Size(80, 50);
            this.buttonAdminRights.TabIndex = 3;
            this.buttonAdminRights.Text = "Adminrechte anzeigen";
            this.buttonAdminRights.UseVisualStyleBackColor = true;
            this.buttonAdminRights.Click += new System.EventHandler(this.buttonAdminRights_Click);
            // 
            // groupBoxRights
            // 
            this.groupBoxRights.Controls.Add(this.checkBoxCreateSublevel);
            this.groupBoxRights.Controls.Add(this.checkBoxDelete);
            this.groupBoxRights.Controls.Add(this.checkBoxEdit);
            this.groupBoxRights.Controls.Add(this.checkBoxRead);
            this.groupBoxRights.Controls.Add(this.checkBoxRights);
            this.groupBoxRights.Controls.Add(this.checkBoxAll);
            this.groupBoxRights.Location = new System.Drawing.Point(209, 307);
            this.groupBoxRights.Name = "groupBoxRights";
            this.groupBoxRights.Size = new System.Drawing.Size(448, 90);
            this.groupBoxRights.TabIndex = 5;
            this.groupBoxRights.TabStop = false;
            this.groupBoxRights.Text = "Objektbaumrechte";
            // 
            // checkBoxCreateSublevel
            // 
            this.checkBoxCreateSublevel.AutoSize = true;
            this.checkBoxCreateSublevel.Location = new System.Drawing.Point(315, 50);
            this.checkBoxCreateSublevel.Name = "checkBoxCreateSublevel";
            this.checkBoxCreateSublevel.Size = new System.Drawing.Size(124, 17);
            this.checkBoxCreateSublevel.TabIndex = 13;
            this.checkBoxCreateSublevel.Text = "Unterebene erstellen";
            this.checkBoxCreateSublevel.UseVisualStyleBackColor = true;
            this.checkBoxCreateSublevel.CheckedChanged += new System.EventHandler(this.checkBoxCreateSublevel_CheckedChanged);
            // 
            // checkBoxDelete
            // 
            this.checkBoxDelete.AutoSize = true;
            this.checkBoxDelete.Location = new System.Drawing.Point(315, 27);
            this.checkBoxDelete.Name = "checkBoxDelete";
            this.checkBoxDelete.Size = new System.Drawing.Size(67, 17);
            this.checkBoxDelete.TabIndex = 12;
            this.checkBoxDelete.Text = "Löschen";
            this.checkBoxDelete.UseVisualStyleBackColor = true;
            this.checkBoxDelete.CheckedChanged += new System.EventHandler(this.checkBoxDelete_CheckedChanged);
            // 
            // checkBoxEdit
            // 
            this.checkBoxEdit.AutoSize = true;
            this.checkBoxEdit.Location = new System.Drawing.Point(163, 50);
            this.checkBoxEdit.Name = "checkBoxEdit";
            this.checkBoxEdit.Size = new System.Drawing.Size(77, 17);
            this.checkBoxEdit.TabIndex = 11;
            this.checkBoxEdit.Text = "Bearbeiten";
            this.checkBoxEdit.UseVisualStyleBackColor = true;
            this.checkBoxEdit.CheckedChanged += new System.EventHandler(this.checkBoxEdit_CheckedChanged);
            // 
            // checkBoxRead
            // 
            this.checkBoxRead.AutoSize = true;
            this.checkBoxRead.Location = new System.Drawing.Point(163, 27);
            this.checkBoxRead.Name = "checkBoxRead";
            this.checkBoxRead.Size = new System.Drawing.Size(55, 17);
            this.checkBoxRead.TabIndex = 10;
            this.checkBoxRead.Text = "Lesen";
            this.checkBoxRead.UseVisualStyleBackColor = true;
            this.checkBoxRead.CheckedChanged += new System.EventHandler(this.checkBoxRead_CheckedChanged);
            // 
            // checkBoxRights
            // 
            this.checkBoxRights.AutoSize = true;
            this.checkBoxRights.Location = new System.Drawing.Point(6, 50);
            this.checkBoxRights.Name = "checkBoxRights";
            this.checkBoxRights.Size = new System.Drawing.Size(109, 17);
            this.checkBoxRights.TabIndex = 9;
            this.checkBoxRights.Text = "Rechte vergeben";
            this.checkBoxRights.UseVisualStyleBackColor = true;
            this.checkBoxRights.CheckedChanged += new System.EventHandler(this.checkBoxRights_CheckedChanged);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(6, 27);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(43, 17);
            this.checkBoxAll.TabIndex = 8;
            this.checkBoxAll.Text = "Alle";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // groupBoxAdminRights
            // 
            this.groupBoxAdminRights.Controls.Add(this.checkBoxDeleteUserGroups);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxEditUserGroups);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxCreateUserGroups);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxDeleteUsers);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxEditUsers);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxCreateUsers);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxCreateProjects);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxGrantRights);
            this.groupBoxAdminRights.Controls.Add(this.checkBoxAdmin);
            this.groupBoxAdminRights.Location = new System.Drawing.Point(209, 307);
            this.groupBoxAdminRights.Name = "groupBoxAdminRights";
            this.groupBoxAdminRights.Size = new System.Drawing.Size(448, 90);
            this.groupBoxAdminRights.TabIndex = 6;
            this.groupBoxAdminRights.TabStop = false;
            this.groupBoxAdminRights.Text = "Administratorrechte";
            // 
            // checkBoxDeleteUserGroups
            // 
            this.checkBoxDeleteUserGroups.AutoSize = true;
            this.checkBoxDeleteUserGroups.Location = new System.Drawing.Point(315, 65);
            this.checkBoxDeleteUserGroups.Name = "checkBoxDeleteUserGroups";
            this.checkBoxDeleteUserGroups.Size = new System.Drawing.Size(107, 17);
            this.checkBoxDeleteUserGroups.TabIndex = 8;
            this.checkBoxDeleteUserGroups.Text = "Gruppen löschen";
            this.checkBoxDeleteUserGroups.UseVisualStyleBackColor = true;
            this.checkBoxDeleteUserGroups.CheckedChanged += new System.EventHandler(this.checkBoxDeleteUserGroups_CheckedChanged);
            // 
            // checkBoxEditUserGroups
            // 
            this.checkBoxEditUserGroups.AutoSize = true;
            this.checkBoxEditUserGroups.Location = new System.Drawing.Point(315, 42);
            this.checkBoxEditUserGroups.Name = "checkBoxEditUserGroups";
            this.checkBoxEditUserGroups.Size = new System.Drawing.Size(120, 17);
            this.checkBoxEditUserGroups.TabIndex = 7;
            this.checkBoxEditUserGroups.Text = "Gruppen bearbeiten";
            this.checkBoxEditUserGroups.UseVisualStyleBackColor = true;
            this.checkBoxEditUserGroups.CheckedChanged += new System.EventHandler(this.checkBoxEditUserGroups_CheckedChanged);
            // 
            // checkBoxCreateUserGroups
            // 
            this.checkBoxCreateUserGroups.AutoSize = true;
            this.checkBoxCreateUserGroups.Location = new System.Drawing.Point(315, 19);
            this.checkBoxCreateUserGroups.Name = "checkBoxCreateUserGroups";
            this.checkBoxCreateUserGroups.Size = new System.Drawing.Size(109, 17);
            this.checkBoxCreateUserGroups.TabIndex = 6;
            this.checkBoxCreateUserGroups.Text = "Gruppen erstellen";
            this.checkBoxCreateUserGroups.UseVisualStyleBackColor = true;
            this.checkBoxCreateUserGroups.CheckedChanged += new System.EventHandler(this.checkBoxCreateUserGroups_CheckedChanged);
            // 
            // checkBoxDeleteUsers
            // 
            this.checkBoxDeleteUsers.AutoSize = true;
            this.checkBoxDeleteUsers.Location = new System.Drawing.Point(163, 65);
            this.checkBoxDeleteUsers.Name = "checkBoxDeleteUsers";
            this.checkBoxDeleteUsers.Size = new System.Drawing.Size(108, 17);
            this.checkBoxDeleteUsers.TabIndex = 5;
            this.checkBoxDeleteUsers.Text = "Benutzer löschen";
            this.checkBoxDeleteUsers.UseVisualStyleBackColor = true;
            this.checkBoxDeleteUsers.CheckedChanged += new System.EventHandler(this.checkBoxDeleteUsers_CheckedChanged);
            // 
            // checkBoxEditUsers
            // 
            this.checkBoxEditUsers.AutoSize = true;
            this.checkBoxEditUsers.Location = new System.Drawing.Point(163, 42);
            this.checkBoxEditUsers.Name = "checkBoxEditUsers";
            this.checkBoxEditUsers.Size = new System.Drawing.Size(121, 17);
            this.checkBoxEditUsers.TabIndex = 4;
            this.checkBoxEditUsers.Text = "Benutzer bearbeiten";
            this.checkBoxEditUsers.UseVisualStyleBackColor = true;
            this.checkBoxEditUsers.CheckedChanged += new System.EventHandler(this.checkBoxEditUsers_CheckedChanged);
            // 
            // checkBoxCreateUsers
            // 
            this.checkBoxCreateUsers.AutoSize = true;
            this.checkBoxCreateUsers.Location = new System.Drawing.Point(163, 19);
            this.checkBoxCreateUsers.Name = "checkBoxCreateUsers";
            this.checkBoxCreateUsers.Size = new System.Drawing.Size(110, 17);
            this.checkBoxCreateUsers.TabIndex = 3;
            this.checkBoxCreateUsers.Text = "Benutzer erstellen";
            this.checkBoxCreateUsers.UseVisualStyleBackColor = true;
            this.checkBoxCreateUsers.CheckedChanged += new System.EventHandler(this.checkBoxCreateUsers_CheckedChanged);
            // 
            // checkBoxCreateProjects
            // 
            this.checkBoxCreateProjects.AutoSize = true;
            this.checkBoxCreateProjects.Location = new System.Drawing.Point(6, 65);
            this.checkBoxCreateProjects.Name = "checkBoxCreateProjects";
            this.checkBoxCreateProjects.Size = new System.Drawing.Size(107, 17);
            this.checkBoxCreateProjects.TabIndex = 2;
            this.checkBoxCreateProjects.Text = "Projekte erstellen";
            this.checkBoxCreateProjects.UseVisualStyleBackColor = true;
            this.checkBoxCreateProjects.CheckedChanged += new System.EventHandler(this.checkBoxCreateProjects_CheckedChanged);
            // 
            // checkBoxGrantRights
            // 
            this.checkBoxGrantRights.AutoSize = true;
            this.checkBoxGrantRights.Location = new System.Drawing.Point(6, 42);
            this.checkBoxGrantRights.Name = "checkBoxGrantRights";
            this.checkBoxGrantRights.Size = new System.Drawing.Size(133, 17);
            this.checkBoxGrantRights.TabIndex = 1;
            this.checkBoxGrantRights.Text = "Adminrechte vergeben";
            this.checkBoxGrantRights.UseVisualStyleBackColor = true;
            this.checkBoxGrantRights.CheckedChanged += new System.EventHandler(this.checkBoxGrantRights_CheckedChanged);
            // 
            // checkBoxAdmin
            // 
            this.checkBoxAdmin.AutoSize = true;
            this.checkBoxAdmin.Location = new System.Drawing.Point(6, 19);
            this.checkBoxAdmin.Name = "checkBoxAdmin";
            this.checkBoxAdmin.Size = new System.Drawing.Size(86, 17);
            this.checkBoxAdmin.TabIndex = 0;
            this.checkBoxAdmin.Text = "Administrator";
            this.checkBoxAdmin.UseVisualStyleBackColor = true;
            this.checkBoxAdmin.CheckedChanged += new System.EventHandler(this.checkBoxAdmin_CheckedChanged);
            // 
            // ContentRights
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxRights);
            this.Controls.Add(this.groupBoxAdminRights);
            this.Name = "ContentRights";
            this.Size = new System.Drawing.Size(660, 400);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBoxRights.ResumeLayout(false);
            this.groupBoxRights.PerformLayout();
            this.groupBoxAdminRights.ResumeLayout(false);
            this.groupBoxAdminRights.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Components

        #region Construct

        /// <summary>
        /// Builds the controls only: there is no window, no image list and no rights evaluation,
        /// and the base class's parameterless constructor runs.
        /// </summary>
        private ContentRights()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The normal constructor: it hands the window to the base class and then prepares the
        /// trees and panels.
        /// </summary>
        public ContentRights(UserManagementWindow window)
            : base(window)
        {
            InitializeComponent();
            // Both trees take their icons from the window's shared image list; GetImageIndex later
            // picks an index for each node type.
            treeViewUserGroups.ImageList = UserManagementWindow.ImageList;
            treeViewObjectTree.ImageList = UserManagementWindow.ImageList;
            // Starts in the global-role view, which matches _selectedObjectTree being null.
            groupBoxAdminRights.Visible = true;
            groupBoxRights.Visible = false;
            // Runs before any group or node is selected, so only the current user's global Grant
            // role decides which global checkboxes are enabled.
            EnableButtonsByRights();
        }

        /// <summary>
        /// Enables the checkboxes of the visible panel from the rights of Window.User, the person
        /// working in this panel, not from the rights of the group being edited. The base version
        /// runs first.
        /// </summary>
        public override void EnableButtonsByRights()
        {
            base.EnableButtonsByRights();
            // Global panel: Window.User needs the global Grant role to change anything here.
            if (_selectedObjectTree == null)
            {
                bool hasRights = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Grant);
                checkBoxAdmin.Enabled = hasRights;
                // While Admin is checked, the detail flags are locked;
                // checkBoxAdmin_CheckedChanged keeps them equal to Admin.
                checkBoxGrantRights.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxCreateProjects.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxCreateUsers.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxEditUsers.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxDeleteUsers.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxCreateUserGroups.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxEditUserGroups.Enabled = hasRights && !checkBoxAdmin.Checked;
                checkBoxDeleteUserGroups.Enabled = hasRights && !checkBoxAdmin.Checked;
            }
            else
            {
                // Each cast yields null unless the selected Tag implements that interface.
                RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
                RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
                RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;

                // A global Admin role unlocks every node. Otherwise the code asks for Grant on the
                // selected node, and each test runs only while hasRights is still false. Example:
                // no global Admin and a Tag that is only an ILanguage, so
                // LanguageCheckRole(language, Grant) alone decides.
                bool hasRights = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Admin);
                if (!hasRights
                    && refModel != null)
                {
                    hasRights = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                }
                if (!hasRights
                    && language != null)
                {
                    hasRights = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                }
                if (!hasRights
                    && model != null)
                {
                    hasRights = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                }
                checkBoxAll.Enabled = hasRights;
                // The detail flags are locked while All is checked, just as on the global panel.
                checkBoxRights.Enabled = hasRights && !checkBoxAll.Checked;
                checkBoxRead.Enabled = hasRights && !checkBoxAll.Checked;
                checkBoxEdit.Enabled = hasRights && !checkBoxAll.Checked;
                checkBoxDelete.Enabled = hasRights && !checkBoxAll.Checked;
                checkBoxCreateSublevel.Enabled = hasRights && !checkBoxAll.Checked;
            }
        }
        #endregion Construct

        #region Protected Methods

        /// <summary>
        /// Adds no check of its own and returns whatever the base class decides.
        /// </summary>
        public override bool ConfirmClose()
        {
            if (!base.ConfirmClose())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds both trees from Window.ObjectTreeRoot. The user tree goes first because
        /// PopulateUserGroups may pick a default group, and PopulateObjectTree ends by coloring
        /// nodes for that selection.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            PopulateUserGroups();
            PopulateObjectTree();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Rebuilds the group and user tree and reselects the node whose Tag is _selectedUserGroup,
        /// matching by reference.
        /// </summary>
        private void PopulateUserGroups()
        {
            System.Windows.Forms.TreeNode toSelect = null;

            // BeginUpdate and EndUpdate stop repainting while all nodes are cleared and added
            // again.
            treeViewUserGroups.BeginUpdate();
            treeViewUserGroups.Nodes.Clear();

            foreach (RemoteObjects.ObjectTree.UserManagement.IUserGroup userGroup in Window.ObjectTreeRoot.UserGroups)
            {
                // toSelect only tracks a matching user inside the current group.
                toSelect = null;
                System.Windows.Forms.TreeNode userGroupNode = new System.Windows.Forms.TreeNode(userGroup.Name, UserManagementWindow.GetImageIndex("users"), UserManagementWindow.GetImageIndex("users"));
                userGroupNode.Tag = userGroup;
                // On first node select
                if (_selectedUserGroup == null)
                {
                    // With no earlier selection, the first group in the list becomes the selected
                    // one.
                    _selectedUserGroup = userGroup;
                }
                if (_selectedUserGroup == userGroup)
                {
                    // A matching group selects its own node; a matching user is selected further
                    // down, after its group node has been added.
                    treeViewUserGroups.SelectedNode = userGroupNode;
                }

                foreach (RemoteObjects.ObjectTree.UserManagement.IUser user in userGroup.Users)
                {
                    System.Windows.Forms.TreeNode userNode = new System.Windows.Forms.TreeNode(user.Displayname, UserManagementWindow.GetImageIndex("user"), UserManagementWindow.GetImageIndex("user"));
                    userNode.Tag = user;
                    userGroupNode.Nodes.Add(userNode);
                    if (_selectedUserGroup == user)
                    {
                        toSelect = userNode;
                    }
                }

                treeViewUserGroups.Nodes.Add(userGroupNode);
                // Expanding the group makes the selected user visible. If the same user object is
                // listed under several groups, each of those groups is expanded and the last match
                // ends up selected.
                if (toSelect != null)
                {
                    userGroupNode.Expand();
                    treeViewUserGroups.SelectedNode = toSelect;
                }
            }

            treeViewUserGroups.EndUpdate();
            // Update repaints the tree right away instead of waiting for the next paint message.
            treeViewUserGroups.Update();
        }

        /// <summary>
        /// Rebuilds the three-level object tree and reselects the node whose Tag is
        /// _selectedObjectTree, expanding the nodes above it.
        /// </summary>
        private void PopulateObjectTree()
        {
            System.Windows.Forms.TreeNode toSelect = null;

            treeViewObjectTree.BeginUpdate();
            treeViewObjectTree.Nodes.Clear();

            foreach (RemoteObjects.ObjectTree.Configuration.IRefModel refModel in Window.ObjectTreeRoot.RefModels)
            {
                // Reset for each ref model, so a match under one ref model does not expand the
                // next one.
                toSelect = null;
                System.Windows.Forms.TreeNode refModelNode = new System.Windows.Forms.TreeNode(refModel.Name, UserManagementWindow.GetImageIndex("refmodel"), UserManagementWindow.GetImageIndex("refmodel"));
                refModelNode.Tag = refModel;
                if (_selectedObjectTree == refModel)
                {
                    treeViewObjectTree.SelectedNode = refModelNode;
                }

                foreach (RemoteObjects.ObjectTree.Language.ILanguage language in refModel.Languages)
                {
                    System.Windows.Forms.TreeNode languageNode = new System.Windows.Forms.TreeNode(language.Name, UserManagementWindow.GetImageIndex("language"), UserManagementWindow.GetImageIndex("language"));
                    languageNode.Tag = language;
                    if (_selectedObjectTree == language)
                    {
                        toSelect = languageNode;
                    }

                    foreach (RemoteObjects.ObjectTree.Model.IModel model in language.Models)
                    {
                        System.Windows.Forms.TreeNode modelNode = new System.Windows.Forms.TreeNode(model.Name, UserManagementWindow.GetImageIndex("model"), UserManagementWindow.GetImageIndex("model"));
                        modelNode.Tag = model;
                        languageNode.Nodes.Add(modelNode);
                        if (_selectedObjectTree == model)
                        {
                            toSelect = modelNode;
                        }
                    }

                    refModelNode.Nodes.Add(languageNode);
                    // Expands the language when toSelect has been set within this ref model and
                    // the language is not itself the selected node, which makes a selected model
                    // visible; a selected language stays collapsed.
                    if ((toSelect != null) && (_selectedObjectTree != language))
                    {
                        languageNode.Expand();
                    }
                }

                treeViewObjectTree.Nodes.Add(refModelNode);
                // Expanding the ref model reveals a selected language or model; a selected ref
                // model was already selected above.
                if (toSelect != null)
                {
                    refModelNode.Expand();
                    treeViewObjectTree.SelectedNode = toSelect;
                }
            }

            treeViewObjectTree.EndUpdate();
            treeViewObjectTree.Update();
            // The nodes were just created with the default text color, so the colors have to be
            // worked out again.
            ColorizeObjectTree();
        }

        /// <summary>
        /// The shared follow-up to every selection change and role write: it reloads the checkboxes
        /// from the stored roles, then recomputes which controls are enabled, first in the window
        /// and then in this panel.
        /// </summary>
        private void UpdateRights()
        {
            // Nichts ausgewählt
            if (_selectedUserGroup == null)
            {
                // Without a selected group or user there are no stored roles to show.
                return;
            }

            // Checkbox states must be set before EnableButtonsByRights, because that method reads
            // checkBoxAdmin.Checked and checkBoxAll.Checked to lock the detail flags.
            SetCheckBoxesState();
            Window.EnableButtonsByRights();
            EnableButtonsByRights();
        }

        /// <summary>
        /// Copies the stored roles of the selected group or user onto the checkboxes of the panel
        /// that matches the object tree selection. It also re-enables or disables that panel.
        /// </summary>
        private void SetCheckBoxesState()
        {
            // Update events unbinden (auf enter bzw. auf click populaten)
            checkBoxAdmin.CheckedChanged -= this.checkBoxAdmin_CheckedChanged;
            // Without this step, each Checked assignment below would fire its handler. That would
            // write the displayed role back through AddRole or RemoveRole and could even show the
            // confirmation dialog.
            checkBoxGrantRights.CheckedChanged -= this.checkBoxGrantRights_CheckedChanged;
            checkBoxCreateProjects.CheckedChanged -= this.checkBoxCreateProjects_CheckedChanged;
            checkBoxCreateUsers.CheckedChanged -= this.checkBoxCreateUsers_CheckedChanged;
            checkBoxEditUsers.CheckedChanged -= this.checkBoxEditUsers_CheckedChanged;
            checkBoxDeleteUsers.CheckedChanged -= this.checkBoxDeleteUsers_CheckedChanged;
            checkBoxCreateUserGroups.CheckedChanged -= this.checkBoxCreateUserGroups_CheckedChanged;
            checkBoxEditUserGroups.CheckedChanged -= this.checkBoxEditUserGroups_CheckedChanged;
            checkBoxDeleteUserGroups.CheckedChanged -= this.checkBoxDeleteUserGroups_CheckedChanged;
            checkBoxAll.CheckedChanged -= this.checkBoxAll_CheckedChanged;
            checkBoxRights.CheckedChanged -= this.checkBoxRights_CheckedChanged;
            checkBoxRead.CheckedChanged -= this.checkBoxRead_CheckedChanged;
            checkBoxEdit.CheckedChanged -= this.checkBoxEdit_CheckedChanged;
            checkBoxDelete.CheckedChanged -= this.checkBoxDelete_CheckedChanged;
            checkBoxCreateSublevel.CheckedChanged -= this.checkBoxCreateSublevel_CheckedChanged;

            // A group is read through IUserGroup_BusinessLogic and leaves the panel enabled. A
            // user is read through IUser_BusinessLogic and disables the panel, so a user's rights
            // are only displayed.
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            RemoteObjects.ObjectTree.UserManagement.IUser selectedUser = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUser;

            if (_selectedObjectTree == null)
            {
                if (selectedUserGroup != null)
                {
                    checkBoxAdmin.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Admin);
                    checkBoxGrantRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Grant);
                    checkBoxCreateProjects.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateProjects);
                    checkBoxCreateUsers.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUsers);
                    checkBoxEditUsers.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUsers);
                    checkBoxDeleteUsers.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUsers);
                    checkBoxCreateUserGroups.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUserGroups);
                    checkBoxEditUserGroups.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUserGroups);
                    checkBoxDeleteUserGroups.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUserGroups);
                    // Only a group's global roles can be edited here.
                    groupBoxAdminRights.Enabled = true;
                }

                if (selectedUser != null)
                {
                    checkBoxAdmin.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Admin);
                    checkBoxGrantRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Grant);
                    checkBoxCreateProjects.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateProjects);
                    checkBoxCreateUsers.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUsers);
                    checkBoxEditUsers.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUsers);
                    checkBoxDeleteUsers.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUsers);
                    checkBoxCreateUserGroups.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUserGroups);
                    checkBoxEditUserGroups.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUserGroups);
                    checkBoxDeleteUserGroups.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).CheckRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUserGroups);
                    // A user's roles are display-only, because every write method needs an
                    // IUserGroup.
                    groupBoxAdminRights.Enabled = false;
                }
            }
            else
            {
                RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
                RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
                RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;
                // The node type decides which check method is called and what the sublevel
                // checkbox stands for.
                if (refModel != null)
                {
                    if (selectedUserGroup != null)
                    {
                        // RelationRoleType.Admin is shown on the All checkbox and Change on the
                        // Edit checkbox.
                        checkBoxAll.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
                        checkBoxRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                        checkBoxRead.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                        checkBoxEdit.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
                        checkBoxDelete.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
                        checkBoxCreateSublevel.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
                        groupBoxRights.Enabled = true;
                    }
                    if (selectedUser != null)
                    {
                        checkBoxAll.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
                        checkBoxRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                        checkBoxRead.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                        checkBoxEdit.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
                        checkBoxDelete.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
                        checkBoxCreateSublevel.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelCheckRole(refModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
                        groupBoxRights.Enabled = false;
                    }
                    checkBoxCreateSublevel.Visible = true;
                    // At ref model level the sublevel right is labelled as creating languages, and
                    // at language level (below) as creating models.
                    checkBoxCreateSublevel.Text = "Sprachen erstellen";
                }
                if (language != null)
                {
                    if (selectedUserGroup != null)
                    {
                        checkBoxAll.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
                        checkBoxRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                        checkBoxRead.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                        checkBoxEdit.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
                        checkBoxDelete.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
                        checkBoxCreateSublevel.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
                        groupBoxRights.Enabled = true;
                    }
                    if (selectedUser != null)
                    {
                        checkBoxAll.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
                        checkBoxRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                        checkBoxRead.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                        checkBoxEdit.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
                        checkBoxDelete.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
                        checkBoxCreateSublevel.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageCheckRole(language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
                        groupBoxRights.Enabled = false;
                    }
                    checkBoxCreateSublevel.Visible = true;
                    checkBoxCreateSublevel.Text = "Modelle erstellen";
                }
                if (model != null)
                {
                    if (selectedUserGroup != null)
                    {
                        checkBoxAll.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
                        checkBoxRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                        checkBoxRead.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                        checkBoxEdit.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
                        checkBoxDelete.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
                        checkBoxCreateSublevel.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
                        groupBoxRights.Enabled = true;
                    }
                    if (selectedUser != null)
                    {
                        checkBoxAll.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
                        checkBoxRights.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
                        checkBoxRead.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                        checkBoxEdit.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
                        checkBoxDelete.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
                        checkBoxCreateSublevel.Checked = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelCheckRole(model, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
                        groupBoxRights.Enabled = false;
                    }
                    // Models have no level below them in this tree, so the checkbox is hidden
                    // together with its placeholder text.
                    checkBoxCreateSublevel.Visible = false;
                    checkBoxCreateSublevel.Text = "Invisible!";
                }
            }

            // Update events binden (auf enter bzw. auf click populaten)
            checkBoxAdmin.CheckedChanged += this.checkBoxAdmin_CheckedChanged;
            // Handlers are reattached only after every Checked value is in place.
            checkBoxGrantRights.CheckedChanged += this.checkBoxGrantRights_CheckedChanged;
            checkBoxCreateProjects.CheckedChanged += this.checkBoxCreateProjects_CheckedChanged;
            checkBoxCreateUsers.CheckedChanged += this.checkBoxCreateUsers_CheckedChanged;
            checkBoxEditUsers.CheckedChanged += this.checkBoxEditUsers_CheckedChanged;
            checkBoxDeleteUsers.CheckedChanged += this.checkBoxDeleteUsers_CheckedChanged;
            checkBoxCreateUserGroups.CheckedChanged += this.checkBoxCreateUserGroups_CheckedChanged;
            checkBoxEditUserGroups.CheckedChanged += this.checkBoxEditUserGroups_CheckedChanged;
            checkBoxDeleteUserGroups.CheckedChanged += this.checkBoxDeleteUserGroups_CheckedChanged;
            checkBoxAll.CheckedChanged += this.checkBoxAll_CheckedChanged;
            checkBoxRights.CheckedChanged += this.checkBoxRights_CheckedChanged;
            checkBoxRead.CheckedChanged += this.checkBoxRead_CheckedChanged;
            checkBoxEdit.CheckedChanged += this.checkBoxEdit_CheckedChanged;
            checkBoxDelete.CheckedChanged += this.checkBoxDelete_CheckedChanged;
            checkBoxCreateSublevel.CheckedChanged += this.checkBoxCreateSublevel_CheckedChanged;
        }

        /// <summary>
        /// Colors every object tree node via ColorizeNode for the selected group or user. It relies
        /// on the Tag layout from PopulateObjectTree: IRefModel at the top level, ILanguage below
        /// it and IModel at the third level, since the direct casts would throw on anything else.
        /// </summary>
        private void ColorizeObjectTree()
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            RemoteObjects.ObjectTree.UserManagement.IUser selectedUser = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUser;
            if ((selectedUserGroup == null)
                && (selectedUser == null))
            {
                // With nothing selected, the previous colors stay as they are.
                return;
            }
            RemoteObjects.ObjectTree.UserManagement.RelationRoleType roles;
            if (selectedUserGroup != null)
            {
                foreach (System.Windows.Forms.TreeNode refModelNode in treeViewObjectTree.Nodes)
                {
                    RemoteObjects.ObjectTree.Configuration.IRefModel refModel = (RemoteObjects.ObjectTree.Configuration.IRefModel)refModelNode.Tag;
                    // A group is colored by its own roles on each node.
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelGetRoles(refModel);
                    ColorizeNode(refModelNode, roles);
                    foreach (System.Windows.Forms.TreeNode languageNode in refModelNode.Nodes)
                    {
                        RemoteObjects.ObjectTree.Language.ILanguage language = (RemoteObjects.ObjectTree.Language.ILanguage)languageNode.Tag;
                        roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageGetRoles(language);
                        ColorizeNode(languageNode, roles);
                        foreach (System.Windows.Forms.TreeNode modelNode in languageNode.Nodes)
                        {
                            RemoteObjects.ObjectTree.Model.IModel model = (RemoteObjects.ObjectTree.Model.IModel)modelNode.Tag;
                            roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelGetRoles(model);
                            ColorizeNode(modelNode, roles);
                        }
                    }
                }
            }
            if (selectedUser != null)
            {
                foreach (System.Windows.Forms.TreeNode refModelNode in treeViewObjectTree.Nodes)
                {
                    RemoteObjects.ObjectTree.Configuration.IRefModel refModel = (RemoteObjects.ObjectTree.Configuration.IRefModel)refModelNode.Tag;
                    // A user is colored through the GetAllRoles methods, the same ones
                    // GetRelationRoles uses to show a user's roles on the checkboxes.
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelGetAllRoles(refModel);
                    ColorizeNode(refModelNode, roles);
                    foreach (System.Windows.Forms.TreeNode languageNode in refModelNode.Nodes)
                    {
                        RemoteObjects.ObjectTree.Language.ILanguage language = (RemoteObjects.ObjectTree.Language.ILanguage)languageNode.Tag;
                        roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageGetAllRoles(language);
                        ColorizeNode(languageNode, roles);
                        foreach (System.Windows.Forms.TreeNode modelNode in languageNode.Nodes)
                        {
                            RemoteObjects.ObjectTree.Model.IModel model = (RemoteObjects.ObjectTree.Model.IModel)modelNode.Tag;
                            roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelGetAllRoles(model);
                            ColorizeNode(modelNode, roles);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Black means none of the tested flags, blue means Read without any higher flag, and green
        /// means at least one of CreateSublevel, Delete, Change or Grant; green wins over blue.
        /// Example: Read plus Delete gives green, Read alone gives blue, None gives black.
        /// </summary>
        private void ColorizeNode(System.Windows.Forms.TreeNode node, RemoteObjects.ObjectTree.UserManagement.RelationRoleType roles)
        {
            System.Drawing.Color color = System.Drawing.Color.Black;
            if ((roles & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read)
            {
                color = System.Drawing.Color.Blue;
            }
            if ((roles & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel
                || (roles & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete
                || (roles & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change
                || (roles & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant)
            {
                color = System.Drawing.Color.Green;
            }
            node.ForeColor = color;
        }

        #region User Group

        /// <summary>
        /// Adds one global role to the selected group. It writes nothing and returns false when the
        /// selection is a user or nothing; checkBoxAdmin_CheckedChanged uses that result to skip
        /// syncing the detail flags.
        /// </summary>
        private bool AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType role)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                return false;
            }
            ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).AddRole(role);
            // Reloads the checkboxes so they show what was actually stored.
            UpdateRights();
            return true;
        }

        /// <summary>
        /// Removes one global role from the selected group. For Grant or Admin it first asks for
        /// confirmation when Window.User is a member of that group.
        /// </summary>
        private bool RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType role)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                return false;
            }
            if (role == RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Grant ||
                role == RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Admin)
            {
                // The warning only appears for the current user's own group: by the dialog's own
                // wording, removing this right there may take away the right to undo it.
                if (((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).IsInGroup(selectedUserGroup))
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(
                        "Wollen sie wirklich der eigenen Gruppe dieses Recht nehmen? " +
                        "Womöglich verlieren Sie dabei das Recht, dies rückängig zu machen!",
                        "Vorsicht",
                        System.Windows.Forms.MessageBoxButtons.OKCancel);
                    if (result != System.Windows.Forms.DialogResult.OK)
                    {
                        // The box was already unticked by the click; reloading from the stored
                        // roles ticks it again with handlers detached, so nothing is written.
                        SetCheckBoxesState();
                        return false;
                    }
                }
            }
            ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RemoveRole(role);
            UpdateRights();
            return true;
        }

        /// <summary>
        /// Replaces all global roles of the selected group with the given flag set, as paste does;
        /// unlike RemoveRole, it asks for no confirmation.
        /// </summary>
        private bool SetRoles(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType roles)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                return false;
            }
            ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).SetRoles(roles);
            UpdateRights();
            return true;
        }

        /// <summary>
        /// Reads the global roles for the copy button: a group's own roles or a user's GetAllRoles
        /// result, and 0 when nothing is selected.
        /// </summary>
        private RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType GetRoles()
        {
            RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType roles = 0;
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup != null)
            {
                roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).GetRoles();
            }
            RemoteObjects.ObjectTree.UserManagement.IUser selectedUser = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUser;
            if (selectedUser != null)
            {
                roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).GetAllRoles();
            }
            return roles;
        }
        #endregion User Group

        #region Object Tree

        /// <summary>
        /// Adds a role for the selected group on the selected node, and also gives Read on the
        /// nodes above it. Returns false without writing when no group or no node is selected.
        /// </summary>
        private bool AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType role)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                return false;
            }

            // Change, CreateSublevel, Delete or Grant need met Read
            if ((role & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel
                || (role & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete
                || (role & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change
                || (role & RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant) == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant)
            {
                // Any of these four flags implies Read. Example: adding Change on a model stores
                // Change plus Read on it.
                role = role | RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read;
            }

            bool found = false;
            RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
            if (refModel != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelAddRole(refModel, role);
                found = true;
            }
            RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
            if (language != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageAddRole(language, role);
                // A language role also gives its ref model Read; the test against None skips this
                // when nothing is being added.
                if (role != RemoteObjects.ObjectTree.UserManagement.RelationRoleType.None)
                {
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelAddRole(language.RefModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                }
                found = true;
            }
            RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;
            if (model != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelAddRole(model, role);
                // A model role also gives its language and that language's ref model Read.
                // Example: adding Delete on a model writes Delete plus Read to the model and Read
                // to both parents.
                if (role != RemoteObjects.ObjectTree.UserManagement.RelationRoleType.None)
                {
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelAddRole(model.Language.RefModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageAddRole(model.Language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                }
                found = true;
            }

            // found stays false when no object tree node is selected; then nothing was written and
            // no refresh happens.
            if (found)
            {
                UpdateRights();
                // Recoloring is a separate step because UpdateRights does not touch node colors.
                ColorizeObjectTree();
            }

            return found;
        }

        /// <summary>
        /// Removes a role for the selected group on the selected node only. The parents keep their
        /// Read, and removing a flag such as Change leaves Read on the node in place.
        /// </summary>
        private bool RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType role)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                return false;
            }

            // The warning fires only for exactly Grant or Admin, compared with ==, and not for
            // flag sets that merely contain one of them.
            if (role == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant ||
                role == RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin)
            {
                if (((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)Window.User).IsInGroup(selectedUserGroup))
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(
                        "Wollen sie wirklich der eigenen Gruppe dieses Recht nehmen? " +
                        "Womöglich verlieren Sie dabei das Recht, dies rückängig zu machen!",
                        "Vorsicht",
                        System.Windows.Forms.MessageBoxButtons.OKCancel);
                    if (result != System.Windows.Forms.DialogResult.OK)
                    {
                        // Reloading the checkboxes undoes the click, which was already shown,
                        // without writing anything.
                        SetCheckBoxesState();
                        return false;
                    }
                }
            }

            bool found = false;
            RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
            if (refModel != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelRemoveRole(refModel, role);
                found = true;
            }
            RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
            if (language != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageRemoveRole(language, role);
                found = true;
            }
            RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;
            if (model != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelRemoveRole(model, role);
                found = true;
            }

            if (found)
            {
                UpdateRights();
                ColorizeObjectTree();
            }

            return found;
        }

        /// <summary>
        /// Replaces the selected group's roles on the selected node, as paste does. Unlike AddRole,
        /// it does not add Read for the four higher flags. It does add Read to the parents whenever
        /// the new set is not None.
        /// </summary>
        private bool SetRoles(RemoteObjects.ObjectTree.UserManagement.RelationRoleType roles)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                return false;
            }

            bool found = false;
            RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
            if (refModel != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelSetRoles(refModel, roles);
                found = true;
            }
            RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
            if (language != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageSetRoles(language, roles);
                // Setting None leaves the ref model's Read untouched.
                if (roles != RemoteObjects.ObjectTree.UserManagement.RelationRoleType.None)
                {
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelAddRole(language.RefModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                }
                found = true;
            }
            RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;
            if (model != null)
            {
                ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelSetRoles(model, roles);
                if (roles != RemoteObjects.ObjectTree.UserManagement.RelationRoleType.None)
                {
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelAddRole(model.Language.RefModel, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageAddRole(model.Language, RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
                }
                found = true;
            }

            if (found)
            {
                UpdateRights();
                ColorizeObjectTree();
            }

            return found;
        }

        /// <summary>
        /// Reads the role set for the current pair: a group's own roles or a user's GetAllRoles
        /// result on the selected node. Returns 0 when either selection is missing; if a Tag
        /// matches several casts, the later one wins.
        /// </summary>
        private RemoteObjects.ObjectTree.UserManagement.RelationRoleType GetRelationRoles()
        {
            RemoteObjects.ObjectTree.UserManagement.RelationRoleType roles = 0;
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup != null)
            {
                RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
                if (refModel != null)
                {
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelGetRoles(refModel);
                }
                RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
                if (language != null)
                {
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageGetRoles(language);
                }
                RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;
                if (model != null)
                {
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelGetRoles(model);
                }
            }
            RemoteObjects.ObjectTree.UserManagement.IUser selectedUser = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUser;
            if (selectedUser != null)
            {
                RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
                if (refModel != null)
                {
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).RefModelGetAllRoles(refModel);
                }
                RemoteObjects.ObjectTree.Language.ILanguage language = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
                if (language != null)
                {
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).LanguageGetAllRoles(language);
                }
                RemoteObjects.ObjectTree.Model.IModel model = _selectedObjectTree as RemoteObjects.ObjectTree.Model.IModel;
                if (model != null)
                {
                    roles = ((RemoteObjects.ObjectTree.UserManagement.IUser_BusinessLogic)selectedUser).ModelGetAllRoles(model);
                }
            }
            return roles;
        }
        #endregion Object Tree

        #endregion Private Methods

        #region Events

        /// <summary>
        /// Returns to the global panel. _selectedObjectTree is cleared before UpdateRights so that
        /// UpdateRights takes the global branch.
        /// </summary>
        private void buttonAdminRights_Click(object sender, System.EventArgs e)
        {
            _selectedObjectTree = null;
            treeViewObjectTree.SelectedNode = null;
            groupBoxAdminRights.Visible = true;
            groupBoxRights.Visible = false;
            UpdateRights();
        }

        /// <summary>
        /// Copies the selected group's roles on a ref model to all its languages and their models,
        /// or its roles on a language to all that language's models. It overwrites the roles stored
        /// there. With a model selected, only the colors are redrawn.
        /// </summary>
        private void buttonCopyRights_Click(object sender, System.EventArgs e)
        {
            RemoteObjects.ObjectTree.UserManagement.IUserGroup selectedUserGroup = _selectedUserGroup as RemoteObjects.ObjectTree.UserManagement.IUserGroup;
            if (selectedUserGroup == null)
            {
                // Users cannot be edited, so nothing is copied for them.
                return;
            }
            if (_selectedObjectTree == null)
            {
                return;
            }

            RemoteObjects.ObjectTree.Configuration.IRefModel refModel = _selectedObjectTree as RemoteObjects.ObjectTree.Configuration.IRefModel;
            if (refModel != null)
            {
                RemoteObjects.ObjectTree.UserManagement.RelationRoleType roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).RefModelGetRoles(refModel);
                // The parent's roles are read once and written unchanged to every level below it.
                foreach (RemoteObjects.ObjectTree.Language.ILanguage language in refModel.Languages)
                {
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageSetRoles(language, roles);
                    foreach (RemoteObjects.ObjectTree.Model.IModel model in language.Models)
                    {
                        ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelSetRoles(model, roles);
                    }
                }
            }

            RemoteObjects.ObjectTree.Language.ILanguage language2 = _selectedObjectTree as RemoteObjects.ObjectTree.Language.ILanguage;
            if (language2 != null)
            {
                RemoteObjects.ObjectTree.UserManagement.RelationRoleType roles = ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).LanguageGetRoles(language2);
                foreach (RemoteObjects.ObjectTree.Model.IModel model in language2.Models)
                {
                    ((RemoteObjects.ObjectTree.UserManagement.IUserGroup_BusinessLogic)selectedUserGroup).ModelSetRoles(model, roles);
                }
            }
            // The selected node's own roles did not change, so the checkboxes stay valid and only
            // the colors are redrawn.
            ColorizeObjectTree();
        }

        /// <summary>
        /// Copies into the slot that matches the visible panel. Both slots keep their value across
        /// selection changes.
        /// </summary>
        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            if (_selectedObjectTree != null)
            {
                _copiedRelationRole = GetRelationRoles();
            }
            else
            {
                _copiedUserGroupRole = GetRoles();
            }
        }

        /// <summary>
        /// Pastes from the slot that matches the visible panel. SetRoles returns false without
        /// writing when a user or nothing is selected.
        /// </summary>
        private void buttonPaste_Click(object sender, System.EventArgs e)
        {
            // Nothing is pasted before a set of rights was copied.
            if (_selectedObjectTree != null)
            {
                // A set copied on the global panel is not used here, since node roles and global
                // roles are different flag types.
                if (_copiedRelationRole.HasValue)
                    SetRoles(_copiedRelationRole.Value);
            }
            else if (_copiedUserGroupRole.HasValue)
            {
                SetRoles(_copiedUserGroupRole.Value);
            }
        }

        /// <summary>
        /// Stores the new group or user, then refreshes the checkboxes and node colors for it; the
        /// object tree selection is kept.
        /// </summary>
        private void treeViewUserGroups_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            _selectedUserGroup = e.Node.Tag;
            UpdateRights();
            ColorizeObjectTree();
        }

        /// <summary>
        /// Switches to the node panel, and UpdateRights then loads that node's roles. Node colors
        /// do not depend on the selected node, so they are not redrawn.
        /// </summary>
        private void treeViewObjectTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            _selectedObjectTree = e.Node.Tag;
            groupBoxAdminRights.Visible = false;
            groupBoxRights.Visible = true;
            UpdateRights();
        }

        #region User Group

        /// <summary>
        /// Adds or removes the global Admin role, then sets the eight detail checkboxes to match
        /// without firing their handlers, so only the Admin role is written. If AddRole or
        /// RemoveRole returns false (no group selected, or the warning was cancelled), the detail
        /// boxes are left alone.
        /// </summary>
        private void checkBoxAdmin_CheckedChanged(object sender, System.EventArgs e)
        {
            bool found = true;
            if (checkBoxAdmin.Checked)
            {
                found = AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Admin);
            }
            else
            {
                found = RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Admin);
            }
            if (found == false)
            {
                return;
            }
            checkBoxGrantRights.CheckedChanged -= this.checkBoxGrantRights_CheckedChanged;
            checkBoxCreateProjects.CheckedChanged -= this.checkBoxCreateProjects_CheckedChanged;
            checkBoxCreateUsers.CheckedChanged -= this.checkBoxCreateUsers_CheckedChanged;
            checkBoxEditUsers.CheckedChanged -= this.checkBoxEditUsers_CheckedChanged;
            checkBoxDeleteUsers.CheckedChanged -= this.checkBoxDeleteUsers_CheckedChanged;
            checkBoxCreateUserGroups.CheckedChanged -= this.checkBoxCreateUserGroups_CheckedChanged;
            checkBoxEditUserGroups.CheckedChanged -= this.checkBoxEditUserGroups_CheckedChanged;
            checkBoxDeleteUserGroups.CheckedChanged -= this.checkBoxDeleteUserGroups_CheckedChanged;
            // These assignments only change what is shown; the detail roles stored for the group
            // are left as they are.
            checkBoxGrantRights.Checked = checkBoxAdmin.Checked;
            checkBoxCreateProjects.Checked = checkBoxAdmin.Checked;
            checkBoxCreateUsers.Checked = checkBoxAdmin.Checked;
            checkBoxEditUsers.Checked = checkBoxAdmin.Checked;
            checkBoxDeleteUsers.Checked = checkBoxAdmin.Checked;
            checkBoxCreateUserGroups.Checked = checkBoxAdmin.Checked;
            checkBoxEditUserGroups.Checked = checkBoxAdmin.Checked;
            checkBoxDeleteUserGroups.Checked = checkBoxAdmin.Checked;
            checkBoxGrantRights.CheckedChanged += this.checkBoxGrantRights_CheckedChanged;
            checkBoxCreateProjects.CheckedChanged += this.checkBoxCreateProjects_CheckedChanged;
            checkBoxCreateUsers.CheckedChanged += this.checkBoxCreateUsers_CheckedChanged;
            checkBoxEditUsers.CheckedChanged += this.checkBoxEditUsers_CheckedChanged;
            checkBoxDeleteUsers.CheckedChanged += this.checkBoxDeleteUsers_CheckedChanged;
            checkBoxCreateUserGroups.CheckedChanged += this.checkBoxCreateUserGroups_CheckedChanged;
            checkBoxEditUserGroups.CheckedChanged += this.checkBoxEditUserGroups_CheckedChanged;
            checkBoxDeleteUserGroups.CheckedChanged += this.checkBoxDeleteUserGroups_CheckedChanged;
            // Runs again so the detail flags are locked or unlocked for the new Admin state.
            EnableButtonsByRights();
        }

        /// <summary>
        /// Each detail handler maps its checkbox to one global role and ignores the bool result.
        /// For Grant, unticking can show the own-group warning in RemoveRole.
        /// </summary>
        private void checkBoxGrantRights_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxGrantRights.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Grant);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.Grant);
            }
        }

        /// <summary>
        /// Maps directly to CreateProjects; unticking it never asks for confirmation.
        /// </summary>
        private void checkBoxCreateProjects_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxCreateProjects.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateProjects);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateProjects);
            }
        }

        private void checkBoxCreateUsers_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxCreateUsers.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUsers);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUsers);
            }
        }

        private void checkBoxEditUsers_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxEditUsers.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUsers);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUsers);
            }
        }

        private void checkBoxDeleteUsers_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxDeleteUsers.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUsers);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUsers);
            }
        }

        private void checkBoxCreateUserGroups_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxCreateUserGroups.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUserGroups);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.CreateUserGroups);
            }
        }

        private void checkBoxEditUserGroups_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxEditUserGroups.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUserGroups);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.EditUserGroups);
            }
        }

        /// <summary>
        /// Maps directly to DeleteUserGroups, the last of the eight detail flags kept in step with
        /// Admin.
        /// </summary>
        private void checkBoxDeleteUserGroups_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxDeleteUserGroups.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUserGroups);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.UserGroupRoleType.DeleteUserGroups);
            }
        }
        #endregion User Group

        #region Object Tree

        /// <summary>
        /// Works like checkBoxAdmin_CheckedChanged but for node roles: RelationRoleType.Admin is
        /// written, and the five detail checkboxes are set to match without writing. It returns
        /// early when no group or no node is selected, or the warning was cancelled.
        /// </summary>
        private void checkBoxAll_CheckedChanged(object sender, System.EventArgs e)
        {
            bool found = true;
            if (checkBoxAll.Checked)
            {
                found = AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
            }
            else
            {
                found = RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Admin);
            }
            if (found == false)
            {
                return;
            }
            checkBoxRights.CheckedChanged -= this.checkBoxRights_CheckedChanged;
            checkBoxRead.CheckedChanged -= this.checkBoxRead_CheckedChanged;
            checkBoxEdit.CheckedChanged -= this.checkBoxEdit_CheckedChanged;
            checkBoxDelete.CheckedChanged -= this.checkBoxDelete_CheckedChanged;
            checkBoxCreateSublevel.CheckedChanged -= this.checkBoxCreateSublevel_CheckedChanged;
            checkBoxRights.Checked = checkBoxAll.Checked;
            checkBoxCreateSublevel.Checked = checkBoxAll.Checked;
            checkBoxRead.Checked = checkBoxAll.Checked;
            checkBoxEdit.Checked = checkBoxAll.Checked;
            checkBoxDelete.Checked = checkBoxAll.Checked;
            checkBoxRights.CheckedChanged += this.checkBoxRights_CheckedChanged;
            checkBoxRead.CheckedChanged += this.checkBoxRead_CheckedChanged;
            checkBoxEdit.CheckedChanged += this.checkBoxEdit_CheckedChanged;
            checkBoxDelete.CheckedChanged += this.checkBoxDelete_CheckedChanged;
            checkBoxCreateSublevel.CheckedChanged += this.checkBoxCreateSublevel_CheckedChanged;
            EnableButtonsByRights();
        }

        private void checkBoxRights_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxRights.Checked)
            {
                // Adding Grant also adds Read through AddRole, and removing it is the only detail
                // change that can ask for confirmation.
                AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Grant);
            }
        }

        private void checkBoxRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxRead.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
            }
            else
            {
                // Removing Read leaves any stored Change, Delete, CreateSublevel or Grant in
                // place; only adding one of those forces Read.
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Read);
            }
        }

        private void checkBoxEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxEdit.Checked)
            {
                // The Edit checkbox stands for RelationRoleType.Change.
                AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Change);
            }
        }

        private void checkBoxDelete_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxDelete.Checked)
            {
                AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.Delete);
            }
        }

        private void checkBoxCreateSublevel_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxCreateSublevel.Checked)
            {
                // Following the label set in SetCheckBoxesState, this means creating languages on
                // a ref model and creating models on a language.
                AddRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
            }
            else
            {
                RemoveRole(RemoteObjects.ObjectTree.UserManagement.RelationRoleType.CreateSublevel);
            }
        }
        #endregion Object Tree

        /// <summary>
        /// Expands the selected node and every node below it; does nothing when no node is
        /// selected.
        /// </summary>
        private void buttonExpandAll_Click(object sender, System.EventArgs e)
        {
            if (treeViewObjectTree.SelectedNode != null)
            {
                treeViewObjectTree.SelectedNode.ExpandAll();
            }
        }

        /// <summary>
        /// Collapses the selected node; does nothing when no node is selected.
        /// </summary>
        private void buttonCollapseAll_Click(object sender, System.EventArgs e)
        {
            if (treeViewObjectTree.SelectedNode != null)
            {
                treeViewObjectTree.SelectedNode.Collapse();
            }
        }
        #endregion Events
    }
}
