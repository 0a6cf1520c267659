/*
 * Provides the settings page that chooses which plug-ins the session loads and which load
 * automatically at the next start. The page shows two trees. The left one is built by scanning the
 * configured folders and nests directory, assembly file, interface and plug-in nodes. The right
 * one is a flat, checkable list of plug-ins chosen for use. Every node carries its meaning in its
 * Tag: a DirectoryInfo, a FileInfo, an interface name string or a PlugInInfo. Lookups and the
 * enabling of buttons all go through these tags. Edits change only the right tree until
 * ApplyChanges compares it with the session's loaded plug-ins and loads, unloads and sets autoload
 * to match.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using BaseUI.GUI;
using PlugIns;
using Session.PlugIns;
using I = Session.PlugIns.Interfaces;

namespace Session.Settings
{
    public class SettingsContentPlugIns : SettingsContentBase
    {
        /// <summary>
        /// These are indices into imageListPlugIns and must follow its image order: directory, dll,
        /// interface, plug-in.
        /// </summary>
        private const int ICON_INDEX_DIRECTORY  = 0;
        private const int ICON_INDEX_DLL        = 1;
        private const int ICON_INDEX_INTERFACE  = 2;
        private const int ICON_INDEX_PLUG_IN    = 3;

        public SettingsContentPlugIns( SettingsContent owner )
            : base( owner )
        {
            InitializeComponent();

            this.CaptureDesiredSize();

            _search_paths = new List<string>();
            _type_names   = new List<string>();

            // Paths are separated by semicolons and trimmed, and blank entries are dropped, so
            // "PlugIns; ;Extra" gives two search paths.
            string paths = _settings.GetValue( "PlugInPath", "PlugIns", true );
            foreach( string path in paths.Split( ';' ) )
            {
                string path2 = path.Trim();
                if( path2.Length == 0 ) continue;
                _search_paths.Add( path2 );
            }

            // Type names are kept verbatim, so each one must equal an interface's Type.FullName
            // exactly to match in GetDirectorySubTree.
            string types = _settings.GetValue( "PlugInTypes", typeof( I.IGenericPlugIn ).FullName, true );
            foreach( string type_name in types.Split( ';' ) )
            {
                _type_names.Add( type_name );
            }

            _bubble_refresh = new PopupBubbleProperties( this.buttonRefresh, "Klicken Sie diesen Button, um nach\nverfügbaren Plugins zu suchen." );
            _bubble_check   = new PopupBubbleProperties( this.treeViewLoadedPlugIns, "Markieren Sie die Checkbox,\num das Plugin beim nächsten\nNeustart automatisch zu laden." );


            this.buttonRefresh.Click            += new EventHandler( buttonRefresh_Click );
            this.buttonAdd.Click                += new EventHandler( buttonInit_Click );
            this.buttonRemove.Click             += new EventHandler( buttonShutDown_Click );
            this.buttonMoveUp.Click             += new EventHandler( buttonMoveUp_Click );
            this.buttonMoveDown.Click           += new EventHandler( buttonMoveDown_Click );
            this.treeViewFoundPlugIns.AfterSelect   += new TreeViewEventHandler( treeViewFoundPlugIns_AfterSelect );
            this.treeViewLoadedPlugIns.AfterSelect  += new TreeViewEventHandler( treeViewLoadedPlugIns_AfterSelect );
            // Toggling an autoload checkbox marks the page as changed, just as adding or removing
            // a plug-in does.
            this.treeViewLoadedPlugIns.AfterCheck   += delegate { OnChange(); };
            this.buttonSetup.Click              += new EventHandler( buttonSetup_Click );

            buttonMoveUp.Visible = false;
            buttonMoveDown.Visible = false;
        }

        #region Base Overrides
        /// <summary>
        /// Rebuilds both trees from scratch: it rescans the disk, then lists every plug-in the
        /// session has loaded, with each checkbox set to its current autoload setting. The buttons
        /// stay disabled because nothing is selected yet.
        /// </summary>
        protected override void OnInitUI( object sender, EventArgs e )
        {
            treeViewFoundPlugIns.Nodes.Clear();
            treeViewLoadedPlugIns.Nodes.Clear();

            treeViewFoundPlugIns.SelectedNode   =
            treeViewLoadedPlugIns.SelectedNode  = null;
            buttonAdd.Enabled = false;
            buttonRemove.Enabled = false;
            buttonSetup.Enabled = false;

            SearchPlugIns();

            IEnumerator<PlugInWrapper> loaded = Session.PlugIns.LoadedPlugIns;
            while( loaded.MoveNext() )
            {
                PlugInWrapper pi = loaded.Current;
                TreeNode node = GetTreeNodeFromPlugInInfo( pi.PlugInInfo );
                node.Checked = Session.PlugIns.GetAutoLoadPlugIn( pi.PlugInInfo );
                treeViewLoadedPlugIns.Nodes.Add( node );
            }
            base.OnInitUI( sender, e );
        }

        protected override void OnUpdateUI( object sender, EventArgs e )
        {
            base.OnUpdateUI( sender, e );
        }

        public override bool ValidInput()
        {
            bool ok = true;
            if( true == base.ValidInput() ) return ok;
            else return false;
        }

        /// <summary>
        /// Compares the right tree with the session. For example, with A and B loaded and a tree
        /// holding B and C: B is struck from the unload list and gets autoload from its checkbox. C
        /// is not loaded, so it is loaded and then given autoload from its checkbox. A is left
        /// over, so it is unloaded.
        /// </summary>
        public override bool ApplyChanges()
        {
            if( false == ValidInput() ) return false;

            // welche Plugins sollen nachgeladen werden und welche wieder entladen?
            List<PlugInInfo> plugins_to_load    = new List<PlugInInfo>();
            List<PlugInInfo> plugins_to_unload  = new List<PlugInInfo>();
            IEnumerator<PlugInWrapper> loaded = Session.PlugIns.LoadedPlugIns;
            while( loaded.MoveNext() )
            {
                plugins_to_unload.Add( loaded.Current.PlugInInfo );
            }

            // Plugins, die behalten werden, aus der unload-Liste streichen, den anderen autoload deaktivieren
            foreach( TreeNode node in treeViewLoadedPlugIns.Nodes )
            {
                PlugInInfo pii = node.Tag as PlugInInfo;
                if( pii == null ) continue;

                // Plug-ins are matched with Equals, and at most one entry is struck for each node.
                int num = plugins_to_unload.FindIndex( delegate( PlugInInfo it ) { return it.Equals( pii ); } );
                if( num >= 0 ) plugins_to_unload.RemoveAt( num );

                // Ist das Plugin geladen; wenn nicht, zur Liste zum Laden hinzufügen, sonst autoload nach der Checkbox setzen
                if( false == Session.PlugIns.PlugInLoaded( pii ) ) plugins_to_load.Add( pii );
                else Session.PlugIns.SetAutoLoadPlugIn( pii, node.Checked );
            }

            // sukzessive die Plugins in der unload-Liste entladen und die Autoload-Einstellung zurück nehmen
            foreach( PlugInInfo pii in plugins_to_unload )
            {
                Session.PlugIns.UnloadPlugIn( pii );
                // An unloaded plug-in also loses its autoload setting, so it is not brought back
                // automatically at the next start.
                Session.PlugIns.SetAutoLoadPlugIn( pii, false );
            }

            foreach( PlugInInfo pii in plugins_to_load )
            {
                Session.PlugIns.LoadPlugIn( pii );
                // The node whose Tag put pii into plugins_to_load is still in the tree, so its
                // checkbox supplies the autoload value.
                TreeNode tn = Utils.FindTreeNodeByTag( treeViewLoadedPlugIns.Nodes, pii, false );
                Session.PlugIns.SetAutoLoadPlugIn( pii, tn.Checked );
            }

            return base.ApplyChanges();
        }

        public override void ShowPopupBubbles()
        {
            // The refresh hint appears when the left tree is empty or holds only the untagged
            // placeholder node added by SearchPlugIns.
            if( 0 == treeViewFoundPlugIns.Nodes.Count || null == treeViewFoundPlugIns.Nodes[0].Tag )
            {
                this.AddPopupBubble( _bubble_refresh, -1 );
            }
            base.ShowPopupBubbles();
        }
        #endregion

        #region private
        private void SearchPlugIns()
        {
            treeViewFoundPlugIns.Nodes.Clear();

            foreach( string path in _search_paths )
            {
                // Search paths are joined to the application's startup folder, so they are
                // relative. A folder that is missing or holds no plug-ins yields null and gets no
                // node.
                DirectoryInfo di = new DirectoryInfo( Application.StartupPath + "\\" + path );
                TreeNode node = GetDirectorySubTree( di );
                if( null != node ) treeViewFoundPlugIns.Nodes.Add( node );
            }

            treeViewFoundPlugIns.ImageList = this.imageListPlugIns;
            if( 0 == treeViewFoundPlugIns.Nodes.Count )
            {
                // The placeholder is shown without an image list, so it carries no icon.
                treeViewFoundPlugIns.ImageList = null;
                TreeNode node = new TreeNode();
                node.Text = "<Keine Plugins verfügbar>";
                treeViewFoundPlugIns.Nodes.Add( node );
            }
            treeViewFoundPlugIns.ExpandAll();
        }

        // Baut den Directory-Baum sowie die PlugIns im entsprechenden Ordner auf
        private TreeNode GetDirectorySubTree( DirectoryInfo di )
        {
            // Returns null for a missing directory and for one with no matching plug-in anywhere
            // below it, so empty branches never show up.
            if( false == di.Exists ) return null;

            TreeNode dir_node = GetTreeNodeFromDirectoryInfo( di );

            // für jeden gefundenen Unterordner dieser Ebene die Methode rekursiv aufrufen
            DirectoryInfo[] subdirs = di.GetDirectories();
            foreach( DirectoryInfo subdir in subdirs )
            {
                TreeNode node = GetDirectorySubTree( subdir );
                if( null != node ) dir_node.Nodes.Add( node );
            }

            // Only this directory itself is scanned here, since the recursion above handles
            // subfolders. As a result, subfolder nodes come before assembly file nodes.
            PlugInManager plugin_manager = new PlugInManager( di.FullName );
            List<PlugInInfo> pii_list = plugin_manager.SearchPlugIns( false );
                
            // auf dem aktuellen Level die Plugins nach Assembly und innerhalb einer
            // Datei eventuell noch vorhandenen Schnittstelle sortieren.
                
            foreach( string type_name in _type_names )
            {
                // A plug-in matches when any of its interfaces has this exact FullName. A plug-in
                // that implements two configured interfaces therefore appears under both interface
                // nodes.
                Predicate<PlugInInfo> p = delegate( PlugInInfo pii )
                {
                    foreach( Type t in pii.Interfaces )
                    {
                        if( t.FullName.Equals( type_name ) ) return true;
                    }
                    return false;
                };

                List<PlugInInfo> pii_sub_list = pii_list.FindAll( p );
    
                string type_name1 = type_name;
                foreach( PlugInInfo pii in pii_sub_list )
                {
                    FileInfo fi = pii.AssemblyFile;
                    // File and interface nodes are reused by Tag. For example, two plug-ins in one
                    // assembly that both implement the same configured interface produce one file
                    // node, one interface node and two plug-in nodes.
                    TreeNode file_node = Utils.FindTreeNodeByTag( dir_node.Nodes, fi, false );
                    if( null == file_node )
                    {
                        file_node = GetTreeNodeFromFileInfo( fi );
                        dir_node.Nodes.Add( file_node );
                    }

                    TreeNode interface_node = Utils.FindTreeNodeByTag( file_node.Nodes, type_name1, false );
                    if( null == interface_node )
                    {
                        interface_node = GetTreeNodeFromTypeName( type_name1 );
                        file_node.Nodes.Add( interface_node );
                    }

                    TreeNode plugin_node = GetTreeNodeFromPlugInInfo( pii );
                    interface_node.Nodes.Add( plugin_node );
                }
            }

            // A directory node is kept only if a subfolder or plug-in was added beneath it.
            return 0 == dir_node.Nodes.Count ? null : dir_node;
        }

        private TreeNode GetTreeNodeFromDirectoryInfo( DirectoryInfo di )
        {
            return new TreeNode( di.Name ) { Tag = di, ImageIndex = ICON_INDEX_DIRECTORY,
                SelectedImageIndex = ICON_INDEX_DIRECTORY, ToolTipText = di.FullName };
        }

        private TreeNode GetTreeNodeFromFileInfo( FileInfo fi )
        {
            return new TreeNode( fi.Name ) { Tag = fi, ImageIndex = ICON_INDEX_DLL,
                SelectedImageIndex = ICON_INDEX_DLL, ToolTipText = fi.FullName };
        }

        private TreeNode GetTreeNodeFromTypeName( string type_name )
        {
            string name = type_name;
            // Strips the namespace, so "Session.PlugIns.Interfaces.IGenericPlugIn" is shown as
            // "IGenericPlugIn". A name without a dot is kept whole, and the tooltip shows the full
            // name.
            int idx = name.LastIndexOf( '.' );
            if( idx >= 0 ) name = name.Substring( idx + 1 );

            return new TreeNode( name ) { Tag = type_name, ImageIndex = ICON_INDEX_INTERFACE,
                SelectedImageIndex = ICON_INDEX_INTERFACE, ToolTipText = type_name };
        }

        private TreeNode GetTreeNodeFromPlugInInfo( PlugInInfo pii )
        {
            string name = pii.TypeName;
            int idx = name.LastIndexOf( '.' );
            if( idx >= 0 ) name = name.Substring( idx + 1 );

            return new TreeNode( name ) { Tag = pii, ImageIndex = ICON_INDEX_PLUG_IN,
                SelectedImageIndex = ICON_INDEX_PLUG_IN, ToolTipText = pii.FullName };
        }

        /// <summary>
        /// Copies every loadable plug-in in the selected left subtree into the right tree as flat
        /// top-level nodes and returns how many it added. A plug-in is loadable when it is not
        /// loaded in the session and not already listed on the right. Selecting a directory adds
        /// everything below it, and the listing check keeps a plug-in that appears under two
        /// interfaces to a single node.
        /// </summary>
        private int InitRecursive( TreeNode node )
        {
            int result = 0;

            if( null == node ) return result;
            // Ignores nodes that belong to the other tree.
            if( node.TreeView != treeViewFoundPlugIns ) return result;

            if( ( node.Tag is PlugInInfo ) && false == Session.PlugIns.PlugInLoaded( node.Tag as PlugInInfo )
                && null == Utils.FindTreeNodeByTag( treeViewLoadedPlugIns.Nodes, node.Tag, false ) )
            {
                TreeNode new_node = new TreeNode( node.Text ) { Tag = node.Tag, ImageIndex = ICON_INDEX_PLUG_IN,
                    SelectedImageIndex = ICON_INDEX_PLUG_IN, ToolTipText = node.ToolTipText };
                treeViewLoadedPlugIns.Nodes.Add( new_node );
                result++;
            }

            foreach( TreeNode subnode in node.Nodes )
            {
                result += InitRecursive( subnode );
            }

            return result;
        }

        /// <summary>
        /// The right tree is flat, so only the selected node needs removing, and only if it is a
        /// plug-in node. The result is 0 or 1.
        /// </summary>
        private int ShutDownRecursive( TreeNode node )
        {
            int result = 0;

            if( null == node ) return result;
            if( node.TreeView != treeViewLoadedPlugIns ) return result;

            if( false == ( node.Tag is PlugInInfo ) ) return result;

            node.Remove();
            result++;

            return result;
        }

        /// <summary>
        /// Uses the same test as InitRecursive but only counts matches. The Add button is enabled
        /// from this count.
        /// </summary>
        private int GetNumberOfLoadablePlugIns( TreeNode node )
        {
            int result = 0;

            if( null == node ) return result;
            if( node.TreeView != treeViewFoundPlugIns ) return result;

            if( node.Tag is PlugInInfo && false == Session.PlugIns.PlugInLoaded( node.Tag as PlugInInfo )
                && null == Utils.FindTreeNodeByTag( treeViewLoadedPlugIns.Nodes, node.Tag, false ) )
            {
                result++;
            }
            foreach( TreeNode subnode in node.Nodes )
            {
                result += GetNumberOfLoadablePlugIns( subnode );
            }
            return result;
        }
        #endregion
        #region Events
        private void buttonRefresh_Click( object sender, EventArgs e )
        {
            SearchPlugIns();
        }

        private void buttonInit_Click( object sender, EventArgs e )
        {
            TreeNode node = treeViewFoundPlugIns.SelectedNode;
            if( null == node ) return;

            // This is checked before adding, because afterwards the right tree is no longer empty.
            bool check_position = ( 0 == treeViewLoadedPlugIns.Nodes.Count );

                // bubble-position setzen, wenn es die allererste Node in der Liste ist

            int result = InitRecursive( node );
            if( result > 0 ) 
            {
                OnChange();
                // Recounting after the add turns the button off once the selected subtree has
                // nothing left to add.
                buttonAdd.Enabled = 0 < GetNumberOfLoadablePlugIns( node );

                if( check_position )
                {
                    // The offset comes from the tree size. At the designer size of 138×167 it is
                    // (-69+30, -83+8) = (-39, -75), with integer division truncating -83.5.
                    Point p = new Point( -treeViewLoadedPlugIns.Width / 2 + 30, -treeViewLoadedPlugIns.Height / 2 + 8 );
                    // The bubble is recreated with the same message because its position can only
                    // be given at construction.
                    _bubble_check = new PopupBubbleProperties( this.treeViewLoadedPlugIns, _bubble_check.Message, p );
                    this.AddPopupBubble( _bubble_check, -1 );
                    ShowPopupBubbles();
                }
            }
        }

        private void buttonShutDown_Click( object sender, EventArgs e )
        {
            TreeNode node = treeViewLoadedPlugIns.SelectedNode;
            if( null == node ) return;

            int result = ShutDownRecursive( node );
            if( result > 0 ) OnChange();
            // This recounts from the left tree's selection, so removing a plug-in can turn Add
            // back on. A null selection counts 0 and disables it.
            buttonAdd.Enabled = 0 < GetNumberOfLoadablePlugIns( treeViewFoundPlugIns.SelectedNode );
        }

        private void buttonMoveUp_Click( object sender, EventArgs e )
        {
            throw new Exception( "The method or operation is not implemented." );
        }
        private void buttonMoveDown_Click( object sender, EventArgs e )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        private void treeViewFoundPlugIns_AfterSelect( object sender, TreeViewEventArgs e )
        {
            // Add is enabled only for a tagged node whose subtree still holds at least one
            // loadable plug-in.
            bool enabled = true;
            if( null == e.Node ) enabled = false;
            if( null == e.Node.Tag ) enabled = false;
            if( 0 == GetNumberOfLoadablePlugIns( e.Node ) ) enabled = false;

            buttonAdd.Enabled = enabled;
        }

        private void treeViewLoadedPlugIns_AfterSelect( object sender, TreeViewEventArgs e )
        {
            bool remove_enabled = true;
            if( null == e.Node ) remove_enabled = false;
            buttonRemove.Enabled = remove_enabled;

            // Setup is enabled only when the node's plug-in is loaded and reports that it can be
            // set up.
            I.IGenericPlugIn plugin1 = GetLoadedGenericPlugIn( e.Node );
            buttonSetup.Enabled = null != plugin1 && plugin1.SetupAble;
        }

        private void buttonSetup_Click( object sender, EventArgs e )
        {
            TreeNode node = treeViewLoadedPlugIns.SelectedNode;
            if( null == node ) return;

            I.IGenericPlugIn plugin = GetLoadedGenericPlugIn( node );
            // Nodes added since the last apply are not loaded yet, so they give null here and
            // Setup does nothing.
            if( null == plugin ) return;

            plugin.Setup();
        }

        // The nodes are tagged with PlugInInfo; the plug-in object is the loaded one of the session.
        private I.IGenericPlugIn GetLoadedGenericPlugIn( TreeNode node )
        {
            // Scans the session's loaded plug-ins for one whose PlugInInfo equals the node's Tag.
            // It returns null when there is none or when that plug-in does not implement
            // IGenericPlugIn.
            IEnumerator<PlugInWrapper> loaded = Session.PlugIns.LoadedPlugIns;
            while( loaded.MoveNext() )
            {
                if( loaded.Current.PlugInInfo.Equals( node.Tag ) ) return loaded.Current.PlugIn as I.IGenericPlugIn;
            }
            return null;
        }
        #endregion

        protected override void Dispose( bool disposing )
        {
            // Disposes the image lists and other components created into the designer container.
            if( disposing && ( null != components ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components                     = new System.ComponentModel.Container();
            ComponentResourceManager resources  = new ComponentResourceManager( typeof( SettingsContentPlugIns ) );
            this.splitContainer1                = new System.Windows.Forms.SplitContainer();
            this.groupBoxFoundPlugins           = new System.Windows.Forms.GroupBox();
            this.buttonAdd                      = new System.Windows.Forms.Button();
            this.imageListButtons               = new System.Windows.Forms.ImageList( this.components );
            this.buttonRefresh                  = new System.Windows.Forms.Button();
            this.treeViewFoundPlugIns           = new System.Windows.Forms.TreeView();
            this.imageListPlugIns               = new System.Windows.Forms.ImageList( this.components );
            this.groupBoxLoadedPlugIns          = new System.Windows.Forms.GroupBox();
            this.buttonMoveDown                 = new System.Windows.Forms.Button();
            this.buttonMoveUp                   = new System.Windows.Forms.Button();
            this.buttonRemove                   = new System.Windows.Forms.Button();
            this.treeViewLoadedPlugIns          = new System.Windows.Forms.TreeView();
            this.buttonSetup                    = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxFoundPlugins.SuspendLayout();
            this.groupBoxLoadedPlugIns.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add( this.groupBoxFoundPlugins );
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add( this.groupBoxLoadedPlugIns );
            this.splitContainer1.Size = new System.Drawing.Size( 368, 192 );
            this.splitContainer1.SplitterDistance = 182;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBoxFoundPlugins
            // 
            this.groupBoxFoundPlugins.Controls.Add( this.buttonAdd );
            this.groupBoxFoundPlugins.Controls.Add( this.buttonRefresh );
            this.groupBoxFoundPlugins.Controls.Add( this.treeViewFoundPlugIns );
            this.groupBoxFoundPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFoundPlugins.Location = new System.Drawing.Point( 0, 0 );
            this.groupBoxFoundPlugins.Name = "groupBoxFoundPlugins";
            this.groupBoxFoundPlugins.Size = new System.Drawing.Size( 182, 192 );
            this.groupBoxFoundPlugins.TabIndex = 0;
            this.groupBoxFoundPlugins.TabStop = false;
            this.groupBoxFoundPlugins.Text = "Gefundene Plugins";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonAdd.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonAdd.Image" ) ) );
            this.buttonAdd.Location = new System.Drawing.Point( 150, 19 );
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size( 26, 26 );
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListButtons.ImageStream" ) ) );
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName( 0, "refresh.gif" );
            this.imageListButtons.Images.SetKeyName( 1, "run.gif" );
            this.imageListButtons.Images.SetKeyName( 2, "stop.gif" );
            this.imageListButtons.Images.SetKeyName( 3, "move_up.gif" );
            this.imageListButtons.Images.SetKeyName( 4, "move_down.gif" );
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonRefresh.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonRefresh.Image" ) ) );
            this.buttonRefresh.Location = new System.Drawing.Point( 150, 160 );
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size( 26, 26 );
            this.buttonRefresh.TabIndex = 2;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            // 
            // treeViewFoundPlugIns
            // 
            this.treeViewFoundPlugIns.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.treeViewFoundPlugIns.HideSelection = false;
            this.treeViewFoundPlugIns.ImageIndex = 0;
            this.treeViewFoundPlugIns.ImageList = this.imageListPlugIns;
            this.treeViewFoundPlugIns.Location = new System.Drawing.Point( 6, 19 );
            this.treeViewFoundPlugIns.Name = "treeViewFoundPlugIns";
            this.treeViewFoundPlugIns.SelectedImageIndex = 0;
            this.treeViewFoundPlugIns.Size = new System.Drawing.Size( 138, 167 );
            this.treeViewFoundPlugIns.TabIndex = 0;
            // 
            // imageListPlugIns
            // 
            this.imageListPlugIns.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListPlugIns.ImageStream" ) ) );
            this.imageListPlugIns.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPlugIns.Images.SetKeyName( 0, "directory.gif" );
            this.imageListPlugIns.Images.SetKeyName( 1, "dll.gif" );
            this.imageListPlugIns.Images.SetKeyName( 2, "interface.gif" );
            this.imageListPlugIns.Images.SetKeyName( 3, "plug_in.gif" );
            // 
            // groupBoxLoadedPlugIns
            // 
            this.groupBoxLoadedPlugIns.Controls.Add( this.buttonMoveDown );
            this.groupBoxLoadedPlugIns.Controls.Add( this.buttonMoveUp );
            this.groupBoxLoadedPlugIns.Controls.Add( this.buttonRemove );
            this.groupBoxLoadedPlugIns.Controls.Add( this.treeViewLoadedPlugIns );
            this.groupBoxLoadedPlugIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLoadedPlugIns.Location = new System.Drawing.Point( 0, 0 );
            this.groupBoxLoadedPlugIns.Name = "groupBoxLoadedPlugIns";
            this.groupBoxLoadedPlugIns.Size = new System.Drawing.Size( 182, 192 );
            this.groupBoxLoadedPlugIns.TabIndex = 0;
            this.groupBoxLoadedPlugIns.TabStop = false;
            this.groupBoxLoadedPlugIns.Text = "Benutzbare Plugins";
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.buttonMoveDown.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonMoveDown.Image" ) ) );
            this.buttonMoveDown.Location = new System.Drawing.Point( 6, 160 );
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size( 26, 26 );
            this.buttonMoveDown.TabIndex = 3;
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.buttonMoveUp.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonMoveUp.Image" ) ) );
            this.buttonMoveUp.Location = new System.Drawing.Point( 6, 128 );
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size( 26, 26 );
            this.buttonMoveUp.TabIndex = 2;
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonRemove.Image" ) ) );
            this.buttonRemove.Location = new System.Drawing.Point( 6, 19 );
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size( 26, 26 );
            this.buttonRemove.TabIndex = 0;
            this.buttonRemove.UseVisualStyleBackColor = true;
            // 
            // treeViewLoadedPlugIns
            // 
            this.treeViewLoadedPlugIns.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.treeViewLoadedPlugIns.CheckBoxes = true;
            this.treeViewLoadedPlugIns.HideSelection = false;
            this.treeViewLoadedPlugIns.ImageIndex = 0;
            this.treeViewLoadedPlugIns.ImageList = this.imageListPlugIns;
            this.treeViewLoadedPlugIns.Location = new System.Drawing.Point( 38, 19 );
            this.treeViewLoadedPlugIns.Name = "treeViewLoadedPlugIns";
            this.treeViewLoadedPlugIns.SelectedImageIndex = 0;
            this.treeViewLoadedPlugIns.Size = new System.Drawing.Size( 138, 167 );
            this.treeViewLoadedPlugIns.TabIndex = 1;
            // 
            // buttonSetup
            // 
            this.buttonSetup.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonSetup.Location = new System.Drawing.Point( 282, 198 );
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size( 80, 23 );
            this.buttonSetup.TabIndex = 1;
            this.buttonSetup.Text = "Ein&stellungen";
            this.buttonSetup.UseVisualStyleBackColor = true;
            // 
            // SettingsContentPlugIns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Controls.Add( this.buttonSetup );
            this.Controls.Add( this.splitContainer1 );
            this.Name = "SettingsContentPlugIns";
            this.Size = new System.Drawing.Size( 368, 256 );
            this.splitContainer1.Panel1.ResumeLayout( false );
            this.splitContainer1.Panel2.ResumeLayout( false );
            this.splitContainer1.ResumeLayout( false );
            this.groupBoxFoundPlugins.ResumeLayout( false );
            this.groupBoxLoadedPlugIns.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion

        /// <summary>
        /// Both lists are filled from the settings in the constructor and only read afterwards, by
        /// SearchPlugIns and GetDirectorySubTree.
        /// </summary>
        private List<string> _search_paths;
        private List<string> _type_names;

        private PopupBubbleProperties _bubble_refresh;
        /// <summary>
        /// This is replaced in buttonInit_Click with a positioned copy when the first plug-in is
        /// added.
        /// </summary>
        private PopupBubbleProperties _bubble_check;

        private IContainer components;
        private SplitContainer splitContainer1;
        private GroupBox groupBoxFoundPlugins;
        private GroupBox groupBoxLoadedPlugIns;
        private TreeView treeViewFoundPlugIns;
        private Button buttonRefresh;
        private ImageList imageListButtons;
        private Button buttonAdd;
        private Button buttonRemove;
        private TreeView treeViewLoadedPlugIns;
        private ImageList imageListPlugIns;
        private Button buttonMoveDown;
        private Button buttonMoveUp;
        private Button buttonSetup;
    }
}
