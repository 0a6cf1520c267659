/*
 * Base of every state. It holds its machine and the list of states it may move to. SetNextState
 * picks the successor from that list by exact runtime type and stores it on the machine.
 */
using System;
using Security.Exceptions;

namespace Security.StateMachines
{
    /// <summary>
    /// Zustand des Zustandautomaten für die Übergänge vom Zustand zum nächstens gültigen Zustand.
    /// </summary>
    internal abstract class State
    {
        protected StateMachine _stateMachine;
        private State[] _nextStates;

        internal State(StateMachine stateMachine)
        {
            _stateMachine = stateMachine;
        }

        internal void SetTransitions(State[] states)
        {
            // Must be called before SetNextState, because the foreach over a null list throws
            // NullReferenceException.
            _nextStates = states;
        }

        protected void SetNextState(Type stateType)
        {
            // NextState is cleared first so that a failed lookup shows up as null below.
            _stateMachine.NextState = null;
            foreach (State state in _nextStates)
            {
                // The type must match exactly, so subclasses of the requested type do not count.
                // The first match wins.
                if (state.GetType() == stateType)
                {
                    _stateMachine.NextState = state;
                    break;
                }
            }
            if (_stateMachine.NextState == null)
            {
                throw new SecuritySinkException("Interner Fehler!\nEin Versuch, den nächsten State der StateMachine zu setzen ist fehlgeschlagen! NextState := NULL!");
            }
        }
    }
}
