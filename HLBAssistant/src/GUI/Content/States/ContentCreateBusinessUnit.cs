/*
 * A wizard page for the business-unit step with two side-by-side list boxes, one for existing and
 * one for importable organisational units. No data is bound to them here, and each update only
 * runs the base handling and redraws the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.GUI;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine.States;

namespace HLBAssistant.GUI.Content.States
{
    class ContentCreateBusinessUnit : ContentMainBase
    {
        private NiceGroupBox niceGroupBoxConnectionPlugin;
        private ListBox listBoxConnectionPluginElements;
        private NiceGroupBox niceGroupBoxH2Elements;
        private ListBox listBoxH2Elements;
        private Label label1;

        #region Constructors

        internal ContentCreateBusinessUnit(PlugInFriendlyForm parent, CreateBusinessUnitState state)
            : base(parent, state)
        {
            InitializeComponent();
        }

        #endregion

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.niceGroupBoxConnectionPlugin = new NiceGroupBox();
            this.listBoxConnectionPluginElements = new System.Windows.Forms.ListBox();
            this.niceGroupBoxH2Elements = new NiceGroupBox();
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
            this.niceGroupBoxConnectionPlugin.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.niceGroupBoxConnectionPlugin.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxConnectionPlugin.Controls.Add(this.listBoxConnectionPluginElements);
            this.niceGroupBoxConnectionPlugin.Image = null;
            this.niceGroupBoxConnectionPlugin.Location = new System.Drawing.Point(419, 197);
            this.niceGroupBoxConnectionPlugin.Name = "niceGroupBoxConnectionPlugin";
            this.niceGroupBoxConnectionPlugin.Size = new System.Drawing.Size(346, 390);
            this.niceGroupBoxConnectionPlugin.TabIndex = 13;
            this.niceGroupBoxConnectionPlugin.TabStop = false;
            this.niceGroupBoxConnectionPlugin.Text = "Importierbare Organisationseinheiten";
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
            this.niceGroupBoxH2Elements.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.niceGroupBoxH2Elements.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxH2Elements.Controls.Add(this.listBoxH2Elements);
            this.niceGroupBoxH2Elements.Image = null;
            this.niceGroupBoxH2Elements.Location = new System.Drawing.Point(3, 197);
            this.niceGroupBoxH2Elements.Name = "niceGroupBoxH2Elements";
            this.niceGroupBoxH2Elements.Size = new System.Drawing.Size(346, 390);
            this.niceGroupBoxH2Elements.TabIndex = 12;
            this.niceGroupBoxH2Elements.TabStop = false;
            this.niceGroupBoxH2Elements.Text = "Vorhandene Organisationseinheiten";
            // 
            // listBoxH2Elements
            // 
            this.listBoxH2Elements.FormattingEnabled = true;
            this.listBoxH2Elements.Location = new System.Drawing.Point(7, 20);
            this.listBoxH2Elements.Name = "listBoxH2Elements";
            this.listBoxH2Elements.Size = new System.Drawing.Size(333, 355);
            this.listBoxH2Elements.TabIndex = 0;

            // 
            // ContentCreateBusinessUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.niceGroupBoxConnectionPlugin);
            this.Controls.Add(this.niceGroupBoxH2Elements);
            this.Name = "ContentCreateBusinessUnit";
            this.Size = new System.Drawing.Size(768, 590);
            this.niceGroupBoxConnectionPlugin.ResumeLayout(false);
            this.niceGroupBoxH2Elements.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Check Data each time, this window is opened/reopened
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);

            // Redraw, to reset possible text-color changes
            this.Refresh();
        }
    }
}
