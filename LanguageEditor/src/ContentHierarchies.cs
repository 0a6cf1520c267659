/*
 * Fills a hierarchies page with one hierarchy-level-sets view that fills the whole control, with
 * no split panels.
 */
using System.Windows.Forms;

namespace LanguageEditor
{
	internal partial class ContentHierarchies : Base.ContentBase
	{
		#region private ctor
		private ContentHierarchies()
			: base((LanguageEditorForm)null)
		{
			InitializeComponent();
		}
		#endregion

		internal ContentHierarchies(LanguageEditorForm owner)
			: base(owner)
		{
			InitializeComponent();
			CaptureDesiredSize();
			InitContents();
		}

		private void InitContents()
		{
			// Hierarchy level sets content
			Templates.ContentHierarchyLevelSets content_hlvs = new LanguageEditor.Templates.ContentHierarchyLevelSets(this)
			{
			};
			// allg content
			this.Controls.Add(content_hlvs);
			// Docking after adding makes the view track the page's size.
			content_hlvs.Dock = DockStyle.Fill;
		}
	}
}
