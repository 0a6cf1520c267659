namespace BaseGeneric
{
    /// <summary>
    /// Zwei typisierte Werte sind ein Paar.
    /// </summary>
    /// <typeparam name="T1">Typ des ersten Wertes.</typeparam>
    /// <typeparam name="T2">Typ des zweiten Wertes.</typeparam>
    public class Pair<T1, T2>
    {
        /// <summary>
        /// Erster Wert.
        /// </summary>
        private T1 _first;

        /// <summary>
        /// Zweiter Wert.
        /// </summary>
        private T2 _second;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Pair()
        {
            // Reference types start as null and value types as zero.
            _first = default(T1);
            _second = default(T2);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="first">Erster Wert.</param>
        /// <param name="second">Zweiter Wert.</param>
        public Pair(T1 first, T2 second)
        {
            _first = first;
            _second = second;
        }

        /// <summary>
        /// Erster Wert.
        /// </summary>
        public T1 First
        {
            get { return _first; }
            set { _first = value; }
        }

        /// <summary>
        /// Zweiter Wert.
        /// </summary>
        public T2 Second
        {
            get { return _second; }
            set { _second = value; }
        }
    }
}
