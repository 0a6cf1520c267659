/*
 * Drives the wizard as a fixed ring of steps. The constructor creates one instance of each state,
 * links each to exactly one successor and starts at the welcome state. Advancing has two phases:
 * TransitionToNextState first asks the current state to act, and the machine only moves if
 * NextState holds a value afterwards, recording the old step in PreviousState. The language
 * service provider passed in at construction is kept here for the states that reach the machine.
 */
using HLBAssistant.BusinessLogic.StateMachine.States;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using HlbLanguage.Service;
using HlbLanguage.Service.Configuration;

namespace HLBAssistant.BusinessLogic.StateMachine
{
    internal class WizardStateMachine
    {
        #region Fields

        private WizardState _CurrentState;
        private WizardState _NextState;
        /// <summary>
        /// Null until the first successful move; WelcomeState reads it to tell whether it was
        /// reached from EndState.
        /// </summary>
        private WizardState _PreviousState;
        private HlbLanguageServiceProvider _HlbLanguageServiceProvider;

        #endregion

        internal WizardStateMachine(HlbLanguageServiceProvider hlbLanguageServiceProvider)
        {                        
            _HlbLanguageServiceProvider = hlbLanguageServiceProvider;

            //Setup up instances of all states
            WelcomeState welcomeState = new WelcomeState(this);
            CreateResourcesState createResourcesState = new CreateResourcesState(this);
            CreateCustomerResourceState createCustomerResourceState = new CreateCustomerResourceState(this);
            CreateCostCenterState createCostCenterState = new CreateCostCenterState(this);
            CreateBusinessUnitState createBusinessUnitState = new CreateBusinessUnitState(this);
            CreateLifecycleStageState createLifecycleStageState = new CreateLifecycleStageState(this);
            CreateAttributeState createAttributeState = new CreateAttributeState(this);
            CreateOutcomeState createOutcomeState = new CreateOutcomeState(this);
            CreateModuleState createModuleState = new CreateModuleState(this);
            CreateValueBundleTypeState createValueBundleTypeState = new CreateValueBundleTypeState(this);
            EndState createEndState = new EndState(this);

            // Setup all transitions
            welcomeState.SetTransitions(new WizardState[] { createResourcesState });
            createResourcesState.SetTransitions(new WizardState[] { createCustomerResourceState });
            createCustomerResourceState.SetTransitions(new WizardState[] { createCostCenterState });
            createCostCenterState.SetTransitions(new WizardState[] { createBusinessUnitState });
            createBusinessUnitState.SetTransitions(new WizardState[] { createLifecycleStageState });
            createLifecycleStageState.SetTransitions(new WizardState[] { createAttributeState });
            createAttributeState.SetTransitions(new WizardState[] { createOutcomeState });
            createOutcomeState.SetTransitions(new WizardState[] { createModuleState });
            createModuleState.SetTransitions(new WizardState[] { createValueBundleTypeState });
            createValueBundleTypeState.SetTransitions(new WizardState[] { createEndState });
            // Closes the ring: after EndState the wizard comes back to WelcomeState, whose
            // Pre_ShowForm then decides whether to show itself or close the form.
            createEndState.SetTransitions(new WizardState[] { welcomeState });
            
            // Set current state
            _CurrentState = welcomeState;
        }
                

        #region Properties
        internal WizardState CurrentState
        {
            get { return _CurrentState; }
            set { _CurrentState = value; }
        }

        /// <summary>
        /// Read right after the current state's TransitionToNextState call; a non-null value is the
        /// step to move to, and it is reset to null after every move.
        /// </summary>
        internal WizardState NextState
        {
            get { return _NextState; }
            set { _NextState = value; }
        }

        internal WizardState PreviousState
        {
            get { return _PreviousState; }
            set { _PreviousState = value; }
        }
        
        /// <summary>
        /// Fixed at construction and read-only, so every state sees the same provider.
        /// </summary>
        public HlbLanguageServiceProvider HlbLanguageServiceProvider
        {
            get { return _HlbLanguageServiceProvider; }
        }
        
        #endregion

        #region Statemachine

        /// <summary>
        /// If NextState is still null after the current state's call, the current and previous
        /// states stay unchanged, so a refused move leaves the machine as it was.
        /// </summary>
        internal void TransitionToNextState()
        {            
            _CurrentState.TransitionToNextState();
            if (_NextState == null)
            {
                return;
            }
            _PreviousState = _CurrentState;
            _CurrentState = _NextState;
            // Cleared so that a leftover successor cannot trigger a move on a later call in which
            // the state picks none.
            _NextState = null;
        }

        #endregion
    }
}
