/*
 * Fills the edge-types page with three template views docked into nested split panels: edge types
 * above assigned edge types on the left, and contexts on the right. The contexts view is handed
 * the assigned-edge-types view.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LanguageEditor
{
	internal partial class ContentEdgeTypes : Base.ContentBase
	{
		#region private ctor
		/// <summary>
		/// Passes a null owner and skips CaptureDesiredSize and InitContents, so it builds only the
		/// empty split layout.
		/// </summary>
		private ContentEdgeTypes()
			: base((LanguageEditorForm)null)
		{
			InitializeComponent();
		}
		#endregion

		internal ContentEdgeTypes(LanguageEditorForm owner)
			: base(owner)
		{
			InitializeComponent();
			CaptureDesiredSize();
			InitContents();
		}

		/// <summary>
		/// The assigned-edge-types view must exist before the contexts view, which takes it as its
		/// last argument; the other two arguments are null.
		/// </summary>
		private void InitContents()
		{
			// Edge types content
			Templates.ContentEdgeTypes content_edge_types = new LanguageEditor.Templates.ContentEdgeTypes(this);
			// Assigned edge types content
			Templates.ContentAssignedEdgeTypes content_ettis = new LanguageEditor.Templates.ContentAssignedEdgeTypes(this);
			// Contexts content
			Templates.ContentContexts content_contexts = new Templates.ContentContexts(this, null, null, content_ettis);
			// content edge types
			splitContainerETs.Panel1.Controls.Add(content_edge_types);
			// content assigned edge types
			splitContainerETs.Panel2.Controls.Add(content_ettis);
			// content_contexts
			splitContainerMain.Panel2.Controls.Add(content_contexts);
			content_edge_types.Dock = DockStyle.Fill;
			content_ettis.Dock = DockStyle.Fill;
			content_contexts.Dock = DockStyle.Fill;

		}
	}
}
