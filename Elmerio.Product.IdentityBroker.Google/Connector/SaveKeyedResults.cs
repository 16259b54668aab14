namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// The outcome of a save by key, collected in memory.
    /// </summary>
    public class SaveKeyedResults<TKey> : ISaveKeyedResults<TKey>
    {
        private readonly ConcurrentDictionary<TKey, Exception> _Failures = new ConcurrentDictionary<TKey, Exception>();

        /// <summary>The keys that failed, each with its error.</summary>
        public IDictionary<TKey, Exception> Failures
        {
            get { return _Failures; }
        }

        /// <inheritdoc />
        public void SetFailed(TKey key, Exception exception)
        {
            _Failures[key] = exception;
        }

        /// <inheritdoc />
        public void SetFailed(IEnumerable<TKey> keys, Exception exception)
        {
            foreach (var key in keys) SetFailed(key, exception);
        }
    }
}
