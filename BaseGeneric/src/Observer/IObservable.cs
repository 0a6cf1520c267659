namespace BaseGeneric.Observer
{
    using System;

    /// <summary>
    /// Schnittstelle für das Observable/Observer-Muster: "Observable".
    /// </summary>
    public interface IObservable
    {
        /// <summary>
        /// Benachrichtigt die Observer über eine Änderung des Zustandes des Subjekts.
        /// </summary>
        void NotifyObservers();

        /// <summary>
        /// Meldet einen Observer für das Subjekt an.
        /// </summary>
        /// <param name="observer">Der anzumeldende Observer.</param>
        void RegisterObserver(IObserver observer);

        /// <summary>
        /// Meldet einen Observer für das Subjekt ab.
        /// </summary>
        /// <param name="observer">Der abzumeldende Observer.</param>
        void UnregisterObserver(IObserver observer);
    }
}
