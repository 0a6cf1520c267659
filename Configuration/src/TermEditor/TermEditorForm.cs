/*
 * Term editor window that places four content panels in nested split containers. The term list and
 * description sit on the left, and the tree and text views on the right. The form stores the
 * current term and passes each selection change on to every panel. Each panel then moves its
 * observer registration to the new term and re-initialises its UI. A null term goes through
 * ClearSelectedTerm, which clears the selection on the form and in every panel.
 */
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BaseUI;

using Session.AppData;

using Configuration.Base;

using Configuration.TermEditor.Base;

namespace Configuration.TermEditor
{
	public class TermEditorForm : ConfigurationForm
	{
		#region Private Variables
		private RemoteObjects.ObjectTree.Configuration.ITerm _selected_term;
		#endregion

		#region Components
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Builds only the layout; it passes no workspace and adds no panels.
		/// </summary>
		private TermEditorForm() : base(null)
		{
			InitializeComponent();
		}

		public TermEditorForm(Workspace workspace) : this(workspace, null)
		{
		}

		public TermEditorForm(Workspace workspace, PropertyGrid property_grid) : base(workspace, property_grid)
		{
			InitializeComponent();

			_selected_term = null;
			// Panels are added after InitializeComponent because the split container panels that
			// hold them are created there.
			AddContent(new Templates.ContentTerms(this, workspace), splitContainerLeft.Panel1);
			AddContent(new Templates.ContentTermDescription(this, workspace), splitContainerLeft.Panel2);
			AddContent(new Templates.ContentTermTree(this, workspace), splitContainerRight.Panel1);
			AddContent(new Templates.ContentTermText(this, workspace), splitContainerRight.Panel2);
		}
		#endregion

		#region Section: User Interface Methods
		#region Subsection: Getter + Setter
		public RemoteObjects.ObjectTree.Configuration.ITerm SelectedTerm
		{
			get { return _selected_term; }
			set { SetSelectedTerm(value); }
		}
		#endregion

		#region Subsection: Update
		internal virtual void SetSelectedTerm(RemoteObjects.ObjectTree.Configuration.ITerm term)
		{
			// A null term is routed to ClearSelectedTerm, so panels are never handed null through
			// SetSelectedTerm.
			if (term == null)
			{
				ClearSelectedTerm();
				return;
			}

			_selected_term = term;
			// The cast relies on every added content being a term editor ContentBase. The form's
			// field is set before the panels are updated.
			IEnumerator<Configuration.Base.ContentBase> contents = Contents;
			while (contents.MoveNext())
				(contents.Current as Configuration.TermEditor.Base.ContentBase).SetSelectedTerm(term);
		}

		internal virtual void ClearSelectedTerm()
		{
			// Clears the form's own field first, then has each panel drop its observer and reset
			// its UI.
			_selected_term = null;
			IEnumerator<Configuration.Base.ContentBase> contents = Contents;
			while (contents.MoveNext())
				(contents.Current as Configuration.TermEditor.Base.ContentBase).ClearSelectedTerm();
		}
		#endregion
		#endregion

		#region Overrides
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.splitContainerLeft = new System.Windows.Forms.SplitContainer();
			this.splitContainerRight = new System.Windows.Forms.SplitContainer();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.splitContainerLeft.SuspendLayout();
			this.splitContainerRight.SuspendLayout();
			this.SuspendLayout();
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainerLeft);
			this.splitContainerMain.Panel2.Controls.Add(this.splitContainerRight);
			this.splitContainerMain.Size = new System.Drawing.Size(472, 293);
			this.splitContainerMain.SplitterDistance = 214;
			this.splitContainerMain.TabIndex = 0;
			this.splitContainerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerLeft.Location = new System.Drawing.Point(0, 0);
			this.splitContainerLeft.Name = "splitContainerLeft";
			this.splitContainerLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerLeft.Size = new System.Drawing.Size(214, 293);
			this.splitContainerLeft.SplitterDistance = 190;
			this.splitContainerLeft.TabIndex = 0;
			this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerRight.Location = new System.Drawing.Point(0, 0);
			this.splitContainerRight.Name = "splitContainerRight";
			this.splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerRight.Size = new System.Drawing.Size(254, 293);
			this.splitContainerRight.SplitterDistance = 190;
			this.splitContainerRight.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(472, 293);
			this.Controls.Add(this.splitContainerMain);
			this.Name = "TermEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Termeditor";
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainerLeft.ResumeLayout(false);
			this.splitContainerRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private SplitContainer splitContainerMain;
		private SplitContainer splitContainerLeft;
		private SplitContainer splitContainerRight;
	}
}
