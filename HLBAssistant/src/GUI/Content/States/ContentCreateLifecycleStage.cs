/*
 * Page for the lifecycle stage step of the wizard. It has a left group box for existing lifecycle
 * stages and a right one for importable stages, each holding a list box. This class binds no data
 * to either list; its OnUpdateUI override only runs the base handling and repaints the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HlbLanguage;
using HlbLanguage.Service;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;
using HLBAssistant.BusinessLogic.StateMachine.States;

namespace HLBAssistant.GUI.Content.States
{
    class ContentCreateLifecycleStage :
        ContentMainBase
    {
        #region Fields

        private BaseUI.GUI.NiceGroupBox niceGroupBoxConnectionPlugin;
        private ListBox listBoxConnectionPluginElements;
        private BaseUI.GUI.NiceGroupBox niceGroupBoxH2Elements;
        private ListBox listBoxH2Elements;

        private Label label1;

        #endregion

        #region Constructor

        internal ContentCreateLifecycleStage(PlugInFriendlyForm parent, CreateLifecycleStageState state)
            : base(parent, state)
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Yields null if the base holds a state that is not a CreateLifecycleStageState; the
        /// constructor only passes that type to the base.
        /// </summary>
        internal CreateLifecycleStageState WizardState
        {
            get
            {
                return base.WizardState as CreateLifecycleStageState;
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.niceGroupBoxConnectionPlugin = new BaseUI.GUI.NiceGroupBox();
            this.listBoxConnectionPluginElements = new System.Windows.Forms.ListBox();
            this.niceGroupBoxH2Elements = new BaseUI.GUI.NiceGroupBox();
            this.listBoxH2Elements = new System.Windows.Forms.ListBox();
            this.niceGroupBoxConnectionPlugin.SuspendLayout();
            this.niceGroupBoxH2Elements.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(291, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = this.Name;
            // 
            // niceGroupBoxConnectionPlugin
            // 
            this.niceGroupBoxConnectionPlugin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.niceGroupBoxConnectionPlugin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxConnectionPlugin.Controls.Add(this.listBoxConnectionPluginElements);
            this.niceGroupBoxConnectionPlugin.Image = null;
            this.niceGroupBoxConnectionPlugin.Location = new System.Drawing.Point(419, 197);
            this.niceGroupBoxConnectionPlugin.Name = "niceGroupBoxConnectionPlugin";
            this.niceGroupBoxConnectionPlugin.Size = new System.Drawing.Size(346, 390);
            this.niceGroupBoxConnectionPlugin.TabIndex = 7;
            this.niceGroupBoxConnectionPlugin.TabStop = false;
            this.niceGroupBoxConnectionPlugin.Text = "Importierbare Lebenszyklusphasen";
            // 
            // listBoxConnectionPluginElements
            // 
            this.listBoxConnectionPluginElements.FormattingEnabled = true;
            this.listBoxConnectionPluginElements.Location = new System.Drawing.Point(7, 20);
            this.listBoxConnectionPluginElements.Name = "listBoxConnectionPluginElements";
            this.listBoxConnectionPluginElements.Size = new System.Drawing.Size(333, 355);
            this.listBoxConnectionPluginElements.TabIndex = 1;
            // 
            // niceGroupBoxH2Elements
            // 
            this.niceGroupBoxH2Elements.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.niceGroupBoxH2Elements.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxH2Elements.Controls.Add(this.listBoxH2Elements);
            this.niceGroupBoxH2Elements.Image = null;
            this.niceGroupBoxH2Elements.Location = new System.Drawing.Point(3, 197);
            this.niceGroupBoxH2Elements.Name = "niceGroupBoxH2Elements";
            this.niceGroupBoxH2Elements.Size = new System.Drawing.Size(346, 390);
            this.niceGroupBoxH2Elements.TabIndex = 6;
            this.niceGroupBoxH2Elements.TabStop = false;
            this.niceGroupBoxH2Elements.Text = "Vorhandene Lebenszyklusphasen";
            // 
            // listBoxH2Elements
            // 
            this.listBoxH2Elements.FormattingEnabled = true;
            this.listBoxH2Elements.Location = new System.Drawing.Point(7, 20);
            this.listBoxH2Elements.Name = "listBoxH2Elements";
            this.listBoxH2Elements.Size = new System.Drawing.Size(333, 355);
            this.listBoxH2Elements.TabIndex = 0;
            // 
            // ContentCreateLifecycleStage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.niceGroupBoxConnectionPlugin);
            this.Controls.Add(this.niceGroupBoxH2Elements);
            this.Name = "ContentCreateLifecycleStage";
            this.Size = new System.Drawing.Size(768, 590);
            this.niceGroupBoxConnectionPlugin.ResumeLayout(false);
            this.niceGroupBoxH2Elements.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Methods

        #region event handling

        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);
            Refresh();
        }
        #endregion
        #endregion

    }
}
