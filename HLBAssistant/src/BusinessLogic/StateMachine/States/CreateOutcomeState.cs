using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.Interfaces;
using Session.PlugIns;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    /// <summary>
    /// Wizard step for importing outcomes. It is skipped when the host has no outcome connector,
    /// and it always leads to CreateModuleState.
    /// </summary>
    internal class CreateOutcomeState : WizardState
    {
        #region Constructor

        internal CreateOutcomeState( WizardStateMachine wizardStateMachine )
            :
            base( wizardStateMachine )
        { }

        #endregion

        #region Property

        /// <summary>
        /// State become finished by any continue action.
        /// </summary>
        internal override bool IsStateComplete
        {
            // Always true, so TransitionToNextState and
            // TransitionToNextStateIgnoringIsStateCompleted pick the same successor here.
            get { return true; }
        }

        #endregion

        #region Content

        /// <summary>
        /// Get the main content window for this state.
        /// </summary>
        /// <param name="parent">parent form of the content</param>
        /// <returns>content for given state</returns>
        internal override PlugInFriendlyUserControl GetContentWindow( PlugInFriendlyForm parent )
        {
            return new HLBAssistant.GUI.Content.States.ContentCreateOutcome( parent, this );
        }

        #endregion

        #region Transition

        /// <summary>
        /// Transition to "Create Module State", if the state is complete.
        /// </summary>
        internal override void TransitionToNextState()
        {
            if ( IsStateComplete )
            {
                SetNextState( typeof( CreateModuleState ) );
            }
        }

        /// <summary>
        /// Transition to "Create Module State" in each case.
        /// </summary>
        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState( typeof( CreateModuleState ) );
        }

        /// <summary>
        /// This sate has some correction to do before the first show of the relating form.
        /// </summary>
        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            // Without an outcome connector there is nothing to import, so the form is never shown.
            if ( ConnectorHost.Instance.OutcomeConnector == null )
            {
                // The next state is set before returning Next, so the caller can advance without
                // asking this state again.
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
