/*
 * Holds the result of deleting entities by id as two fixed lists: the ids that succeeded, and each
 * failed id paired with its exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>The outcome of deleting entities.</summary>
    public class SaveKeyedResultsReport : ISaveKeyedResultsReport<Guid>
    {
        /// <summary>Creates the report.</summary>
        public SaveKeyedResultsReport(IEnumerable<Guid> successful, IEnumerable<KeyValuePair<Guid, Exception>> failures)
        {
            // Both sequences are copied into lists now, so a deferred query is run exactly once
            // and cannot change afterwards; null for either argument throws.
            Successful = successful.ToList();
            Failures = failures.ToList();
        }

        /// <inheritdoc />
        public IEnumerable<Guid> Successful { get; private set; }
        /// <inheritdoc />
        public IEnumerable<KeyValuePair<Guid, Exception>> Failures { get; private set; }
    }
}
