/*
 * Settings dialog for choosing the cluster method. It keeps the shared Settings object, which its
 * content panels read through the Settings property. It opens showing HierarchyContent. SetContent
 * switches to the method panel only for the name "Methode"; any other name leaves the current
 * content in place.
 */
using System.Windows.Forms;

using Session.PlugIns;

using Modelanalysis.Clusteranalysis.Settings;
namespace Modelanalysis.Clusteranalysis.HierarchischesClustering
{
    /// <summary>
    /// Form zum einstellen des Clusterverfahrens.
    /// </summary>
    public class HierarchicalMethodSettings : PlugInFriendlySettingsForm
    {
        private System.ComponentModel.IContainer components;
        private Settings.Settings _settings;
        protected override void Dispose(bool disposing)
        {


            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HierarchicalMethodSettings));
            this.SuspendLayout();
            // 
            // HierarchicalMethodSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonApplyVisible = true;
            this.ClientSize = new System.Drawing.Size(693, 370);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HierarchicalMethodSettings";
            this.ShowInTaskbar = false;
            this.Text = "Clustermethode";
            this.ResumeLayout(false);

        }
        #region Konstruktor
        public HierarchicalMethodSettings(Settings.Settings settings)
        {
            InitializeComponent();

            // Stored before the content panel is built, so a panel that reads Settings in its
            // constructor already sees it.
            this._settings = settings;
               
            this.Content = new HierarchyContent(this);

            this.Content.Dock = DockStyle.Fill;
            this.AutoAdjustSize = true; 
        }

        #endregion

        /// <summary>
        /// The item argument is not used; only the name selects the panel.
        /// </summary>
        public void SetContent(string name, string item)
        {
            switch (name)
            {
                case "Methode":

                    this.Content = new HierarchicalMethodSettingsContent(this);
                    break;
            }
        }

        #region Getter-Setter

        public Settings.Settings Settings
        {
            get { return this._settings; }
        }

        #endregion

    }
}
