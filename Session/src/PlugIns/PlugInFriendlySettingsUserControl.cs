namespace Session.PlugIns
{
	/// <summary>
	/// Settings page for plug-ins, hosted by a <see cref="PlugInFriendlySettingsForm"/> or nested
	/// in another page.
	/// </summary>
	public class PlugInFriendlySettingsUserControl : BaseUI.GUI.BaseSettingsUserControl
	{
		public PlugInFriendlySettingsUserControl(PlugInFriendlySettingsForm owner)
			: base(owner)
		{
		}

		public PlugInFriendlySettingsUserControl(PlugInFriendlySettingsUserControl owner)
			: base(owner)
		{
		}
	}
}
