/*
 * Value bundle type step, whose successor is always EndState. Pre_ShowForm sets EndState and
 * returns Next when the ConnectorHost singleton has no value bundle type connector, and returns
 * Show otherwise. GetContentWindow supplies a ContentCreateValueBundleType bound to this state.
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
    class CreateValueBundleTypeState :
         WizardState
    {
        internal CreateValueBundleTypeState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
        }

        #region Properties

        /// <summary>
        /// Constant true, so TransitionToNextState never differs from
        /// TransitionToNextStateIgnoringIsStateCompleted.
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
            return new ContentCreateValueBundleType(parent, this);
        }

        internal override void TransitionToNextState()
        {
            if (IsStateComplete)
            {
                SetNextState(typeof(EndState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState(typeof(EndState));
        }

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            ConnectorHost connectorHost = ConnectorHost.Instance;
            // Only the presence of the value bundle type connector decides; this step reads no
            // data from the connector or from the language service.
            if(connectorHost.ValueBundleTypeConnector == null)
            {
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
