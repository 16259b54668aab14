/*
 * Counts, for one adapter, the requests its handlers processed. Each statistic is kept in a
 * dictionary and also added to one of five summary properties. Increment updates both, the indexer
 * reads the dictionary, and Clear zeroes both.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The counters of handled requests for one adapter.</summary>
    public class RequestHandlerAdapterReport : IRequestHandlerAdapterReport
    {
        /// <summary>
        /// Only statistics that were incremented have entries; the indexer reports 0 for the rest.
        /// </summary>
        private readonly Dictionary<RequestHandlerAdapterReportStatistics, int> _Statistics = new Dictionary<RequestHandlerAdapterReportStatistics, int>();

        /// <summary>Creates the report.</summary>
        public RequestHandlerAdapterReport(Guid adapterId)
        {
            // A report built from a null key gets Guid.Empty here.
            AdapterId = adapterId;
        }

        /// <summary>Creates the report for the adapter of a key.</summary>
        public RequestHandlerAdapterReport(IRequestHandlerReportKey key)
            : this(key == null ? Guid.Empty : key.AdapterId)
        {
        }

        /// <inheritdoc />
        public Guid AdapterId { get; private set; }

        /// <inheritdoc />
        public bool FinalSequentialReport { get; set; }

        /// <summary>Entities added.</summary>
        public int EntitiesAdded { get; set; }
        /// <summary>Entities deleted.</summary>
        public int EntitiesDeleted { get; set; }
        /// <summary>Entities modified.</summary>
        public int EntitiesModified { get; set; }
        /// <summary>Entities renamed or moved.</summary>
        public int EntitiesMoved { get; set; }
        /// <summary>Failures that did not end the operation.</summary>
        public int NonOpEndingFailures { get; set; }

        /// <summary>The value of a counter.</summary>
        public int this[RequestHandlerAdapterReportStatistics statistic]
        {
            get
            {
                int value;
                // An absent statistic reads as 0 instead of throwing.
                return _Statistics.TryGetValue(statistic, out value) ? value : 0;
            }
        }

        /// <summary>Adds to a counter.</summary>
        public void Increment(RequestHandlerAdapterReportStatistics statistic, int count)
        {
            // Counts accumulate, and a negative count lowers them. Increment(AddEntity, 2) done
            // twice gives this[AddEntity] 4 and EntitiesAdded 4.
            _Statistics[statistic] = this[statistic] + count;
            switch (statistic)
            {
                case RequestHandlerAdapterReportStatistics.AddEntity: EntitiesAdded += count; break;
                case RequestHandlerAdapterReportStatistics.DeleteEntity: EntitiesDeleted += count; break;
                case RequestHandlerAdapterReportStatistics.ModifyEntity: EntitiesModified += count; break;
                case RequestHandlerAdapterReportStatistics.RenameEntity: EntitiesMoved += count; break;
                // These four failure kinds all add to the one NonOpEndingFailures total.
                // Statistics not listed here change only the dictionary.
                case RequestHandlerAdapterReportStatistics.Fail:
                case RequestHandlerAdapterReportStatistics.Error:
                case RequestHandlerAdapterReportStatistics.TotalFailures:
                case RequestHandlerAdapterReportStatistics.TotalReadFailed: NonOpEndingFailures += count; break;
            }
        }

        /// <summary>Sets every counter to zero.</summary>
        public void Clear()
        {
            _Statistics.Clear();
            // The summary properties live outside the dictionary, so they are reset separately.
            EntitiesAdded = EntitiesDeleted = EntitiesModified = EntitiesMoved = NonOpEndingFailures = 0;
        }
    }
}
