/*
 * Base of the state machines. It keeps the current state, the successor chosen by the running
 * state, and the state list. SetCurrentStateToNextState commits the successor and clears it, so
 * every step needs a fresh choice. Dispose only marks the machine as disposed.
 */
using System;
using Security.Exceptions;

namespace Security.StateMachines
{
    /// <summary>
    /// Diese Klasse verwaltet und steuert Zustandsübergänge.
    /// </summary>
    internal abstract class StateMachine : IDisposable
    {
        protected State _currentState;
        protected State _nextState;
        protected State[] _states;
        private bool _disposed;


        internal StateMachine()
        {
        }

        ~StateMachine()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal State NextState
        {
            get
            {
                return _nextState;
            }
            set
            {
                _nextState = value;
            }
        }

        protected void SetCurrentStateToNextState()
        {
            // Throws if no state has chosen a successor since the last commit.
            if (_nextState == null)
            {
                throw new SecuritySinkException("Interner Fehler!\nDer nächste State der StateMachine kann nicht gesetzt werden! NextState := NULL!");
            }
            _currentState = _nextState;
            // Cleared so that an old choice cannot be committed again on the next step.
            _nextState = null;
        }  
    }
}
