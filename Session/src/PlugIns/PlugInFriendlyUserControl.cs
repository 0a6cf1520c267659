namespace Session.PlugIns
{
	/// <summary>
	/// Content control for plug-in windows, the user-control twin of <see cref="PlugInFriendlyForm"/>.
	/// </summary>
	public class PlugInFriendlyUserControl : BaseUI.GUI.BaseUserControl
	{
		public PlugInFriendlyUserControl(PlugInFriendlyForm extended_parent)
			: base(extended_parent)
		{
		}

		public PlugInFriendlyUserControl(PlugInFriendlyUserControl extended_parent)
			: base(extended_parent)
		{
		}
	}
}
