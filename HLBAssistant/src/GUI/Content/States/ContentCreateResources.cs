/*
 * Page for the resources step, showing existing resources from
 * CreateResourcesState.ResourcesFromH2 on the left and importable ones from ResourcesFromConnector
 * on the right, with a "<" button between them. The constructor and every OnUpdateUI call bind
 * those two state lists to the list boxes. They do this through the ListBox properties, which set
 * DataSource and DisplayMember together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HlbLanguage;
using HlbLanguage.Service;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;

namespace HLBAssistant.GUI.Content.States
{
    class ContentCreateResources :
        ContentMainBase
    {
        #region Fields

        /// <summary>
        /// Both lists display each Resource by its Name property, so a Resource named Press appears
        /// as the line Press.
        /// </summary>
        private const string DisplayMemberListBoxH2Elements = "Name";
        private const string DisplayMemberListBoxConnectionPluginElements = "Name";

        private BaseUI.GUI.NiceGroupBox niceGroupBoxConnectionPlugin;
        private Button buttonApply;
        private ListBox listBoxH2Elements;
        private ListBox listBoxConnectionPluginElements;
        private BaseUI.GUI.NiceGroupBox niceGroupBoxH2Elements;

        #endregion

        #region Constructor

        internal ContentCreateResources(PlugInFriendlyForm parent, CreateResourcesState state)
            : base(parent, state)
        {
            InitializeComponent();
            // The lists are bound as the state holds them at construction; if the state still has
            // null here, the list boxes start empty until OnUpdateUI rebinds them.
            ListBoxH2Elements = state.ResourcesFromH2;
            ListBoxConnectionPluginElements = state.ResourcesFromConnector;
        }

        private void InitializeComponent()
        {
            this.niceGroupBoxH2Elements = new BaseUI.GUI.NiceGroupBox();
            this.listBoxH2Elements = new System.Windows.Forms.ListBox();
            this.niceGroupBoxConnectionPlugin = new BaseUI.GUI.NiceGroupBox();
            this.listBoxConnectionPluginElements = new System.Windows.Forms.ListBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.niceGroupBoxH2Elements.SuspendLayout();
            this.niceGroupBoxConnectionPlugin.SuspendLayout();
            this.SuspendLayout();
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
            this.niceGroupBoxH2Elements.TabIndex = 0;
            this.niceGroupBoxH2Elements.TabStop = false;
            this.niceGroupBoxH2Elements.Text = "Vorhandene Ressourcen";
            // 
            // listBoxH2Elements
            // 
            this.listBoxH2Elements.FormattingEnabled = true;
            this.listBoxH2Elements.Location = new System.Drawing.Point(7, 20);
            this.listBoxH2Elements.Name = "listBoxH2Elements";
            this.listBoxH2Elements.Size = new System.Drawing.Size(333, 355);
            this.listBoxH2Elements.TabIndex = 0;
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
            this.niceGroupBoxConnectionPlugin.TabIndex = 1;
            this.niceGroupBoxConnectionPlugin.TabStop = false;
            this.niceGroupBoxConnectionPlugin.Text = "Importierbare Ressourcen";
            // 
            // listBoxConnectionPluginElements
            // 
            this.listBoxConnectionPluginElements.FormattingEnabled = true;
            this.listBoxConnectionPluginElements.Location = new System.Drawing.Point(7, 20);
            this.listBoxConnectionPluginElements.Name = "listBoxConnectionPluginElements";
            this.listBoxConnectionPluginElements.Size = new System.Drawing.Size(333, 355);
            this.listBoxConnectionPluginElements.TabIndex = 1;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(356, 346);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(58, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "<";
            this.buttonApply.UseVisualStyleBackColor = true;
            // 
            // ContentCreateResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.niceGroupBoxConnectionPlugin);
            this.Controls.Add(this.niceGroupBoxH2Elements);
            this.Name = "ContentCreateResources";
            this.Size = new System.Drawing.Size(768, 590);
            this.niceGroupBoxH2Elements.ResumeLayout(false);
            this.niceGroupBoxConnectionPlugin.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        internal CreateResourcesState WizardState
        {
            get
            {
                return base.WizardState as CreateResourcesState;
            }
        }

        /// <summary>
        /// The getter returns the bound DataSource as ICollection&lt;Resource&gt;, or null when
        /// no such list is bound.
        /// </summary>
        internal ICollection<Resource> ListBoxConnectionPluginElements
        {
            get
            {
                return listBoxConnectionPluginElements.DataSource as ICollection<Resource>;
            }
            // DisplayMember is reapplied on every assignment, so the Name display holds for each
            // newly bound list; a null value unbinds the box.
            set
            {                
                listBoxConnectionPluginElements.DataSource = value;
                listBoxConnectionPluginElements.DisplayMember = DisplayMemberListBoxConnectionPluginElements;

                listBoxConnectionPluginElements.Refresh();
            }
        }

        internal ICollection<Resource> ListBoxH2Elements
        {
            get
            {
                return listBoxH2Elements.DataSource as ICollection<Resource>;
            }
            set
            {
                listBoxH2Elements.DataSource = value;
                listBoxH2Elements.DisplayMember = DisplayMemberListBoxH2Elements;

                listBoxH2Elements.Refresh();
            }
        }

        #endregion

        #region Methods

        #region event handling

        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);

            // Reading the state again picks up list objects that it replaced after this page was
            // built.
            ListBoxH2Elements = WizardState.ResourcesFromH2;
            ListBoxConnectionPluginElements = WizardState.ResourcesFromConnector;

            Refresh();
        }
        #endregion
        #endregion
    }
}
