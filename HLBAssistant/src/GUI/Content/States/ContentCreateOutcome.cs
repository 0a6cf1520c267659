/*
 * Wizard page for the outcome step, laid out like the attribute page: two list-box panels at y=197
 * below the base header. The left panel shows existing outcomes and the right panel shows
 * importable ones. WizardState is narrowed to CreateOutcomeState, which is the only state type the
 * constructor accepts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine.States;

namespace HLBAssistant.GUI.Content.States
{
    internal class ContentCreateOutcome : ContentMainBase
    {
        #region Member Variables

        private BaseUI.GUI.NiceGroupBox niceGroupBoxConnectionPlugin;
        private ListBox listBoxConnectionPluginElements;
        private BaseUI.GUI.NiceGroupBox niceGroupBoxH2Elements;
        private ListBox listBoxH2Elements;

        #endregion // Member Variables

        #region GUI Construction

        /// <summary> 
        /// Konstruktor
        /// </summary>
        internal ContentCreateOutcome(PlugInFriendlyForm parent, CreateOutcomeState state)
            : base(parent, state)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the WizardState for this Content Window
        /// </summary>
        internal new CreateOutcomeState WizardState
        {
            get
            {
                // The as-cast gives null only if a null state was passed, because the
                // constructor's parameter type rules out any other state.
                return base.WizardState as CreateOutcomeState;
            }
        }

        /// <summary>
        /// Same geometry as the attribute page, but the tab indexes are 2 and 3, so focus order
        /// starts at the left list.
        /// </summary>
        private void InitializeComponent()
        {
            this.niceGroupBoxConnectionPlugin = new BaseUI.GUI.NiceGroupBox();
            this.listBoxConnectionPluginElements = new ListBox();
            this.niceGroupBoxH2Elements = new BaseUI.GUI.NiceGroupBox();
            this.listBoxH2Elements = new ListBox();
            this.niceGroupBoxConnectionPlugin.SuspendLayout();
            this.niceGroupBoxH2Elements.SuspendLayout();
            this.SuspendLayout();
            // 
            // niceGroupBoxConnectionPlugin
            // 
            this.niceGroupBoxConnectionPlugin.Anchor = AnchorStyles.Right;
            this.niceGroupBoxConnectionPlugin.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxConnectionPlugin.Controls.Add(this.listBoxConnectionPluginElements);
            this.niceGroupBoxConnectionPlugin.Image = null;
            this.niceGroupBoxConnectionPlugin.Location = new System.Drawing.Point(419, 197);
            this.niceGroupBoxConnectionPlugin.Name = "niceGroupBoxConnectionPlugin";
            this.niceGroupBoxConnectionPlugin.Size = new System.Drawing.Size(346, 390);
            this.niceGroupBoxConnectionPlugin.TabIndex = 3;
            this.niceGroupBoxConnectionPlugin.TabStop = false;
            this.niceGroupBoxConnectionPlugin.Text = "Importierbare Leistungen";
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
            this.niceGroupBoxH2Elements.Anchor = AnchorStyles.Left;
            this.niceGroupBoxH2Elements.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxH2Elements.Controls.Add(this.listBoxH2Elements);
            this.niceGroupBoxH2Elements.Image = null;
            this.niceGroupBoxH2Elements.Location = new System.Drawing.Point(3, 197);
            this.niceGroupBoxH2Elements.Name = "niceGroupBoxH2Elements";
            this.niceGroupBoxH2Elements.Size = new System.Drawing.Size(346, 390);
            this.niceGroupBoxH2Elements.TabIndex = 2;
            this.niceGroupBoxH2Elements.TabStop = false;
            this.niceGroupBoxH2Elements.Text = "Vorhandene Leistungen";
            // 
            // listBoxH2Elements
            // 
            this.listBoxH2Elements.FormattingEnabled = true;
            this.listBoxH2Elements.Location = new System.Drawing.Point(7, 20);
            this.listBoxH2Elements.Name = "listBoxH2Elements";
            this.listBoxH2Elements.Size = new System.Drawing.Size(333, 355);
            this.listBoxH2Elements.TabIndex = 0;
            // 
            // ContentCreateOutcome
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.niceGroupBoxConnectionPlugin);
            this.Controls.Add(this.niceGroupBoxH2Elements);
            this.Name = "ContentCreateOutcome";
            this.Size = new System.Drawing.Size(768, 590);
            this.niceGroupBoxConnectionPlugin.ResumeLayout(false);
            this.niceGroupBoxH2Elements.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion // GUI Construction

        #region Controller Methods

        /// <summary>
        /// Repaints after the base handling has updated the page.
        /// </summary>
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);
            this.Refresh();
        }

        #endregion // Controller Methods

    }
}
