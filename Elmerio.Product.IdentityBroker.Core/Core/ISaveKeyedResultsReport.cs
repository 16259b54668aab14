using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The outcome of deleting entities by id.</summary>
    public interface ISaveKeyedResultsReport<TKey>
    {
        /// <summary>The deleted ids.</summary>
        IEnumerable<TKey> Successful { get; }
        /// <summary>The ids that failed, with why.</summary>
        IEnumerable<KeyValuePair<TKey, Exception>> Failures { get; }
    }
}
