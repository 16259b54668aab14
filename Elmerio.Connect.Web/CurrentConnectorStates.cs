/*
 * Picks the connectors to show on a status view, taken from the requested group or from all
 * connectors when no group is given. It first takes every running connector and every enabled
 * connector whose next polling or get-all import is due within one minute, then fills up to the
 * soft limit with the enabled connectors due soonest. The constructor does all the work; the
 * properties return stored results and the pass-through values for the adapter part of the view.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor.Collections;

    /// <summary>
    /// A state description for populating views that visualize the current state of all connectors. Numerous connectors can be chosen including all running connectors and some that have not yet run yet, but are configured to run soon.
    /// </summary>
    public class CurrentConnectorStates
    {
        private const int DefaultSoftLimit = 10;
        private const int DefaultLimitIncrement = 10;
        /// <summary>
        /// Next-import times are compared against DateTime.UtcNow plus this window.
        /// </summary>
        private readonly TimeSpan _AlmostRunning = new TimeSpan(0, 1, 0); // 1 minute

        public CurrentConnectorStates(IEnumerable<ConnectorStateDescription> allConnectors, Guid? groupId, int? softLimit, Guid? adapterGroupIdPassThrough, int? adapterLimitPassThrough)
        {
            var almostRunningDateTime = DateTime.UtcNow + _AlmostRunning;

            GroupId = groupId;
            AdapterGroupIdPassThrough = adapterGroupIdPassThrough;
            AdapterLimitPassThrough = adapterLimitPassThrough;

            SoftLimit = softLimit ?? DefaultSoftLimit;
            IList<ConnectorStateDescription> descriptions = new List<ConnectorStateDescription>();

            var fullSet = (groupId == null ?
                allConnectors :
                allConnectors.Where(connector => connector.Configuration.ConnectorGroups.Contains(groupId.Value))).ToList();

            // Add running connectors
            var running = fullSet.Where(connector => connector.Statistics.CurrentOperationStatistics.Running).ToList();

            // Add connectors running soon
            var runningSoon = fullSet.Where(connector => connector.Configuration.Enabled && (connector.NextPollingImport <= almostRunningDateTime || connector.NextGetAllImport <= almostRunningDateTime)).ToList();
            // Union drops entries equal by reference, as the class does not override Equals, so
            // one instance that is both running and due soon appears once.
            var mergedSets = running.Union(runningSoon).ToArray();
            var displayIds = mergedSets.Select(list => list.Key);
            descriptions.AddRange(mergedSets);
            
            var displayNow = mergedSets.Length;

            // Add the 10 connectors closest to running that are not already displayed
            if (displayNow < SoftLimit)
            {
                // Candidates not already shown by id are ordered by next polling import, then next
                // get-all import, earliest first. With 4 connectors shown and a limit of 10, the 6
                // earliest remaining are added.
                var nextConnectorsRunning = fullSet.Where(connector => !displayIds.Contains(connector.Configuration.ConnectorId)).Where(connector=> connector.Configuration.Enabled).OrderBy(connector => connector.NextPollingImport).ThenBy(connector => connector.NextGetAllImport).ToArray();
                var localCounter = displayNow;

                foreach (var notRunningConnector in nextConnectorsRunning)
                {
                    if (localCounter >= SoftLimit) break;

                    if (descriptions.All(connector => connector.Key != notRunningConnector.Key))
                    {
                        descriptions.Add(notRunningConnector);
                        localCounter++;
                    }
                }
            }

            CurrentDescriptions = descriptions;
        }

        public int SoftLimit { get; }

        public int ConnectorIncrement => DefaultLimitIncrement;

        public Guid? GroupId { get; }

        public IEnumerable<ConnectorStateDescription> CurrentDescriptions { get; }

        public Guid? AdapterGroupIdPassThrough { get; }

        public int? AdapterLimitPassThrough { get; }
    }
}
