namespace ModelEditor
{
	using System.Drawing;
	using System.Windows.Forms;
	using RemoteObjects.ObjectTree.Model;
	using ModelEditor.Misc;
	using ModelEditor.Templates;
	using EditorTreeView;
	using Session.AppData;
	using Session.PlugIns;

	/// <summary>
	/// A form for editing a model.
	/// </summary>
	public class ModelEditorForm : PlugInFriendlyForm
	{
		private Workspace _workspace;
		private IModel _model;

		private ContentModel _content_model;

		private PropertyGrid _extern_property_grid;

		private string _title;
		
		private OpenModelEditorHandler _open_model_editor;

		private System.ComponentModel.IContainer components;

		// **********************************************************************
		// Constructor
		// **********************************************************************

		/// <summary>
		/// Create a new modeleditor form.
		/// </summary>
		private ModelEditorForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Create a new modeleditor form.
		/// </summary>
		/// <param name="workspace">The workspace in which the modeleditor runs</param>
		/// <param name="model">The used model</param>
		public ModelEditorForm(Workspace workspace, IModel model) : this(workspace, model, null, null)
		{
		}

		/// <summary>
		/// Create a new modeleditor form.
		/// </summary>
		/// <param name="workspace">The workspace in which the modeleditor runs</param>
		/// <param name="model">The used model</param>
		/// <param name="property_grid">The property grid right of the application. 
		/// If it is != null then the modeleditor object wrapper will bind 
		/// the selected nodes to this property grid.</param>
		public ModelEditorForm(Workspace workspace, IModel model, PropertyGrid property_grid) : this(workspace, model, property_grid, null)
		{
		}

		/// <summary>
		/// Create a new modeleditor form.
		/// </summary>
		/// <param name="workspace">The workspace in which the modeleditor runs</param>
		/// <param name="model">The used model</param>
		/// <param name="open_model_editor_handler">A handler for opening a modeleditor for a given model object.</param>
		public ModelEditorForm(Workspace workspace, IModel model, OpenModelEditorHandler open_model_editor_handler) : this(workspace, model, null, open_model_editor_handler)
		{
		}

		/// <summary>
		/// Create a new modeleditor form.
		/// </summary>
		/// <param name="workspace">The workspace in which the modeleditor runs</param>
		/// <param name="model">The used model</param>
		/// <param name="property_grid">The property grid right of the application. 
		/// If it is != null then the modeleditor object wrapper will bind 
		/// the selected nodes to this property grid.</param>
		/// <param name="open_model_editor_handler">A handler for opening a modeleditor for a given model object.</param>
		public ModelEditorForm(Workspace workspace, IModel model, PropertyGrid property_grid, OpenModelEditorHandler open_model_editor_handler)
		{
			// InitializeComponent must run first: it sets Text to "Modelleditor", which is
			// captured as the base title below.
			InitializeComponent();

			_workspace = workspace;
			_model = model;
			_extern_property_grid = property_grid;

			// Created after the fields are set and before OpenModelEditor is assigned, because
			// that setter calls into the content.
			_content_model = new ContentModel(this);
			Controls.Add(_content_model);
			_content_model.Dock = DockStyle.Fill;

			// The base title is captured once, so repeated UpdateModelName calls do not stack
			// suffixes. For example, model "Sales" gives "Sales - Modelleditor".
			_title = this.Text;
			UpdateModelName();

			// Must come after the content is created, since the setter calls _content_model.
			OpenModelEditor = open_model_editor_handler;
		}

		public Workspace Workspace
		{
			get { return _workspace; }
		}

		public IModel Model
		{
			get { return _model; }
		}

		/// <summary>
		/// The external property grid of the application. This is the one that is
		/// given to the constructor. If it was null then we return a new property
		/// grid without any assignment to anything.
		/// </summary>
		public PropertyGrid PropertyGrid
		{
			// Without an external grid, every call returns a new, unattached grid, so settings
			// made on one result are lost on the next call.
			get {
				if (_extern_property_grid != null) {
					return _extern_property_grid;
				}

				// at least return something...
				return new PropertyGrid();
			}
		}

		/// <summary>
		/// Open another modeleditor from this modeleditor context
		/// </summary>
		public OpenModelEditorHandler OpenModelEditor
		{
			get { return _open_model_editor; }
			// The content is told on every assignment, including null.
			set {
				_open_model_editor = value;
				_content_model.NewOpenModelEditorHandler();
			}
		}

		/// <summary>
		/// The container that holds everything together.
		/// </summary>
		public ContentModel ContentModel
		{
			get { return _content_model; }
		}

		/// <summary>
		/// The treeview that shows the object tree
		/// </summary>
		public EditorTree H2ModelTreeView
		{
			get { return _content_model.H2ModelTreeView; }
		}

		/// <summary>
		/// The context menu of the treeview that shows the object tree
		/// </summary>
		public PlugInFriendlyContextMenu H2ModelTreeViewContextMenu
		{
			get {
				// Null when the tree's context menu is not a PlugInFriendlyContextMenu.
				return _content_model.H2ModelTreeView.ContextMenu as PlugInFriendlyContextMenu;
			}
		}

		/// <summary>
		/// Call again after the model is renamed; the title is rebuilt from the captured base text.
		/// </summary>
		public void UpdateModelName()
		{
			Text = _model.Name + " - " + _title;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelEditorForm));
			// 
			// ModelEditorForm
			// 
			this.SuspendLayout();

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(504, 357);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModelEditorForm";
			this.ShowInTaskbar = false;
			this.Text = "Modelleditor";

			this.ResumeLayout(false);
		}

		#endregion

		public delegate void OpenModelEditorHandler(IModel model);
	}
}
