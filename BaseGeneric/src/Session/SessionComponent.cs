namespace BaseGeneric.Session
{
    using System;

    using BaseGeneric;

    /// <summary>
    /// Basisklasse für Komponenten einer Session.
    /// </summary>
    public abstract class SessionComponent
    {
        /// <summary>
        /// Session.
        /// </summary>
        private BaseSession _session;

        /// <summary>
        /// Initialized-Flag.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="session">Session.</param>
        protected SessionComponent(BaseSession session)
        {
            // A component is always bound to a non-null session, for its whole lifetime.
            if (session == null)
                throw new ArgumentNullException();

            _session = session;
        }

        /// <summary>
        /// Session.
        /// </summary>
        public BaseSession Session
        {
            get { return _session; }
        }

        /// <summary>
        /// Initialized-Flag.
        /// </summary>
        public bool Initialized
        {
            get { return _initialized; }
        }

        /// <summary>
        /// Initialisiert die Komponente.
        /// </summary>
        /// <returns>Initialisierung erfolgreich?</returns>
        public virtual bool Init()
        {
            // Overrides should call the base method so Initialized reflects the component's state.
            _initialized = true;

            return true;
        }

        /// <summary>
        /// Beendet die Komponente.
        /// </summary>
        /// <returns>Beendung erfolgreich?</returns>
        public virtual bool ShutDown()
        {
            // Resets the flag so Init can be called again afterwards.
            _initialized = false;

            return true;
        }
    }
}
