/*
 * Wizard step for cost centers, followed by CreateBusinessUnitState. Pre_ShowForm skips the step
 * when the ConnectorHost singleton has no cost center connector. Otherwise it fills two lists
 * before returning Show: the cost centers already known through the state machine's HLB language
 * service provider, and those the connector offers. ContentCreateCostCenter receives this state,
 * so it can read both lists through the public properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HlbLanguage;
using HlbLanguage.Service;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;
using HLBAssistant.GUI.Content.States;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    class CreateCostCenterState :
        WizardState
    {
        #region Fields
        /// <summary>
        /// Filled by Pre_ShowForm from CostCenterService.GetAll; null until a Pre_ShowForm call
        /// gets past the connector check.
        /// </summary>
        ICollection<CostCenter> _CostCenterFromH2;
        /// <summary>
        /// Filled from the connector's GetCostCenterList; stays null whenever the step was skipped.
        /// </summary>
        ICollection<CostCenter> _CostCenterFromConnector;
        #endregion

        #region Constructor
        internal CreateCostCenterState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Always true, so both transitions pick CreateBusinessUnitState.
        /// </summary>
        internal override Boolean IsStateComplete
        {
            get
            {
                return true;
            }
        }

        public ICollection<CostCenter> CostCenterFromConnector
        {
            get { return _CostCenterFromConnector; }
            set { _CostCenterFromConnector = value; }
        }

        public ICollection<CostCenter> CostCenterFromH2
        {
            get { return _CostCenterFromH2; }
            set { _CostCenterFromH2 = value; }
        }
        #endregion

        #region Methods

        internal override void TransitionToNextState()
        {
            if (IsStateComplete)
            {
                SetNextState(typeof(CreateBusinessUnitState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            SetNextState(typeof(CreateBusinessUnitState));
        }

        internal override PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            return new ContentCreateCostCenter(parent, this);
        }

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            ConnectorHost connectorHost = ConnectorHost.Instance;
            if (connectorHost.CostCenterConnector == null)
            {
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            // Both lists are fetched anew on every Pre_ShowForm call that passes the check,
            // replacing whatever the properties held before.
            CostCenterService costCenterService = StateMachine.HlbLanguageServiceProvider.GetCostCenterService();
            CostCenterFromH2 = costCenterService.GetAll();

            if (connectorHost.CostCenterConnector != null)
            {
                CostCenterFromConnector = connectorHost.CostCenterConnector.GetCostCenterList();
            }

            return Pre_ShowForm_Action.Show;
        }

        #endregion
    }
}
