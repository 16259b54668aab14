/*
 * Turns one AdapterStatistics snapshot into the values its base class works with: the snapshot
 * time and running flag come from CurrentOperationStatistics, and each kind of adapter run gets
 * its own orderer. Every orderer holds the same snapshot plus delegates that read start, duration,
 * end and error state from one last-run record. That gives six operations: import all, import
 * changes, add, clear, update and delete.
 */
using System.Collections.Generic;
using Elmerio.Connect.Web.Extensions.Home;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{ 
    /// <summary>
    /// Defines a converter from adapter statistics to a collection of adapter running operation statistics.
    /// </summary>
    public class AdapterStatisticsToRunningOperationDetailsAdapter : StatisticsToRunningOperationDetailsAdapterBase<AdapterStatistics>
    {
        /// <summary>
        /// Gets the snapshot time statistic from the specified statistics type instance.
        /// </summary>
        /// <param name="statistics">The statistics.</param>
        /// <returns>Returns the snapshot time.</returns>
        protected override System.DateTime GetSnapshotTime(AdapterStatistics statistics)
        {
            // Reads through CurrentOperationStatistics, so the snapshot must carry non-null
            // current statistics or this throws a NullReferenceException.
            return statistics.CurrentOperationStatistics.SnapshotTime;
        }

        /// <summary>
        /// Gets the current running state from the specified snapshot.
        /// </summary>
        /// <param name="statistics">The statistics.</param>
        /// <returns>Returns the running state.</returns>
        protected override bool IsRunning(AdapterStatistics statistics)
        {
            // Uses the same current-operation record as the snapshot time, so the running flag and
            // the time describe one moment.
            return statistics.CurrentOperationStatistics.Running;
        }

        /// <summary>
        /// Populates the statistics orderers from the specified snapshot.
        /// </summary>
        /// <param name="statistics">The statistics.</param>
        /// <returns>Returns the statistics orderers.</returns>
        protected override IEnumerable<StatisticsOrderer<AdapterStatistics>> PopulateStatisticsOrderers(AdapterStatistics statistics)
        {
            // Each orderer reads a different Last...Run record. The faulted, queued and blocked
            // delegates are fixed at false for adapter runs. Errored is true whenever the run's
            // Errored value is set, even if Completed is also set. Durations are stored as ticks
            // and converted with TicksToTimeSpan. The list is typed as
            // List<AdapterStatisticsOrderer> but is returned as
            // IEnumerable<StatisticsOrderer<AdapterStatistics>> through interface covariance.
            return new List<AdapterStatisticsOrderer>
            {
                new AdapterStatisticsOrderer(statistics, HomeExtensionsResources.AdapterStatisticsImportAllOperation, stats => stats.LastImportAllRun.Started, stats => stats.LastImportAllRun.DurationTicks.TicksToTimeSpan(), stats => stats.LastImportAllRun.Completed, stats => false, stats => stats.LastImportAllRun.Errored.HasValue, stats => false, stats => false),
                new AdapterStatisticsOrderer(statistics, HomeExtensionsResources.AdapterStatisticsImportChangesOperation, stats => stats.LastImportChangesRun.Started, stats => stats.LastImportChangesRun.DurationTicks.TicksToTimeSpan(), stats => stats.LastImportChangesRun.Completed, stats => false, stats => stats.LastImportChangesRun.Errored.HasValue, stats => false, stats => false),
                new AdapterStatisticsOrderer(statistics, HomeExtensionsResources.AdapterStatisticsAddOperation, stats => stats.LastAddEntitiesRun.Started, stats => stats.LastAddEntitiesRun.DurationTicks.TicksToTimeSpan(), stats => stats.LastAddEntitiesRun.Completed, stats => false, stats => stats.LastAddEntitiesRun.Errored.HasValue, stats => false, stats => false),
                new AdapterStatisticsOrderer(statistics, HomeExtensionsResources.AdapterStatisticsClearOperation, stats => stats.LastClearEntitiesRun.Started, stats => stats.LastClearEntitiesRun.DurationTicks.TicksToTimeSpan(), stats => stats.LastClearEntitiesRun.Completed, stats => false, stats => stats.LastClearEntitiesRun.Errored.HasValue, stats => false, stats => false),
                new AdapterStatisticsOrderer(statistics, HomeExtensionsResources.AdapterStatisticsUpdateOperation, stats => stats.LastUpdateEntitiesRun.Started, stats => stats.LastUpdateEntitiesRun.DurationTicks.TicksToTimeSpan(), stats => stats.LastUpdateEntitiesRun.Completed, stats => false, stats => stats.LastUpdateEntitiesRun.Errored.HasValue, stats => false, stats => false),
                new AdapterStatisticsOrderer(statistics, HomeExtensionsResources.AdapterStatisticsDeleteOperation, stats => stats.LastDeleteEntitiesRun.Started, stats => stats.LastDeleteEntitiesRun.DurationTicks.TicksToTimeSpan(), stats => stats.LastDeleteEntitiesRun.Completed, stats => false, stats => stats.LastDeleteEntitiesRun.Errored.HasValue, stats => false, stats => false),
            };
        }
    }
}
