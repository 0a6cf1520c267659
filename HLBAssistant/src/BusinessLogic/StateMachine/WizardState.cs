using System;
using HLBAssistant.GUI.Content;
using HLBAssistant.BusinessLogic.StateMachine;
using Session.PlugIns;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace HLBAssistant.BusinessLogic.StateMachine
{
    /// <summary>
    /// Abstract class defining the behavior of a wizard. The wizard implements a finite state machine. This class is the base class for all states available.
    /// The abstract methods ensure that all states will define the required information the wizard needs to determine what to do in a given state. That way the WizardStateMachine
    /// doesn't use any code specific to a given state. That makes the wizard extensible, meaning new states can easily be added.
    /// </summary>
    [Serializable]
    internal abstract class WizardState : INotifyPropertyChanged
    {
        
        #region Member Variables

        protected WizardStateMachine            _StateMachine;
        /// <summary>
        /// Stays null until SetTransitions is called. SetNextState walks this array, so transitions
        /// must be set before any state tries to move on.
        /// </summary>
        protected WizardState[]                 _PossibleNextStates;
        protected PlugInFriendlyUserControl    _ContentWindow;
        
        #endregion

        #region Abstract Methods

        internal abstract bool          IsStateComplete             { get; }
        /// <summary>
        /// Called before a state's page is shown. The result tells the caller whether to display
        /// the page or move straight on.
        /// </summary>
        internal abstract Pre_ShowForm_Action           Pre_ShowForm();
        internal abstract void          TransitionToNextState();
        /// <summary>
        /// Picks the next state without checking IsStateComplete. It is used when a page is skipped
        /// rather than finished.
        /// </summary>
        internal abstract void          TransitionToNextStateIgnoringIsStateCompleted();

        #endregion // Abstract Methods

        #region Constructor

        internal WizardState(WizardStateMachine stateMachine)
        {
            this._StateMachine          = stateMachine;
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the _StateMachine member variable value
        /// </summary>
        internal WizardStateMachine StateMachine
        {
            get
            {
                return this._StateMachine;
            }
        }
        
        #endregion // Properties

        #region Content Management Methods

        /// <summary>
        /// Returns an instance of the content window defined by the derived class.
        /// </summary>
        /// <returns>Content Window for the current wizard state</returns>
        internal virtual PlugInFriendlyUserControl GetContentWindow(PlugInFriendlyForm parent)
        {
            // Fallback page is an empty control, kept in _ContentWindow. Overrides may return
            // their own page without storing it here.
            _ContentWindow = new PlugInFriendlyUserControl(parent);
            return _ContentWindow;
        }

        /// <summary>
        /// Allows the ContentController to tell each Wizard State what are legal transitions from that state.
        /// </summary>
        /// <param name="possibleNextStates"></param>
        internal void SetTransitions(WizardState[] possibleNextStates)
        {
            // The array is kept as given. Its order matters, because SetNextState takes the first
            // state whose type matches.
            this._PossibleNextStates = possibleNextStates;
        }

        /// <summary>
        /// This method should be called by all subclasses when attempting to transition to a new state. 
        /// </summary>
        /// <param name="stateType">Provides the type of state requested.</param>
        protected void SetNextState(Type stateType)
        {
            // Cleared first so that an unmatched request leaves NextState null instead of pointing
            // at an earlier target.
            this._StateMachine.NextState = null;

            // Only an exact type match counts. A subclass of stateType is not selected.
            foreach (WizardState state in this._PossibleNextStates)
                if (state.GetType() == stateType)
                {
                    this._StateMachine.NextState = state;
                    break;
                }
        }
        #endregion // Content Management Methods

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propName"></param>
        protected void OnPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Occurs when the value of a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion // INotifyPropertyChanged Members
    }
}
