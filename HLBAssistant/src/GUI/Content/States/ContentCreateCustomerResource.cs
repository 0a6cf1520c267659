/*
 * Builds the content panel for the customer-resource wizard step. The constructor hands the parent
 * form and the state to ContentMainBase, then lays out two framed list boxes side by side:
 * existing customer-side resources on the left and importable ones on the right. WizardState gives
 * the step's specific state type, and OnUpdateUI extends the base update with a repaint.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using HLBAssistant.Interfaces;
using Session;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine.States;
using BaseUI.GUI;

namespace HLBAssistant.GUI.Content.States
{
    /// <summary>
    /// Window for state <see cref="HLBAssistant.BusinessLogic.StateMachine.States.CreateCustomerResourceState">CustomerResourceState</see>.
    /// </summary>
    internal class ContentCreateCustomerResource : ContentMainBase
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent form of this content window.</param>
        /// <param name="state">The state which controls this content window.</param>
        internal ContentCreateCustomerResource(
            PlugInFriendlyForm parent,
            HLBAssistant.BusinessLogic.StateMachine.States.CreateCustomerResourceState state
            )
            :
            base( parent, state )
        {
            InitializeComponent();
        }

        #endregion

        #region Properties


        /// <summary>
        /// Convert from base type to specialized type.
        /// </summary>
        internal HLBAssistant.BusinessLogic.StateMachine.States.CreateCustomerResourceState WizardState
        {
            // The as cast gives null instead of throwing when the stored state has another type;
            // the constructor accepts only CreateCustomerResourceState.
            get { return base.WizardState as HLBAssistant.BusinessLogic.StateMachine.States.CreateCustomerResourceState; }
        }

        #endregion

        /// <summary>
        /// The list boxes are only created and sized here; nothing in this class fills them.
        /// </summary>
        private NiceGroupBox niceGroupBoxConnectionPlugin;
        private ListBox listBoxConnectionPluginElements;
        private NiceGroupBox niceGroupBoxH2Elements;
        private ListBox listBoxH2Elements;
        private Label label1;
        /// <summary>
        /// Layout is suspended on both group boxes and the panel while properties are set, and
        /// ResumeLayout(false) then resumes it without forcing an immediate layout pass. Each group
        /// box is anchored to one side only, so on resize it keeps its gap to that edge.
        /// </summary>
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
            this.label1.Location = new System.Drawing.Point( 291, 220 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 35, 13 );
            this.label1.TabIndex = 0;
            this.label1.Text = this.Name;
            // 
            // niceGroupBoxConnectionPlugin
            // 
            this.niceGroupBoxConnectionPlugin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.niceGroupBoxConnectionPlugin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxConnectionPlugin.Controls.Add( this.listBoxConnectionPluginElements );
            this.niceGroupBoxConnectionPlugin.Image = null;
            this.niceGroupBoxConnectionPlugin.Location = new System.Drawing.Point( 419, 197 );
            this.niceGroupBoxConnectionPlugin.Name = "niceGroupBoxConnectionPlugin";
            this.niceGroupBoxConnectionPlugin.Size = new System.Drawing.Size( 346, 390 );
            this.niceGroupBoxConnectionPlugin.TabIndex = 9;
            this.niceGroupBoxConnectionPlugin.TabStop = false;
            this.niceGroupBoxConnectionPlugin.Text = "Importierbare kundenseitige Ressourcen";
            // 
            // listBoxConnectionPluginElements
            // 
            this.listBoxConnectionPluginElements.FormattingEnabled = true;
            this.listBoxConnectionPluginElements.Location = new System.Drawing.Point( 7, 20 );
            this.listBoxConnectionPluginElements.Name = "listBoxConnectionPluginElements";
            this.listBoxConnectionPluginElements.Size = new System.Drawing.Size( 333, 355 );
            this.listBoxConnectionPluginElements.TabIndex = 1;
            // 
            // niceGroupBoxH2Elements
            // 
            this.niceGroupBoxH2Elements.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.niceGroupBoxH2Elements.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.niceGroupBoxH2Elements.Controls.Add( this.listBoxH2Elements );
            this.niceGroupBoxH2Elements.Image = null;
            this.niceGroupBoxH2Elements.Location = new System.Drawing.Point( 3, 197 );
            this.niceGroupBoxH2Elements.Name = "niceGroupBoxH2Elements";
            this.niceGroupBoxH2Elements.Size = new System.Drawing.Size( 346, 390 );
            this.niceGroupBoxH2Elements.TabIndex = 8;
            this.niceGroupBoxH2Elements.TabStop = false;
            this.niceGroupBoxH2Elements.Text = "Vorhandene kundenseitige Ressourcen";
            // 
            // listBoxH2Elements
            // 
            this.listBoxH2Elements.FormattingEnabled = true;
            this.listBoxH2Elements.Location = new System.Drawing.Point( 7, 20 );
            this.listBoxH2Elements.Name = "listBoxH2Elements";
            this.listBoxH2Elements.Size = new System.Drawing.Size( 333, 355 );
            this.listBoxH2Elements.TabIndex = 0;
            // 
            // ContentCreateCustomerResource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Controls.Add( this.niceGroupBoxConnectionPlugin );
            this.Controls.Add( this.niceGroupBoxH2Elements );
            this.Name = "ContentCreateCustomerResource";
            this.Size = new System.Drawing.Size( 768, 590 );
            this.niceGroupBoxConnectionPlugin.ResumeLayout( false );
            this.niceGroupBoxH2Elements.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #region Events

        /// <summary>
        /// The base update runs first; Refresh then invalidates and repaints the panel and its
        /// children at once.
        /// </summary>
        protected override void OnUpdateUI( object sender, EventArgs e )
        {
            // call base - do not remove
            base.OnUpdateUI( sender, e );

            // force refresh
            this.Refresh();
        }

        #endregion

    }
}
