/*
 * Turns one connector's statistics into running-operation details by supplying the three hooks the
 * generic base adapter calls: a snapshot time, a running flag and one orderer per kind of run. The
 * base sorts these orderers and reports the first, so which run is shown depends on their start
 * and finish times. The orderers read six last-run records: import all, delta import, save,
 * delete, clear and change detection.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using Extensions;
    using ZenmeDor;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    ///     Converts a <see cref="ConnectorStatistics" /> instance into a <see cref="RunningOperationDetails" /> instance.
    /// </summary>
    public class ConnectorStatisticsToRunningOperationDetailsAdapter : StatisticsToRunningOperationDetailsAdapterBase<ConnectorStatistics>
    {
        /// <summary>
        /// The base uses this both as the reported time and as the end of the elapsed interval when
        /// it works out progress.
        /// </summary>
        protected override DateTime GetSnapshotTime(ConnectorStatistics statistics)
        {
            return statistics.CurrentOperationStatistics.SnapshotTime;
        }

        protected override bool IsRunning(ConnectorStatistics statistics)
        {
            // A connector counts as running when either its current operation or its last change
            // detection run is marked running; this flag, not the chosen orderer, decides whether
            // the base computes progress.
            return statistics.CurrentOperationStatistics.Running || statistics.LastChangeDetectionRun.Running;
        }

        /// <summary>
        /// The list order matters only on ties, because the base sorts with a stable OrderBy and
        /// takes the first element.
        /// </summary>
        protected override IEnumerable<StatisticsOrderer<ConnectorStatistics>> PopulateStatisticsOrderers(ConnectorStatistics connectorStatistics)
        {
            // Import all and delta import report the faulted flag from Warning being set, and
            // errored, queued and blocked from those values being set. Save, delete, clear and
            // change detection report only errored and return false for faulted, queued and
            // blocked. Stored tick counts become TimeSpans through TicksToTimeSpan.
            return new List<ConnectorStatisticsOrderer>
            {
                new ConnectorStatisticsOrderer(
                    connectorStatistics,
                    GroupControllerResources.ConnectorStatisticsImportAllOperation,
                    stats => stats.LastImportAllRun.Started,
                    stats => stats.LastImportAllRun.DurationTicks.TicksToTimeSpan(),
                    stats => stats.LastImportAllRun.Completed,
                    stats => stats.LastImportAllRun.Warning.HasValue,
                    stats => stats.LastImportAllRun.Errored.HasValue,
                    stats => stats.LastImportAllRun.Queued.HasValue,
                    stats => stats.LastImportAllRun.Blocked.HasValue
                    ),
                new ConnectorStatisticsOrderer(
                    connectorStatistics,
                    GroupControllerResources.ConnectorStatisticsDeltaImportOperation,
                    stats => stats.LastImportChangesRun.Started,
                    stats => stats.LastImportChangesRun.DurationTicks.TicksToTimeSpan(),
                    stats => stats.LastImportChangesRun.Completed,
                    stats => stats.LastImportChangesRun.Warning.HasValue,
                    stats => stats.LastImportChangesRun.Errored.HasValue,
                    stats => stats.LastImportChangesRun.Queued.HasValue,
                    stats => stats.LastImportChangesRun.Blocked.HasValue
                ),
                new ConnectorStatisticsOrderer(
                    connectorStatistics,
                    GroupControllerResources.ConnectorStatisticsSaveOperation,
                    stats => stats.LastSaveEntitiesRun.Started,
                    stats => stats.LastSaveEntitiesRun.DurationTicks.TicksToTimeSpan(),
                    stats => stats.LastSaveEntitiesRun.Completed,
                    stats => false,
                    stats => stats.LastSaveEntitiesRun.Errored.HasValue,
                    stats => false,
                    stats => false
                ),
                new ConnectorStatisticsOrderer(
                    connectorStatistics,
                    GroupControllerResources.ConnectorStatisticsDeleteOperation,
                    stats => stats.LastDeleteEntitiesRun.Started,
                    stats => stats.LastDeleteEntitiesRun.DurationTicks.TicksToTimeSpan(),
                    stats => stats.LastDeleteEntitiesRun.Completed,
                    stats => false,
                    stats => stats.LastDeleteEntitiesRun.Errored.HasValue,
                    stats => false,
                    stats => false
                ),
                new ConnectorStatisticsOrderer(
                    connectorStatistics,
                    GroupControllerResources.ConnectorStatisticsClearOperation,
                    stats => stats.LastClearEntitiesRun.Started,
                    stats => stats.LastClearEntitiesRun.DurationTicks.TicksToTimeSpan(),
                    stats => stats.LastClearEntitiesRun.Completed,
                    stats => false,
                    stats => stats.LastClearEntitiesRun.Errored.HasValue,
                    stats => false,
                    stats => false
                ),
                new ConnectorStatisticsOrderer(
                    connectorStatistics,
                    GroupControllerResources.ConnectorStatisticsChangeDetectionOperation,
                    stats => stats.LastChangeDetectionRun.Started,
                    stats => stats.LastChangeDetectionRun.DurationTicks.TicksToTimeSpan(),
                    stats => stats.LastChangeDetectionRun.Completed,
                    stats => false,
                    stats => stats.LastChangeDetectionRun.Errored.HasValue,
                    stats => false,
                    stats => false
                )
            };
        }
    }
}
