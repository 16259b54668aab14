namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// The outcome of saving entities, collected in memory.
    /// </summary>
    public class SaveEntityResults<TEntity, TKey> : ISaveEntityResults<TEntity, TKey>
    {
        private readonly ConcurrentDictionary<TEntity, Exception> _Failures = new ConcurrentDictionary<TEntity, Exception>();

        /// <summary>The entities that failed, each with its error.</summary>
        public IDictionary<TEntity, Exception> Failures
        {
            get { return _Failures; }
        }

        /// <inheritdoc />
        public void SetFailed(TEntity entity, Exception exception)
        {
            _Failures[entity] = exception;
        }

        /// <inheritdoc />
        public void SetFailed(IEnumerable<TEntity> entities, Exception exception)
        {
            foreach (var entity in entities) SetFailed(entity, exception);
        }
    }
}
