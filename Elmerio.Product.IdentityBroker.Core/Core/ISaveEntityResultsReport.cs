using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The outcome of saving entities.</summary>
    public interface ISaveEntityResultsReport<TEntity, TKey>
    {
        /// <summary>The saved entities.</summary>
        IEnumerable<TEntity> Successful { get; }
        /// <summary>The entities that failed, with why.</summary>
        IEnumerable<KeyValuePair<TEntity, Exception>> Failures { get; }
    }
}
