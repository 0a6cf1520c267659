/*
 * Term editor panel that shows the selected term's TermTree in a tree view. When the UI is
 * initialised, the view is enabled only if a term is selected, and its nodes are rebuilt. A change
 * notification for that same term also rebuilds it. Each rebuild clears every node and adds the
 * single root node produced by TermTreeNodeGenerator.
 */
using System;
using System.Windows.Forms;

using BaseUI;

using Session;
using Session.AppData;

using Generation.TreeNodeGeneration;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Configuration.TermTree;

namespace Configuration.TermEditor.Templates
{
	public partial class ContentTermTree : Configuration.TermEditor.Base.ContentBase
	{
		#region Constructors & Destructors
		public ContentTermTree(TermEditorForm parent, Workspace workspace) : base(parent, workspace)
		{
			InitializeComponent();
		}
		#endregion

		#region Specializied Methods
		#region Subsection: Update
		protected override void OnInitUI(object sender, EventArgs e)
		{
			treeViewTree.Enabled = (SelectedTerm != null);
			UpdateTreeView();

			base.OnInitUI(sender, e);
		}

		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			base.OnUpdateUI(sender, e);
		}

		/// <summary>
		/// This method is called when IRemoteObserver recognizes an object change of an observed object.
		/// </summary>
		/// <param name="ooi">Changed Object</param>
		public override void NotifyOnChange(IObjectOfInterest ooi)
		{
			ITerm term = ooi as ITerm;
			// Notifications for any other object, or for a term that is no longer selected, leave
			// the tree unchanged.
			if (term == null || term != SelectedTerm)
				return;

			UpdateTreeView();
		}


		private void UpdateTreeView()
		{
			// Clears the tree before the null check, so clearing the selection leaves an empty
			// tree instead of the previous term's nodes.
			treeViewTree.Nodes.Clear();

			if (SelectedTerm == null)
				return;

			RootNode rn = SelectedTerm.TermTree;
			// A new generator is built for each rebuild from the workspace, the term and its
			// current root node.
			TermTreeNodeGenerator generator = new TermTreeNodeGenerator(Workspace, SelectedTerm, rn);
			treeViewTree.Nodes.Add(generator.Generate());
		}
		#endregion
		#endregion
	}
}
