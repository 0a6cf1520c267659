using HLBAssistant.GUI.Content;
using Session.PlugIns;
using HLBAssistant.GUI.Content.States;
using BaseUI.GUI;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    /// <summary>
    /// First wizard step, where the user chooses between a new project and loading a project.
    /// </summary>
    internal class WelcomeState : WizardState
    {
        #region Fields
        private bool _RadioButtonLoadProjekt = false;
        private bool _RadioButtonNewProjekt = true;
        #endregion
                                
        internal WelcomeState(WizardStateMachine wizardStateMachine) : base(wizardStateMachine) { }
        
        /// <summary>
        /// This function returns a bool value for the defining, if a state is complete 
        /// or not. 
        /// </summary>
        internal override bool IsStateComplete
        {
            get 
            {
                // An exclusive or: complete only when exactly one flag is set, so both true or
                // both false blocks the transition. With the defaults (new true, load false) the
                // step is complete from the start.
                if ((_RadioButtonNewProjekt == true && _RadioButtonLoadProjekt == false) || 
                    (_RadioButtonNewProjekt == false && _RadioButtonLoadProjekt == true))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }            
        }

        internal override PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            return new ContentMainWelcome(parent, this);
        }

        #region Properties
        /// <summary>
        /// This function returns a bool value, if the RadioButtonNewProjekt is checked or not checked.
        /// Default value ist TRUE.
        /// </summary>
        internal bool RadioButtonNewProjekt
        {
            get { return _RadioButtonNewProjekt; }
            set { _RadioButtonNewProjekt = value; }
        }

        /// <summary>
        /// This function returns a bool value, if the RadioButtonLoadProjekt is checked or not checked.
        /// Default value ist false.
        /// </summary>
        internal bool RadioButtonLoadProjekt
        {
            get { return _RadioButtonLoadProjekt; }
            set { _RadioButtonLoadProjekt = value; }
        }
        
        #endregion

        #region Statemachine

        /// <summary>
        /// This procedure transit to the nexted State, if the radiobuttons are correct.
        /// </summary>
        internal override void TransitionToNextState()
        {
            
            // When incomplete, no next state is set, and the state machine then keeps the current
            // state.
            if (IsStateComplete)
            {
                SetNextState(typeof(CreateResourcesState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {            
            // Both choices lead to CreateResourcesState. The load flag does not change the target
            // here.
            SetNextState(typeof(CreateResourcesState));            
        }
                
        #endregion                

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            // Exact type match, so a subclass of EndState does not count. After the end step, the
            // welcome page is shown again only if ReturnToEnd is set. Otherwise Close is returned,
            // and MainForm closes the wizard.
            if (this.StateMachine.PreviousState != null && this.StateMachine.PreviousState.GetType() == typeof(EndState))
            {
                if (!((EndState)this.StateMachine.PreviousState).ReturnToEnd)
                {
                    return Pre_ShowForm_Action.Close;
                }
            }
            return Pre_ShowForm_Action.Show;
        }
                
    }               
}
