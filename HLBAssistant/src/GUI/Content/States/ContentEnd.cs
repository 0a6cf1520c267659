/*
 * Shows the closing wizard page, where the user chooses between starting over and ending the
 * plugin, and keeps that choice in step with EndState.ReturnToEnd. OnUpdateUI copies the state's
 * flag into the two radio buttons. A change to the first button copies its Checked value back into
 * the flag. Both buttons sit in one group box and so exclude each other; choosing the second
 * button clears the first, which raises the first button's handler with false.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using HLBAssistant.BusinessLogic.StateMachine;
using HLBAssistant.BusinessLogic.StateMachine.States;
using Session.PlugIns;
using BaseUI.GUI;

namespace HLBAssistant.GUI.Content.States
{
    internal class ContentEnd : ContentMainBase
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent form of this content window.</param>
        /// <param name="state">The state which controls this content window.</param>
        internal ContentEnd( PlugInFriendlyForm parent, HLBAssistant.BusinessLogic.StateMachine.States.EndState state )
            :
        base( parent, state )
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Convert from base type to specialized type.
        /// </summary>
        internal HLBAssistant.BusinessLogic.StateMachine.States.EndState WizardState
        {
            // Returns null if the stored state is not an EndState.
            get { return base.WizardState as HLBAssistant.BusinessLogic.StateMachine.States.EndState; }
        }

        private RadioButton radioButton2;

        private RadioButton radioButton1;

        private NiceGroupBox niceGroupBox1;
        /// <summary>
        /// radioButton1 starts checked, which matches the true default of ReturnToEnd. Its handler
        /// is attached after Checked is set, so this first value is never written back to the
        /// state.
        /// </summary>
        private void InitializeComponent()
        {
            this.niceGroupBox1 = new BaseUI.GUI.NiceGroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.niceGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // niceGroupBox1
            // 
            this.niceGroupBox1.Controls.Add( this.radioButton2 );
            this.niceGroupBox1.Controls.Add( this.radioButton1 );
            this.niceGroupBox1.Image = null;
            this.niceGroupBox1.Location = new System.Drawing.Point( 227, 279 );
            this.niceGroupBox1.Name = "niceGroupBox1";
            this.niceGroupBox1.Size = new System.Drawing.Size( 315, 208 );
            this.niceGroupBox1.TabIndex = 0;
            this.niceGroupBox1.TabStop = false;
            this.niceGroupBox1.Text = "Was wollen Sie nun tun?";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point( 65, 105 );
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size( 184, 17 );
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "Nein, ich will das Plugin beenden!";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point( 65, 65 );
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size( 156, 17 );
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Ja, ich will erneut beginnen!";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler( this.radioButton1_CheckedChanged );
            // 
            // ContentEnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Controls.Add( this.niceGroupBox1 );
            this.Name = "ContentEnd";
            this.Size = new System.Drawing.Size( 768, 590 );
            this.niceGroupBox1.ResumeLayout( false );
            this.niceGroupBox1.PerformLayout();
            this.ResumeLayout( false );

        }

        #region Events

        /// <summary>
        /// Update the user interface.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        protected override void OnUpdateUI( object sender, EventArgs e )
        {
            // call base - do not remove
            base.OnUpdateUI( sender, e );

            // set correct RadioButton
            if ( WizardState.ReturnToEnd )
            {
                // When this changes Checked, CheckedChanged writes the same value back to
                // ReturnToEnd, so the event does not loop.
                radioButton1.Checked = true;
                radioButton2.Checked = false;

            }
            else
            {
                // Example: with ReturnToEnd false, clearing radioButton1 raises the handler, which
                // stores false again; radioButton2 is then checked.
                radioButton1.Checked = false;
                radioButton2.Checked = true;
            }

            // force refresh
            this.Refresh();
        }

        /// <summary>
        /// Only radioButton1 has a handler. A click on radioButton2 reaches this method because it
        /// clears radioButton1.
        /// </summary>
        private void radioButton1_CheckedChanged( object sender, EventArgs e )
        {
            // check and set current value
            WizardState.ReturnToEnd = radioButton1.Checked;
        }

        #endregion
    }
}
