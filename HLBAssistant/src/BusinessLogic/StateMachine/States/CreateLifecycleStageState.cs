/*
 * Wizard step for lifecycle stages: it shows a ContentCreateLifecycleStage page and always moves
 * on to CreateAttributeState. IsStateComplete is fixed at true, so the user can never be held on
 * this page. Pre_ShowForm skips the page entirely when ConnectorHost provides no lifecycle-stage
 * connector. The target is looked up by type in the list given to SetTransitions, so that list
 * must contain a CreateAttributeState or NextState ends up null.
 */
using HLBAssistant.GUI.Content.States;
using Session.PlugIns;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    internal class CreateLifecycleStageState : WizardState
    {
        #region Constructors

        internal CreateLifecycleStageState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
        }

        #endregion

        #region Properties

        internal override bool IsStateComplete
        {
            get
            {
                // No input is required here, so the guard in TransitionToNextState always passes.
                return true;
            }
        }

        #endregion // Properties

        #region Content Management Methods

        /// <summary>
        /// Returns an instance of the content window defined by the derived class.
        /// </summary>
        /// <returns>Content Window for the current wizard state</returns>
        internal override PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            return new ContentCreateLifecycleStage(parent, this);
        }

        internal override void TransitionToNextState()
        {
            // Because IsStateComplete is constant true, this branch is always taken.
            if (this.IsStateComplete)
                this.SetNextState(typeof(CreateAttributeState));
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            this.SetNextState(typeof(CreateAttributeState));
        }
        #endregion // Content Management Methods

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            // Without a lifecycle-stage connector there is nothing to show, so NextState is set
            // before returning Next and the page is never built.
            if (ConnectorHost.Instance.LifecycleStageConnector == null)
            {
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }
            else
            {
                // Reached only when a connector exists, so GetContentWindow is called to build the
                // page.
                return Pre_ShowForm_Action.Show;
            }
        }

    }
}
