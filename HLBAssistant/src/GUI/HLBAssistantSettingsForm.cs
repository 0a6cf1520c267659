/*
 * Settings dialog: a fixed-size, non-resizable window with an Apply button and a ContentSettings
 * page as its content. The constructor builds the form, attaches the content, enables size
 * adjustment and calls InitUI. It calls IdentifyMonitoredControls last, after the content exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.GUI;
using HLBAssistant.GUI.Content;

namespace HLBAssistant.GUI
{
    /// <summary>
    /// Mask for the HLBAssistant settings.
    /// </summary>
    public class HLBAssistantSettingsForm : Session.PlugIns.PlugInFriendlySettingsForm
    {
        public HLBAssistantSettingsForm()
        {
            InitializeComponent();
            // Repeats the designer setting after InitializeComponent, so the dialog stays out of
            // the taskbar.
            this.ShowInTaskbar = false;
            this.Content = new ContentSettings(this);
            this.AutoAdjustSize = true;
            this.InitUI();

            // Called only after Content and InitUI have run, so the settings page's controls
            // already exist.
            IdentifyMonitoredControls();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HLBAssistantSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ButtonApplyVisible = true;
            this.ClientSize = new System.Drawing.Size(392, 293);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HLBAssistantSettingsForm";
            this.ShowInTaskbar = false;
            this.Text = "Einstellungen";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
