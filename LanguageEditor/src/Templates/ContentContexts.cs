/*
 * Shows the contexts of the current language as a tree and lets the user create, rename, delete,
 * reorder and sort contexts and context rules, and attach object types, edge types, data types,
 * attribute types and groups to rules by drag and drop. Edits go straight to the remote language
 * objects. The tree is built from those objects by generator classes, then merged into the live
 * nodes between PreConformation and PostConformation, which drop and renew observer registrations
 * for each rule's child object type around every merge. Commands are created once at construction
 * and shared by the toolbar, hot keys and context menu, and OnUpdateUI enables them from the
 * selected node and the language's Protected flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Session;
using Session.PlugIns;

using BaseUI.GUI;
using BaseUI.Menu;
using Utils = BaseUI.GUI.Utils;

using RemoteObjects;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using LanguageEditor.Base;

namespace LanguageEditor.Templates
{
	/// <summary>
	/// Panel hosted through ContentBase, which supplies Language, Workspace, CommandContainer,
	/// PropertyGrid and the editing helpers used below.
	/// </summary>
	internal class ContentContexts : ContentBase
	{
		#region >INSTANCE VARIABLES

		/// <summary>
		/// Description for container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox groupBoxContexts;
		private System.Windows.Forms.ToolStrip toolStripCTs;
		private System.Windows.Forms.ToolStripButton tiNewCT;
		private System.Windows.Forms.ToolStripButton tiDeleteCT;
		private System.Windows.Forms.ToolStripSeparator tiSeparator1;
		private System.Windows.Forms.TreeView treeViewCTs;
		private System.Windows.Forms.ToolStripButton tiDeleteCTR;
		private System.Windows.Forms.ToolStripSeparator tiSeparator2;
		private System.Windows.Forms.ToolStripButton tiCollapseAll;
		private System.Windows.Forms.ToolStripButton tiExpandAll;
		private System.Windows.Forms.ToolStripSplitButton tiView;
		private System.Windows.Forms.ToolStripSeparator tiSeparator3;
		private System.Windows.Forms.ToolStripSeparator tiSeparator4;
		private System.Windows.Forms.ToolStripButton tiMoveTop;
		private System.Windows.Forms.ToolStripButton tiMoveUp;
		private System.Windows.Forms.ToolStripButton tiMoveDown;
		private System.Windows.Forms.ToolStripButton tiMoveBottom;
		private System.Windows.Forms.ToolStripSeparator tiSeparator5;
		private System.Windows.Forms.ToolStripSplitButton tiSort;
		private System.Windows.Forms.ToolStripMenuItem tiSortAlphaAsc;

		/// <summary>
		/// Optional sibling views that follow the clicked context rule; each may be null, and the
		/// click handler then skips it.
		/// </summary>
		private ContentAssignedAttributeTypesAndGroups _contentATATGs;
		private ContentAssignedDataTypes _contentDTs;
		private ContentAssignedEdgeTypes _contentETs;

		/// <summary>
		/// View mode passed to every tree node generator; toggling it through change_view
		/// regenerates the whole tree in the other mode.
		/// </summary>
		private bool _alt_view;

		#endregion

		#region >DISPOSE

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only disposed when it was created and disposal is explicit.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region >INITIALIZATION

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentContexts));
			this.groupBoxContexts = new System.Windows.Forms.GroupBox();
			this.treeViewCTs = new System.Windows.Forms.TreeView();
			this.toolStripCTs = new System.Windows.Forms.ToolStrip();
			this.tiNewCT = new System.Windows.Forms.ToolStripButton();
			this.tiDeleteCT = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tiDeleteCTR = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tiView = new System.Windows.Forms.ToolStripSplitButton();
			this.tiSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tiCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.tiExpandAll = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
			this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
			this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
			this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
			this.tiSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tiSort = new System.Windows.Forms.ToolStripSplitButton();
			this.tiSortAlphaAsc = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBoxContexts.SuspendLayout();
			this.toolStripCTs.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxContexts
			// 
			this.groupBoxContexts.Controls.Add(this.treeViewCTs);
			this.groupBoxContexts.Controls.Add(this.toolStripCTs);
			this.groupBoxContexts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxContexts.Location = new System.Drawing.Point(0, 0);
			this.groupBoxContexts.Name = "groupBoxContexts";
			this.groupBoxContexts.Size = new System.Drawing.Size(256, 256);
			this.groupBoxContexts.TabIndex = 0;
			this.groupBoxContexts.TabStop = false;
			this.groupBoxContexts.Text = "Kontexte";
			// 
			// treeViewCTs
			// 
			this.treeViewCTs.AllowDrop = true;
			this.treeViewCTs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewCTs.HideSelection = false;
			this.treeViewCTs.LabelEdit = true;
			this.treeViewCTs.Location = new System.Drawing.Point(3, 41);
			this.treeViewCTs.Name = "treeViewCTs";
			this.treeViewCTs.ShowNodeToolTips = true;
			this.treeViewCTs.Size = new System.Drawing.Size(250, 212);
			this.treeViewCTs.TabIndex = 1;
			// 
			// toolStripCTs
			// 
			this.toolStripCTs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripCTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiNewCT,
            this.tiDeleteCT,
            this.tiSeparator1,
            this.tiDeleteCTR,
            this.tiSeparator2,
            this.tiView,
            this.tiSeparator3,
            this.tiCollapseAll,
            this.tiExpandAll,
            this.tiSeparator4,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator5,
            this.tiSort});
			this.toolStripCTs.Location = new System.Drawing.Point(3, 16);
			this.toolStripCTs.Name = "toolStripCTs";
			this.toolStripCTs.Size = new System.Drawing.Size(250, 25);
			this.toolStripCTs.TabIndex = 0;
			this.toolStripCTs.Text = "toolStripCTs";
			// 
			// tiNewCT
			// 
			this.tiNewCT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiNewCT.Image = global::LanguageEditor.Properties.Resources.context_new;
			this.tiNewCT.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiNewCT.Name = "tiNewCT";
			this.tiNewCT.Size = new System.Drawing.Size(23, 22);
			this.tiNewCT.Text = "Neuen Kontext anlegen";
			// 
			// tiDeleteCT
			// 
			this.tiDeleteCT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiDeleteCT.Image = global::LanguageEditor.Properties.Resources.context_delete;
			this.tiDeleteCT.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiDeleteCT.Name = "tiDeleteCT";
			this.tiDeleteCT.Size = new System.Drawing.Size(23, 22);
			this.tiDeleteCT.Text = "Kontext löschen";
			// 
			// tiSeparator1
			// 
			this.tiSeparator1.Name = "tiSeparator1";
			this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tiDeleteCTR
			// 
			this.tiDeleteCTR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiDeleteCTR.Image = global::LanguageEditor.Properties.Resources.context_deleterule;
			this.tiDeleteCTR.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiDeleteCTR.Name = "tiDeleteCTR";
			this.tiDeleteCTR.Size = new System.Drawing.Size(23, 22);
			this.tiDeleteCTR.Text = "Kontextregel löschen";
			// 
			// tiSeparator2
			// 
			this.tiSeparator2.Name = "tiSeparator2";
			this.tiSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tiView
			// 
			this.tiView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiView.Image = ((System.Drawing.Image)(resources.GetObject("tiView.Image")));
			this.tiView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiView.Name = "tiView";
			this.tiView.Size = new System.Drawing.Size(32, 22);
			this.tiView.Text = "Ansicht";
			// 
			// tiSeparator3
			// 
			this.tiSeparator3.Name = "tiSeparator3";
			this.tiSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tiCollapseAll
			// 
			this.tiCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("tiCollapseAll.Image")));
			this.tiCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiCollapseAll.Name = "tiCollapseAll";
			this.tiCollapseAll.Size = new System.Drawing.Size(23, 22);
			this.tiCollapseAll.Text = "Knoten schließen";
			// 
			// tiExpandAll
			// 
			this.tiExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("tiExpandAll.Image")));
			this.tiExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiExpandAll.Name = "tiExpandAll";
			this.tiExpandAll.Size = new System.Drawing.Size(23, 22);
			this.tiExpandAll.Text = "Knoten öffnen";
			// 
			// tiSeparator4
			// 
			this.tiSeparator4.Name = "tiSeparator4";
			this.tiSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tiMoveTop
			// 
			this.tiMoveTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveTop.Image = global::LanguageEditor.Properties.Resources.move_top;
			this.tiMoveTop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveTop.Name = "tiMoveTop";
			this.tiMoveTop.Size = new System.Drawing.Size(23, 22);
			this.tiMoveTop.Text = "Nach oben verschieben";
			// 
			// tiMoveUp
			// 
			this.tiMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveUp.Image = global::LanguageEditor.Properties.Resources.move_up;
			this.tiMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveUp.Name = "tiMoveUp";
			this.tiMoveUp.Size = new System.Drawing.Size(23, 22);
			this.tiMoveUp.Text = "Aufwärts verschieben";
			// 
			// tiMoveDown
			// 
			this.tiMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveDown.Image = global::LanguageEditor.Properties.Resources.move_down;
			this.tiMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveDown.Name = "tiMoveDown";
			this.tiMoveDown.Size = new System.Drawing.Size(23, 20);
			this.tiMoveDown.Text = "Abwärts verschieben";
			// 
			// tiMoveBottom
			// 
			this.tiMoveBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiMoveBottom.Image = global::LanguageEditor.Properties.Resources.move_bottom;
			this.tiMoveBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiMoveBottom.Name = "tiMoveBottom";
			this.tiMoveBottom.Size = new System.Drawing.Size(23, 20);
			this.tiMoveBottom.Text = "Nach unten verschieben";
			// 
			// tiSeparator5
			// 
			this.tiSeparator5.Name = "tiSeparator5";
			this.tiSeparator5.Size = new System.Drawing.Size(6, 6);
			// 
			// tiSort
			// 
			this.tiSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tiSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiSortAlphaAsc});
			this.tiSort.Image = global::LanguageEditor.Properties.Resources.sort_asc;
			this.tiSort.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tiSort.Name = "tiSort";
			this.tiSort.Size = new System.Drawing.Size(32, 20);
			this.tiSort.Text = "Sortieren";
			// 
			// tiSortAlphaAsc
			// 
			this.tiSortAlphaAsc.Name = "tiSortAlphaAsc";
			this.tiSortAlphaAsc.Size = new System.Drawing.Size(192, 22);
			this.tiSortAlphaAsc.Text = "&Alphabetisch sortieren";
			// 
			// ContentContexts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxContexts);
			this.Name = "ContentContexts";
			this.groupBoxContexts.ResumeLayout(false);
			this.groupBoxContexts.PerformLayout();
			this.toolStripCTs.ResumeLayout(false);
			this.toolStripCTs.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#region >CONSTRUCTION


		/// <summary>
		/// Should not be called.
		/// </summary>
		private ContentContexts():
			base( (LanguageEditorForm)null )
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Passes null for all three sibling views, so clicks here only update the property grid.
		/// </summary>
		internal ContentContexts( ContentBase owner )
			: this( owner, null, null, null )
		{

		}

		internal ContentContexts( ContentBase owner, ContentAssignedAttributeTypesAndGroups contentATATGs, ContentAssignedDataTypes contentDTs, ContentAssignedEdgeTypes contentETs ):
			base( owner )
		{
			// Controls must exist before CaptureDesiredSize and before OnConstruct, which
			// registers commands and hot keys on treeViewCTs.
			this.InitializeComponent();
			this.CaptureDesiredSize();

			// Sibling views are stored before OnConstruct fills the tree.
			_contentATATGs = contentATATGs;
			_contentDTs = contentDTs;
			_contentETs = contentETs;

			OnConstruct();
		}

		private void OnConstruct()
		{
			// The first fill always uses the default view mode.
			_alt_view = false;

			// Commands must be added first, because the toolbar and the context menu look them up
			// by name.
			InitCommands();
			InitToolbar();
			InitContextMenu();

			// The image list is assigned before the first fill, so generated nodes can show their
			// images.
			this.treeViewCTs.ImageList = Generation.H2Dyn.GetImageList( this.Language );

			// Initial fill without forcing full generation.
			UpdateTreeViewCTs( false );
			UpdateUI();

			// Handlers are attached only after the first fill, so that fill triggers none of them.
			this.treeViewCTs.Click += new System.EventHandler( this.treeViewCTs_Click );
			this.treeViewCTs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeViewCTs_AfterSelect );
			this.treeViewCTs.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler( this.treeViewCTs_AfterLabelEdit );
			this.treeViewCTs.ItemDrag += new System.Windows.Forms.ItemDragEventHandler( this.treeViewCTs_ItemDrag );
			this.treeViewCTs.DragOver += new System.Windows.Forms.DragEventHandler( this.treeViewCTs_DragOver );
			this.treeViewCTs.DragDrop += new System.Windows.Forms.DragEventHandler( this.treeViewCTs_DragDrop );
			this.treeViewCTs.BeforeExpand += new TreeViewCancelEventHandler( this.treeViewCTs_BeforeExpand );
		}

		private void InitCommands()
		{
			// delete_ct and delete_ctr share Delete, and rename_ct and rename_ctr share F2;
			// OnUpdateUI enables each pair by whether the selected node's tag is a context or a
			// context rule.
			this.CommandContainer.Add( new Command( "new_ct", new CommandHandler( cmdNewCT ), "Neuer Kontext", Keys.Return ) );
			this.CommandContainer.Add( new Command( "delete_ct", new CommandHandler( cmdDeleteCT ), "Kontext löschen", Keys.Delete ) );
			this.CommandContainer.Add( new Command( "rename_ct", new CommandHandler( cmdRenameCT ), "Kontext umbenennen", Keys.F2 ) );

			this.CommandContainer.Add( new Command( "delete_ctr", new CommandHandler( cmdDeleteCTR ), "Kontextregel löschen", Keys.Delete ) );
			this.CommandContainer.Add( new Command( "rename_ctr", new CommandHandler( cmdRenameCTR ), "Kontextregel umbenennen", Keys.F2 ) );

			this.CommandContainer.Add( new Command( "change_view", new CommandHandler( cmdChangeView ), "Ansicht ändern", Keys.F5 ) );

			this.CommandContainer.Add( new Command( "collapse_all", new CommandHandler( cmdCollapseAll ), "Baumstruktur schließen" ) );
			this.CommandContainer.Add( new Command( "expand_all", new CommandHandler( cmdExpandAll ), "Baumstruktur öffnen" ) );

			this.CommandContainer.Add( new Command( "move_top", new CommandHandler( cmdMoveTop ), "Nach oben verschieben" ) );
			this.CommandContainer.Add( new Command( "move_up", new CommandHandler( cmdMoveUp ), "Aufwärts verschieben" ) );
			this.CommandContainer.Add( new Command( "move_down", new CommandHandler( cmdMoveDown ), "Abwärts verschieben" ) );
			this.CommandContainer.Add( new Command( "move_bottom", new CommandHandler( cmdMoveBottom ), "Nach unten verschieben" ) );
			this.CommandContainer.Add( new Command( "sort_alpha_asc", new CommandHandler( cmdSortAlphaAsc ), "Untergeordnete Elemente alphabetisch aufsteigend sortieren" ) );

			// Hot keys are attached to the tree view once all commands exist.
			this.CommandContainer.AttachHotKeys( this.treeViewCTs );
		}

		private void InitToolbar()
		{
			// The rename commands get no toolbar button; they are reached through F2 and the
			// context menu.
			this.CommandContainer[ "new_ct" ].Register( this.tiNewCT );
			this.CommandContainer[ "delete_ct" ].Register( this.tiDeleteCT );
			this.CommandContainer[ "delete_ctr" ].Register( this.tiDeleteCTR );
			this.CommandContainer[ "change_view" ].Register( this.tiView );
			this.CommandContainer[ "collapse_all" ].Register( this.tiCollapseAll );
			this.CommandContainer[ "expand_all" ].Register( this.tiExpandAll );
			this.CommandContainer[ "move_top" ].Register( this.tiMoveTop );
			this.CommandContainer[ "move_up" ].Register( this.tiMoveUp );
			this.CommandContainer[ "move_down" ].Register( this.tiMoveDown );
			this.CommandContainer[ "move_bottom" ].Register( this.tiMoveBottom );
			this.CommandContainer[ "sort_alpha_asc" ].Register( this.tiSortAlphaAsc );
		}

		private void InitContextMenu()
		{
			// The menu is not stored here; its constructor assigns itself to the tree view's
			// ContextMenu, which keeps it referenced.
			new MyContextMenu( this, this.treeViewCTs );
		}

		#endregion

		#region >EVENTS
		// React on object changes
		public override void NotifyOnChange( IObjectOfInterest ooi )
		{
			// The changed object is matched against each type in turn; only the first matching
			// branch runs, in the order language, object type definition, context, context rule.
			ILanguage lang = ooi as ILanguage;
			IObjectTypeDefinition ot = ooi as IObjectTypeDefinition;
			IContext ctx = ooi as IContext;
			IContextRule ctr = ooi as IContextRule;

			if( lang != null )
			{
				// A language change regenerates the whole tree with full generation forced.
				UpdateTreeViewCTs( true );
			}
			else if( ot != null )
			{
				// An object type change regenerates every rule node whose child object type is
				// that object, wherever it sits in the tree.
				BaseUI.GUI.Utils.TraverseFunction update = delegate( TreeNode tn )
				{
					if( tn.Tag is IContextRule )
					{
						IContextRule tctr = (IContextRule)tn.Tag;

						if( tctr.ChildObjectTypeDefinition == ot )
						{
							UpdateTreeNodeCTR( tn, true );
						}
					}
				};

				// Traverse TreeNodes and pass info to delegate
				BaseUI.GUI.Utils.TraversePreOrder( this.treeViewCTs.Nodes, update );
			}
			else if( ctx != null )
			{
				// Only the subtree of the node tagged with the changed context is regenerated.
				UpdateTreeNodeCT( BaseUI.GUI.Utils.FindTreeNodeByTag( this.treeViewCTs.Nodes, ctx, true ), true );
			}
			else if( ctr != null )
			{
				// Only the subtree of the node tagged with the changed rule is regenerated.
				UpdateTreeNodeCTR( BaseUI.GUI.Utils.FindTreeNodeByTag( this.treeViewCTs.Nodes, ctr, true ), true );
			}

			// Runs after every notification, since order flags such as IsFirst and IsLast or the
			// Protected flag may have changed.
			UpdateUI();
		}

		protected override void OnTopLevelFormShown()
		{
			base.OnTopLevelFormShown();
		}

		protected override void OnTopLevelFormClosed()
		{
			// Observer registrations held for the tree's nodes are released before the base class
			// finishes closing.
			UnregisterAll( this.treeViewCTs.Nodes );
			base.OnTopLevelFormClosed();
		}

		/// <summary>
		/// Runs before each merge and unregisters this view as observer of the child object type of
		/// every rule node in the tree; PostConformation registers again for the nodes left after
		/// the merge, so registrations follow the nodes that are actually shown.
		/// </summary>
		protected override void PreConformation( TreeView tree_view )
		{
			base.PreConformation( tree_view );

			BaseUI.GUI.Utils.TraverseFunction action = delegate( TreeNode node )
			{
				if( node.Tag is IContextRule )
				{
					IContextRule ctr = node.Tag as IContextRule;

					if( ctr.ChildObjectTypeDefinition != null )
					{
						this.Workspace.ClientUserSession.UnregisterObserver( this, ctr.ChildObjectTypeDefinition );
					}
				}
			};

			// Traverse TreeNodes and pass info to delegate
			BaseUI.GUI.Utils.TraversePreOrder( tree_view.Nodes, action );
		}

		protected override void PostConformation( TreeView tree_view )
		{
			base.PostConformation( tree_view );

			// Collapse empty TreeNodes and those of rules with a defining context
			BaseUI.GUI.Utils.TraverseFunction action = delegate( TreeNode node )
			{
				// Nodes without a tag are collapsed and not examined further.
				if( node.Tag == null )
				{
					node.Collapse( true );
					return;
				}

				if( node.Tag is IContextRule )
				{
					IContextRule ctr = node.Tag as IContextRule;

					if( ctr.ChildObjectTypeDefinition != null )
					{
						// The registration is what lets NotifyOnChange receive object type changes
						// for rules shown here.
						this.Workspace.ClientUserSession.RegisterObserver( this, ctr.ChildObjectTypeDefinition );
					}

					// Collapse(true) collapses only the node itself and leaves the expanded state
					// of its descendants as it was.
					if( ctr.DefiningContext != null )
					{
						node.Collapse( true );
					}
				}
			};

			// Traverse TreeNodes and pass info to delegate
			BaseUI.GUI.Utils.TraversePreOrder( tree_view.Nodes, action );
		}

		protected override void OnUpdateUI( object sender, System.EventArgs e )
		{
			// ondemand button activation
			bool prot = this.Language.Protected;

			this.CommandContainer[ "new_ct" ].Enabled = !prot;
			// Deleting or renaming a context needs a context node selected and an unprotected
			// language.
			this.CommandContainer[ "delete_ct" ].Enabled = this.CommandContainer[ "rename_ct" ].Enabled = ( CastToContext( this.treeViewCTs.SelectedNode ) != null && !prot );

			IContextRule ctr = CastToContextRule( this.treeViewCTs.SelectedNode );
			// Same rule for context rules, keyed on the selected node's tag being a rule.
			this.CommandContainer[ "delete_ctr" ].Enabled = this.CommandContainer[ "rename_ctr" ].Enabled = ( ctr != null && !prot );

			this.CommandContainer[ "change_view" ].Enabled = true;

			this.CommandContainer[ "collapse_all" ].Enabled = true;
			this.CommandContainer[ "expand_all" ].Enabled = true;

			IContext ctx = CastToContext( this.treeViewCTs.SelectedNode );

			// Moving needs a selected context that is not already at that end; with three
			// contexts, the middle one enables all four move commands, the first only down and
			// bottom.
			this.CommandContainer[ "move_up" ].Enabled = this.CommandContainer[ "move_top" ].Enabled = ( ctx != null && !ctx.IsFirst && !prot );
			this.CommandContainer[ "move_down" ].Enabled = this.CommandContainer[ "move_bottom" ].Enabled = ( ctx != null && !ctx.IsLast && !prot );

			// Sorting needs at least two contexts. The split button is enabled directly because
			// only its drop-down item is registered with the command.
			this.tiSort.Enabled = this.CommandContainer[ "sort_alpha_asc" ].Enabled = ( this.Language.Contexts.Count > 1 && !prot );

			base.OnUpdateUI( sender, e );
		}

		#endregion

		#region >METHODS

		// "Filling" TreeViews using servant classes (TreeNodeGenerator)
		private void UpdateTreeViewCTs( bool force_generate_all )
		{
			// The new node set is built under a temporary root and then merged into the live
			// collection instead of replacing it.
			TreeNode tmp_root = new TreeNode();
			
			foreach( IContext ctx in this.Language.Contexts )
			{
				// One generator per context, in the language's context order, using the current
				// view mode.
				Generation.TreeNodeGeneration.ContextTreeNodeGenerator generator = new Generation.TreeNodeGeneration.ContextTreeNodeGenerator( this.Workspace, ctx, _alt_view );
				tmp_root.Nodes.Add( generator.Generate( force_generate_all ) );
			}

			PreConformation( this.treeViewCTs );
			Utils.ConformTreeNodeCollection( tmp_root.Nodes, this.treeViewCTs.Nodes, true, false );
			PostConformation( this.treeViewCTs );

			UpdateUI();
		}

		private void UpdateTreeNodeCT( TreeNode node, bool force_generate_all )
		{
			// The node's tag is taken as a context; generation starts from that context.
			IContext ctx = node.Tag as IContext;

			Generation.TreeNodeGeneration.TreeNodeGenerator generator = new Generation.TreeNodeGeneration.ContextTreeNodeGenerator( this.Workspace, ctx, _alt_view );
			TreeNode tmp_node = generator.Generate( force_generate_all );

			PreConformation( this.treeViewCTs );
			Utils.ConformTreeNode( tmp_node, node, true, false );
			PostConformation( this.treeViewCTs );

			UpdateUI();
		}

		private void UpdateTreeNodeCTR( TreeNode node, bool force_generate_all )
		{
			IContextRule ctr = node.Tag as IContextRule;

			// Ancestors are collected from the direct parent up to the root.
			Queue<TreeNode> ptq = new Queue<TreeNode>();
			TreeNode parent_treenode;
			for( parent_treenode = node.Parent; parent_treenode != null; parent_treenode = parent_treenode.Parent )
			{
				ptq.Enqueue( parent_treenode );
			}
			// Stack enumerates the queue in order and pushes each item, so the root ends on top;
			// for a rule under rule R1 under context C, the queue holds R1 then C and the stack
			// pops C first, then R1.
			Stack<TreeNode> pts = new Stack<TreeNode>( ptq );

			Generation.TreeNodeGeneration.ContextRuleTreeNodeGenerator generator = new Generation.TreeNodeGeneration.ContextRuleTreeNodeGenerator( this.Workspace, ctr, _alt_view, pts );
			// The ancestor stack gives the generator the path from the root down to this rule.
			TreeNode tmp_node = generator.Generate( true, force_generate_all );

			PreConformation( this.treeViewCTs );
			Utils.ConformTreeNode( tmp_node, node, true, true );
			PostConformation( this.treeViewCTs );

			UpdateUI();
		}

		// Cast etc...
		private IContext CastToContext( TreeNode node )
		{
			// Null node or empty tag both give null, so callers can pass SelectedNode as it is.
			if( node == null )
			{
				return null;
			}
			else if( node.Tag == null )
			{
				return null;
			}
			else
			{
				return node.Tag as IContext;
			}
		}

		private IContextRule CastToContextRule( TreeNode node )
		{
			if( node == null )
			{
				return null;
			}
			else if( node.Tag == null )
			{
				return null;
			}
			else
			{
				return node.Tag as IContextRule;
			}
		}

		/// <summary>
		/// Each TryGet overload reads only the first format offered by the drag data and casts it
		/// to one type, returning false when the payload is of another type.
		/// </summary>
		private bool TryGet( IDataObject data, out IObjectTypeDefinition otd )
		{
			otd = ( data.GetData( data.GetFormats()[ 0 ] ) as IObjectTypeDefinition );

			return ( otd != null );
		}

		private bool TryGet( IDataObject data, out IContextRule ctr )
		{
			ctr = ( data.GetData( data.GetFormats()[ 0 ] ) as IContextRule );

			return ( ctr != null );
		}

		private bool TryGet( IDataObject data, out IContext ct )
		{
			ct = data.GetData( data.GetFormats()[ 0 ] ) as IContext;

			return ( ct != null );
		}

		private bool TryGet( IDataObject data, out IEdgeType et )
		{
			et = data.GetData( data.GetFormats()[ 0 ] ) as IEdgeType;

			return ( et != null );
		}

		private bool TryGet( IDataObject data, out IDataType dt )
		{
			dt = data.GetData( data.GetFormats()[ 0 ] ) as IDataType;

			return ( dt != null );
		}

		private bool TryGet( IDataObject data, out IAttributeType at )
		{
			at = data.GetData( data.GetFormats()[ 0 ] ) as IAttributeType;

			return ( at != null );
		}

		private bool TryGet( IDataObject data, out IAttributeTypeGroup atg )
		{
			atg = data.GetData( data.GetFormats()[ 0 ] ) as IAttributeTypeGroup;

			return ( atg != null );
		}

		// Chain together
		private bool TryGet( out TreeNode node, out IContext ct, out IContextRule ctr )
		{
			// Resolves the node under the mouse. ct is the context itself or, on a rule node, the
			// rule's owning context; ctr is set only on rule nodes. Empty space or a node tagged
			// with neither gives false.
			node = null;
			ct = null;
			ctr = null;

			// Determine mouse position
			node = this.treeViewCTs.GetNodeAt( this.treeViewCTs.PointToClient( Control.MousePosition ) );
			if( node == null )
			{
				return false;
			}

			ct = node.Tag as IContext;
			ctr = node.Tag as IContextRule;
			// Example: over a rule node, ct becomes that rule's Context and ctr the rule, so drops
			// can add rules to the same context.
			if( ct == null && ctr != null )
			{
				ct = ctr.Context;
			}

			if( ct == null )
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Same result as CastToContext on the selected node.
		/// </summary>
		private IContext GetSelectedContext()
		{
			if( this.treeViewCTs.SelectedNode == null )
			{
				return null;
			}
			else
			{
				return this.treeViewCTs.SelectedNode.Tag as IContext;
			}
		}

		#endregion

		#region >CALLBACKS

		// Context callbacks
		private void cmdNewCT()
		{
			// Ignored while a label edit is running, so two new nodes cannot be edited at once.
			if( this.IsEditing )
			{
				return;
			}

			// Placeholder name counts top-level nodes: with three contexts shown, the node is
			// named Context4.
			TreeNode t = Generation.TreeNodeGeneration.TreeNodeGenerator.GetFrom( "Context" + ( this.treeViewCTs.Nodes.Count + 1 ).ToString(), "context", this.Language );
			// The node has no tag; AfterLabelEdit treats a tagless node as a request to create a
			// context.
			this.treeViewCTs.Nodes.Add( t );

			BeginEdit( t );
		}

		private void cmdDeleteCT()
		{
			IContext c = CastToContext( this.treeViewCTs.SelectedNode );
			if( c == null )
			{
				return;
			}

			try
			{
				// No tree node is removed here; only the remote language is changed.
				this.Language.DeleteContext( c );
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				// Only locking and rights errors are caught and reported; any other exception
				// leaves this handler.
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void cmdRenameCT()
		{
			if( this.IsEditing )
			{
				return;
			}

			TreeNode t = this.treeViewCTs.SelectedNode;
			if( CastToContext( t ) == null )
			{
				return;
			}

			BeginEdit( t );
		}

		// ContextRule callbacks
		private void cmdDeleteCTR()
		{
			IContextRule ctr = CastToContextRule( this.treeViewCTs.SelectedNode );
			if( ctr == null )
			{
				return;
			}

			try
			{
				// The rule is deleted through its owning context.
				ctr.Context.DeleteContextRule( ctr );
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void cmdRenameCTR()
		{
			if( this.IsEditing )
			{
				return;
			}

			TreeNode t = this.treeViewCTs.SelectedNode;
			if( CastToContextRule( t ) == null )
			{
				return;
			}

			BeginEdit( t );
		}

		private void cmdChangeView()
		{
			// Toggles the view mode and regenerates the whole tree with full generation.
			_alt_view = !_alt_view;
			UpdateTreeViewCTs( true );
		}

		private void cmdCollapseAll()
		{
			if( this.treeViewCTs.SelectedNode != null )
			{
				// Collapse(true) collapses the selected node but leaves its descendants' expanded
				// state unchanged.
				this.treeViewCTs.SelectedNode.Collapse( true );
			}
		}

		private void cmdExpandAll()
		{
			// BeginUpdate and EndUpdate hold back repainting while ExpandAll expands, and so fires
			// BeforeExpand for, every descendant.
			this.treeViewCTs.BeginUpdate();
			if( this.treeViewCTs.SelectedNode != null )
			{
				this.treeViewCTs.SelectedNode.ExpandAll();
			}
			this.treeViewCTs.EndUpdate();
		}

		private void cmdMoveTop()
		{
			IContext c = GetSelectedContext();
			if( c == null )
			{
				return;
			}

			try
			{
				// The remote context is reordered; locking and rights errors are reported the same
				// way as for deletion.
				c.MoveTop();
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void cmdMoveUp()
		{
			IContext c = GetSelectedContext();
			if( c == null )
			{
				return;
			}

			try
			{
				c.MoveUp();
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void cmdMoveDown()
		{
			IContext c = GetSelectedContext();
			if( c == null )
			{
				return;
			}

			try
			{
				c.MoveDown();
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void cmdMoveBottom()
		{
			IContext c = GetSelectedContext();
			if( c == null )
			{
				return;
			}

			try
			{
				c.MoveBottom();
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void cmdSortAlphaAsc()
		{
			try
			{
				// Sorts all contexts of the language by name on the remote side.
				this.Language.SortContexts( new RemoteObjects.NameComparer<IContext>() );
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		// TreeView events
		private void treeViewCTs_Click( object sender, System.EventArgs e )
		{
			// HitTest
			Point pt = this.treeViewCTs.PointToClient( Control.MousePosition );
			// Selects whatever node lies under the mouse; a click on empty space sets the
			// selection to null.
			TreeNode hit_test_node = this.treeViewCTs.GetNodeAt( pt.X, pt.Y );
			this.treeViewCTs.SelectedNode = hit_test_node;

			IContext ctx = CastToContext( this.treeViewCTs.SelectedNode );
			IContextRule ctr = CastToContextRule( this.treeViewCTs.SelectedNode );

			// update corresponding attribute type and group view
			if( _contentATATGs != null )
			{
				// The attribute view gets the rule's child object type, or null when no rule is
				// selected.
				_contentATATGs.SetCurrentObjectTypeDefinition( ctr == null ? null : ctr.ChildObjectTypeDefinition, ctr );
			}

			// update corresponding data type view
			if( _contentDTs != null )
			{
				// The data type and edge type views receive null when the selection is not a rule.
				_contentDTs.SetCurrentContextRule( ctr );
			}

			// update corresponding edge type view
			if( _contentETs != null )
			{
				_contentETs.SetCurrentContextRule( ctr );
			}

			// update property grid
			if( ctx != null )
			{
				// The property grid shows a wrapper around the selected context or rule, or
				// nothing.
				this.PropertyGrid.SelectedObject = new PropertyWrappers.ContextPropertyWrapper( ctx );
			}
			else if( ctr != null )
			{
				this.PropertyGrid.SelectedObject = new PropertyWrappers.ContextRulePropertyWrapper( ctr );
			}
			else
			{
				this.PropertyGrid.SelectedObject = null;
			}
		}

		private void treeViewCTs_AfterSelect( object sender, System.Windows.Forms.TreeViewEventArgs e )
		{
			UpdateUI();
		}

		private void treeViewCTs_AfterLabelEdit( object sender, System.Windows.Forms.NodeLabelEditEventArgs e )
		{
			TreeNode t = e.Node;
			// EndEdit runs first so the editing state is cleared on every path below.
			EndEdit( t );

			IContext c = t.Tag as IContext;
			IContextRule ctr = t.Tag as IContextRule;

			// creation means a placeholder from cmdNewCT; changing means the editor returned a
			// label, since e.Label is null when the edit is cancelled. A placeholder left with
			// Escape is still created under its default text.
			bool creation = ( t.Tag == null );
			bool changing = ( e.Label != null );
			if( !creation && !changing )
			{
				return;
			}

			string name = t.Text;
			if( changing )
			{
				name = e.Label.Trim();
			}

			// An empty or all-blank name cancels the edit and removes a placeholder node.
			e.CancelEdit = ( name == "" );
			if( e.CancelEdit )
			{
				if( creation )
				{
					t.Remove();
				}
				return;
			}

			if( this.Language.Protected )
			{
				e.CancelEdit = true;
				return;
			}

			try
			{
				if( creation )
				{
					// The placeholder itself gets no tag here; only the remote context is created.
					this.Language.NewContext( name );
				}
				else if( c != null )
				{
					c.Name = name;
					// The new name is written to the object and flushed before other views are
					// notified.
					c.FlushAndNotify();
				}
				else if( ctr != null )
				{
					ctr.Name = name;
					ctr.FlushAndNotify();
				}
			}
			catch( LockingNotPossibleRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
				// Cancelling restores the old label, and a placeholder is removed since no context
				// was created.
				e.CancelEdit = true;

				if( creation )
				{
					t.Remove();
				}
			}
			catch( InsufficientRightsRemotingException ex )
			{
				MessageBox.Show( ex.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
				e.CancelEdit = true;

				if( creation )
				{
					t.Remove();
				}
			}
		}

		private void treeViewCTs_BeforeExpand( object sender, System.Windows.Forms.TreeViewCancelEventArgs e )
		{
			// will cause performance leaks as long as .NET doesn't provide option to conditionally disable tree view animations
			TreeNode node = e.Node;
			// Rule children that have a tag but no nodes of their own are generated one level
			// ahead, so their expand markers are right.
			if( node == null )
			{
				return;
			}

			// The wait cursor covers the regeneration of each such child.
			this.Cursor = Cursors.WaitCursor;

			if( node.Tag is IContextRule )
			{
				foreach( TreeNode child in node.Nodes )
				{
					if( child.Tag != null && child.Nodes.Count <= 0 )
					{
						UpdateTreeNodeCTR( child, false );
					}
				}
			}

			this.Cursor = Cursors.Default;
		}

		// It's Drag!
		private void treeViewCTs_ItemDrag( object sender, System.Windows.Forms.ItemDragEventArgs e )
		{
			// The dragged node is taken from the mouse position; untagged nodes and empty space
			// start no drag.
			TreeNode node = this.treeViewCTs.GetNodeAt( this.treeViewCTs.PointToClient( Control.MousePosition ) );
			if( node == null || node.Tag == null )
			{
				return;
			}

			// The node's tag object itself is the drag payload, offered only as a link.
			this.DoDragDrop( node.Tag, DragDropEffects.Link );
		}

		// It's Drop!
		private void treeViewCTs_DragOver( object sender, System.Windows.Forms.DragEventArgs e )
		{
			// The effect starts at None, so every path that returns early refuses the drop.
			e.Effect = DragDropEffects.None;

			if( this.Language.Protected )
			{
				return;
			}

			TreeNode hit;
			IContext hittedCTForIncidentCTR;
			IContextRule hittedCTR;
			// A drop target needs a context or rule node under the mouse.
			if( !TryGet( out hit, out hittedCTForIncidentCTR, out hittedCTR ) )
			{
				return;
			}

			bool drop_possible = false;

			IObjectTypeDefinition otd;
			IContextRule ctr;
			IContext ct;
			IEdgeType et;
			IDataType dt;
			IAttributeType at;
			IAttributeTypeGroup atg;
			// Each branch sets drop_possible when the payload is of its type and then narrows it
			// with &=; the first matching type wins. On a rule node the parent rule's child type
			// is passed, on a context node the shorter overload is used.
			if( drop_possible |= TryGet( e.Data, out otd ) )
			{
				drop_possible &= ( hittedCTR == null || hittedCTForIncidentCTR.NewContextRulePossible( otd, true, hittedCTR.ChildObjectTypeDefinition ) );
				drop_possible &= ( hittedCTR != null || hittedCTForIncidentCTR.NewContextRulePossible( otd, true ) );
			}
			else if( drop_possible |= TryGet( e.Data, out ctr ) )
			{
				// A dragged rule is offered by its child object type, with false in place of the
				// true used for object types.
				drop_possible &= ( hittedCTR == null || hittedCTForIncidentCTR.NewContextRulePossible( ctr.ChildObjectTypeDefinition, false, hittedCTR.ChildObjectTypeDefinition ) );
				drop_possible &= ( hittedCTR != null || hittedCTForIncidentCTR.NewContextRulePossible( ctr.ChildObjectTypeDefinition, false ) );
			}
			else if( drop_possible |= TryGet( e.Data, out ct ) )
			{
				// A context can only be dropped on a rule, as its defining context.
				drop_possible &= ( hittedCTR != null && hittedCTR.SetDefiningContextPossible( ct ) );
			}
			else if( drop_possible |= TryGet( e.Data, out et ) )
			{
				// Edge and data types are accepted only on a rule that does not hold them yet.
				drop_possible &= ( hittedCTR != null && !hittedCTR.EdgeTypeAssigned( et ) );
			}
			else if( drop_possible |= TryGet( e.Data, out dt ) )
			{
				drop_possible &= ( hittedCTR != null && !hittedCTR.DataTypeAssigned( dt ) );
			}
			else if( drop_possible |= TryGet( e.Data, out at ) )
			{
				// Attribute types and groups go to the hovered rule's child object type, with the
				// rule passed along.
				drop_possible &= ( hittedCTR != null && hittedCTR.ChildObjectTypeDefinition.AddAttributeTypePossible( at, hittedCTR ) );
			}
			else if( drop_possible |= TryGet( e.Data, out atg ) )
			{
				drop_possible &= ( hittedCTR != null && hittedCTR.ChildObjectTypeDefinition.AddAttributeTypeGroupPossible( atg, hittedCTR ) );
			}

			if( drop_possible )
			{
				e.Effect = DragDropEffects.Link;
			}
		}

		private void treeViewCTs_DragDrop( object sender, System.Windows.Forms.DragEventArgs e )
		{
			// Only drops that DragOver accepted as a link are handled.
			if( e.Effect != DragDropEffects.Link )
			{
				return;
			}
			
			TreeNode hit;
			IContext hittedCTForIncidentCTR;
			IContextRule hittedCTR;
			// The target is resolved again from the mouse position at drop time.
			if( !TryGet( out hit, out hittedCTForIncidentCTR, out hittedCTR ) )
			{
				return;
			}

			bool drop_success = false;
			try
			{
				IObjectTypeDefinition otd;
				IContextRule ctr;
				// Same order of payload checks as DragOver; creating a rule counts as a success
				// when a non-null rule is returned.
				if( drop_success |= TryGet( e.Data, out otd ) )
				{
					drop_success &= hittedCTForIncidentCTR.NewContextRule( otd, true, hittedCTR == null ? null : hittedCTR.ChildObjectTypeDefinition ) != null;
				}
				else if( drop_success |= TryGet( e.Data, out ctr ) )
				{
					drop_success &= hittedCTForIncidentCTR.NewContextRule( ctr.ChildObjectTypeDefinition, false, hittedCTR == null ? null : hittedCTR.ChildObjectTypeDefinition ) != null;
				}
				else
				{
					IContext ct;
					// This branch runs only when the payload is a context and it may become the
					// rule's defining context; otherwise the next payload type is tried.
					if( hittedCTR != null && ( drop_success |= TryGet( e.Data, out ct ) ) && hittedCTR.SetDefiningContextPossible( ct ) )
					{
						drop_success &= hittedCTR.SetDefiningContext( ct );
					}
					else
					{
						IEdgeType et;
						if( hittedCTR != null && ( drop_success |= TryGet( e.Data, out et ) ) )
						{
							drop_success &= hittedCTR.AddEdgeType( et );
						}
						else
						{
							IDataType dt;
							if( hittedCTR != null && ( drop_success |= TryGet( e.Data, out dt ) ) )
							{
								drop_success &= hittedCTR.AddDataType( dt );
							}
							else
							{
								IAttributeType at;
								if( hittedCTR != null && ( drop_success |= TryGet( e.Data, out at ) ) )
								{
									drop_success &= hittedCTR.ChildObjectTypeDefinition.AddAttributeType( at, hittedCTR );
								}
								else
								{
									IAttributeTypeGroup atg;
									if( hittedCTR != null && ( drop_success |= TryGet( e.Data, out atg ) ) )
									{
										drop_success &= hittedCTR.ChildObjectTypeDefinition.AddAttributeTypeGroup( atg, hittedCTR );
									}
								}
							}
						}
					}
				}
			}
			catch( LockingNotPossibleRemotingException ex2 )
			{
				MessageBox.Show( ex2.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch( InsufficientRightsRemotingException ex2 )
			{
				MessageBox.Show( ex2.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			// On success the tree flashes green, the target node is selected and the click handler
			// runs to refresh the sibling views and the property grid.
			if( drop_success )
			{
				FlashAndFade( this.treeViewCTs, Color.LightGreen );

				this.treeViewCTs.SelectedNode = hit;
				treeViewCTs_Click( this, new EventArgs() );
			}
		}
		#endregion

		#region >SUBCLASSES
		// ContextMenu (see Session.Plugins)
		private sealed class MyContextMenu: PlugInFriendlyContextMenu
		{
			private ContentContexts _content;
			private TreeView _tree_view;

			/// <summary>
			/// The menu attaches itself to the target tree view on construction.
			/// </summary>
			public MyContextMenu( ContentContexts owner, TreeView target ):
				base( owner )
			{
				_content = owner;
				_tree_view = target;

				// register
				target.ContextMenu = this;
			}

			/// <summary>
			/// Rebuilt on every opening from the node under the mouse, which becomes the selected
			/// node. Empty space offers only new_ct; a context or rule offers its rename and delete
			/// commands with rename as default; any other node gives an empty menu.
			/// </summary>
			public override void RearrangeMenuItems()
			{
				// Enabling etc. done in command callbacks...! No conditional shows up!
				this.MenuItems.Clear();

				this._tree_view.SelectedNode = this._tree_view.GetNodeAt( this._tree_view.PointToClient( Control.MousePosition ) );
				TreeNode sn = this._tree_view.SelectedNode;

				if( sn == null )
				{
					this.AddCommandItem( _content.CommandContainer[ "new_ct" ] ).DefaultItem = true;
				}
				else
				{
					IContext ctx = _content.CastToContext( sn );
					IContextRule ctr = _content.CastToContextRule( sn );
					if( ctx != null )
					{
						this.AddCommandItem( _content.CommandContainer[ "rename_ct" ] ).DefaultItem = true;
						this.AddSeparator();
						this.AddCommandItem( _content.CommandContainer[ "delete_ct" ] );
					}
					else if( ctr != null )
					{
						this.AddCommandItem( _content.CommandContainer[ "rename_ctr" ] ).DefaultItem = true;
						this.AddSeparator();
						this.AddCommandItem( _content.CommandContainer[ "delete_ctr" ] );
					}
				}
			}
		}

		// TreeNode Sorter
		private class TreeNodeComparer: IComparer
		{
			#region >IComparer Members
			/// <summary>
			/// Orders nodes by Text with string.CompareTo; arguments that are not TreeNodes compare
			/// as equal.
			/// </summary>
			public int Compare( object x, object y )
			{
				TreeNode txt = x as TreeNode;
				TreeNode tyt = y as TreeNode;

				if( txt == null || tyt == null )
				{
					return 0;
				}

				return txt.Text.CompareTo( tyt.Text );
			}
			#endregion
		}
		#endregion
	}
}
