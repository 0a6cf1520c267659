/*
 * Content panel with combo boxes for types and parameters above a list of values. The constructor
 * only passes the form and workspace to ContentBase and builds the layout.
 */
using System.Windows.Forms;

using Session.AppData;

using Configuration.Base;

namespace Configuration
{
	public partial class ContentConfigParamValuePicker : Configuration.Base.ContentBase
	{
		#region Constructors
		public ContentConfigParamValuePicker(ConfigurationForm parent, Workspace workspace) : base(parent, workspace)
		{
			InitializeComponent();
		}
		#endregion
	}
}
