namespace ModelEditor.Base
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using EditorTreeView;
	using RemoteObjects.ObjectTree;
	using RemoteObjects.ObjectTree.Model;
	using Session.AppData;
	using BaseUI.GUI;
	using BaseUI.Menu;
	using Session.PlugIns;

	/// <summary>
	/// Base for editor content. It observes the model, its language and the objects in its tree,
	/// and gets their change and destruct notifications.
	/// </summary>
	public class ContentBase : PlugInFriendlyUserControl, IRemoteObserver
	{
		private Workspace _workspace;
		private IModel _model;
		private PropertyGrid _property_grid;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The shell constructor.
		/// </summary>
		private ContentBase() : base((PlugInFriendlyForm)null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// The constructor.
		/// </summary>
		public ContentBase(ModelEditorForm owner) : base(owner)
		{
			InitializeComponent();

			if (DesignMode) {
				return;
			}

			_workspace = owner.Workspace;
			_model = owner.Model;
			// The grid is read once and cached. If the form has no external grid, this is a fresh
			// unattached one.
			_property_grid = owner.PropertyGrid;
		}

		/// <summary>
		/// The copy constructor.
		/// </summary>
		public ContentBase(ContentBase owner) : base(owner)
		{
			InitializeComponent();

			if (DesignMode) {
				return;
			}

			_workspace = owner.Workspace;
			_model = owner.Model;
			_property_grid = owner.PropertyGrid;
		}

		/// <summary>
		/// The application worksapce.
		/// </summary>
		public Workspace Workspace
		{
			get { return _workspace; }
		}

		/// <summary>
		/// The used model.
		/// </summary>
		public IModel Model
		{
			get { return _model; }
		}

		public PropertyGrid PropertyGrid
		{
			get { return _property_grid; }
		}

		/// <summary>
		/// The top-level parent host form.
		/// </summary>
		public ModelEditorForm ModelEditorForm
		{
			// Null when the direct parent is not a ModelEditorForm.
			get { return Parent as ModelEditorForm; }
		}

		/// <summary>
		/// Initialisation callback function.
		/// Registers this content as observer of the model and its language at the user session.
		/// </summary>
		protected override void OnTopLevelFormShown()
		{
			// Observation is tied to the form being shown, so notifications arrive only while it
			// is open. Closing mirrors these calls.
			_workspace.ClientUserSession.RegisterObserver(this, _model.Language);
			_workspace.ClientUserSession.RegisterObserver(this, _model);
			base.OnTopLevelFormShown();
		}

		protected override void OnTopLevelFormClosed()
		{
			_workspace.ClientUserSession.UnregisterObserver(this, _model.Language);
			_workspace.ClientUserSession.UnregisterObserver(this, _model);
			base.OnTopLevelFormClosed();
		}

		/// <summary>
		/// No action by default; subclasses override this to react to server-side changes.
		/// </summary>
		public virtual void NotifyOnChange(IObjectOfInterest ooi)
		{
		}

		public virtual void NotifyOnDestruct(IObjectOfInterest ooi)
		{
		}

		/// <summary>
		/// Responsible for updating the UI of the commands of this content.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			IEnumerator<Command> cmds = CommandContainer.GetCommands();

			while (cmds.MoveNext()) {
			}
		}

		/// <summary>
		/// Register all observable objects referenced by the treenodes.
		/// </summary>
		protected void RegisterAll(EditorNodeCollection nodes)
		{
			// Children are registered before their parent. Nodes whose Tag is not an
			// IObjectOfInterest, such as hint nodes, are skipped.
			foreach (EditorNode node in nodes) {
				RegisterAll(node.Nodes);

				// the node object itself:
				IObjectOfInterest ooi = node.Tag as IObjectOfInterest;

				if (ooi != null) {
					_workspace.ClientUserSession.RegisterObserver(this, ooi);
				}

				IObjectOccurrence oo = ooi as IObjectOccurrence;

				// also make sure that we observe the "subobjects" of an IObjectOccurrence
				if (oo != null) {
					_workspace.ClientUserSession.RegisterObserver(this, oo);

					// The definition and the defining occurrence are observed too, so a change to
					// either notifies this content.
					if (oo.ObjectDefinition != null) {
						_workspace.ClientUserSession.RegisterObserver(this, oo.ObjectDefinition);
					}

					if (oo.DefiningOccurrence != null) {
						_workspace.ClientUserSession.RegisterObserver(this, oo.DefiningOccurrence);
					}
				}
			}
		}

		/// <summary>
		/// Unregister all observable objects referenced by the treenodes.
		/// </summary>
		/// <param name="nodes"></param>
		protected void UnregisterAll(EditorNodeCollection nodes)
		{
			foreach (EditorNode node in nodes) {
				// Children are unregistered before their parent, in the same order RegisterAll
				// uses.
				UnregisterAll(node.Nodes);

				// the node object itself:
				IObjectOfInterest ooi = node.Tag as IObjectOfInterest;

				if (ooi != null) {
					_workspace.ClientUserSession.UnregisterObserver(this, ooi);
				}

				IObjectOccurrence oo = ooi as IObjectOccurrence;

				// also make sure that we stop observing the "subobjects" of an IObjectOccurrence
				if (oo != null) {
					_workspace.ClientUserSession.UnregisterObserver(this, oo.ObjectDefinition);

					if (oo.DefiningOccurrence != null) {
						_workspace.ClientUserSession.UnregisterObserver(this, oo.DefiningOccurrence);
					}
				}
			}
		}

		/// <summary>
		/// Basically adds a pseudo instance hint node to the tree.
		/// </summary>
		/// <param name="popup_bubble_properties"></param>
		/// <param name="root_node"></param>
		/// <param name="short_message"></param>
		/// <param name="cmd"></param>
		/// <returns></returns>
		protected EditorNode Hint(PopupBubbleProperties popup_bubble_properties, EditorNode root_node, string short_message, Command cmd)
		{
			EditorNode node = null;

			if (root_node != null && short_message != null) {
				// A hint node is gray, shown in angle brackets, and tagged with its Command, which
				// tells it apart from model nodes. Returns null if root_node or short_message is
				// null, though the bubble is still added.
				node = new EditorNode("<" + short_message + ">");
				node.ForeColor = Color.Gray;
				node.Tag = cmd;
				root_node.Nodes.Add(node);
			}

			if (popup_bubble_properties != null) {
				AddPopupBubble(popup_bubble_properties, -1);

				// Before the control has a top-level container, the bubble is only queued, not
				// shown.
				if (TopLevelControl != null) {
					ShowPopupBubbles();
				}
			}

			return node;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
