/*
 * Base page for every wizard step: a banner docked at the top and a "Beschreibung" group box
 * holding an auto-sized description label. It keeps the WizardState it was built with. Derived
 * pages add their own controls below this area and hide WizardState with a typed version.
 * Description and HeaderPicture pass straight through to the label and the banner. OnUpdateUI
 * repaints the page after the base handling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;

namespace HLBAssistant.GUI.Content
{
    internal class ContentMainBase : PlugInFriendlyUserControl
    {

        #region Member Variables

        private PictureBox headerPicture;
        private BaseUI.GUI.NiceGroupBox niceGroupBox2;
        private Label description;
        /// <summary>
        /// Set only by the public constructor and read through WizardState; it stays null when the
        /// designer constructor is used.
        /// </summary>
        private WizardState wizardState;

        #endregion // Member Variables

        #region GUI Construction

        /// <summary> 
        /// Konstruktor
        /// </summary>
        public ContentMainBase(PlugInFriendlyForm parent, WizardState wizardState)
            : base(parent)
        {
            InitializeComponent();
            this.wizardState = wizardState;
        }

        /// <summary> 
        /// Konstruktor wird für den Designer benötigt
        /// </summary>
        private ContentMainBase()
            : base((PlugInFriendlyForm)null)
        {
        }

        /// <summary>
        /// Returns the WizardState for this Content Window
        /// </summary>
        internal virtual WizardState WizardState
        {
            get
            {
                // Returned exactly as passed in; derived pages cast it to their own state type.
                return this.wizardState;
            }
        }

        /// <summary>
        /// The banner is 768x70 at the top, and the group box starts at y=76 just below it, so
        /// derived pages place their controls from about y=197 downward.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPicture = new PictureBox();
            this.niceGroupBox2 = new BaseUI.GUI.NiceGroupBox();
            this.description = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
            this.niceGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPicture
            // 
            this.headerPicture.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPicture.Image = global::HLBAssistant.Properties.Resources.BannerHLBAssistant;
            this.headerPicture.Location = new System.Drawing.Point(0, 0);
            this.headerPicture.Name = "headerPicture";
            this.headerPicture.Size = new System.Drawing.Size(768, 70);
            this.headerPicture.TabIndex = 13;
            this.headerPicture.TabStop = false;
            // 
            // niceGroupBox2
            // 
            this.niceGroupBox2.Anchor = AnchorStyles.Top;
            this.niceGroupBox2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.niceGroupBox2.Controls.Add(this.description);
            this.niceGroupBox2.Image = null;
            this.niceGroupBox2.Location = new Point(3, 76);
            this.niceGroupBox2.Name = "niceGroupBox2";
            this.niceGroupBox2.Size = new Size(762, 111);
            this.niceGroupBox2.TabIndex = 12;
            this.niceGroupBox2.TabStop = false;
            this.niceGroupBox2.Text = "Beschreibung";
            // 
            // description
            // 
            this.description.AutoSize = true;
            this.description.Location = new System.Drawing.Point(6, 16);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(0, 13);
            this.description.TabIndex = 0;
            // 
            // ContentMainBase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.headerPicture);
            this.Controls.Add(this.niceGroupBox2);
            this.Name = "ContentMainBase";
            this.Size = new System.Drawing.Size(768, 590);
            ((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
            this.niceGroupBox2.ResumeLayout(false);
            this.niceGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets the description text
        /// </summary>
        internal virtual string Description
        {
            get
            {
                return this.description.Text;
            }
            set
            {
                // The label is AutoSize with an initial width of 0, so it grows to fit the text
                // and the GrowAndShrink group box follows.
                this.description.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the header picture image
        /// </summary>
        internal virtual Image HeaderPicture
        {
            get
            {
                return this.headerPicture.Image;
            }
            set
            {
                this.headerPicture.Image = value;
            }
        }

        #endregion // GUI Construction

        #region Controller Methods

        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);
            // Runs after the base handler so the repaint shows whatever state that handler
            // applied.
            this.Refresh();
        }

        #endregion // Controller Methods

    }
}
