using System;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines a statistics orderer for adapter statistics.
    /// </summary>
    public class AdapterStatisticsOrderer : StatisticsOrderer<AdapterStatistics>
    {
        /// <summary>
        /// Initializes a new instance of the AdapterStatisticsOrderer class.
        /// </summary>
        /// <param name="statistics">The statistics.</param>
        /// <param name="operationName">The operation name.</param>
        /// <param name="getStartTime">Gets start time from the statistics snapshot.</param>
        /// <param name="getLastDuration">Gets the last duration from the statistics snapshot.</param>
        /// <param name="getEndTime">Gets the end time from the statistics snapshot.</param>
        /// <param name="getFaulted">Gets the faulted state from the statistics snapshot.</param>
        /// <param name="getErrored">Gets the errored state from the statistics snapshot.</param>
        /// <param name="getQueued">Gets the queued state from the statistics snapshot.</param>
        /// <param name="getBlocked">Gets the blocked state from the statistics snapshot.</param>
        public AdapterStatisticsOrderer(AdapterStatistics statistics, string operationName,
            Func<AdapterStatistics, DateTime?> getStartTime, Func<AdapterStatistics, TimeSpan?> getLastDuration,
            Func<AdapterStatistics, DateTime?> getEndTime, Func<AdapterStatistics, bool> getFaulted,
            Func<AdapterStatistics, bool> getErrored, Func<AdapterStatistics, bool> getQueued,
            Func<AdapterStatistics, bool> getBlocked) :
            base(statistics, operationName, getStartTime, getLastDuration, getEndTime, getFaulted, getErrored, getQueued,
                 getBlocked)
        {
        }
    }
}
