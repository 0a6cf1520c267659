/*
 * A wizard page for the cost-center step that shows existing cost centers on the left and cost
 * centers from the connector on the right. Each time the page updates, it reads both collections
 * from its CreateCostCenterState and binds them to the two list boxes, showing each item by its
 * Name property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.GUI;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HlbLanguage;

namespace HLBAssistant.GUI.Content.States
{
    class ContentCreateCostCenter : ContentMainBase
    {
        /// <summary>
        /// Used as DisplayMember, so each list entry shows the Name property of its bound item.
        /// </summary>
        private const string DisplayMemberListBoxH2Elements = "Name";
        private const string DisplayMemberListBoxConnectionPluginElements = "Name";

        private NiceGroupBox niceGroupBoxConnectionPlugin;
        private ListBox listBoxConnectionPluginElements;
        private NiceGroupBox niceGroupBoxH2Elements;
        private ListBox listBoxH2Elements;
        private Label label1;

        #region Constructors

        internal ContentCreateCostCenter(PlugInFriendlyForm parent, CreateCostCenterState state)
            : base(parent, state)
        {
            InitializeComponent();
        }

        internal CreateCostCenterState WizardState
        {
            // Typed view of the base state. The constructor only accepts a CreateCostCenterState,
            // so the cast yields that object.
            get { return (base.WizardState as CreateCostCenterState); }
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
            this.niceGroupBoxConnectionPlugin.TabIndex = 11;
            this.niceGroupBoxConnectionPlugin.TabStop = false;
            this.niceGroupBoxConnectionPlugin.Text = "Importierbare Kostenstellen";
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
            this.niceGroupBoxH2Elements.TabIndex = 10;
            this.niceGroupBoxH2Elements.TabStop = false;
            this.niceGroupBoxH2Elements.Text = "Vorhandene Kostenstellen";
            // 
            // listBoxH2Elements
            // 
            this.listBoxH2Elements.FormattingEnabled = true;
            this.listBoxH2Elements.Location = new System.Drawing.Point(7, 20);
            this.listBoxH2Elements.Name = "listBoxH2Elements";
            this.listBoxH2Elements.Size = new System.Drawing.Size(333, 355);
            this.listBoxH2Elements.TabIndex = 0;
            // 
            // ContentCreateCostCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.niceGroupBoxConnectionPlugin);
            this.Controls.Add(this.niceGroupBoxH2Elements);
            this.Name = "ContentCreateCostCenter";
            this.Size = new System.Drawing.Size(768, 590);
            this.niceGroupBoxConnectionPlugin.ResumeLayout(false);
            this.niceGroupBoxH2Elements.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Check Data each time, this window is opened/reopened
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            // The base handling runs first and then both lists are rebound, so lists the state
            // reloaded since the page was last shown appear.
            base.OnUpdateUI(sender, e);

            // DataSource-Loads; and get the permission to write ...
            ListBoxH2Elements = WizardState.CostCenterFromH2;
            ListBoxConnectionPluginElements = WizardState.CostCenterFromConnector;

            // Redraw, to reset possible text-color changes
            this.Refresh();
        }

        internal ICollection<CostCenter> ListBoxH2Elements
        {
            // Returns null when the data source is not an ICollection<CostCenter>, for example
            // before the first binding.
            get { return listBoxH2Elements.DataSource as ICollection<CostCenter>; }
            set 
            {
                listBoxH2Elements.DataSource = value;
                listBoxH2Elements.DisplayMember = DisplayMemberListBoxH2Elements;
                listBoxH2Elements.Refresh();
            }
        }
        internal ICollection<CostCenter> ListBoxConnectionPluginElements
        {
            get { return listBoxConnectionPluginElements.DataSource as ICollection<CostCenter>; }
            set 
            {
                listBoxConnectionPluginElements.DataSource = value;
                listBoxConnectionPluginElements.DisplayMember = DisplayMemberListBoxConnectionPluginElements;
                listBoxConnectionPluginElements.Refresh();
            }
        }
    }
}
