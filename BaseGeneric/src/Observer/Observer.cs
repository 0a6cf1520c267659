namespace BaseGeneric.Observer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Basisklasse für einfache Observer des Observable/Observer-Musters.
    /// </summary>
    public abstract class Observer : IObserver
    {
        /// <summary>
        /// Liste der beobachteten Observables.
        /// </summary>
        private List<IObservable> _observables;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Observer()
        {
            // Keeps the observer's side of each registration so both sides can be undone together.
            _observables = new List<IObservable>();
        }

        /// <summary>
        /// Meldet den Observer von allen Subjekten ab.
        /// </summary>
        ~Observer()
        {
            // Runs on the finalizer thread in no fixed order, and the observables may already be
            // finalized; it also never runs while an observable still holds a reference to this
            // observer.
            foreach (IObservable observable in _observables)
                observable.UnregisterObserver(this);
        }

        /// <summary>
        /// Beginnt die Observierung der gegebenen Entität.
        /// </summary>
        /// <param name="ooi">Entität zur Observierung.</param>
        public void StartObservation(IObservable ooi)
        {
            // Duplicate calls are ignored, so each observable is registered once.
            if (_observables.Contains(ooi))
                return;

            // Registers on the observable first; if that throws, the local list stays unchanged.
            ooi.RegisterObserver(this);

            _observables.Add(ooi);
        }

        /// <summary>
        /// Stoppt die Observierung der gegebenen Entität.
        /// </summary>
        /// <param name="ooi">Entität, deren Observierung gestoppt werden soll.</param>
        public void StopObservation(IObservable ooi)
        {
            if (!_observables.Contains(ooi))
                return;

            ooi.UnregisterObserver(this);

            _observables.Remove(ooi);
        }

        /// <summary>
        /// Schnittstelle.
        /// Wird aufgerufen, sobald ein Subjekt seinen Inhalt geändert hat.
        /// </summary>
        /// <param name="ooi">Subjekt, zu dem ein Update erfolgt.</param>
        public abstract void NotifyOnChange(IObservable ooi);

        /// <summary>
        /// Wird aufgerufen, sobald die Observierung eines Subjekt durch den Observer beendet wird.
        /// </summary>
        /// <param name="ooi">Subjekt, für das die Observierung beendet wird.</param>
        public virtual void NotifyOnDestruct(IObservable ooi)
        {
            // Default reaction to an observable ending: drop the registration on both sides.
            StopObservation(ooi);
        }
    }
}
