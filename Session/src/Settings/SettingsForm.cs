namespace Session.Settings
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using BaseGeneric.Settings;
	
	/// <summary>
	/// Settings form to edit client and plug-in settings.
	/// </summary>
	public class SettingsForm : PlugIns.PlugInFriendlySettingsForm
	{
		private IContainer components;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ButtonApplyVisible = true;
			this.ClientSize = new System.Drawing.Size(392, 333);
			this.Name = "SettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		#endregion
		
		
		private BaseGeneric.Settings.Settings _settings;
		
		
		/// <summary>
		/// Private, so every public path supplies a settings object. This one creates no content
		/// and never calls InitializeComponent.
		/// </summary>
		private SettingsForm()
		{
			_settings = null;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsForm"/> class.
		/// </summary>
		/// <param name="settings">Session settings object to operate on.</param>
		public SettingsForm(BaseGeneric.Settings.Settings settings)
		{
			_settings = settings;
			// Content is assigned before Init, so the designer settings (ButtonApplyVisible,
			// ClientSize) are applied after the content exists.
			Content = new SettingsContent(this);
			Init();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsForm"/> class that initially shows the given pane
		/// in the tab control.
		/// </summary>
		public SettingsForm(BaseGeneric.Settings.Settings settings, SettingsContent.TabPageKey initial_tab)
		{
			_settings = settings;
			Content = new SettingsContent(this, initial_tab);
			Init();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsForm"/> class that only shows a custom panes
		/// in the tab control.
		/// </summary>
		public SettingsForm(BaseGeneric.Settings.Settings settings, SettingsContent.TabPageKey initial_tab, SettingsContent.TabPageKey allowed_tabs)
		{
			_settings = settings;
			// allowed_tabs is a bit mask of TabPageKey values. For example, Setup | PlugIns = 9
			// keeps those two tabs.
			Content = new SettingsContent(this, initial_tab, allowed_tabs);
			Init();
		}
		
		private void Init()
		{
			this.InitializeComponent();
			
			Text = "Einstellungen";
		}
		
		/// <summary>
		/// The object passed to the constructor; it is never replaced afterwards.
		/// </summary>
		public BaseGeneric.Settings.Settings Settings
		{
			get { return _settings; }
		}
	}
}
