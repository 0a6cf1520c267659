/*
 * Shows one model as an editable tree under a chosen context, with a toolbar, hot keys and a
 * context menu around a code-built EditorTree. Choosing a context in cmdSelectCT swaps the
 * observer registrations and rebuilds the tree through InitH2ModelTreeView. Later change notices
 * reach NotifyOnChange, which regenerates either the whole tree or single nodes into the hidden
 * _dummy tree, conforms them into the visible tree and repaints lock markers through
 * MarkNodesLocked. Commands built in InitCommands are shared by toolbar, hot keys and menus, and
 * OnUpdateUI enables them from the selection and the model's Protected flag. A new definition is
 * created in two steps: a placeholder node tagged with a context rule is added and opened for
 * label editing, and h2ModelTreeView_AfterLabelEdit then creates the definition. Drag and drop
 * moves or copies occurrences inside the tree and accepts context rules, type definitions,
 * attribute types, attribute groups and edge types from other sources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BaseGeneric;
using BaseUI.GUI;
using BaseUI.Menu;
using EditorTreeView;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Generation;
using ModelEditor.Base;
using ModelEditor.Misc;
using ModelEditor.PropertyWrappers;
using Utils = ModelEditor.Misc.Utils;
using H2ModelTreeNodeGeneration = Generation.H2ModelTreeNodeGeneration;


using Session.PlugIns;


namespace ModelEditor.Templates
{
    /// <summary>
    /// Content panel holding the model tree. The selected context, its instance and the last
    /// occurrence the user selected are the state that most commands and drop handlers read.
    /// </summary>
    public class ContentModel
        : ContentBase
    {
        /// <summary>
        /// Pixel offset used to probe just above and just below the mouse when looking for a drop
        /// gap, and to place the context menu just inside the tree's top-left border.
        /// </summary>
        private const int NODE_HALF_SPACE = 2;

        /// <summary>
        /// The context the tree is filtered by. It is null while no context is chosen, and most
        /// tree updates and drag operations then do nothing.
        /// </summary>
        private IContext _context;
        /// <summary>
        /// Instance of _context in the model, fetched in cmdSelectCT and registered as an observed
        /// object together with _context, so its change notices refresh the lock button and the
        /// tree.
        /// </summary>
        private IContextInstance _context_instance;
        /// <summary>
        /// Mouse-down position and drag flag, used to decide in MouseMove when a press has turned
        /// into a drag.
        /// </summary>
        private DragDropInfo _dd_info;
        /// <summary>
        /// Occurrence the user worked on last. It is set on selection, on creating a definition and
        /// by drops, and it is the anchor for new child or sibling objects and for selecting the
        /// superior object.
        /// </summary>
        private IObjectOccurrence _last_object_occurrence;
        /// <summary>
        /// Off-screen tree that the node generators fill, so that the visible tree can be conformed
        /// to the fresh result instead of being cleared.
        /// </summary>
        private EditorTree _dummy;
        /// <summary>
        /// Hint bubble attached to the context drop-down, shown by InitH2ModelTreeView when no
        /// context is selected.
        /// </summary>
        private PopupBubbleProperties _popup_bubble_select_context;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStripModel;
        /// <summary>
        /// Created in the constructor rather than by the designer; the designer only provides the
        /// panel that hosts it.
        /// </summary>
        private EditorTreeView.EditorTree h2ModelTreeView;
        private System.Windows.Forms.Panel panelH2ModelTreeView;
        private System.Windows.Forms.ToolStripSeparator tiSeparator1;
        private System.Windows.Forms.ToolStripButton tiOpenModelEditor;
        private System.Windows.Forms.ToolStripSeparator tiSeparator2;
        private System.Windows.Forms.ToolStripButton tiCollapseAll;
        private System.Windows.Forms.ToolStripButton tiExpandAll;
        private System.Windows.Forms.ToolStripSplitButton tiView;
        private System.Windows.Forms.ToolStripMenuItem tiShowHorizontalLines;
        private System.Windows.Forms.ToolStripMenuItem tiShowVerticalLines;
        private System.Windows.Forms.ToolStripSeparator tiSeparator3;
        private System.Windows.Forms.ToolStripButton tiMoveUp;
        private System.Windows.Forms.ToolStripButton tiMoveDown;
        private System.Windows.Forms.ToolStripButton tiMoveTop;
        private System.Windows.Forms.ToolStripButton tiMoveBottom;
        private System.Windows.Forms.ToolStripButton tiDelete;
        private System.Windows.Forms.ToolStripSeparator tiSeparator4;
        private System.Windows.Forms.ToolStripSeparator tiViewSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tiShowEdgeTypes;
        private System.Windows.Forms.ToolStripMenuItem tiShowSidelines;
        private System.Windows.Forms.ToolStripSeparator tiSeparator5;
        private System.Windows.Forms.ToolStripButton tiModelEditorLock;
        private System.Windows.Forms.ToolStripButton tiContextProperties;
        private System.Windows.Forms.ToolStripDropDownButton tiSelectContext;


        #region Construction


        /// <summary>
        /// The order matters. The designer controls must exist, then the tree must be created and
        /// configured, because OnConstruct attaches hot keys to the tree and copies its Show* flags
        /// into the command check marks.
        /// </summary>
        internal ContentModel(ModelEditorForm modelEditorForm)
            : base(modelEditorForm)
        {
            // Creates the toolbar, its items and the host panel; the tree view itself is added
            // below.
            InitializeComponent();

            // Called before the tree is added, so the size recorded by the base class comes from
            // the designer layout alone.
            CaptureDesiredSize();

            // The tree fills the panel, accepts drops for the DragOver and DragDrop handlers, and
            // allows multi-selection only within one level.
            h2ModelTreeView = new EditorTree();
            this.panelH2ModelTreeView.Controls.Add(this.h2ModelTreeView);
            this.h2ModelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.h2ModelTreeView.AllowDrop = true;
            this.h2ModelTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.h2ModelTreeView.DisplayHierarchyLevels = DisplayHierarchyLevels.hlNone; // hlNone is the mode that labels the levels
            this.h2ModelTreeView.Multiselect = true;
            this.h2ModelTreeView.SelectDifferentLevels = false;
            this.h2ModelTreeView.ShowDepthLines = true;
            this.h2ModelTreeView.ShowEdgeImages = true;
            this.h2ModelTreeView.ShowHorizontalLines = true;
            this.h2ModelTreeView.ShowSidelines = true;
            this.h2ModelTreeView.ShowTreeLines = true;

            // _dummy is never added to a control; it only receives generated nodes for later
            // conformation.
            _dummy = new EditorTree();
            _dd_info = new DragDropInfo();
            _last_object_occurrence = null;

            // Wires commands, toolbar, context menu, images and event handlers, and builds the
            // first tree with no context selected.
            OnConstruct();

            // Sets the lock button's icon, tooltip and enabled state from the model's current lock
            // situation.
            UpdateTIModelEditorLock(this.Model);
        }

        /// <summary>
        /// Resets the context state, then sets up commands before the toolbar, because InitToolbar
        /// looks the commands up by key and would fail on a missing entry.
        /// </summary>
        private void OnConstruct()
        {
            _context = null;
            _context_instance = null;
            // This bubble is what InitH2ModelTreeView shows when the tree has no context to show.
            _popup_bubble_select_context = new PopupBubbleProperties(tiSelectContext, "Um einen Kontext auszuwählen,\nklicken Sie bitte diesen Button.");

            InitCommands();
            InitToolbar();
            InitContextMenu();

            // Node images and edge images share one image list, chosen by the model's language.
            h2ModelTreeView.ImageList = H2Dyn.GetImageList(Model.Language);
            h2ModelTreeView.EdgeImageList = h2ModelTreeView.ImageList;

            // Fills the context drop-down. With _context still null no entry matches, so the label
            // is reset to the no-context text and the tree is built as well.
            UpdateComboBoxCTXs();
            InitH2ModelTreeView();

            // The handlers are attached only after the first build, so building the initial tree
            // raises none of these handlers.
            h2ModelTreeView.Click += new EventHandler(h2ModelTreeView_Click);
            h2ModelTreeView.AfterSelect += new EditorTreeEventHandler(h2ModelTreeView_AfterSelect);
            h2ModelTreeView.AfterLabelEdit += new EditorNodeLabelEditEventHandler(h2ModelTreeView_AfterLabelEdit);
            h2ModelTreeView.MouseDown += new MouseEventHandler(h2ModelTreeView_MouseDown);
            h2ModelTreeView.MouseMove += new MouseEventHandler(h2ModelTreeView_MouseMove);
            h2ModelTreeView.MouseUp += new MouseEventHandler(h2ModelTreeView_MouseUp);
            h2ModelTreeView.DragOver += new DragEventHandler(h2ModelTreeView_DragOver);
            h2ModelTreeView.DragDrop += new DragEventHandler(h2ModelTreeView_DragDrop);

            // Fills the next level of nodes just before a node opens; see
            // h2ModelTreeView_BeforeExpand.
            h2ModelTreeView.BeforeExpand += new EditorTreeCancelEventHandler(h2ModelTreeView_BeforeExpand);
        }

        /// <summary>
        /// Registers every command under a string key; toolbar, hot keys, the context menu and
        /// OnUpdateUI all find them by that key.
        /// </summary>
        private void InitCommands()
        {
            CommandContainer.Add(new Command("select_ct", new CommandHandler(cmdSelectCT), "Kontext auswählen"));
            CommandContainer.Add(new Command("open_model_editor", new CommandHandler(cmdOpenModelEditor), "Weiteren Modelleditor öffnen"));
            CommandContainer.Add(new Command("show_horizontal_lines", new CommandHandler(cmdShowHorizontalLines), "Horizontale Strukturlinien anzeigen"));
            CommandContainer.Add(new Command("show_vertical_lines", new CommandHandler(cmdShowVerticalLines), "Vertikale Tiefenlinien anzeigen"));
            CommandContainer.Add(new Command("show_sidelines", new CommandHandler(cmdShowSidelines), "Begrenzungslinien anzeigen"));
            CommandContainer.Add(new Command("show_edge_types", new CommandHandler(cmdShowEdgeTypes), "Kantentypen anzeigen"));
            CommandContainer.Add(new Command("context_properties", new CommandHandler(cmdContextProp), "Kontextausprägungseigenschaften anzeigen"));

            CommandContainer.Add(new Command("collapse_all", new CommandHandler(cmdCollapseAll), "Baumstruktur schließen"));
            CommandContainer.Add(new Command("expand_all", new CommandHandler(cmdExpandAll), "Baumstruktur öffnen"));

            CommandContainer.Add(new Command("new_obj", new CommandHandler(cmdNewObj), "Neues Element anlegen"));
            // Enter adds a sibling and Shift+Enter a child of the last selected occurrence; both
            // only place a placeholder node in edit mode.
            CommandContainer.Add(new Command("new_child_obj", new CommandHandler(cmdNewChildObj), "Neues Kindelement anlegen", Keys.Shift | Keys.Enter));
            CommandContainer.Add(new Command("new_sibling_obj", new CommandHandler(cmdNewSiblingObj), "Neues Geschwisterelement anlegen", Keys.Enter));
            CommandContainer.Add(new Command("select_superior_obj", new CommandHandler(cmdSelectSuperiorObj), "Übergeordnetes Element auswählen", Keys.Shift | Keys.Back));
            CommandContainer.Add(new Command("delete_obj", new CommandHandler(cmdDeleteObj), "Element löschen", Keys.Delete));
            CommandContainer.Add(new Command("rename_obj", new CommandHandler(cmdRenameObj), "Element umbenennen", Keys.F2));

            CommandContainer.Add(new Command("move_top", new CommandHandler(cmdMoveTop), "Nach oben verschieben"));
            CommandContainer.Add(new Command("move_up", new CommandHandler(cmdMoveUp), "Aufwärts verschieben"));
            CommandContainer.Add(new Command("move_down", new CommandHandler(cmdMoveDown), "Abwärts verschieben"));
            CommandContainer.Add(new Command("move_bottom", new CommandHandler(cmdMoveBottom), "Nach unten verschieben"));
            CommandContainer.Add(new Command("sort_alpha_asc", new CommandHandler(cmdSortAlphaAsc), "Untergeordnete Elemente alphabetisch aufsteigend sortieren"));

            CommandContainer.Add(new Command("modelpart_prop", new CommandHandler(cmdModelpartProp), "Teilmodelleigenschaften"));
            CommandContainer.Add(new Command("lock_model", new CommandHandler(cmdChangeEditorLockModel), "Modell sperren"));
            CommandContainer.Add(new Command("lock_submodel", new CommandHandler(cmdAcquireEditorLockSubmodel), "Teilmodell sperren"));
            CommandContainer.Add(new Command("unlock_submodel", new CommandHandler(cmdReleaseEditorLockSubmodel), "Sperre freigeben"));

            CommandContainer.Add(new Command("new_attribute", new CommandHandler(cmdNewAttribute), "Neues Attribut anlegen"));
            CommandContainer.Add(new Command("edit_attribute", new CommandHandler(cmdEditAttribute), "Attribut editieren"));
            CommandContainer.Add(new Command("delete_attribute", new CommandHandler(cmdDeleteAttribute), "Attribut löschen"));

            CommandContainer.Add(new Command("new_edge", new CommandHandler(cmdNewEdge), "Kantentyp hinzufügen."));
            CommandContainer.Add(new Command("delete_edge", new CommandHandler(cmdDeleteEdge), "Kantentyp entfernen."));

            CommandContainer.Add(new Command("new_data", new CommandHandler(cmdNewData), "Neues Datenobjekt anlegen."));
            CommandContainer.Add(new Command("edit_data", new CommandHandler(cmdEditData), "Datenobjekt editieren."));
            CommandContainer.Add(new Command("delete_data", new CommandHandler(cmdDeleteData), "Datenobjekt löschen."));

            // The hot keys are bound to the tree control, so they fire while the tree has focus.
            CommandContainer.AttachHotKeys(h2ModelTreeView);

            // The view toggles start checked to match the tree flags set in the constructor; the
            // cmdShow* handlers later copy the check state back into the tree.
            CommandContainer["show_horizontal_lines"].Checked = h2ModelTreeView.ShowHorizontalLines;
            CommandContainer["show_vertical_lines"].Checked = h2ModelTreeView.ShowDepthLines;
            CommandContainer["show_sidelines"].Checked = h2ModelTreeView.ShowSidelines;
            CommandContainer["show_edge_types"].Checked = h2ModelTreeView.ShowEdgeImages;
        }

        /// <summary>
        /// Binds toolbar items to their commands, so clicks run the handler and enabling a command
        /// also enables its button.
        /// </summary>
        private void InitToolbar()
        {
            CommandContainer["select_ct"].Register(tiSelectContext);
            CommandContainer["open_model_editor"].Register(tiOpenModelEditor);
            CommandContainer["show_horizontal_lines"].Register(tiShowHorizontalLines);
            CommandContainer["show_vertical_lines"].Register(tiShowVerticalLines);
            CommandContainer["show_sidelines"].Register(tiShowSidelines);
            CommandContainer["show_edge_types"].Register(tiShowEdgeTypes);
            CommandContainer["collapse_all"].Register(tiCollapseAll);
            CommandContainer["expand_all"].Register(tiExpandAll);
            CommandContainer["delete_obj"].Register(tiDelete);
            CommandContainer["move_top"].Register(tiMoveTop);
            CommandContainer["move_up"].Register(tiMoveUp);
            CommandContainer["move_down"].Register(tiMoveDown);
            CommandContainer["move_bottom"].Register(tiMoveBottom);
            CommandContainer["lock_model"].Register(tiModelEditorLock);
            CommandContainer["context_properties"].Register(tiContextProperties);
        }

        /// <summary>
        /// Creates the context menu for the tree.
        /// </summary>
        private void InitContextMenu()
        {
            // The local is not kept; the menu stays alive because its constructor sets itself as
            // the tree's ContextMenu.
            var my_context_menu = new MyContextMenu(this, h2ModelTreeView);
        }

        #endregion //Construction


        #region Client Data Access

        /// <summary>
        /// Null until a context has been chosen in the drop-down.
        /// </summary>
        public IContext Context
        {
            get { return _context; }
        }

        public IContextInstance ContextInstance
        {
            get { return _context_instance; }
        }

        public EditorTree H2ModelTreeView
        {
            get { return h2ModelTreeView; }
        }

        public ToolStrip ToolStrip
        {
            get { return toolStripModel; }
        }

        #endregion //Client Data Access


        #region Custom Event Handling

        /// <summary>
        /// Dispatches on the kind of changed object. The checks run in this order and only the
        /// first match is handled, so an object that is both a language and a model is treated as a
        /// language.
        /// </summary>
        public override void NotifyOnChange(IObjectOfInterest ooi)
        {
            // At most one of these casts is used, chosen by the if-else chain below.
            ILanguage language = ooi as ILanguage;
            IContext context = ooi as IContext;
            IModel model = ooi as IModel;
            IContextInstance context_instance = ooi as IContextInstance;
            IObjectDefinition definition = ooi as IObjectDefinition;
            IObjectOccurrence occurrence = ooi as IObjectOccurrence;

            // A language change can add, rename or remove contexts, so the drop-down is rebuilt
            // and the context is selected again by its shown name; cmdSelectCT does nothing when
            // it resolves to the same context.
            if (language != null)
            {
                UpdateComboBoxCTXs();
                cmdSelectCT();
            }
            else if (context != null)
            {
                // A changed context only affects the drop-down entries; if the current context
                // disappeared, UpdateComboBoxCTXs also clears the tree.
                UpdateComboBoxCTXs();
            }
            else if (model != null)
            {
                ((this.ParentForm as ModelEditorForm) as ModelEditorForm).UpdateModelName();
                // the model also tells of changes to its top-level occurrences (new, moved, deleted)
                this.UpdateH2ModelTreeView();
            }
            else if (context_instance != null)
            {
                // A context instance change can mean a changed lock, so the lock button is updated
                // before the tree is conformed.
                UpdateTIModelEditorLock(this.Model);

                // UpdateH2ModelTreeView returns at once when no context is selected.
                this.UpdateH2ModelTreeView();
            }
            else if (definition != null)
            {
                // A changed definition can appear in several nodes; every node whose occurrence
                // points to that definition is regenerated, with all sub-nodes forced.
                Utils.TraversePreOrder(this.h2ModelTreeView.Nodes, delegate(EditorNode node) 
                { 
                    var occ = node.Tag as IObjectOccurrence; 
                    
                    if (occ != null && occ.ObjectDefinition == definition)
                    {
                        this.UpdateH2ModelTreeNode(node, true);
                    }
                });
            }
            else if (occurrence != null)
            {
                // Updates the node of the occurrence itself and every node whose
                // DefiningOccurrence is that occurrence.
                Utils.TraversePreOrder(this.h2ModelTreeView.Nodes, delegate(EditorNode node) 
                { 
                    var occ = node.Tag as IObjectOccurrence;

                    // Occurrences are compared by reference here, not with Equals.
                    if (occ != null && (occ == occurrence || occ.DefiningOccurrence == occurrence))
                    {
                        this.UpdateH2ModelTreeNode(node, true);
                    }
                });

                // Only the subtree of the changed occurrence gets new lock markers; then the
                // button and the painting are refreshed.
                this.MarkNodesLocked(h2ModelTreeView.Nodes, occurrence);
                this.UpdateTIModelEditorLock(this.Model);
                this.h2ModelTreeView.Refresh();
            }

            // Runs for every notification, so command states follow any change, including lock
            // changes.
            this.UpdateUI();
        }

        protected override void OnTopLevelFormShown()
        {
            base.OnTopLevelFormShown();
        }

        /// <summary>
        /// Drops the node registrations before the base class runs its own close handling.
        /// </summary>
        protected override void OnTopLevelFormClosed()
        {
            UnregisterAll(this.h2ModelTreeView.Nodes);

            base.OnTopLevelFormClosed();
        }

        /// <summary>
        /// Recomputes command enabled states from the selection. A single selected node is needed
        /// for all but delete, since GetSelectedNode and GetSelectedOO return null when zero or
        /// several nodes are selected.
        /// </summary>
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            // Both calls need exactly one selected node, so whenever selected_oo is non-null,
            // selected_node is non-null too.
            EditorNode selected_node = GetSelectedNode();
            IObjectOccurrence selected_oo = GetSelectedOO();

            bool is_protected = Model.Protected;
            // A definition node has no DefiningOccurrence; a node that has one counts as an
            // occurrence of some other definition.
            bool selected_node_is_definition = selected_oo != null && selected_oo.DefiningOccurrence == null;
            bool selected_node_is_occurrence = selected_oo != null && selected_oo.DefiningOccurrence != null;
            // Checks selected_oo before reading selected_node.Italic, which is safe because both
            // come from the same single selection.
            bool selcted_node_is_italic = (selected_oo != null && selected_node.Italic);
            bool selected_node_is_not_italic = (selected_oo != null && !selected_node.Italic);

            CommandContainer["new_obj"].Enabled = !is_protected;
            // Delete needs only a non-empty selection. With three nodes selected, selected_oo is
            // null, the italic test is false, and delete stays enabled unless the model is
            // protected.
            CommandContainer["delete_obj"].Enabled = h2ModelTreeView.SelectedNodes.Count > 0 && !selcted_node_is_italic && !is_protected;
            CommandContainer["rename_obj"].Enabled = selected_node_is_definition && !is_protected;

            CommandContainer["modelpart_prop"].Enabled = selected_node_is_definition && !is_protected;

            CommandContainer["new_attribute"].Enabled = !is_protected;
            CommandContainer["edit_attribute"].Enabled = !is_protected;
            CommandContainer["delete_attribute"].Enabled = !is_protected;
            // This combined assignment sets the final values; the three lines above it are
            // overwritten here.
            CommandContainer["new_attribute"].Enabled = CommandContainer["edit_attribute"].Enabled = CommandContainer["delete_attribute"].Enabled = selected_node_is_not_italic && !is_protected;

            CommandContainer["new_edge"].Enabled = CommandContainer["delete_edge"].Enabled = selected_node_is_not_italic && !is_protected;

            CommandContainer["new_data"].Enabled = selected_node_is_definition && !is_protected;
            CommandContainer["edit_data"].Enabled = selected_node_is_definition && !is_protected;
            CommandContainer["delete_data"].Enabled = selected_node_is_definition && !is_protected;

            // The && short-circuit reads IsFirst and IsLast only when a non-italic occurrence is
            // selected, so a null selected_oo is never dereferenced.
            CommandContainer["move_up"].Enabled = CommandContainer["move_top"].Enabled = selected_node_is_not_italic && !selected_oo.IsFirst && !is_protected;
            CommandContainer["move_down"].Enabled = CommandContainer["move_bottom"].Enabled = selected_node_is_not_italic && !selected_oo.IsLast && !is_protected;

            // Locking a submodel depends on what the occurrence allows and on protection;
            // unlocking only on holding the lock, so a held lock can be released even in a
            // protected model.
            CommandContainer["lock_submodel"].Enabled = (selected_oo != null && selected_oo.EditorLockPossible && !is_protected);
            CommandContainer["unlock_submodel"].Enabled = (selected_oo != null && selected_oo.IsEditorLockHeld);

            // The base call runs last, after this class has set its command states.
            base.OnUpdateUI(sender, e);
        }

        #endregion //Custom Event Handling


        #region Util

        /// <summary>
        /// Maps the model's lock flags to a button state: 0 when nobody locks and locking is
        /// possible, 1 when this session holds the lock, 3 when there is no model lock but locking
        /// is not possible, otherwise 2.
        /// </summary>
        private void UpdateTIModelEditorLock(IModel m)
        {
            bool has_lock = m.HasEditorLock;
            bool lock_possible = m.EditorLockPossible;

            // The order of tests decides overlapping cases: a free and lockable model yields 0
            // before IsEditorLockHeld is asked.
            if (!has_lock && lock_possible)
            {
                UpdateTIModelEditorLock(0);
            }
            else if (m.IsEditorLockHeld)
            {
                UpdateTIModelEditorLock(1);
            }
            else if (!has_lock && !lock_possible)
            {
                // State 3 covers a lock held lower down, in a submodel, or missing user rights;
                // the button is disabled in this state.
                UpdateTIModelEditorLock(3);
            }
            else
            {
                // Remaining case: a model lock exists but this session does not hold it.
                UpdateTIModelEditorLock(2);
            }
        }

        /// <summary>
        /// Sets the lock button's icon, tooltip and enabled flag. States 0 to 2 keep the button
        /// usable; state 3 disables it, and an unknown number changes nothing.
        /// </summary>
        private void UpdateTIModelEditorLock(int status)
        {
            switch (status)
            {
                case 0: //unlocked
                    tiModelEditorLock.Image = ModelEditor.Properties.Resources.editorlock_unlocked;
                    tiModelEditorLock.ToolTipText = "Das gesamte Modell sperren und alleiniges Bearbeitungsrecht anfordern.";
                    tiModelEditorLock.Enabled = true;
                    break;
                case 1: //i_have_lock
                    tiModelEditorLock.Image = ModelEditor.Properties.Resources.editorlock_islockheld;
                    tiModelEditorLock.ToolTipText = "Die Sperre freigeben.";
                    tiModelEditorLock.Enabled = true;
                    break;
                case 2: //someone_else_has_lock
                    tiModelEditorLock.Image = ModelEditor.Properties.Resources.editorlock_haslock;
                    tiModelEditorLock.ToolTipText = "Der Benutzer \"" + Model.EditorLockOwner + "\" hat sich bereits das alleinige Bearbeitungsrecht an diesem Modell gesichert.";
                    tiModelEditorLock.Enabled = true;
                    break;
                case 3: //someone_else_has_lock_in_subsequent_part
                    tiModelEditorLock.Image = ModelEditor.Properties.Resources.editorlock_haslock;
                    tiModelEditorLock.ToolTipText = "Mindestens ein Teilmodell ist gesperrt oder Sie besitzen keine ausreichenden Benutzerrechte.";
                    tiModelEditorLock.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the context drop-down from the language's contexts and checks whether the
        /// current context is still one of them.
        /// </summary>
        private void UpdateComboBoxCTXs()
        {
            // Earlier items are removed, so their click handlers do not pile up across rebuilds.
            tiSelectContext.DropDownItems.Clear();

            bool context_found = false;

            foreach (IContext ct in Model.Language.Contexts)
            {
                // Falls back to the generic context icon from H2Std when the language's image list
                // has no image at the context's index.
                Image image = H2Dyn.GetImageList(ct.Language).Images[H2Dyn.GetImageIndex(ct)];
                if (image == null)
                {
                    image = H2Std.ImageList.Images[H2Std.GetImageIndex("context")];
                }
                ToolStripMenuItem itm = new ToolStripMenuItem(ct.Name, image);
                itm.Click += new EventHandler(tiSelectContext_Click);
                tiSelectContext.DropDownItems.Add(itm);

                // Compared by reference; context_found stays true once any entry matches _context.
                context_found |= ct == _context;
            }

            // When the selected context is gone, or none was selected, the label is reset, both
            // context fields are cleared and the tree is rebuilt empty.
            if (!context_found)
            {
                tiSelectContext.Image = H2Std.ImageList.Images[H2Std.GetImageIndex("context")];
                tiSelectContext.Text = "<Kein Kontext>";
                _context = null;
                _context_instance = null;

                // With _context now null the tree is cleared and the no-context hint is shown.
                this.InitH2ModelTreeView();
            }
        }

        /// <summary>
        /// Full rebuild of the visible tree for the current context: the old nodes are cleared, the
        /// nodes are generated directly into the visible tree and the result is collapsed. Unlike
        /// UpdateH2ModelTreeView it does not use _dummy.
        /// </summary>
        private void InitH2ModelTreeView()
        {
            // Starts the paint suspension and drops registrations for the nodes about to be
            // cleared; PostConformation must follow to end it.
            PreConformation(true, h2ModelTreeView.RootNode);

            h2ModelTreeView.Nodes.Clear();
            // With _context null the occurrences are still asked for; the hint below then tells
            // the user to pick a context.
            foreach (IObjectOccurrence oo in Model.GetContextualObjectOccurrences(_context))
            {
                H2ModelTreeNodeGeneration.ObjectOccurrenceTreeNodeGenerator generator = new H2ModelTreeNodeGeneration.ObjectOccurrenceTreeNodeGenerator(Workspace, oo, h2ModelTreeView, null, null);

                bool print_descriptions = true;
                bool update_all = true;
                bool force_update = false;

                generator.Generate(print_descriptions, update_all, force_update);
            }

            PostConformation(true, h2ModelTreeView.RootNode);
            // The previous anchor may point into the cleared tree, so new child or sibling objects
            // start again from the top level.
            _last_object_occurrence = null;

            // A null occurrence means every node in the tree gets its lock marker.
            MarkNodesLocked(h2ModelTreeView.Nodes, null);

            //Hints:
            if (_context == null)
            {
                // No context selected: the hint bubble points to the context drop-down.
                Hint(_popup_bubble_select_context, h2ModelTreeView.RootNode, "Kein Kontext ausgewählt", null);
            }
            else if (Model.GetContextualObjectOccurrences(_context).Count == 0)
            {
                // Context chosen but empty: the context menu opens at the tree's top-left corner,
                // just inside the border, so the user can create a first object.
                h2ModelTreeView.ContextMenu.Show(h2ModelTreeView, new System.Drawing.Point(h2ModelTreeView.BorderLeft + NODE_HALF_SPACE, h2ModelTreeView.BorderTop + NODE_HALF_SPACE));
            }

            // Command states are recomputed after every rebuild, because the selection is gone.
            this.UpdateUI();
        }

        /// <summary>
        /// Incremental refresh: top-level occurrences are generated into _dummy, then
        /// Utils.ConformH2ModelTreeNodeCollection updates the visible nodes to match rather than
        /// replacing them.
        /// </summary>
        private void UpdateH2ModelTreeView()
        {
            // Without a context there is nothing to generate, and the tree stays as
            // InitH2ModelTreeView left it.
            if (_context == null)
            {
                return;
            }

            // The selection is cleared before the nodes change, so no selected node is left that
            // conformation may remove.
            h2ModelTreeView.ClearSelection();

            //Generate:
            _dummy.Nodes.Clear();
            // Uses the generators' default Generate overload, unlike InitH2ModelTreeView, which
            // passes explicit flags.
            foreach (IObjectOccurrence oo in Model.GetContextualObjectOccurrences(_context))
            {
                H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator generator = new H2ModelTreeNodeGeneration.ObjectOccurrenceTreeNodeGenerator(Workspace, oo, _dummy, null, null);

                generator.Generate();
            }

            //Conform:
            PreConformation(false, h2ModelTreeView.RootNode);
            // Conforms _dummy's top-level nodes into the visible tree; the generated nodes stay in
            // _dummy until the next Clear.
            Utils.ConformH2ModelTreeNodeCollection(_dummy.Nodes, h2ModelTreeView.Nodes, false, true);
            PostConformation(false, h2ModelTreeView.RootNode);

            // Locks can change with any model update, so every node gets its marker again.
            MarkNodesLocked(h2ModelTreeView.Nodes, null);

            this.h2ModelTreeView.Refresh();

            this.UpdateUI();
        }

        /// <summary>
        /// Regenerates one node and its subtree. force_generate_all is passed to the generator and
        /// is false when only filling a level before expansion.
        /// </summary>
        private void UpdateH2ModelTreeNode(EditorNode node, bool force_generate_all)
        {
            if (_context == null)
            {
                return;
            }

            // Nodes without an occurrence tag, such as placeholder nodes carrying a context rule,
            // are left alone.
            IObjectOccurrence o = node.Tag as IObjectOccurrence;
            if (o == null)
            {
                return;
            }

            //Generate:
            _dummy.Nodes.Clear();
            // The existing node is passed to the generator, which puts the regenerated copy into
            // _dummy, where it ends up as _dummy.Nodes[0].
            H2ModelTreeNodeGeneration.ObjectOccurrenceTreeNodeGenerator generator = new H2ModelTreeNodeGeneration.ObjectOccurrenceTreeNodeGenerator(Workspace, o, _dummy, null, node);
            generator.Generate(true, true, force_generate_all);

            //Conform:
            PreConformation(false, node);
            // Assumes the generator produced at least one node in _dummy; the first one is
            // conformed into the visible node.
            Utils.ConformH2ModelTreeNode(_dummy.Nodes[0], node, true, true);
            PostConformation(false, node);

            // Marks the node from its own ancestors and, with true, its sub-nodes too.
            MarkNodeLocked(node, true);

            this.UpdateUI();
        }

        /// <summary>
        /// Must be paired with PostConformation on the same root node: it starts the paint
        /// suspension that PostConformation ends, and it drops the node registrations that
        /// PostConformation adds back.
        /// </summary>
        private void PreConformation(bool init, EditorNode root_node)
        {
            h2ModelTreeView.BeginPaint();
            UnregisterAll(root_node.Nodes);
        }

        /// <summary>
        /// Re-registers the nodes, collapses them on a full build, tints the background with the
        /// context color and ends the paint suspension.
        /// </summary>
        private void PostConformation(bool init, EditorNode root_node)
        {
            RegisterAll(root_node.Nodes);

            if (init)
            {
                // Only a full build (init true) collapses; conformation leaves nodes open or
                // closed as they are.
                root_node.CollapseAll();
            }

            // Stays transparent without a context; otherwise it becomes a 7:2 weighted blend of
            // Color.Transparent and the context color.
            Color back_color = Color.Transparent;
            if (_context != null)
            {
                // The 7 weight applies to back_color (transparent white) and the 2 weight to the
                // context color, divided by their sum of 9 with integer division.
                int back_weight = 2;
                int ct_weight = 7;
                int base_weight = back_weight + ct_weight;
                // Example: for an opaque red context (255,255,0,0), A = (7·0 + 2·255)/9 = 56, R =
                // (7·255 + 2·255)/9 = 255, G = B = (7·255 + 0)/9 = 198, which gives a faint,
                // mostly transparent pink.
                back_color = Color.FromArgb(
                    (ct_weight * back_color.A + back_weight * _context.Color.A) / base_weight,
                    (ct_weight * back_color.R + back_weight * _context.Color.R) / base_weight,
                    (ct_weight * back_color.G + back_weight * _context.Color.G) / base_weight,
                    (ct_weight * back_color.B + back_weight * _context.Color.B) / base_weight);
            }
            // Set while painting is still suspended, so the color change shows together with the
            // new nodes.
            this.h2ModelTreeView.BackColor = back_color;

            // Closes the BeginPaint started in PreConformation.
            h2ModelTreeView.EndPaint();
            this.h2ModelTreeView.Refresh();
        }

        #endregion //Util


        #region Util Access Target


        /// <summary>
        /// Returns a node only for a single selection; zero or several selected nodes give null.
        /// </summary>
        public EditorNode GetSelectedNode()
        {
            if (h2ModelTreeView.SelectedNodes.Count != 1)
            {
                return null;
            }
            return h2ModelTreeView.SelectedNodes[0];
        }

        /// <summary>
        /// Same single-selection rule as GetSelectedNode, but returns the occurrence tag, or null
        /// if the node has another kind of tag.
        /// </summary>
        private IObjectOccurrence GetSelectedOO()
        {
            if (h2ModelTreeView.SelectedNodes.Count != 1)
            {
                return null;
            }
            EditorNode selected_node = h2ModelTreeView.SelectedNodes[0];
            object o = selected_node.Tag;
            return o as IObjectOccurrence;
        }

        #endregion //Util Access Target


        #region Structural Editing Util


        /// <summary>
        /// Recognizes a drag that started in this tree: MouseMove sends the selection as a
        /// SortedList keyed by sibling index. An empty list counts as no match.
        /// </summary>
        private bool TryGet(System.Windows.Forms.IDataObject data, out SortedList<int, EditorNode> nodes)
        {
            nodes = (SortedList<int, EditorNode>)data.GetData(typeof(SortedList<int, EditorNode>));
            return (nodes != null && nodes.Count > 0);
        }

        private bool TryGet(System.Windows.Forms.IDataObject data, out IContextRule cr)
        {
            // Only the first offered format is looked at; payloads from other sources are accepted
            // if that object casts to the wanted type.
            cr = data.GetData(data.GetFormats()[0]) as IContextRule;
            return (cr != null);
        }

        private bool TryGet(System.Windows.Forms.IDataObject data, out IObjectTypeDefinition otd)
        {
            otd = data.GetData(data.GetFormats()[0]) as IObjectTypeDefinition;
            return (otd != null);
        }

        private bool TryGet(System.Windows.Forms.IDataObject data, out IAttributeType at)
        {
            at = data.GetData(data.GetFormats()[0]) as IAttributeType;
            return (at != null);
        }

        private bool TryGet(System.Windows.Forms.IDataObject data, out IAttributeTypeGroup atg)
        {
            atg = data.GetData(data.GetFormats()[0]) as IAttributeTypeGroup;
            return (atg != null);
        }

        private bool TryGet(System.Windows.Forms.IDataObject data, out IEdgeType et)
        {
            et = data.GetData(data.GetFormats()[0]) as IEdgeType;
            return et != null;
        }

        /// <summary>
        /// Finds the occurrence under the current mouse position, used as the drop parent for
        /// external payloads; it is false over empty space or over nodes with another kind of tag.
        /// </summary>
        private bool TryGet(out IObjectOccurrence oo)
        {
            oo = null;
            // Uses Control.MousePosition, which is in screen coordinates, rather than an event
            // position.
            Point p = this.h2ModelTreeView.PointToClient(MousePosition);
            EditorNode m = this.h2ModelTreeView.GetNodeAt(p.X, p.Y);
            if (m == null)
            {
                return false;
            }
            oo = m.Tag as IObjectOccurrence;
            return oo != null;
        }

        /// <summary>
        /// Check the drop capabilities while moving a mouse.
        /// </summary>
        private bool GetDropCapabilities(SortedList<int, EditorNode> src_nodes, Point screen_pos, out DropCapabilities drop_caps)
        {
            // Builds drop_caps from scratch on every call and returns whether any move or create
            // action is possible at this point.
            Point p = h2ModelTreeView.PointToClient(screen_pos);
            drop_caps = new DropCapabilities();
            drop_caps.move_up = false;
            drop_caps.move_down = false;
            drop_caps.new_occ = false;
            drop_caps.new_def = false;
            drop_caps.steps_up = 0;
            drop_caps.steps_down = 0;
            drop_caps.insert_index = -1;
            // Probing 2 px above and below tells a gap from a node: when both probes hit the same
            // node the mouse is inside that node, otherwise it is between two rows or past the
            // end.
            drop_caps.upper_node = h2ModelTreeView.GetNodeAt(p.X, p.Y - NODE_HALF_SPACE);
            drop_caps.lower_node = h2ModelTreeView.GetNodeAt(p.X, p.Y + NODE_HALF_SPACE);
            drop_caps.parent_node = null;
            drop_caps.parent_oo = null;
            // In a gap the new parent is the parent of the row below, or of the row above when
            // there is none below.
            if (drop_caps.lower_node != null)
            {
                drop_caps.parent_node = drop_caps.lower_node.Parent;
            }
            else if (drop_caps.upper_node != null)
            {
                drop_caps.parent_node = drop_caps.upper_node.Parent;
            }

            // move up/down:
            if (drop_caps.upper_node != drop_caps.lower_node)
            {
                // The list is sorted by sibling index, so srcA is the topmost dragged node and
                // srcZ the lowest.
                EditorNode srcA = src_nodes[src_nodes.Keys[0]];
                EditorNode srcZ = src_nodes[src_nodes.Keys[src_nodes.Count - 1]];

                // Moving up needs room above srcA, a row below the gap in the same parent, and a
                // gap at least two rows above srcA. Example: srcA at 5, upper at 1, lower at 2
                // gives 1 + 1 < 5, so move_up is true.
                drop_caps.move_up =
                    srcA.PrevNode != null &&
                    (drop_caps.lower_node != null && drop_caps.lower_node.Parent == srcA.Parent) &&
                    ((drop_caps.upper_node == null && drop_caps.lower_node.PrevNode == null) || (drop_caps.upper_node == srcA.Parent) || drop_caps.upper_node.Index + 1 < srcA.Index);
                // The mirror rule: the gap must be at least two rows below srcZ, or the lower row
                // belongs to another parent, or the gap is after the last sibling.
                drop_caps.move_down =
                    srcZ.NextNode != null &&
                    (drop_caps.upper_node != null && drop_caps.upper_node.Parent == srcZ.Parent) &&
                    ((drop_caps.lower_node == null && drop_caps.upper_node.NextNode == null) || (drop_caps.lower_node.Parent != srcZ.Parent) || drop_caps.lower_node.Index - 1 > srcZ.Index);

                // The step count is the distance from srcA to the row below the gap; in the
                // example above, 5 − 2 = 3 steps.
                if (drop_caps.move_up)
                {
                    drop_caps.steps_up = srcA.Index - drop_caps.lower_node.Index;
                }
                if (drop_caps.move_down)
                {
                    // Example: srcZ at 2 and upper_node at 6 give steps_down 6 − 2 = 4, so srcZ
                    // lands where the upper row was.
                    drop_caps.steps_down = drop_caps.upper_node.Index - srcZ.Index;
                }
            }
            else
            {
                // The mouse is on a node, so dropping there means putting the objects inside it.
                drop_caps.parent_node = drop_caps.upper_node;
            }

            // A null parent_oo means the objects would go to the top level.
            drop_caps.parent_oo = (drop_caps.parent_node != null) ? drop_caps.parent_node.Tag as IObjectOccurrence : null;

            // Creation is possible if it is possible for any one dragged occurrence; the |= keeps
            // the flag once one source qualifies.
            foreach (EditorNode src_node in src_nodes.Values)
            {
                IObjectOccurrence src_oo = src_node.Tag as IObjectOccurrence;

                if (src_oo != null)
                {
                    drop_caps.new_occ |= Model.NewObjectOccurrencePossible(src_oo, _context, drop_caps.parent_oo);
                    drop_caps.new_def |= Model.NewObjectDefinitionPossible(src_oo, _context, drop_caps.parent_oo);
                }
            }

            // insert_index is the child index the new item should reach, or −1 to leave it where
            // it is created.
            if (drop_caps.new_occ || drop_caps.new_def)
            {
                // new def/occ:
                if (drop_caps.upper_node == drop_caps.lower_node)
                {
                    drop_caps.insert_index = -1;
                }
                else if (drop_caps.lower_node != null)
                {
                    // Dropping into a gap puts the item at the position of the row below it.
                    drop_caps.insert_index = drop_caps.lower_node.Index;
                }
                else if (drop_caps.upper_node != null)
                {
                    // The row above is the parent itself, so the gap is before the first child and
                    // the index is 0.
                    if (drop_caps.upper_node == drop_caps.parent_node)
                    {
                        drop_caps.insert_index = 0;
                    }
                    else
                    {
                        // Gap after the last sibling: the item goes right after the row above.
                        drop_caps.insert_index = drop_caps.upper_node.Index + 1;
                    }
                }
                else
                {
                    drop_caps.insert_index = -1;
                }
            }

            // Any possible action makes the point a valid drop target; DragDrop then picks moving
            // over creating.
            return (drop_caps.move_up || drop_caps.move_down || drop_caps.new_occ || drop_caps.new_def);
        }

        /// <summary>
        /// Identify the most appropriate context rule by searching for the parent_occurrence and the last object occurrence.
        /// </summary>
        private IContextRule GetContextRuleProposal(IObjectOccurrence parent_oo)
        {
            // Without a context there are no rules to search.
            if (_context == null)
            {
                return null;
            }

            // check:
            if (_last_object_occurrence != null)
            {
                // First choice: a rule for the type of the last occurrence under the parent's
                // type, so repeated Enter presses create more items of the same kind.
                IContextRule ctx_last_src = _context.FindContextRule(_last_object_occurrence.ContextRule.ChildObjectTypeDefinition, true, (parent_oo != null) ? parent_oo.ContextRule.ChildObjectTypeDefinition : null);

                if (ctx_last_src != null)
                {
                    return ctx_last_src;
                }
            }

            if (parent_oo != null)
            {
                // Second choice: a rule that nests the parent's own type inside itself.
                IContextRule ctx_parent_src_child = _context.FindContextRule(parent_oo.ContextRule.ChildObjectTypeDefinition, true, parent_oo.ContextRule.ChildObjectTypeDefinition);

                if (ctx_parent_src_child != null)
                {
                    return ctx_parent_src_child;
                }
            }

            // Last choice: the first rule under the parent's type, or under the top level when
            // parent_oo is null, that defines instances. The order follows the dictionary's
            // enumeration.
            IDictionary<int, IContextRule> rules = _context.FindContextRules((parent_oo != null) ? parent_oo.ContextRule.ChildObjectTypeDefinition : null);

            foreach (IContextRule cr in rules.Values)
            {
                if (cr.InstantiationDefinition)
                {
                    return cr;
                }
            }

            // No rule qualifies, so the callers add no placeholder.
            return null;
        }


        #endregion // Structural Editing Util


        #region Mark Nodes as Locked


        /// <summary>
        /// Starts the recursive marking with no inherited lock and editability true; a null
        /// occurrence means every node, and a given occurrence means only that occurrence's
        /// subtree.
        /// </summary>
        private void MarkNodesLocked(EditorNodeCollection nodes, IObjectOccurrence oo)
        {
            MarkNodesLocked(nodes, oo, false, false, true);
        }

        /// <summary>
        /// Walks the nodes depth-first. Lock flags pass down: a child is marked as locked once any
        /// submodel above it holds a lock, and as held by this session once that submodel's lock is
        /// held here.
        /// </summary>
        private void MarkNodesLocked(EditorNodeCollection nodes, IObjectOccurrence oo, bool has_editor_lock, bool is_editor_lock_held, bool node_is_editable)
        {
            // node_is_editable only ever goes from true to false in this loop, and a false value
            // passes on to every later node.
            bool old_node_is_editable = node_is_editable;
            foreach (EditorNode node in nodes)
            {
                // Whole-tree mode: every occurrence node is marked, and its children are done
                // before the node itself.
                if (oo == null && node.Tag is IObjectOccurrence)
                {
                    IObjectOccurrence node_oo = node.Tag as IObjectOccurrence;

                    // Turns false when the node sits under an ancestor that NodeIsEditable
                    // rejects.
                    node_is_editable &= NodeIsEditable(node);
                    if (node_is_editable != old_node_is_editable)
                    {
                        // When editability has just turned false, the lock state is read from the
                        // occurrence's own parent chain instead of the inherited flags.
                        GetNoneEditableNodeLockState(node, out has_editor_lock, out is_editor_lock_held);
                    }

                    // A submodel with its own lock starts a locked subtree even if nothing above
                    // it is locked.
                    bool child_has_ed_lock = has_editor_lock || (node_oo.IsSubmodel && node_oo.HasEditorLock);
                    bool child_is_ed_lock_held = is_editor_lock_held || (child_has_ed_lock && node_oo.IsEditorLockHeld);

                    // The children are marked first, then MarkLocked styles this node.
                    MarkNodesLocked(node.Nodes, null, child_has_ed_lock, child_is_ed_lock_held, node_is_editable);
                    H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.MarkLocked(node, child_has_ed_lock, child_is_ed_lock_held, node_is_editable);
                }
                else if (oo != null && node.Tag is IEditorLockable && node.Tag.Equals(oo))
                {
                    // Targeted mode: the node carrying the changed occurrence is found and its
                    // subtree is marked like in whole-tree mode.
                    node_is_editable &= NodeIsEditable(node);

                    bool child_has_ed_lock = has_editor_lock || (oo.IsSubmodel && oo.HasEditorLock);
                    bool child_is_ed_lock_held = is_editor_lock_held || (child_has_ed_lock && oo.IsEditorLockHeld);

                    MarkNodesLocked(node.Nodes, null, child_has_ed_lock, child_is_ed_lock_held, node_is_editable);
                    H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.MarkLocked(node, child_has_ed_lock, child_is_ed_lock_held, node_is_editable);

                    // Only the first match in a sibling list is marked; further siblings are
                    // skipped.
                    break;
                }
                else
                {
                    // Not a match yet, so the search goes one level deeper with the inherited
                    // flags unchanged.
                    MarkNodesLocked(node.Nodes, oo, has_editor_lock, is_editor_lock_held, node_is_editable);
                }
            }
        }

        /// <summary>
        /// Marks a single node without its sub-nodes.
        /// </summary>
        private void MarkNodeLocked(EditorNode node)
        {
            MarkNodeLocked(node, false);
        }

        /// <summary>
        /// Marks one node from its ancestors, without walking the whole tree; if mark_sub_nodes is
        /// true, its subtree follows.
        /// </summary>
        private void MarkNodeLocked(EditorNode node, bool mark_sub_nodes)
        {
            EditorNode p = node;
            // Editable nodes look for the nearest submodel lock among the tree ancestors;
            // non-editable ones use the occurrence parent chain below.
            if (NodeIsEditable(node))
            {
                bool has_editor_lock = false;
                bool is_editor_lock_held = false;

                // Walks up from the node itself; the first submodel with a lock sets the state,
                // and both that node and the start node are marked.
                while (p != null)
                {
                    IObjectOccurrence o = p.Tag as IObjectOccurrence;
                    if (o != null && o.IsSubmodel && o.HasEditorLock)
                    {
                        has_editor_lock = true;
                        is_editor_lock_held = o.IsEditorLockHeld;

                        // If no locked submodel is found, the node itself is not marked here.
                        H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.MarkLocked(node, true, is_editor_lock_held, true);
                        H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.MarkLocked(p, true, is_editor_lock_held, true);

                        break;
                    }
                    p = p.Parent;
                }

                // The sub-nodes take the found lock state, or no lock if none was found, and count
                // as editable.
                if (mark_sub_nodes)
                {
                    MarkNodesLocked(node.Nodes, null, has_editor_lock, is_editor_lock_held, true);
                }
            }
            else
            {
                bool has_editor_lock;
                bool is_editor_lock_held;
                // The non-editable node is always marked, with the lock state from its occurrence
                // ancestors, and with editable false.
                GetNoneEditableNodeLockState(node, out has_editor_lock, out is_editor_lock_held);
                H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.MarkLocked(node, has_editor_lock, is_editor_lock_held, false);

                if (mark_sub_nodes)
                {
                    MarkNodesLocked(node.Nodes, null, has_editor_lock, is_editor_lock_held, false);
                }
            }
        }

        /// <summary>
        /// Walks up ParentOccurrence from the node's occurrence until a submodel holding a lock is
        /// found; both outputs stay false if there is none or the tag is no occurrence.
        /// </summary>
        private void GetNoneEditableNodeLockState(EditorNode node, out bool has_editor_lock, out bool is_editor_lock_held)
        {
            IObjectOccurrence o = node.Tag as IObjectOccurrence;
            has_editor_lock = false;
            is_editor_lock_held = false;

            // Follows the model's parent links, not the tree's, so it also works for nodes the
            // tree places differently.
            while (o != null)
            {
                if (o.IsSubmodel && o.HasEditorLock)
                {
                    has_editor_lock = true;
                    is_editor_lock_held = o.IsEditorLockHeld;

                    break;
                }
                o = o.ParentOccurrence;
            }
        }

        /// <summary>
        /// Asks whether the node can be edited, counting the node itself as the node of interest.
        /// </summary>
        private bool NodeIsEditable(EditorNode node)
        {
            return NodeIsEditable(node, true);
        }

        /// <summary>
        /// A node can be edited when no ancestor occurrence is rejected; the node itself is always
        /// accepted, and ancestors only as is_occurrence.
        /// </summary>
        private bool NodeIsEditable(EditorNode node, bool is_node_of_interest)
        {
            // Nodes without a parent, and nodes whose tag is not an occurrence, end the walk with
            // true.
            if (node != null && node.Parent != null && node.Tag is IObjectOccurrence)
            {
                IObjectOccurrence o = node.Tag as IObjectOccurrence;
                // An ancestor rejects editing only if it has a DefiningOccurrence, a rule with a
                // DefiningContext, and WhiteBox instantiation; any missing part makes it count as
                // is_occurrence.
                bool is_occurrence = o.DefiningOccurrence == null || o.ContextRule == null || o.ContextRule.DefiningContext == null || (o.ContextRule.Instantiation != InstantiationType.WhiteBox);

                // Recurses to the parent with false, so only the starting node skips the
                // is_occurrence test.
                return (is_node_of_interest || is_occurrence) && NodeIsEditable(node.Parent, false);
            }
            // Reached for the top level and non-occurrence tags, so the recursion stops there.
            return true;
        }

        #endregion // Mark Nodes as Locked


        #region Open Model Editor


        /// <summary>
        /// Shows the button, its separator and the command only when the parent form has an
        /// OpenModelEditor handler.
        /// </summary>
        internal void NewOpenModelEditorHandler()
        {
            // The Enabled and Visible of the command and the separator's Visible get the same
            // value from this one test.
            CommandContainer["open_model_editor"].Enabled = CommandContainer["open_model_editor"].Visible = tiSeparator1.Visible = ((this.ExtendedParent as ModelEditorForm).OpenModelEditor != null);
        }


        #endregion // Open Model Editor


        #region Command Handlers


        /// <summary>
        /// Switches the tree to the context named on the drop-down, so tiSelectContext.Text must
        /// already hold the new name when this runs.
        /// </summary>
        private void cmdSelectCT()
        {
            // Looks the context up by its shown name; a name with no matching context resolves to
            // whatever FindContext returns for it.
            IContext ct = Model.Language.FindContext(tiSelectContext.Text);

            // Selecting the same context again does not rebuild the tree.
            if (ct == _context)
            {
                return;
            }

            // Stops notices for the old context and its instance before the fields are replaced.
            if (_context != null)
            {
                Workspace.ClientUserSession.UnregisterObserver(this, _context);
                Workspace.ClientUserSession.UnregisterObserver(this, _context_instance);
            }

            // The context instance is taken from the model for the new context.
            _context = ct;
            _context_instance = Model.GetContextInstance(_context);

            if (_context != null)
            {
                Workspace.ClientUserSession.RegisterObserver(this, _context);
                Workspace.ClientUserSession.RegisterObserver(this, _context_instance);
            }

            // A loading form is shown during the rebuild; Refresh paints it before the blocking
            // work begins.
            System.Windows.Forms.Form form = new BaseUI.GUI.LoadingForm();
            form.Show(); form.Refresh();

            this.InitH2ModelTreeView();

            form.Close();
        }

        /// <summary>
        /// Hands the model to the parent form's OpenModelEditor handler and does nothing when none
        /// is set.
        /// </summary>
        private void cmdOpenModelEditor()
        {
            ModelEditorForm.OpenModelEditorHandler oradaf = (this.ExtendedParent as ModelEditorForm).OpenModelEditor;
            if (oradaf == null) return;
            oradaf(this.Model);
        }

        /// <summary>
        /// Copies the menu item's check state, which CheckOnClick flips on each click, to the tree
        /// and repaints; the three handlers below work the same way.
        /// </summary>
        private void cmdShowHorizontalLines()
        {
            bool check = (bool)tiShowHorizontalLines.Checked;
            h2ModelTreeView.ShowHorizontalLines = check;
            h2ModelTreeView.Refresh();
        }

        private void cmdShowVerticalLines()
        {
            bool check = (bool)tiShowVerticalLines.Checked;
            h2ModelTreeView.ShowDepthLines = check;
            h2ModelTreeView.Refresh();
        }

        private void cmdShowSidelines()
        {
            bool check = (bool)tiShowSidelines.Checked;
            h2ModelTreeView.ShowSidelines = check;
            h2ModelTreeView.Refresh();
        }

        private void cmdShowEdgeTypes()
        {
            bool check = (bool)tiShowEdgeTypes.Checked;
            h2ModelTreeView.ShowEdgeImages = check;
            h2ModelTreeView.Refresh();
        }

        /// <summary>
        /// Collapses only the selected node, or the whole tree when zero or several nodes are
        /// selected.
        /// </summary>
        private void cmdCollapseAll()
        {
            EditorNode node = GetSelectedNode();
            if (node != null)
            {
                node.Collapse();
                return;
            }

            h2ModelTreeView.RootNode.CollapseAll();
        }

        /// <summary>
        /// Unlike collapse, a selected node is opened with all its descendants.
        /// </summary>
        private void cmdExpandAll()
        {
            EditorNode node = GetSelectedNode();
            if (node != null)
            {
                node.ExpandAll();
                return;
            }

            h2ModelTreeView.RootNode.ExpandAll();
        }

        /// <summary>
        /// Opens the modal properties dialog for the current context and does nothing without one.
        /// </summary>
        private void cmdContextProp()
        {
            if (Context == null)
            {
                return;
            }

            ContextProperties f = new ContextProperties(Context, Model);
            f.ShowDialog();
        }

        private void cmdNewObj()
        {
            // has been superseded
        }

        /// <summary>
        /// Adds a placeholder child under the last selected occurrence; the definition is only
        /// created when the label edit ends.
        /// </summary>
        private void cmdNewChildObj()
        {
            // With no last occurrence, parent_oo is null and the placeholder goes to the top
            // level.
            IObjectOccurrence parent_oo = (_last_object_occurrence != null) ? _last_object_occurrence : null;
            IContextRule cr = GetContextRuleProposal(parent_oo);

            if (cr == null)
            {
                return;
            }

            // Checked before any node is added, so a refused rule leaves the tree untouched.
            if (!Model.NewObjectDefinitionPossible(cr, parent_oo))
            {
                return;
            }

            // If the parent's node is not found in the tree, the placeholder falls back to the top
            // level.
            EditorNodeCollection node_col = h2ModelTreeView.Nodes;

            if (parent_oo != null)
            {
                EditorNode parent_node = Utils.FindH2ModelTreeNodeByTag(H2ModelTreeView.Nodes, parent_oo, true);
                if (parent_node != null)
                {
                    node_col = parent_node.Nodes;
                }
            }

            // The placeholder is a styled node carrying the rule as its tag, which is how
            // AfterLabelEdit tells it is new.
            EditorNode en = H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.GetFrom(cr.Name, cr.ChildObjectTypeDefinition.QualifiedName, Model.Language);
            en.Tag = cr;
            node_col.Add(en);
            // Puts the user straight into editing the name; ending the edit creates the definition
            // or removes the node.
            en.BeginEdit();
        }

        /// <summary>
        /// Like cmdNewChildObj, but the placeholder goes next to the last occurrence, under its
        /// ParentOccurrence.
        /// </summary>
        private void cmdNewSiblingObj()
        {
            IObjectOccurrence parent_oo = (_last_object_occurrence != null) ? _last_object_occurrence.ParentOccurrence : null;
            IContextRule cr = GetContextRuleProposal(parent_oo);

            if (cr == null)
            {
                return;
            }

            if (!Model.NewObjectDefinitionPossible(cr, parent_oo))
            {
                return;
            }

            EditorNodeCollection node_col = h2ModelTreeView.Nodes;

            if (parent_oo != null)
            {
                EditorNode parent_node = Utils.FindH2ModelTreeNodeByTag(h2ModelTreeView.Nodes, parent_oo, true);
                if (parent_node != null)
                {
                    node_col = parent_node.Nodes;
                }
            }

            EditorNode en = H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.GetFrom(cr.Name, cr.ChildObjectTypeDefinition.QualifiedName, Model.Language);
            en.Tag = cr;
            node_col.Add(en);
            en.BeginEdit();
        }

        /// <summary>
        /// Moves the selection to the nearest ancestor of a different type than the last
        /// occurrence, skipping ancestors of the same type.
        /// </summary>
        private void cmdSelectSuperiorObj()
        {
            if (_last_object_occurrence == null)
            {
                return;
            }

            // Example: in chapter > section > section, starting from the inner section the loop
            // passes the outer section and stops at the chapter.
            IObjectOccurrence parent_oo = _last_object_occurrence;
            // The first test compares the start with itself and is always true, so the loop moves
            // up at least one level.
            while (parent_oo.ContextRule.ChildObjectTypeDefinition == _last_object_occurrence.ContextRule.ChildObjectTypeDefinition)
            {
                parent_oo = parent_oo.ParentOccurrence;
                if (parent_oo == null)
                {
                    break;
                }
            }

            // If no such ancestor exists, the anchor becomes null and new items then go to the top
            // level.
            _last_object_occurrence = parent_oo;

            // Old selections are cleared even when no parent node is found, leaving nothing
            // selected.
            h2ModelTreeView.ClearSelection();
            if (parent_oo != null)
            {
                EditorNode parent_node = Utils.FindH2ModelTreeNodeByTag(h2ModelTreeView.Nodes, parent_oo, true);
                if (parent_node != null)
                {
                    parent_node.IsSelected = true;
                }
            }

            h2ModelTreeView.Invalidate();
        }

        /// <summary>
        /// Deletes the occurrences of all selected nodes one by one; nodes with other tags are
        /// skipped.
        /// </summary>
        private void cmdDeleteObj()
        {
            // The current selection, keyed by sibling Index. When nothing is selected the command
            // does nothing.
            SortedList<int, EditorNode> selected_nodes = new SortedList<int, EditorNode>();
            foreach (EditorNode node in h2ModelTreeView.SelectedNodes)
            {
                selected_nodes.Add(node.Index, node);
            }

            if (selected_nodes.Count == 0)
            {
                return;
            }

            // Occurrences are collected first, so the deletes do not run while the selection is
            // being read.
            var deletion_temp = new Queue<IObjectOccurrence>();

            foreach (EditorNode node in selected_nodes.Values)
            {
                IObjectOccurrence occ = node.Tag as IObjectOccurrence;
                if (occ != null)
                {
                    deletion_temp.Enqueue(occ);
                }
            }

            // An exception stops the loop, so occurrences later in the queue remain and the error
            // is shown in a message box.
            try
            {
                while (deletion_temp.Count > 0)
                {
                    Model.DeleteObjectOccurrence(deletion_temp.Dequeue());
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsfehler:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only definition nodes, those without a DefiningOccurrence, can be renamed; the new name
        /// is stored in AfterLabelEdit.
        /// </summary>
        private void cmdRenameObj()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo == null || selected_oo.DefiningOccurrence != null)
            {
                return;
            }
            h2ModelTreeView.SelectedNodes[0].BeginEdit();
        }

        /// <summary>
        /// Opens the modal sub-model dialog for a selected definition, using the occurrence's own
        /// model.
        /// </summary>
        private void cmdModelpartProp()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo == null || selected_oo.DefiningOccurrence != null)
            {
                return;
            }

            IModel model = selected_oo.Model;

            ModelpartProperties f = new ModelpartProperties(model, selected_oo);
            f.ShowDialog();
        }

        /// <summary>
        /// Moves the single selected occurrence to the top of its siblings. Lock and rights errors
        /// are shown as messages; the move commands below work the same way.
        /// </summary>
        private void cmdMoveTop()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo == null)
            {
                return;
            }

            try
            {
                selected_oo.MoveTop();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void cmdMoveUp()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo == null)
            {
                return;
            }

            try
            {
                selected_oo.MoveUp();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void cmdMoveDown()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo == null)
            {
                return;
            }

            try
            {
                selected_oo.MoveDown();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void cmdMoveBottom()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo == null)
            {
                return;
            }

            try
            {
                selected_oo.MoveBottom();
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles the model lock: releases it when held, otherwise tries to acquire it, and keeps
        /// Workspace.LockedObjects in step.
        /// </summary>
        private void cmdChangeEditorLockModel()
        {
            if (Model.IsEditorLockHeld)
            {
                Model.ReleaseEditorLock();
                UpdateTIModelEditorLock(0);
                // The button is set to state 0 without asking the model again.
                Workspace.LockedObjects.Remove(Model);
            }
            else if (Model.AcquireEditorLock())
            {
                UpdateTIModelEditorLock(1);
                Workspace.LockedObjects.Add(Model);
            }
            else
            {
                UpdateTIModelEditorLock(2);
                // An empty owner name means no single model lock is held by someone else, so the
                // message names a locked sub-model instead.
                string s = (Model.EditorLockOwner == "") ? "Mindestens ein Teilmodell ist bereits durch einen anderen Benutzer gesperrt." : "Das Modell ist bereits durch " + Model.EditorLockOwner + " gesperrt.";
                System.Windows.Forms.MessageBox.Show("Das Modell konnte nicht gesperrt werden: " + s, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the occurrence to the workspace lock list only when AcquireEditorLock reports
        /// success.
        /// </summary>
        private void cmdAcquireEditorLockSubmodel()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo != null && selected_oo.AcquireEditorLock())
            {
                Workspace.LockedObjects.Add(selected_oo);
            }
        }

        private void cmdReleaseEditorLockSubmodel()
        {
            IObjectOccurrence selected_oo = GetSelectedOO();
            if (selected_oo != null)
            {
                selected_oo.ReleaseEditorLock();
                // After releasing, the entry stays in LockedObjects while HasEditorLock still
                // reports a lock.
                if (!selected_oo.HasEditorLock)
                {
                    Workspace.LockedObjects.Remove(selected_oo);
                }
            }
        }

        private void cmdNewAttribute()
        {
            // has been superseded
        }

        private void cmdEditAttribute()
        {
            // has been superseded
        }

        private void cmdDeleteAttribute()
        {
            // has been superseded
        }

        private void cmdNewEdge()
        {
            // has been superseded
        }

        private void cmdDeleteEdge()
        {
            // has been superseded
        }

        private void cmdNewData()
        {
            // not implemented
        }

        private void cmdEditData()
        {
            // not implemented
        }

        private void cmdDeleteData()
        {
            // not implemented
        }

        private void cmdSortAlphaAsc()
        {
            // not implemented
        }


        #endregion // Command Handlers


        #region Control Event Handlers

        /// <summary>
        /// Shows the properties of the occurrence under the mouse in the property grid, or clears
        /// the grid for empty space and other tags.
        /// </summary>
        private void h2ModelTreeView_Click(object sender, EventArgs e)
        {
            Point p = h2ModelTreeView.PointToClient(MousePosition);
            EditorNode selected_node = h2ModelTreeView.GetNodeAt(p.X, p.Y);
            IObjectOccurrence oo = (selected_node != null) ? selected_node.Tag as IObjectOccurrence : null;

            if (oo != null)
            {
                // The wrapper assigns itself to the shared PropertyGrid.
                new ObjectOccurrencePropertyWrapper(oo).Assign(PropertyGrid);
            }
            else
            {
                PropertyGrid.SelectedObject = null;
            }
        }

        /// <summary>
        /// Keeps the anchor for new child and sibling objects and for drop rule proposals in step
        /// with the tree selection.
        /// </summary>
        private void h2ModelTreeView_AfterSelect(object sender, EditorTreeEventArgs e)
        {
            _last_object_occurrence = null;
            if (e.Node != null)
            {
                _last_object_occurrence = e.Node.Tag as IObjectOccurrence;
            }

            this.UpdateUI();
        }

        /// <summary>
        /// Ends a label edit. A placeholder tagged with a rule becomes a new definition; an
        /// existing definition gets its new name.
        /// </summary>
        private void h2ModelTreeView_AfterLabelEdit(object sender, EditorNodeLabelEditEventArgs e)
        {
            EditorNode node = e.Node;
            IObjectOccurrence o = node.Tag as IObjectOccurrence;
            IContextRule cr = node.Tag as IContextRule;

            // A node tagged with a context rule and not with an occurrence is a placeholder from
            // the new-object commands.
            bool is_new = (o == null && cr != null);
            // e.Label is null when the text was not changed; a placeholder is still created then,
            // from node.Text.
            bool has_new_label = (e.Label != null);

            if (!is_new && !has_new_label)
            {
                // nothing to do:
                return;
            }

            // The label is trimmed: "  Chapter 1 " is stored as "Chapter 1".
            string node_label = node.Text;
            if (has_new_label)
            {
                node_label = e.Label.Trim();
            }

            // Accepts the edit unless an error below sets CancelEdit.
            e.CancelEdit = false;

            try 
            {
                if (is_new)
                {
                    // The parent is taken from the placeholder's tree parent; a top-level
                    // placeholder gives null.
                    IObjectOccurrence parent_oo = (node.Parent != null) ? node.Parent.Tag as IObjectOccurrence : null;
                    _last_object_occurrence = Model.NewObjectDefinition(node_label, cr, parent_oo);
                    node.Tag = _last_object_occurrence;
                }
                else if (o != null)
                {
                    // FlushAndNotify sends the new name on; the node text is refreshed when the
                    // change notice comes back through NotifyOnChange.
                    o.ObjectDefinition.Name = node_label;
                    o.ObjectDefinition.FlushAndNotify();
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // A failed placeholder is removed, so no node without a definition stays in the
                // tree.
                if (is_new)
                {
                    node.Remove();
                }
                e.CancelEdit = true;
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                if (is_new)
                {
                    node.Remove();
                }
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Records where a left-button press started; any other button leaves the start at (−1, −1)
        /// and stops dragging.
        /// </summary>
        private void h2ModelTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            _dd_info.start_x = -1;
            _dd_info.start_y = -1;
            _dd_info.dragging = false;

            const MouseButtons lb = MouseButtons.Left;
            if ((e.Button & lb) != lb)
            {
                return;
            }

            _dd_info.start_x = e.X;
            _dd_info.start_y = e.Y;
        }

        /// <summary>
        /// Starts a drag once the left button has moved more than 3 px from the press point, if the
        /// press began on a selected node.
        /// </summary>
        private void h2ModelTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            const MouseButtons lb = MouseButtons.Left;

            if ((e.Button & lb) != lb)
            {
                return;
            }

            // While a drag is active, further moves do not start another DoDragDrop.
            if (_dd_info.dragging)
            {
                return;
            }

            // Example: pressed at (10,10), moved to (14,10), |4| > 3 starts the drag; a move to
            // (13,12) does not.
            _dd_info.dragging |= (Math.Abs(e.X - _dd_info.start_x) > 3 || Math.Abs(e.Y - _dd_info.start_y) > 3);
            // Cancels the drag when nothing is selected or the press began on empty space or on an
            // unselected node.
            _dd_info.dragging &= (h2ModelTreeView.SelectedNodes.Count > 0 && h2ModelTreeView.GetNodeAt(_dd_info.start_x, _dd_info.start_y) != null && h2ModelTreeView.SelectedNodes.Contains(h2ModelTreeView.GetNodeAt(_dd_info.start_x, _dd_info.start_y)));
            if (_dd_info.dragging)
            {
                // Keyed by sibling index, so GetDropCapabilities gets the nodes sorted top to
                // bottom.
                SortedList<int, EditorNode> nodes = new SortedList<int, EditorNode>();
                foreach (EditorNode node in h2ModelTreeView.SelectedNodes)
                {
                    nodes.Add(node.Index, node);
                }

                // Offers only Link, which is the effect DragOver sets for accepted targets.
                DoDragDrop(nodes, DragDropEffects.Link);
            }
        }

        private void h2ModelTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            _dd_info.dragging = false;
        }

        /// <summary>
        /// Sets Link only where the payload can be applied; the checks mirror the DragDrop handler
        /// without changing the model.
        /// </summary>
        private void h2ModelTreeView_DragOver(object sender, DragEventArgs e)
        {
            // None unless a later check succeeds, so every early return below refuses the drop.
            e.Effect = DragDropEffects.None;
            
            if (Context == null)
            {
                return;
            }

            // check:
            if (Model.Protected)
            {
                return;
            }

            // true source of the dragging
            SortedList<int, EditorNode> src_nodes = null;
            IContextRule ctx_src = null;
            IObjectTypeDefinition otd_src = null;
            IAttributeType at_src = null;
            IAttributeTypeGroup atg_src = null;
            IEdgeType et_src = null;

            IObjectOccurrence dst_parent = null;
            // Occurrence under the mouse; external payloads use it as the new parent.
            TryGet(out dst_parent);

            // Each branch sets result true with |= when the payload type is recognized, then
            // narrows it with &= by the feasibility test; the first recognized type wins.
            bool result = false;

            // A drag from this tree goes through the gap and parent checks of GetDropCapabilities.
            if (result |= TryGet(e.Data, out src_nodes))
            {
                DropCapabilities drop_caps;
                result &= GetDropCapabilities(src_nodes, MousePosition, out drop_caps);
            }
            else if (result |= TryGet(e.Data, out ctx_src))
            {
                result &= Model.NewObjectDefinitionPossible(ctx_src, dst_parent);
            }
            else if (result |= TryGet(e.Data, out otd_src))
            {
                result &= Model.NewObjectDefinitionPossible(otd_src, Context, dst_parent);
            }
            else if (dst_parent != null && (result |= TryGet(e.Data, out at_src)))
            {
                // Attribute, group and edge drops need an occurrence under the mouse; over empty
                // space they are refused.
                result &= dst_parent.NewAttributePossible(at_src);
            }
            else if (dst_parent != null && (result |= TryGet(e.Data, out atg_src)))
            {
                result &= dst_parent.NewAttributeGroupPossible(atg_src);
            }
            else if (dst_parent != null && (result |= TryGet(e.Data, out et_src)))
            {
                result &= dst_parent.NewEdgePossible(et_src);
            }

            // A recognized and feasible payload enables the Link effect.
            if (result)
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Carries out the drop; positions are computed again from the current mouse position
        /// instead of being taken over from DragOver.
        /// </summary>
        private void h2ModelTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // Refused drops, with the effect left at None by DragOver, do nothing.
            if (e.Effect == DragDropEffects.None)
            {
                return;
            }

            SortedList<int, EditorNode> src_nodes = null;
            IObjectOccurrence occ_src = null;
            IContextRule ctx_src = null;
            IObjectTypeDefinition otd_src = null;
            IAttributeType at_src = null;
            IAttributeTypeGroup atg_src = null;
            IEdgeType et_src = null;

            IObjectOccurrence dst_parent = null;
            // Over empty space dst_parent is null, which for rules and type definitions means the
            // top level.
            TryGet(out dst_parent);

            bool result = false;

            try
            {
                // see DragOver handler:
                if (result |= TryGet(e.Data, out src_nodes))
                {
                    DropCapabilities drop_caps;
                    GetDropCapabilities(src_nodes, MousePosition, out drop_caps);

                    // For tree payloads the parent comes from the gap or node under the mouse, not
                    // from the node under the pointer.
                    dst_parent = drop_caps.parent_oo;

                    // Moving takes priority over creating when both are possible.
                    if (drop_caps.move_up)
                    {
                        // up
                        for (int i = 0; i < src_nodes.Count; ++i)
                        {
                            // Upward moves go in index order, from the topmost node down, each by
                            // the same steps_up.
                            int index = src_nodes.Keys[i];
                            EditorNode node = src_nodes[index];
                            IObjectOccurrence occ = node.Tag as IObjectOccurrence;
                            if (occ != null)
                            {
                                result &= occ.MoveUp(drop_caps.steps_up);
                            }
                        }
                    }
                    else if (drop_caps.move_down)
                    {
                        // down
                        for (int i = 0; i < src_nodes.Count; ++i)
                        {
                            // Keys are read from the end, so the lowest node moves down first.
                            int index = src_nodes.Keys[src_nodes.Count - i - 1];
                            EditorNode node = src_nodes[index];
                            IObjectOccurrence occ = node.Tag as IObjectOccurrence;
                            if (occ != null)
                            {
                                result &= occ.MoveDown(drop_caps.steps_down);
                            }
                        }
                    }
                    else if (drop_caps.new_occ || drop_caps.new_def)
                    {
                        // lift object occurrences to a specific position:
                        int steps_down = 0;
                        // steps_down is the count of siblings after the target index, taken before
                        // any new item exists; a new item added after all five existing children
                        // with insert_index 2 moves up 5 − 2 = 3 places and lands at index 2.
                        if (drop_caps.insert_index >= 0)
                        {
                            if (drop_caps.parent_node != null)
                            {
                                // With insert_index −1 the count stays 0 and the new item is not
                                // moved.
                                steps_down = drop_caps.parent_node.Nodes.Count - drop_caps.insert_index;
                            }
                            else
                            {
                                steps_down = h2ModelTreeView.Nodes.Count - drop_caps.insert_index;
                            }
                        }

                        // new def/occ:
                        for (int i = 0; i < src_nodes.Count; ++i)
                        {
                            int index = src_nodes.Keys[i];
                            EditorNode node = src_nodes[index];

                            occ_src = node.Tag as IObjectOccurrence;
                            if (occ_src != null)
                            {
                                bool new_occ = Model.NewObjectOccurrencePossible(occ_src, Context, dst_parent);
                                bool new_def = Model.NewObjectDefinitionPossible(occ_src.ObjectDefinition.ObjectTypeDefinition, Context, dst_parent);

                                // When both a new occurrence and a new definition are possible, a
                                // popup lets the user choose; the choice happens later in
                                // DragDropPopupMenu and uses no move steps.
                                if (new_occ && new_def)
                                {
                                    // Shown at the mouse position, converted to tree coordinates.
                                    DragDropPopupMenu my_popup = new DragDropPopupMenu(this, occ_src, Context, dst_parent);
                                    my_popup.Show(this.h2ModelTreeView, this.h2ModelTreeView.PointToClient(MousePosition));
                                }
                                else if (new_occ)
                                {
                                    // Only a new occurrence is possible, so it is created and
                                    // lifted to the gap position.
                                    IObjectOccurrence occ_new = Model.NewObjectOccurrence(occ_src, Context, dst_parent);
                                    // result turns false if creation returns null or the move
                                    // fails.
                                    result &= occ_new != null && occ_new.MoveUp(steps_down);
                                }
                                else if (new_def)
                                {
                                    IObjectOccurrence occ_new = Model.NewObjectDefinition(occ_src.ObjectDefinition.Name, occ_src.ObjectDefinition.ObjectTypeDefinition, Context, dst_parent);
                                    result &= occ_new != null && occ_new.MoveUp(steps_down);
                                }
                            }
                        }
                    }
                }
                else if (result |= TryGet(e.Data, out ctx_src))
                {
                    // new:
                    result &= ((_last_object_occurrence = Model.NewObjectDefinition(ctx_src.ChildObjectTypeDefinition.Name, ctx_src, dst_parent)) != null);
                }
                else if (result |= TryGet(e.Data, out otd_src))
                {
                    // new:
                    result &= ((_last_object_occurrence = Model.NewObjectDefinition(otd_src.Name, otd_src, Context, dst_parent)) != null);
                }
                else if (dst_parent != null && (result |= TryGet(e.Data, out at_src)))
                {
                    // Attribute, group and edge drops are applied to the occurrence under the
                    // mouse.
                    result &= (dst_parent.NewAttribute(at_src) != null);
                }
                else if (dst_parent != null && (result |= TryGet(e.Data, out atg_src)))
                {
                    result &= (dst_parent.NewAttributeGroup(atg_src) != null);
                }
                else if (dst_parent != null && (result |= TryGet(e.Data, out et_src)))
                {
                    result &= (dst_parent.NewEdge(et_src) != null);
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            // A drop in which every step succeeded makes the tree flash light green.
            if (result)
            {
                this.FlashAndFade(this.h2ModelTreeView, Color.LightGreen);
            }
        }

        /// <summary>
        /// Fills one more level before a node opens: each child without sub-nodes is regenerated,
        /// so its own children and expand markers appear.
        /// </summary>
        private void h2ModelTreeView_BeforeExpand(object sender, EditorTreeCancelEventArgs e)
        {
            EditorNode open_it = e.Node;
            if (open_it == null)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Only occurrence nodes are expanded this way; other tags open as they are.
            if (open_it.Tag is IObjectOccurrence)
            {
                foreach (EditorNode child_node in open_it.Nodes)
                {
                    // Children that already have sub-nodes, or have no tag, are skipped, so
                    // opening a node again does not regenerate them.
                    if (child_node.Nodes.Count <= 0 && child_node.Tag != null)
                    {
                        // false keeps the generator from forcing all sub-nodes.
                        this.UpdateH2ModelTreeNode(child_node, false);
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        #endregion //Control Event Handlers


        #region ToolStrip Event Handlers

        /// <summary>
        /// Shows the clicked context on the drop-down button and then switches to it.
        /// </summary>
        private void tiSelectContext_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem itm = sender as ToolStripMenuItem;
            if (itm == null)
            {
                return;
            }

            // The text must be set before cmdSelectCT runs, because cmdSelectCT finds the context
            // by this text.
            tiSelectContext.Text = itm.Text;
            tiSelectContext.Image = H2Dyn.GetImageList(Model.Language).Images[H2Dyn.GetImageIndex(Model.Language.FindContext(itm.Text))];

            // The tree is focused afterwards so its hot keys work at once.
            this.cmdSelectCT();

            h2ModelTreeView.Focus();
        }

        /// <summary>
        /// Context-menu handler that adds a placeholder for the rule in the item's tag under the
        /// selected node, or at the top level when zero or several nodes are selected.
        /// </summary>
        private void tiNewOD_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }

            IContextRule cr = mi.Tag as IContextRule;
            if (cr == null)
            {
                return;
            }

            // Unlike the hot-key commands, the parent here is the selected node, not
            // _last_object_occurrence.
            EditorNodeCollection node_col = h2ModelTreeView.Nodes;
            if (h2ModelTreeView.SelectedNodes.Count == 1)
            {
                node_col = h2ModelTreeView.SelectedNodes[0].Nodes;
            }

            // Stamps the context's creation date with the current local time when the date is
            // still empty.
            if (_context.DateOfCreation.Length == 0)
            {
                DateTime timeStamp = DateTime.Now;
                _context.DateOfCreation = Convert.ToString(timeStamp);
            }
            
            // Same placeholder as in cmdNewChildObj; AfterLabelEdit finds the parent from the
            // node's tree parent.
            EditorNode en = H2ModelTreeNodeGeneration.H2ModelTreeNodeGenerator.GetFrom(cr.Name, cr.ChildObjectTypeDefinition.QualifiedName, Model.Language);
            en.Tag = cr;
            node_col.Add(en);
            en.BeginEdit();
        }

        /// <summary>
        /// Adds the attribute type from the item's tag to the occurrence, then opens the editor for
        /// the new attribute.
        /// </summary>
        private void tiNewAttribute_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }

            BaseGeneric.Pair<IObjectOccurrence, IAttributeType> pos = mi.Tag as BaseGeneric.Pair<IObjectOccurrence, IAttributeType>;
            if (pos == null)
            {
                return;
            }

            IObjectOccurrence parent_oo = pos.First;
            IAttributeType at = pos.Second;

            try
            {
                if (parent_oo.NewAttributePossible(at))
                {
                    IAttribute attr = parent_oo.NewAttribute(at);
                    // The item's tag is swapped to the new attribute, so tiEditAttribute_Click,
                    // reused here, edits it.
                    mi.Tag = attr;
                    tiEditAttribute_Click(mi, new EventArgs());
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Like tiNewAttribute_Click, but for an attribute group; the editor gets the new group's
        /// attributes as an enumerator.
        /// </summary>
        private void tiNewAttributeGroup_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }

            BaseGeneric.Pair<IObjectOccurrence, IAttributeTypeGroup> pong = mi.Tag as BaseGeneric.Pair<IObjectOccurrence, IAttributeTypeGroup>;
            if (pong == null)
            {
                return;
            }

            IObjectOccurrence parent_oo = pong.First;
            IAttributeTypeGroup atg = pong.Second;

            try
            {
                if (parent_oo.NewAttributeGroupPossible(atg))
                {
                    // tiEditAttribute_Click accepts either a single attribute or an enumerator in
                    // the tag.
                    mi.Tag = parent_oo.NewAttributeGroup(atg).GetEnumerator();
                    tiEditAttribute_Click(mi, new EventArgs());
                }
            }
            catch (RemoteObjects.Exceptions.LockingNotPossibleRemotingException exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Zugriffsverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (RemoteObjects.Exceptions.InsufficientRightsRemotingException exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Zugriffsrechteverletzung:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a modeless attribute editor for one attribute, or for a series of them when the
        /// tag holds an enumerator; other tags do nothing.
        /// </summary>
        private void tiEditAttribute_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }

            // At most one of the two casts succeeds, and the single attribute is tried first.
            IAttribute attr = mi.Tag as IAttribute;
            IEnumerator<IAttribute> attr_enum = mi.Tag as IEnumerator<IAttribute>;

            AttributeEditorForm aef = null;

            if (attr != null)
            {
                aef = new AttributeEditorForm(attr);
            }
            else if (attr_enum != null)
            {
                aef = new AttributeEditorForm(attr_enum);
            }

            if (aef == null)
            {
                return;
            }

            // Show rather than ShowDialog, so the tree stays usable while editing.
            aef.Show();
        }

        /// <summary>
        /// Assigns the edge type from the tag to the source occurrence if that is still possible.
        /// </summary>
        private void tiNewEdge_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }

            BaseGeneric.Pair<IObjectOccurrence, IEdgeType> pe = mi.Tag as BaseGeneric.Pair<IObjectOccurrence, IEdgeType>;
            if (pe == null)
            {
                return;
            }

            IObjectOccurrence source = pe.First;
            IEdgeType et = pe.Second;

            // Checked again at click time, since the menu may have been built before a change.
            if (!source.NewEdgePossible(et))
            {
                return;
            }

            source.NewEdge(et);
        }

        /// <summary>
        /// Removes the edge type from the tag from the occurrence.
        /// </summary>
        private void tiDeleteEdge_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }

            BaseGeneric.Pair<IObjectOccurrence, IEdgeType> pe = mi.Tag as BaseGeneric.Pair<IObjectOccurrence, IEdgeType>;
            if (pe == null)
            {
                return;
            }

            IObjectOccurrence source = pe.First;
            IEdgeType et = pe.Second;

            source.DeleteEdge(et);
        }

        #endregion //ToolStrip Event Handlers


        #region DragDrop Menues

        /// <summary>
        /// Context menu of the tree, rebuilt by RearrangeMenuItems from the current selection and
        /// context each time its base class asks.
        /// </summary>
        private sealed class MyContextMenu
            : PlugInFriendlyContextMenu
        {
            private ContentModel _content = null;
            private EditorTree _h2_model_tree_view = null;
            private MenuItemImageProvider _image_provider = null;

            /// <summary>
            /// Keeps the owner and the tree and sets itself as the tree's ContextMenu, which keeps
            /// it alive after InitContextMenu returns.
            /// </summary>
            public MyContextMenu(ContentModel owner, EditorTree target)
                : base(owner)
            {
                this._content = owner;
                this._h2_model_tree_view = target;

                this._h2_model_tree_view.ContextMenu = this;

                _image_provider = new MenuItemImageProvider();
            }


            /// <summary>
            /// Empties the menu and refills it in three groups: creation and node commands, then
            /// attributes, then edge types.
            /// </summary>
            public override void RearrangeMenuItems()
            {
                this.MenuItems.Clear();
                // Without a context only a disabled hint item is shown.
                if (this._content.Context == null)
                {
                    MenuItem mi_no_context = new MenuItem("Wählen sie zunächst einen Context aus.");
                    mi_no_context.Enabled = false;
                    this.MenuItems.Add(mi_no_context);
                    return;
                }

                EditorNode selected_node = _content.GetSelectedNode();
                IObjectOccurrence selected_oo = _content.GetSelectedOO();

                // Each group adds its own separator when items already exist above it.
                ArrangeGenericMenuItems(selected_node, selected_oo);
                ArrangeAttributeMenuItems(selected_node, selected_oo);
                ArrangeEdgeMenuItems(selected_node, selected_oo);
            }

            /// <summary>
            /// Adds one "+" item for each rule that defines instances and is possible under the
            /// selected occurrence, or under the top level when none is selected, followed by the
            /// node commands.
            /// </summary>
            public void ArrangeGenericMenuItems(EditorNode node, IObjectOccurrence oo)
            {
                MenuItem child_menu;
                Image child_old_image;

                // next child definitions (CreationRule)
                foreach (IContextRule cr in _content.Context.ContextRules)
                {
                    // Rules that do not define instances, or that the model refuses for this
                    // parent, are left out.
                    if (!cr.InstantiationDefinition || !_content.Model.NewObjectDefinitionPossible(cr, oo))
                    {
                        continue;
                    }

                    child_menu = new MenuItem("+ " + cr.Name, new EventHandler(_content.tiNewOD_Click));
                    child_menu.Tag = cr;
                    // Enabled follows the new_obj command, which OnUpdateUI switches off for
                    // protected models.
                    child_menu.Enabled = _content.CommandContainer["new_obj"].Enabled;

                    child_old_image = H2Dyn.GetImageList(cr.Language).Images[H2Dyn.GetImageIndex(cr)];
                    _image_provider.SetMenuItemImage(child_menu, child_old_image);

                    this.MenuItems.Add(child_menu);
                }

                // The node commands appear for any selection; OnUpdateUI has already enabled or
                // disabled them.
                if (_content.h2ModelTreeView.SelectedNodes.Count > 0)
                {
                    if (this.MenuItems.Count > 0)
                    {
                        this.AddSeparator();
                    }
                    // Rename is the default item, so it is shown in bold.
                    this.AddCommandItem(_content.CommandContainer["rename_obj"]).DefaultItem = true;
                    this.AddCommandItem(_content.CommandContainer["move_top"]);
                    this.AddCommandItem(_content.CommandContainer["move_up"]);
                    this.AddCommandItem(_content.CommandContainer["move_down"]);
                    this.AddCommandItem(_content.CommandContainer["move_bottom"]);

                    this.AddSeparator();
                    this.AddCommandItem(_content.CommandContainer["modelpart_prop"]);

                    this.AddSeparator();
                    this.AddCommandItem(_content.CommandContainer["lock_submodel"]);
                    this.AddCommandItem(_content.CommandContainer["unlock_submodel"]);

                    this.AddSeparator();
                    this.AddCommandItem(_content.CommandContainer["delete_obj"]);
                }
            }

            /// <summary>
            /// Builds the "Attribute" submenu for a single selected occurrence: add attribute, add
            /// attribute group, then one edit item per existing attribute and an "edit all" item.
            /// </summary>
            public void ArrangeAttributeMenuItems(EditorNode node, IObjectOccurrence oo)
            {
                if (oo == null)
                {
                    return;
                }
                if (this.MenuItems.Count > 0)
                {
                    this.AddSeparator();
                }

                MenuItem meattr_attributes = new MenuItem("Attribute");

                MenuItem mea_in = new MenuItem("Attribut hinzufügen");
                MenuItem ma_set_in = new MenuItem("Attributgruppe hinzufügen");

                // Maps each attribute type to the ID of the rule it is scoped to; 0 means valid in
                // all contexts.
                IDictionary<IAttributeType, int> ctx_aty_defs = oo.ObjectDefinition.ObjectTypeDefinition.GetContextualAttributeTypes(oo.ContextRule);
                foreach (IAttributeType at in ctx_aty_defs.Keys)
                {
                    if (!oo.NewAttributePossible(at))
                    {
                        continue;
                    }

                    string aty_name = at.Name;
                    // Types scoped to this occurrence's own rule show the context name; types with
                    // ID 0 show "(Alle Kontexte)"; others get no suffix.
                    if (oo.ContextRule != null && ctx_aty_defs[at] == oo.ContextRule.ID)
                    {
                        aty_name += " (" + oo.ContextRule.Context.Name + ")";
                    }
                    else if (ctx_aty_defs[at] == 0)
                    {
                        aty_name += " (Alle Kontexte)";
                    }
                    MenuItem mni = new MenuItem("+ " + aty_name, new EventHandler(_content.tiNewAttribute_Click));
                    mni.Tag = new BaseGeneric.Pair<IObjectOccurrence, IAttributeType>(oo, at);
                    mni.Enabled = _content.CommandContainer["new_attribute"].Enabled;

                    Image mni_old_image = H2Dyn.GetImageList(at.Language).Images[H2Dyn.GetImageIndex(at)];
                    _image_provider.SetMenuItemImage(mni, mni_old_image);

                    mea_in.MenuItems.Add(mni);
                }

                IDictionary<IAttributeTypeGroup, int> ctx_set_defs = oo.ObjectDefinition.ObjectTypeDefinition.GetContextualAttributeTypeGroups(oo.ContextRule);
                foreach (IAttributeTypeGroup atg in ctx_set_defs.Keys)
                {
                    if (!oo.NewAttributeGroupPossible(atg))
                    {
                        continue;
                    }

                    string atg_name = atg.Name;
                    if (oo.ContextRule != null && ctx_set_defs[atg] == oo.ContextRule.ID)
                    {
                        atg_name += " (" + oo.ContextRule.Context.Name + ")";
                    }
                    else if (ctx_set_defs[atg] == 0)
                    {
                        atg_name += " (Alle Kontexte)";
                    }
                    MenuItem mni = new MenuItem("+ " + atg_name, new EventHandler(_content.tiNewAttributeGroup_Click));
                    mni.Tag = new BaseGeneric.Pair<IObjectOccurrence, IAttributeTypeGroup>(oo, atg);
                    mni.Enabled = _content.CommandContainer["new_attribute"].Enabled;

                    Image mni_old_image = H2Dyn.GetImageList(atg.Language).Images[H2Dyn.GetImageIndex(atg)];
                    _image_provider.SetMenuItemImage(mni, mni_old_image);

                    ma_set_in.MenuItems.Add(mni);
                }

                meattr_attributes.MenuItems.Add(mea_in);
                meattr_attributes.MenuItems.Add(ma_set_in);

                // Existing attributes are listed under the two add entries, between separators.
                IDictionary<int, IAttribute> attributes = oo.GetContextualAttributes(oo.ContextRule);
                if (attributes.Count > 0)
                {
                    this.AddSeparator(meattr_attributes);
                }
                foreach (IAttribute attr in attributes.Values)
                {
                    MenuItem mni_attribute = new MenuItem(attr.Name, new EventHandler(_content.tiEditAttribute_Click));
                    mni_attribute.Tag = attr;
                    mni_attribute.Enabled = _content.CommandContainer["edit_attribute"].Enabled;

                    Image mni_attribute_old_image = H2Dyn.GetImageList(attr.Language).Images[H2Dyn.GetImageIndex(attr.AttributeType)];
                    _image_provider.SetMenuItemImage(mni_attribute, mni_attribute_old_image);

                    meattr_attributes.MenuItems.Add(mni_attribute);
                }

                if (attributes.Count > 0)
                {
                    this.AddSeparator(meattr_attributes);
                    MenuItem mni_attribute = new MenuItem("Alle Attribute editieren", new EventHandler(_content.tiEditAttribute_Click));
                    // The enumerator covers all attributes listed here and is handed to
                    // AttributeEditorForm.
                    mni_attribute.Tag = attributes.Values.GetEnumerator();
                    mni_attribute.Enabled = _content.CommandContainer["edit_attribute"].Enabled;
                    meattr_attributes.MenuItems.Add(mni_attribute);
                }

                // An add submenu with nothing to add is shown disabled rather than hidden.
                mea_in.Enabled = mea_in.MenuItems.Count > 0;
                ma_set_in.Enabled = ma_set_in.MenuItems.Count > 0;

                this.MenuItems.Add(meattr_attributes);
            }

            /// <summary>
            /// Builds the "Kantentypen" submenu: assigned edge types as "-" items that remove them,
            /// assignable ones as "+" items under the add submenu.
            /// </summary>
            public void ArrangeEdgeMenuItems(EditorNode node, IObjectOccurrence oo)
            {
                if (oo == null)
                {
                    return;
                }
                // Edge types come from the occurrence's rule, so there is nothing to list without
                // one.
                if (oo.ContextRule == null)
                {
                    return;
                }

                MenuItem edgetype_menu = new MenuItem("Kantentypen");
                MenuItem define_new_menu = new MenuItem("Kantentyp hinzufügen");
                edgetype_menu.MenuItems.Add(define_new_menu);

                // Separator between the add submenu and the list of assigned edge types.
                this.AddSeparator(edgetype_menu);

                foreach (IEdgeType et in oo.ContextRule.EdgeTypes)
                {
                    // An assigned edge type can only be removed here; it is never offered for
                    // adding again.
                    if (oo.EdgeTypeAssigned(et))
                    {
                        MenuItem mni_delete_edge = new MenuItem("- " + et.Name, new EventHandler(_content.tiDeleteEdge_Click));
                        mni_delete_edge.Tag = new BaseGeneric.Pair<IObjectOccurrence, IEdgeType>(oo, et);
                        mni_delete_edge.Enabled = _content.CommandContainer["delete_edge"].Enabled;
                        Image edgetype_old_image = H2Dyn.GetImageList(et.Language).Images[H2Dyn.GetImageIndex(et)];
                        _image_provider.SetMenuItemImage(mni_delete_edge, edgetype_old_image);
                        edgetype_menu.MenuItems.Add(mni_delete_edge);
                    }
                    else if (oo.NewEdgePossible(et))
                    {
                        MenuItem mni_new_edge = new MenuItem("+ " + et.Name, new EventHandler(_content.tiNewEdge_Click));
                        mni_new_edge.Tag = new BaseGeneric.Pair<IObjectOccurrence, IEdgeType>(oo, et);
                        mni_new_edge.Enabled = _content.CommandContainer["new_edge"].Enabled;
                        Image new_old_image = H2Dyn.GetImageList(et.Language).Images[H2Dyn.GetImageIndex(et)];
                        _image_provider.SetMenuItemImage(mni_new_edge, new_old_image);
                        define_new_menu.MenuItems.Add(mni_new_edge);
                    }
                }

                // With no assignable types, the add submenu stays visible but disabled.
                define_new_menu.Enabled = define_new_menu.MenuItems.Count > 0;

                if (edgetype_menu.MenuItems.Count > 0)
                {
                    // Exactly two items means the add submenu and the separator with no assigned
                    // types, so the trailing separator is dropped.
                    if (edgetype_menu.MenuItems.Count == 2)
                    {
                        edgetype_menu.MenuItems.RemoveAt(1);
                    }
                    if (this.MenuItems.Count > 0)
                    {
                        this.AddSeparator();
                    }
                    this.MenuItems.Add(edgetype_menu);
                }
            }
        }

        /// <summary>
        /// A context menu used in the DragDrop method.
        /// </summary>
        private sealed class DragDropPopupMenu
            : BaseUI.Menu.ContextMenu
        {
            private ContentModel _owner;
            private IModel _model;
            private IObjectOccurrence _src_oo;
            private IContext _dst_ct;
            private IObjectOccurrence _dst_oo;

            /// <summary>
            /// Popup offering two ways to copy a dragged occurrence: as another occurrence or as a
            /// new definition.
            /// </summary>
            public DragDropPopupMenu(ContentModel owner, IObjectOccurrence src_oo, IContext dst_ct, IObjectOccurrence dst_oo)
            {
                _owner = owner;
                // The target model is the destination parent's model, or the source's model when
                // dropping at the top level.
                _model = (dst_oo != null) ? dst_oo.Model : src_oo.Model;
                _src_oo = src_oo;
                _dst_ct = dst_ct;
                _dst_oo = dst_oo;

                // Each command creates the object and makes it the owner's last occurrence.
                AddCommandItem(new Command("occurrence", new CommandHandler(cmdOccurrence), "Occurrence"));
                AddCommandItem(new Command("definition", new CommandHandler(cmdDefinition), "Definition"));
            }

            private void cmdOccurrence()
            {
                _owner._last_object_occurrence = _model.NewObjectOccurrence(_src_oo, _dst_ct, _dst_oo);
            }

            private void cmdDefinition()
            {
                _owner._last_object_occurrence = _model.NewObjectDefinition(_src_oo, _dst_ct, _dst_oo);
            }
        }

        #endregion //DragDrop Menues
        

        #region Inner Classes 


        /// <summary>
        /// Drag start state; a start of (−1, −1) means the press was not with the left button.
        /// </summary>
        private struct DragDropInfo
        {
            public bool dragging;
            public int start_x;
            public int start_y;
        }

        /// <summary>
        /// Result of GetDropCapabilities for one mouse position; a fresh value is computed in
        /// DragOver and again in DragDrop.
        /// </summary>
        private struct DropCapabilities
        {
            /// <summary>
            /// True when the dragged siblings can move up into the gap; steps_up then holds the
            /// distance.
            /// </summary>
            public bool move_up;
            public bool move_down;
            /// <summary>
            /// True when at least one dragged occurrence can be placed under parent_oo as a new
            /// occurrence or as a new definition.
            /// </summary>
            public bool new_occ;
            public bool new_def;

            public int steps_up;
            public int steps_down;
            /// <summary>
            /// Target child index for new items, or −1 to keep the position where they are created.
            /// </summary>
            public int insert_index;

            public EditorNode parent_node;
            /// <summary>
            /// Nodes found 2 px above and below the mouse; they are the same node when the mouse is
            /// inside a row.
            /// </summary>
            public EditorNode upper_node;
            public EditorNode lower_node;
            /// <summary>
            /// Occurrence of parent_node, or null for the top level or a non-occurrence node.
            /// </summary>
            public IObjectOccurrence parent_oo;
        }


        #endregion // Inner Classes


        #region Designer Related Code


        /// <summary>
        /// Frees the designer components; the tree, _dummy and the context menu are not disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code: builds the toolbar items in display order and the panel that the
        /// constructor fills with the tree; it runs first in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentModel));
            this.toolStripModel = new System.Windows.Forms.ToolStrip();
            this.tiSelectContext = new System.Windows.Forms.ToolStripDropDownButton();
            this.tiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiOpenModelEditor = new System.Windows.Forms.ToolStripButton();
            this.tiView = new System.Windows.Forms.ToolStripSplitButton();
            this.tiShowHorizontalLines = new System.Windows.Forms.ToolStripMenuItem();
            this.tiShowVerticalLines = new System.Windows.Forms.ToolStripMenuItem();
            this.tiShowSidelines = new System.Windows.Forms.ToolStripMenuItem();
            this.tiViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiShowEdgeTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.tiExpandAll = new System.Windows.Forms.ToolStripButton();
            this.tiSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tiDelete = new System.Windows.Forms.ToolStripButton();
            this.tiSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMoveTop = new System.Windows.Forms.ToolStripButton();
            this.tiMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tiMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tiMoveBottom = new System.Windows.Forms.ToolStripButton();
            this.tiSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tiModelEditorLock = new System.Windows.Forms.ToolStripButton();
            this.tiContextProperties = new System.Windows.Forms.ToolStripButton();
            this.panelH2ModelTreeView = new System.Windows.Forms.Panel();
            this.toolStripModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripModel
            // 
            this.toolStripModel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripModel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiSelectContext,
            this.tiSeparator1,
            this.tiOpenModelEditor,
            this.tiView,
            this.tiSeparator2,
            this.tiCollapseAll,
            this.tiExpandAll,
            this.tiSeparator3,
            this.tiDelete,
            this.tiSeparator4,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator5,
            this.tiModelEditorLock,
            this.tiContextProperties});
            this.toolStripModel.Location = new System.Drawing.Point(0, 0);
            this.toolStripModel.Name = "toolStripModel";
            this.toolStripModel.Size = new System.Drawing.Size(505, 25);
            this.toolStripModel.TabIndex = 0;
            this.toolStripModel.Text = "toolStripModel";
            // 
            // tiSelectContext
            // 
            this.tiSelectContext.AutoSize = false;
            this.tiSelectContext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiSelectContext.Name = "tiSelectContext";
            this.tiSelectContext.Size = new System.Drawing.Size(144, 22);
            this.tiSelectContext.Text = "<Kein Kontext>";
            // 
            // tiSeparator1
            // 
            this.tiSeparator1.Name = "tiSeparator1";
            this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiOpenModelEditor
            // 
            this.tiOpenModelEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiOpenModelEditor.Image = global::ModelEditor.Properties.Resources.model;
            this.tiOpenModelEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiOpenModelEditor.Name = "tiOpenModelEditor";
            this.tiOpenModelEditor.Size = new System.Drawing.Size(23, 22);
            this.tiOpenModelEditor.Text = "Weiteren Modelleditor öffnen";
            // 
            // tiView
            // 
            this.tiView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiShowHorizontalLines,
            this.tiShowVerticalLines,
            this.tiShowSidelines,
            this.tiViewSeparator1,
            this.tiShowEdgeTypes});
            this.tiView.Image = ((System.Drawing.Image)(resources.GetObject("tiView.Image")));
            this.tiView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiView.Name = "tiView";
            this.tiView.Size = new System.Drawing.Size(32, 22);
            this.tiView.Text = "Ansicht";
            // 
            // tiShowHorizontalLines
            // 
            this.tiShowHorizontalLines.CheckOnClick = true;
            this.tiShowHorizontalLines.Name = "tiShowHorizontalLines";
            this.tiShowHorizontalLines.Size = new System.Drawing.Size(251, 22);
            this.tiShowHorizontalLines.Text = "&Horizontale Strukturlinien anzeigen";
            // 
            // tiShowVerticalLines
            // 
            this.tiShowVerticalLines.CheckOnClick = true;
            this.tiShowVerticalLines.Name = "tiShowVerticalLines";
            this.tiShowVerticalLines.Size = new System.Drawing.Size(251, 22);
            this.tiShowVerticalLines.Text = "&Vertikale Tiefenlinien anzeigen";
            // 
            // tiShowSidelines
            // 
            this.tiShowSidelines.CheckOnClick = true;
            this.tiShowSidelines.Name = "tiShowSidelines";
            this.tiShowSidelines.Size = new System.Drawing.Size(251, 22);
            this.tiShowSidelines.Text = "&Begrenzungslinien anzeigen";
            // 
            // tiViewSeparator1
            // 
            this.tiViewSeparator1.Name = "tiViewSeparator1";
            this.tiViewSeparator1.Size = new System.Drawing.Size(248, 6);
            // 
            // tiShowEdgeTypes
            // 
            this.tiShowEdgeTypes.CheckOnClick = true;
            this.tiShowEdgeTypes.Name = "tiShowEdgeTypes";
            this.tiShowEdgeTypes.Size = new System.Drawing.Size(251, 22);
            this.tiShowEdgeTypes.Text = "&Kantentypen anzeigen";
            // 
            // tiSeparator2
            // 
            this.tiSeparator2.Name = "tiSeparator2";
            this.tiSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tiCollapseAll
            // 
            this.tiCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiCollapseAll.Image = global::ModelEditor.Properties.Resources.collapse;
            this.tiCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiCollapseAll.Name = "tiCollapseAll";
            this.tiCollapseAll.Size = new System.Drawing.Size(23, 22);
            this.tiCollapseAll.Text = "Baumstruktur schließen";
            // 
            // tiExpandAll
            // 
            this.tiExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiExpandAll.Image = global::ModelEditor.Properties.Resources.expand;
            this.tiExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiExpandAll.Name = "tiExpandAll";
            this.tiExpandAll.Size = new System.Drawing.Size(23, 22);
            this.tiExpandAll.Text = "Baumstruktur öffnen";
            // 
            // tiSeparator3
            // 
            this.tiSeparator3.Name = "tiSeparator3";
            this.tiSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tiDelete
            // 
            this.tiDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiDelete.Image = global::ModelEditor.Properties.Resources.delete;
            this.tiDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDelete.Name = "tiDelete";
            this.tiDelete.Size = new System.Drawing.Size(23, 22);
            this.tiDelete.Text = "Element löschen";
            // 
            // tiSeparator4
            // 
            this.tiSeparator4.Name = "tiSeparator4";
            this.tiSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tiMoveTop
            // 
            this.tiMoveTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiMoveTop.Image = global::ModelEditor.Properties.Resources.move_top;
            this.tiMoveTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveTop.Name = "tiMoveTop";
            this.tiMoveTop.Size = new System.Drawing.Size(23, 22);
            this.tiMoveTop.Text = "Nach oben verschieben";
            // 
            // tiMoveUp
            // 
            this.tiMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiMoveUp.Image = global::ModelEditor.Properties.Resources.move_up;
            this.tiMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveUp.Name = "tiMoveUp";
            this.tiMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tiMoveUp.Text = "Aufwärts verschieben";
            // 
            // tiMoveDown
            // 
            this.tiMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiMoveDown.Image = global::ModelEditor.Properties.Resources.move_down;
            this.tiMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveDown.Name = "tiMoveDown";
            this.tiMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tiMoveDown.Text = "Abwärts verschieben";
            // 
            // tiMoveBottom
            // 
            this.tiMoveBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiMoveBottom.Image = global::ModelEditor.Properties.Resources.move_bottom;
            this.tiMoveBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveBottom.Name = "tiMoveBottom";
            this.tiMoveBottom.Size = new System.Drawing.Size(23, 22);
            this.tiMoveBottom.Text = "Nach unten verschieben";
            // 
            // tiSeparator5
            // 
            this.tiSeparator5.Name = "tiSeparator5";
            this.tiSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tiModelEditorLock
            // 
            this.tiModelEditorLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiModelEditorLock.Image = global::ModelEditor.Properties.Resources.editorlock_unlocked;
            this.tiModelEditorLock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiModelEditorLock.Name = "tiModelEditorLock";
            this.tiModelEditorLock.Size = new System.Drawing.Size(23, 22);
            this.tiModelEditorLock.Text = "EditorLock";
            this.tiModelEditorLock.ToolTipText = "Modell sperren und alleiniges Schreibrecht anfordern";
            // 
            // tiContextProperties
            // 
            this.tiContextProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tiContextProperties.Image = ((System.Drawing.Image)(resources.GetObject("tiContextProperties.Image")));
            this.tiContextProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiContextProperties.Name = "tiContextProperties";
            this.tiContextProperties.Size = new System.Drawing.Size(23, 22);
            this.tiContextProperties.Text = "ContextProperties";
            this.tiContextProperties.ToolTipText = "Kontextausprägungseigenschaften anzeigen";
            // 
            // panelH2ModelTreeView
            // 
            this.panelH2ModelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelH2ModelTreeView.Location = new System.Drawing.Point(0, 25);
            this.panelH2ModelTreeView.Name = "panelH2ModelTreeView";
            this.panelH2ModelTreeView.Size = new System.Drawing.Size(505, 369);
            this.panelH2ModelTreeView.TabIndex = 1;
            // 
            // ContentModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelH2ModelTreeView);
            this.Controls.Add(this.toolStripModel);
            this.Name = "ContentModel";
            this.Size = new System.Drawing.Size(505, 394);
            this.toolStripModel.ResumeLayout(false);
            this.toolStripModel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion //Designer Related Code
    }
}
