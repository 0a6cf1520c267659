/*
 * Dialog that edits one language of a workspace. The constructor builds one content view per shown
 * tab, records each in a list and passes itself as their owner. The form then exposes the
 * workspace, language and active property grid as properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Session.PlugIns;

namespace LanguageEditor
{
	public partial class LanguageEditorForm : PlugInFriendlyForm
	{
		#region Private Attribute
		private Session.AppData.Workspace _workspace;
		private RemoteObjects.ObjectTree.Language.ILanguage _language;
		private List<Base.ContentBase> _contents;
		private PropertyGrid _extern_property_grid;
		#endregion

		private LanguageEditorForm()
		{
			InitializeComponent();
		}

		#region ctor
		/// <summary>
		/// Passes no external grid, so the built-in properties panel stays visible.
		/// </summary>
		public LanguageEditorForm(Session.AppData.Workspace workspace, RemoteObjects.ObjectTree.Language.ILanguage language) : this(workspace, language, null)
		{
		}

		public LanguageEditorForm(Session.AppData.Workspace workspace, RemoteObjects.ObjectTree.Language.ILanguage language, PropertyGrid property_grid)
		{
			InitializeComponent();
			// The language must not be null, because its name is read here; for the name X the
			// title becomes "X - Spracheditor".
			this.Text = language.Name + " - " + this.Text;
			_workspace = workspace;
			_language = language;
			_contents = new List<Base.ContentBase>();
			_extern_property_grid = property_grid;
			AddTabPageContent(tabPageGeneric, new ContentGeneric(this));
			AddTabPageContent(tabPageAttributeTypes, new ContentAttributeTypes(this));
			tabControlMain.TabPages.Remove(tabPageDataTypes);		// The DataTypes tab is not shown
			AddTabPageContent(tabPageEdgeTypes, new ContentEdgeTypes(this));
			tabControlMain.TabPages.Remove(tabPageHierarchies);		// The Hierarchies tab is not shown

			// With an external grid the built-in panel is collapsed, and PropertyGrid returns the
			// external grid instead.
			if (_extern_property_grid != null)
			{
				splitContainerMain.Panel2Collapsed = true;
			}
		}
		#endregion

		#region public Properties
		public Session.AppData.Workspace Workspace
		{
			get
			{
				return _workspace;
			}
		}

		public RemoteObjects.ObjectTree.Language.ILanguage Language
		{
			get
			{
				return _language;
			}
		}

		public PropertyGrid PropertyGrid
		{
			get
			{
				if (_extern_property_grid != null)
				{
					return _extern_property_grid;
				}
				return propertyGrid;
			}
		}
		#endregion

		#region Private Methodes
		/// <summary>
		/// Tab order comes from the designer's TabPages list, not from the order of these calls.
		/// </summary>
		private void AddTabPageContent(TabPage tab_page, Base.ContentBase content)
		{
			_contents.Add(content);
			tab_page.Controls.Add(content);
			content.Dock = DockStyle.Fill;
		}
		#endregion
	}
}
