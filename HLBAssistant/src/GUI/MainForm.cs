/*
 * Hosts the wizard. It builds the state machine from the two chosen models, shows the current
 * state's page in the panel and advances when the Next button is clicked. On each advance, a state
 * can skip its page or close the form through Pre_ShowForm before the new page replaces the old
 * one via Content. The Cancel button, and a Close answer from a state, both close the form.
 */
using System;
using System.Collections.Generic;
using Session.PlugIns;
using RemoteObjects.ObjectTree.Language;
using System.Windows.Forms;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.BusinessLogic.StateMachine;
using HlbLanguage.Service;
using HlbLanguage.Service.Configuration;

namespace HLBAssistant.GUI
{
    internal partial class MainForm : PlugInFriendlyForm
    {
        #region Fields
        /// <summary>
        /// The page currently inside panel; it is swapped only through the Content property.
        /// </summary>
        private PlugInFriendlyUserControl content;
        private Button buttonNext;        
        private Button buttonOkCancel;
        private Panel panel;
        private Button buttonSettings;
        private WizardStateMachine wizardStateMachine;
        #endregion

        /// <summary>
        /// This is the constructor of the Mainform. Here the first state is
        /// initialized.
        /// </summary>
        internal MainForm(RemoteObjects.ObjectTree.Model.IModel selectedValueBundleTypeModel, RemoteObjects.ObjectTree.Model.IModel selectedValueBundleInstanceModel)
        {
            InitializeComponent();

            wizardStateMachine = new WizardStateMachine(new HlbLanguageServiceProvider(selectedValueBundleTypeModel, selectedValueBundleInstanceModel, new HlbLanguageServiceConfiguration()));
            WizardStateMachine.CurrentState.Pre_ShowForm();
            // At startup PreviousState is null, so WelcomeState's Pre_ShowForm yields Show and the
            // welcome page is the first one displayed.
            Content = WizardStateMachine.CurrentState.GetContentWindow(this);
            Content.Dock = DockStyle.Fill;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            HLBAssistantSettingsForm newForm = new HLBAssistantSettingsForm();
            newForm.ShowDialog();            
        }

        #region Properties
        
        internal PlugInFriendlyUserControl Content
        {
            get
            {
                return content;
            }

            // Removes the old page from panel before adding the new one, so only one page is
            // hosted at a time; assigning null just clears the panel.
            set
            {
                if (content != null)
                {
                    panel.Controls.Remove(content);
                }

                content = value;

                if (content != null)
                {
                    panel.Controls.Add(content);
                    content.Dock = DockStyle.Fill;
                }
            }
        }

        internal WizardStateMachine WizardStateMachine
        {
            get { return wizardStateMachine; }
        }

        #endregion

        #region Eventhandler
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (WizardStateMachine.CurrentState.IsStateComplete)
            {
                Pre_ShowForm_Action actionState = Pre_ShowForm_Action.Next;

                // Keeps advancing while a state answers Next, so skipped steps are never
                // displayed. Example: leaving EndState moves to WelcomeState. If
                // EndState.ReturnToEnd is false, the welcome state answers Close and the form
                // closes; otherwise it answers Show, the loop stops and the welcome page returns.
                do
                {
                    WizardStateMachine.TransitionToNextState();
                    actionState = WizardStateMachine.CurrentState.Pre_ShowForm();
                    if (actionState == Pre_ShowForm_Action.Close)
                    {                        
                        this.buttonOkCancel_Click(this, EventArgs.Empty);
                    }                    
                } while (actionState == Pre_ShowForm_Action.Next);
                
                
                Content = WizardStateMachine.CurrentState.GetContentWindow(this);
                this.UpdateUI();                
                
            }
        }
        
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);
            this.Refresh();
            // Forwards the update to the hosted page; Content is set in the constructor, so it is
            // non-null by the time this runs.
            Content.UpdateUI();
        }

        private void buttonOkCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
