/*
 * Keeps a list of observers with no duplicates; NotifyObservers calls NotifyOnChange on each of
 * them, passing this instance.
 */
namespace BaseGeneric.Observer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Basisklassefür einfache Observables des Observable/Observer-Musters.
    /// </summary>
    public class Observable : IObservable
    {
        /// <summary>
        /// Observer des Clients.
        /// </summary>
        private List<IObserver> _observers = new List<IObserver>();

        public void NotifyObservers()
        {
            // A copy is iterated so that an observer may register or unregister during its
            // callback without the list enumerator throwing InvalidOperationException.
            List<IObserver> observers = new List<IObserver>(_observers);

            foreach (IObserver observer in observers)
                observer.NotifyOnChange(this);
        }

        public void RegisterObserver(IObserver observer)
        {
            // Duplicates are ignored, so each observer is called once per notification.
            if (_observers.Contains(observer))
                return;

            _observers.Add(observer);
        }

        public void UnregisterObserver(IObserver observer)
        {
            if (!_observers.Contains(observer))
                return;

            _observers.Remove(observer);
        }
    }
}
