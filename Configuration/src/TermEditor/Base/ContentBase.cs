using System.Windows.Forms;

using BaseUI;

using Session.AppData;

using Configuration.TermEditor;
using Configuration.Base;

namespace Configuration.TermEditor.Base
{
	public partial class ContentBase : Configuration.Base.ContentBase
	{
		#region Private Variables
		/// <summary>
		/// Base for term-editor panes. It keeps the owning form and the term this pane currently
		/// shows.
		/// </summary>
		private TermEditorForm _owner;
		private RemoteObjects.ObjectTree.Configuration.ITerm _selected_term;
		#endregion

		#region Constructors
		ContentBase() : base(null, null)
		{
			InitializeComponent();
		}

		public ContentBase(TermEditorForm parent, Workspace workspace) : base(parent, workspace)
		{
			InitializeComponent();
			_owner = parent;
			_selected_term = null;
		}
		#endregion

		#region Section: User Interface
		#region Subsection: Getter + Setter
		public TermEditorForm Owner
		{
			get { return _owner; }
		}

		public RemoteObjects.ObjectTree.Configuration.ITerm SelectedTerm
		{
			get { return _selected_term; }
			set { SetSelectedTerm(value); }
		}
		#endregion

		#region Subsection: Update
		internal virtual void SetSelectedTerm(RemoteObjects.ObjectTree.Configuration.ITerm term)
		{
			if (term == null)
			{
				ClearSelectedTerm();
				return;
			}

			if (_selected_term != null)
				this._owner.Workspace.ClientUserSession.UnregisterObserver(this, _selected_term);
			_selected_term = term;
			// Observes the term itself; its RefModel is observed by the base for as long as the form
			// is shown (the session keeps one entry per observer and object, so unregistering it
			// here would end that).
			this._owner.Workspace.ClientUserSession.RegisterObserver(this, _selected_term);

			InitUI();
		}

		internal virtual void ClearSelectedTerm()
		{
			// Guard so nothing is unregistered when no term was selected.
			if (_selected_term != null)
				this._owner.Workspace.ClientUserSession.UnregisterObserver(this, _selected_term);

			_selected_term = null;

			// InitUI runs after the field is cleared, so the pane redraws in its empty state.
			InitUI();
		}
		#endregion
		#endregion
	}
}
