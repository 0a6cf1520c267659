/*
 * Hosts the settings dialog's tab pages (Setup, Preferences, Plugins), each filled with a
 * BaseSettingsUserControl and registered under a TabPageKey. InitUI, UpdateUI, ValidInput,
 * ApplyChanges and IdentifyMonitoredControls are forwarded to every registered content. The
 * constructors chain, so the initial tab is selected and disallowed tabs are removed only after
 * all pages are built.
 */
namespace Session.Settings
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using BaseGeneric.Settings;
	
	public class SettingsContent : SettingsContentBase
	{
		#region Private Members
		private IContainer components;
		private TabPage tabPagePlugIns;
		private TabPage tabPagePreferences;
		private TabControl tabControlMain;
		private TabPage tabPageSetup;
		
		/// <summary>
		/// These two dictionaries always hold the same keys: AddTabPageContent adds to both, and
		/// the filtering constructor removes from both.
		/// </summary>
		private Dictionary<TabPageKey, BaseUI.GUI.BaseSettingsUserControl> _contents;
		private Dictionary<TabPageKey, TabPage> _tab_pages;
		#endregion
		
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

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabPagePlugIns = new System.Windows.Forms.TabPage();
			this.tabPagePreferences = new System.Windows.Forms.TabPage();
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageSetup = new System.Windows.Forms.TabPage();
			this.tabControlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPagePlugIns
			// 
			this.tabPagePlugIns.Location = new System.Drawing.Point(4, 22);
			this.tabPagePlugIns.Name = "tabPagePlugIns";
			this.tabPagePlugIns.Size = new System.Drawing.Size(248, 230);
			this.tabPagePlugIns.TabIndex = 3;
			this.tabPagePlugIns.Text = "Plugins";
			this.tabPagePlugIns.UseVisualStyleBackColor = true;
			// 
			// tabPagePreferences
			// 
			this.tabPagePreferences.Location = new System.Drawing.Point(4, 22);
			this.tabPagePreferences.Name = "tabPagePreferences";
			this.tabPagePreferences.Size = new System.Drawing.Size(248, 230);
			this.tabPagePreferences.TabIndex = 4;
			this.tabPagePreferences.Text = "Präferenzen";
			this.tabPagePreferences.UseVisualStyleBackColor = true;
			// 
			// tabControlMain
			// 
			this.tabControlMain.Controls.Add(this.tabPageSetup);
			this.tabControlMain.Controls.Add(this.tabPagePreferences);
			this.tabControlMain.Controls.Add(this.tabPagePlugIns);
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.Location = new System.Drawing.Point(0, 0);
			this.tabControlMain.Multiline = true;
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(256, 256);
			this.tabControlMain.TabIndex = 0;
			// 
			// tabPageSetup
			// 
			this.tabPageSetup.Location = new System.Drawing.Point(4, 22);
			this.tabPageSetup.Name = "tabPageSetup";
			this.tabPageSetup.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSetup.Size = new System.Drawing.Size(248, 230);
			this.tabPageSetup.TabIndex = 1;
			this.tabPageSetup.Text = "Setup";
			this.tabPageSetup.UseVisualStyleBackColor = true;
			// 
			// SettingsContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tabControlMain);
			this.Name = "SettingsContent";
			this.tabControlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// The values are distinct bits, so they can be OR-ed into an allowed_tabs mask; for
		/// example, Setup | PlugIns gives 9.
		/// </summary>
		public enum TabPageKey
		{
			Setup = 1,
			Preferences = 4,
			PlugIns = 8
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsContent"/> class.
		/// </summary>
		public SettingsContent(SettingsForm owner)
			: base(owner)
		{
			this.InitializeComponent();
			
			_contents = new Dictionary<TabPageKey, BaseUI.GUI.BaseSettingsUserControl>();
			_tab_pages = new Dictionary<TabPageKey, TabPage>();
			
			AddTabPageContent(TabPageKey.Setup, tabPageSetup, new SettingsContentSetup(this));
			AddTabPageContent(TabPageKey.Preferences, tabPagePreferences, new SettingsContentPreferences(this));
			AddTabPageContent(TabPageKey.PlugIns, tabPagePlugIns, new SettingsContentPlugIns(this));
			
			tabControlMain.Deselected += tabControlMain_Deselected;
		}
		
		/// <summary>
		/// If the key has no page, the designer's SelectedIndex 0 (Setup) stays selected.
		/// </summary>
		public SettingsContent(SettingsForm owner, TabPageKey initial_tab)
			: this(owner)
		{
			TabPage key_page = null;
			if (_tab_pages.TryGetValue(initial_tab, out key_page)) {
				this.tabControlMain.SelectedTab = key_page;
			}
		}
		
		/// <summary>
		/// The initial tab is selected before filtering, so a disallowed initial tab is simply
		/// removed. Keys are collected first because _contents cannot change while its Keys are
		/// enumerated. Example: allowed_tabs = Preferences (4) gives 1 &amp; 4 = 0 and 8 &amp; 4 =
		/// 0, so Setup and PlugIns are removed.
		/// </summary>
		public SettingsContent(SettingsForm owner, TabPageKey initial_tab, TabPageKey allowed_tabs)
			: this(owner, initial_tab)
		{
			Stack<TabPageKey> remove_tabs = new Stack<TabPageKey>();
			foreach (TabPageKey key in _contents.Keys) {
				if ((allowed_tabs & key) == 0) {
					remove_tabs.Push(key);
				}
			}
			TabPageKey remove_key;
			TabPage tab_page;
			while (remove_tabs.Count > 0) {
				remove_key = remove_tabs.Pop();
				tab_page = _tab_pages[remove_key];
				_contents.Remove(remove_key);
				_tab_pages.Remove(remove_key);
				tabControlMain.TabPages.Remove(tab_page);
			}
		}
		
		protected override void OnInitUI(object sender, EventArgs e)
		{
			foreach (BaseUI.GUI.BaseSettingsUserControl ctrl in _contents.Values) {
				ctrl.InitUI();
			}
		}
		
		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			foreach (BaseUI.GUI.BaseSettingsUserControl ctrl in _contents.Values) {
				ctrl.UpdateUI();
			}
		}
		
		/// <summary>
		/// Returns false at the first invalid page, without checking the rest.
		/// </summary>
		public override bool ValidInput()
		{
			foreach (BaseUI.GUI.BaseSettingsUserControl ctrl in _contents.Values) {
				if (!ctrl.ValidInput()) {
					return false;
				}
			}
			return base.ValidInput();
		}
		
		/// <summary>
		/// Validating first ensures no page is applied when any page is invalid. After that, every
		/// page is applied even if an earlier one returns false, and the failures are combined into
		/// the result.
		/// </summary>
		public override bool ApplyChanges()
		{
			if (!ValidInput()) {
				return false;
			}
			
			bool result = true;
			
			foreach (BaseUI.GUI.BaseSettingsUserControl ctrl in _contents.Values) {
				result &= ctrl.ApplyChanges();
			}
			// the pages only set the values; write them to the chosen store
			_settings.Flush();
			return base.ApplyChanges() && result;
		}
		
		public override void IdentifyMonitoredControls()
		{
			foreach (BaseUI.GUI.BaseSettingsUserControl ctrl in _contents.Values) {
				ctrl.IdentifyMonitoredControls();
			}
		}
		
		public override void IdentifyMonitoredControls(List<Type> monitored_types)
		{
			foreach (BaseUI.GUI.BaseSettingsUserControl ctrl in _contents.Values) {
				ctrl.IdentifyMonitoredControls(monitored_types);
			}
		}
		
		/// <summary>
		/// Dictionary.Add throws on a duplicate key. The content is docked to fill its page.
		/// </summary>
		private void AddTabPageContent(TabPageKey key, TabPage tab_page, BaseUI.GUI.BaseSettingsUserControl content)
		{
			_tab_pages.Add(key, tab_page);
			_contents.Add(key, content);
			
			tab_page.Controls.Add(content);
			content.Dock = DockStyle.Fill;
		}
		
		/// <summary>
		/// Runs on the page being left, so its popup bubbles do not stay open over another tab.
		/// </summary>
		private void tabControlMain_Deselected(object sender, TabControlEventArgs e)
		{
			// get tab page
			TabPage deselected_page = e.TabPage;
			if (deselected_page == null) {
				return;
			}
			// tab page should have exactly one child (our settings content)
			SettingsContentBase settings_content = deselected_page.Controls[0] as SettingsContentBase;
			if (settings_content == null) {
				return;
			}
			// dispose any popup bubbles
			settings_content.ClosePopupBubbles();
		}
	}
}
