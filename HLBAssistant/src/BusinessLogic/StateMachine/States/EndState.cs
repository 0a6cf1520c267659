using System;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.Interfaces;
using Session.PlugIns;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    /// <summary>
    /// Last wizard state. Whichever option the user picks, both transitions lead back to
    /// WelcomeState.
    /// </summary>
    internal class EndState : WizardState
    {
        #region Property

        /// <summary>
        /// Starts as true to match radioButton1, which the designer checks by default.
        /// </summary>
        private bool _ReturnToEnd = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="wizardStateMachine">The state machine object holding this object.</param>
        internal EndState( WizardStateMachine wizardStateMachine )
            :
            base( wizardStateMachine )
        { }

        /// <summary>
        /// Return to end-state for another try instead of ending the plugin.
        /// </summary>
        internal bool ReturnToEnd
        {
            // Plain store with no notification; the content picks up the value only on its next
            // OnUpdateUI.
            set
            {
                _ReturnToEnd = value;
            }
            get
            {
                return _ReturnToEnd;
            }
        }

        /// <summary>
        /// State become finished by any continue action.
        /// </summary>
        internal override bool IsStateComplete
        {
            // Always true, so continuing from here always reaches WelcomeState; ReturnToEnd does
            // not affect the transition.
            get { return true; }
        }

        #endregion

        #region Action

        /// <summary>
        /// Formular correction before it becomes shown.
        /// </summary>
        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            // No connector is needed here, so the form is always shown.
            return Pre_ShowForm_Action.Show;
        }

        #endregion

        #region Transition

        /// <summary>
        /// Transition to "Welcome State", if relating result exists.
        /// </summary>
        internal override void TransitionToNextState()
        {
            // The guard always passes because IsStateComplete is constant true.
            if ( IsStateComplete )
            {
                SetNextState( typeof( WelcomeState ) );
            }
        }

        /// <summary>
        /// Transition to "Welcome State" in each case.
        /// </summary>
        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState( typeof( WelcomeState ) );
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
            return new HLBAssistant.GUI.Content.States.ContentEnd( parent, this );
        }

        #endregion
    }
}
