namespace BaseGeneric.Observer
{
    using System;

    /// <summary>
    /// Schnittstelle für das Observable/Observer-Muster: "Observer".
    /// </summary>
    public interface IObserver
    {
        /// <summary>
        /// Wird aufgerufen, sobald eine observierte Entität ihren Inhalt geändert hat.
        /// </summary>
        /// <param name="ooi">Subjekt, zu dem ein Update erfolgt.</param>
        void NotifyOnChange(IObservable ooi);

        /// <summary>
        /// Wird aufgerufen, sobald eine observierte Entität die Observierung beendet.
        /// </summary>
        /// <param name="ooi">Subjekt, für das die Observierung beendet wird.</param>
        void NotifyOnDestruct(IObservable ooi);
    }
}
