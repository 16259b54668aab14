/*
 * Holds the result of saving adapter entities as two fixed lists: the entities that were saved,
 * and each entity that failed paired with the exception that stopped it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>The outcome of saving entities.</summary>
    public class SaveEntityResultsReport : ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>
    {
        /// <summary>Creates the report.</summary>
        public SaveEntityResultsReport(IEnumerable<IAdapterEntity> successful, IEnumerable<KeyValuePair<IAdapterEntity, Exception>> failures)
        {
            // ToList enumerates each sequence once, here, so a lazy query passed in runs at
            // construction and later reads see that snapshot; a null argument throws at this
            // point.
            Successful = successful.ToList();
            Failures = failures.ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IAdapterEntity> Successful { get; private set; }
        /// <inheritdoc />
        public IEnumerable<KeyValuePair<IAdapterEntity, Exception>> Failures { get; private set; }
    }
}
