using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.Interfaces;
using Session.PlugIns;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    /// <summary>
    /// Wizard step for importing business units. It is skipped when the host has no business unit
    /// connector, and it always leads to CreateLifecycleStageState.
    /// </summary>
    internal class CreateBusinessUnitState : WizardState
    {
        #region Constructor

        internal CreateBusinessUnitState( WizardStateMachine wizardStateMachine )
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
            // Constant true, so both transition methods pick the same successor.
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
            return new HLBAssistant.GUI.Content.States.ContentCreateBusinessUnit( parent, this );
        }

        #endregion

        #region Transition

        /// <summary>
        /// Transition to "Create Lifecycle Stage State", if the state is complete.
        /// </summary>
        internal override void TransitionToNextState()
        {
            if ( IsStateComplete )
            {
                SetNextState( typeof( CreateLifecycleStageState ) );
            }
        }

        /// <summary>
        /// Transition to "Create Lifecycle Stage State" in each case.
        /// </summary>
        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState( typeof( CreateLifecycleStageState ) );
        }

        /// <summary>
        /// This sate has some correction to do before the first show of the relating form.
        /// </summary>
        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            // Checked before each showing, so the step is skipped whenever the host has no
            // business unit connector.
            if ( ConnectorHost.Instance.BusinessUnitConnector == null )
            {
                // The successor must be set before Next is returned, or the caller would have no
                // state to move to.
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            // A connector exists, so the import form is shown.
            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
