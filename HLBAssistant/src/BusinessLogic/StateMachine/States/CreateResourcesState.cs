/*
 * A wizard step that, before its page is shown, loads the resources already stored through the
 * language service and the resources offered by the resource connector, then hands both lists to
 * ContentCreateResources. When ConnectorHost has no resource connector, the step moves straight on
 * to CreateCustomerResourceState instead of showing a page.
 */
using System.Collections.Generic;
using HLBAssistant.GUI.Content.States;
using Session.PlugIns;
using HlbLanguage;
using HlbLanguage.Service;

namespace HLBAssistant.BusinessLogic.StateMachine.States
{
    class CreateResourcesState : WizardState
    {
        private ICollection<Resource> _ResourcesFromH2;
        private ICollection<Resource> _ResourcesFromConnector;

        internal CreateResourcesState(WizardStateMachine wizardStateMachine)
            : base(wizardStateMachine)
        {
            // Both lists start empty, not null, so the page sees empty collections if it reads
            // them before Pre_ShowForm has filled them.
            _ResourcesFromH2 = new List<Resource>();
            _ResourcesFromConnector = new List<Resource>();
        }

        internal ICollection<Resource> ResourcesFromH2
        {
            get { return _ResourcesFromH2; }
            set { _ResourcesFromH2 = value; }
        }

        internal ICollection<Resource> ResourcesFromConnector
        {
            get { return _ResourcesFromConnector; }
            set { _ResourcesFromConnector = value; }
        }

        internal override PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            return new ContentCreateResources(parent, this);
        }

        internal override bool IsStateComplete
        {
            get { return true; }
        }

        internal override void TransitionToNextState()
        {
            // IsStateComplete is always true here, so this always advances to
            // CreateCustomerResourceState.
            if (IsStateComplete)
            {
                base.SetNextState(typeof(CreateCustomerResourceState));
            }
        }

        internal override void TransitionToNextStateIgnoringIsStateCompleted()
        {
            base.SetNextState(typeof(CreateCustomerResourceState));
        }

        internal override Pre_ShowForm_Action Pre_ShowForm()
        {
            // Existiert kein Resourcen-Connector, wird dieser Schritt
            // übersprungen, anstatt etwas anzuzeigen
            if (ConnectorHost.Instance.ResourceConnector == null)
            {
                // Returning Next after the following state has been set tells the caller to go on
                // without showing this page.
                TransitionToNextStateIgnoringIsStateCompleted();
                return Pre_ShowForm_Action.Next;
            }

            // The service provider comes from the owning state machine, and GetAll replaces the
            // initial empty list with whatever it returns.
            ResourceService resourceService = base.StateMachine.HlbLanguageServiceProvider.GetResourceService();

            // Hole alle vorhandenen Resourcen
            _ResourcesFromH2 = resourceService.GetAll();

            // Hole alle Resourcen des Connectors
            ConnectorHost host = ConnectorHost.Instance;
            if (host.ResourceConnector != null)
            {
                _ResourcesFromConnector = host.ResourceConnector.GetResourceList();
            }

            return Pre_ShowForm_Action.Show;
        }
    }
}
