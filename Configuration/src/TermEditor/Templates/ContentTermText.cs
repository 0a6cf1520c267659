using System;
using System.Windows.Forms;


using Session;
using Session.AppData;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Configuration.TermTree;

using Configuration.Base;
using Configuration.TermEditor.Base;

namespace Configuration.TermEditor.Templates
{
	public partial class ContentTermText : Configuration.TermEditor.Base.ContentBase
	{
		#region Constructors
		ContentTermText() : base(null, null)
		{
			InitializeComponent();
		}

		public ContentTermText(TermEditorForm parent, Workspace workspace) : base(parent, workspace)
		{
			InitializeComponent();

			OnConstruct();
		}
		#endregion

		#region Initialization
		void OnConstruct()
		{
			InitCommands();
			InitToolbar();

			// Starts disabled and empty, as no term is selected yet.
			InitUI();

			this.textBoxText.TextChanged += new EventHandler(textBoxText_TextChanged);
		}

		#region Subsection: Commands
		void InitCommands()
		{
		}
		#endregion

		#region Subsection: Toolbar
		void InitToolbar()
		{
		}
		#endregion
		#endregion

		#region Specializied Methods
		#region Subsection: Update
		protected override void OnInitUI(object sender, EventArgs e)
		{
			textBoxText.Text = (SelectedTerm != null ? SelectedTerm.TermText : "");

			base.OnInitUI(sender, e);
		}

		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			// The enabled state is set on update, not on init, unlike the tree pane.
			textBoxText.Enabled = (SelectedTerm != null);

			base.OnUpdateUI(sender, e);
		}
		#endregion

		private void textBoxText_TextChanged(object sender, EventArgs e)
		{
			// Text typed while no term is selected is dropped; the text loaded from the term is not
			// written back.
			if (SelectedTerm == null || textBoxText.Text == SelectedTerm.TermText)
				return;

			// Every keystroke writes the full text to TermText and flushes it.
			SelectedTerm.TermText = textBoxText.Text;
			SelectedTerm.Flush();
		}
		#endregion
	}
}
