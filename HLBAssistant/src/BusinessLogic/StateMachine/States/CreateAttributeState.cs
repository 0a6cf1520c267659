/*
 * Wizard step for attributes that sits before CreateOutcomeState. Pre_ShowForm reads the shared
 * ConnectorHost singleton. When no attribute connector is registered, the step sets
 * CreateOutcomeState as the next state itself and returns Next. Otherwise it returns Show, and
 * GetContentWindow supplies a ContentCreateAttribute bound to this state.
 */
using System;
using System.Windows.Forms;
using HlbLanguage;
using HlbLanguage.Service;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;
using HLBAssistant.GUI.Content.States;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    class CreateAttributeState :
         WizardState
    {
        internal CreateAttributeState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
        }

        #region Properties

        /// <summary>
        /// Constant true, so TransitionToNextState always advances and behaves exactly like the
        /// ignoring variant.
        /// </summary>
        internal override Boolean IsStateComplete
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Methods

        internal override PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            return new ContentCreateAttribute(parent, this);
        }

        internal override void TransitionToNextState()
        {
            if (IsStateComplete)
            {
                SetNextState(typeof(CreateOutcomeState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState(typeof(CreateOutcomeState));
        }

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            ConnectorHost connectorHost = ConnectorHost.Instance;
            if(connectorHost.AttributeConnector == null)
            {
                // The successor is set before Next is returned, so the step is passed over with
                // the following state already chosen.
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
