namespace Session.PlugIns
{
	/// <summary>
	/// Settings dialog for plug-ins (OK / Abbrechen / Übernehmen), the settings twin of
	/// <see cref="PlugInFriendlyForm"/>.
	/// </summary>
	public class PlugInFriendlySettingsForm : BaseUI.GUI.BaseSettingsForm
	{
		public PlugInFriendlySettingsForm()
		{
		}
	}
}
