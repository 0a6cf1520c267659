/*
 * Holds one cached value together with loaded and loading flags, and assigning Value also marks it
 * loaded. SynchronizedCachedValueObject guards every accessor with a per-instance lock, so each
 * single read or write is atomic. Checking IsLoaded and then reading Value still takes the lock
 * twice and is not one atomic step.
 */
using System;

namespace RemoteClient.CachedObjectTree
{
    [Serializable()]
    public class CachedValueObject<T>
    {
        public virtual T Value
        {
            get
            {
                return this._value;
            }

            set
            {
                this._value = value;
                this._isLoaded = true;
            }
        }

        /// <summary>
        /// Setting this to false makes callers that check it reload, while the old value stays
        /// readable.
        /// </summary>
        protected bool _isLoaded;
        /// <summary>
        /// The flag is only stored and returned; nothing in these classes sets it themselves.
        /// </summary>
        protected bool _isLoading;
        protected T _value = default(T);

        public CachedValueObject()
        {
        }

        public virtual bool IsLoading
        {
            get { return this._isLoading; }
            set { this._isLoading = value; }
        }
        public virtual bool IsLoaded
        {
            get { return this._isLoaded; }
            set { this._isLoaded = value; }
        }
    }

    [Serializable()]
    internal class SynchronizedCachedValueObject<T> : CachedValueObject<T>
    {
        /// <summary>
        /// Each instance has its own lock, so separate cached values never block one another.
        /// </summary>
        private object _Lock = new object();

        internal SynchronizedCachedValueObject()
        {
        }
        public override T Value
        {
            get
            {
                T value;
                lock (this._Lock)
                {
                    value = base.Value;
                }
                return value;
            }
            set
            {
                lock (this._Lock)
                {
                    base.Value = value;
                }
            }
        }
        public override bool IsLoaded
        {
            get
            {
                bool isLoaded;
                lock (this._Lock)
                {
                    isLoaded = base.IsLoaded;
                }
                return isLoaded;
            }
            set
            {
                lock (this._Lock)
                {
                    base.IsLoaded = value;
                }
            }
        }
        public override bool IsLoading
        {
            get
            {
                bool isLoading;
                lock (this._Lock)
                {
                    isLoading = base.IsLoading;
                }
                return isLoading;
            }
            set
            {
                lock (this._Lock)
                {
                   base.IsLoading = value;
                }
            }
        }
    }
}
