/*
 * Wizard step for customer resources, placed before CreateCostCenterState. Pre_ShowForm asks the
 * ConnectorHost singleton for CustomerResourceConnetor. If that is null, the step sets
 * CreateCostCenterState as its successor and returns Next; otherwise it returns Show.
 * GetContentWindow builds a ContentCreateCustomerResource bound to this state.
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
    class CreateCustomerResourceState :
        WizardState
    {
        #region Constructor
        internal CreateCustomerResourceState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Hard-wired to true, which makes TransitionToNextState and the ignoring variant
        /// interchangeable.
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

        internal override void TransitionToNextState()
        {
            if (IsStateComplete)
            {
                SetNextState(typeof(CreateCostCenterState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState(typeof(CreateCostCenterState));
        }

        internal override PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            return new ContentCreateCustomerResource(parent, this);
        }

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            ConnectorHost connectorHost = ConnectorHost.Instance;
            if (connectorHost.CustomerResourceConnetor == null)
            {
                // Choosing the successor here hands a missing connector straight on to the cost
                // center step, whose Pre_ShowForm makes its own connector check.
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
