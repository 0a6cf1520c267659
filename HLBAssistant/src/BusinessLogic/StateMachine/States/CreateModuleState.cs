/*
 * Wizard step for modules, followed by CreateValueBundleTypeState. Pre_ShowForm checks whether the
 * ConnectorHost singleton holds a module connector. Without one, the step chooses its successor
 * and returns Next; with one, it returns Show, and GetContentWindow supplies a ContentCreateModule
 * tied to this state.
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
    class CreateModuleState :
        WizardState
    {
        internal CreateModuleState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
        }

        #region Properties

        /// <summary>
        /// Always true, so the completeness check in TransitionToNextState never holds the wizard
        /// back.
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
            return new ContentCreateModule(parent, this);
        }

        internal override void TransitionToNextState()
        {
            if (IsStateComplete)
            {
                SetNextState(typeof(CreateValueBundleTypeState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState(typeof(CreateValueBundleTypeState));
        }

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            ConnectorHost connectorHost = ConnectorHost.Instance;
            if(connectorHost.ModuleConnector == null)
            {
                // A missing connector here can chain on toward EndState, because the value bundle
                // type step skips in the same way.
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
