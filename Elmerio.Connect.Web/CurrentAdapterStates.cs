/*
 * Picks the enabled adapters to show on a status view, taken from the requested group or from all
 * adapters when no group is given. Every running adapter is included first, then the others with
 * the most pending changes until the soft limit is reached. The constructor does all the work and
 * the properties return the stored results; the pass-through group id and limit are kept unchanged
 * for the connector part of the same view.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor.Collections;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A state description for populating views that visualize the current state of all adapters. Numerous adapters can be chosen including all running adapters and the remaining adapters with the most pending changes.
    /// </summary>
    public class CurrentAdapterStates
    {
        private const int DefaultSoftLimit = 10;
        private const int DefaultLimitIncrement = 10;

        private readonly int _SoftLimit;
        private readonly IEnumerable<AdapterStateDescription> _AllAdapters;
        private readonly Guid? _GroupId;
        private readonly Guid? _ConnectorGroupIdPassThough;
        private readonly int? _ConnectorLimitPassThough;

        /// <exception cref="ArgumentNullException"><paramref name="allAdapters" /> is <see langword="null" /> (Nothing in Visual Basic).</exception>
        public CurrentAdapterStates(IEnumerable<AdapterStateDescription> allAdapters, Guid? groupId, int? softLimit, Guid? connectorGroupIdPassThough, int? connectorLimitPassThough)
        {
            if (allAdapters == null) throw new ArgumentNullException(nameof(allAdapters));

            // Running adapters are never cut, so the result can exceed the limit: 12 running with
            // a limit of 10 gives those 12 and no others.
            _SoftLimit = softLimit ?? DefaultSoftLimit;
            _GroupId = groupId;
            _ConnectorGroupIdPassThough = connectorGroupIdPassThough;
            _ConnectorLimitPassThough = connectorLimitPassThough;

            IList<AdapterStateDescription> descriptions = new List<AdapterStateDescription>();

            // Null entries and disabled adapters are dropped before any group filtering.
            allAdapters = allAdapters.Where(adapter => adapter != null && adapter.Configuration.Enabled);

            var fullSet = (groupId == null ?
                allAdapters :
                allAdapters.Where(connector => connector.Configuration.Groups.Contains(groupId.Value))).ToList();

            // An adapter with null current operation statistics counts as not running.
            var running = fullSet.Where(adapter => adapter.Statistics.CurrentOperationStatistics != null && adapter.Statistics.CurrentOperationStatistics.Running).ToArray();

            // Add all running adapters
            descriptions.AddRange(running);

            var runningAdapterIds = running.Select(adapter => adapter.Key).ToArray();

            var displayNow = running.Length;

            // Add the available adapters with the most pending changes, up to the soft limit
            if (displayNow < SoftLimit)
            {
                // Adapters without current operation statistics sort as having zero pending
                // changes. With 3 running and a limit of 10, up to 7 of these are added in
                // descending pending-change order.
                var otherAdaptersByPendingChangesAndLastImportAll =
                    fullSet.Where(adapter => !runningAdapterIds.Contains(adapter.Key)).OrderByDescending(adapter => adapter.Statistics.CurrentOperationStatistics == null ? 0 : adapter.Statistics.CurrentOperationStatistics.PendingChanges).ToArray();
                var localCounter = displayNow;

                foreach (var notRunningAdapter in otherAdaptersByPendingChangesAndLastImportAll)
                {
                    if (localCounter >= SoftLimit) break;

                    // Skips an adapter whose key is already listed, so repeated entries in the
                    // input take only one slot.
                    if (descriptions.All(connector => connector.Key != notRunningAdapter.Key))
                    {
                        descriptions.Add(notRunningAdapter);
                        localCounter++;
                    }
                }
            }

            _AllAdapters = descriptions;
        }

        public int SoftLimit => _SoftLimit;

        /// <summary>
        /// Fixed at 10, independent of the soft limit passed in.
        /// </summary>
        public int AdapterIncrement => DefaultLimitIncrement;

        public Guid? GroupId => _GroupId;

        public IEnumerable<AdapterStateDescription> CurrentDescriptions => _AllAdapters;

        public Guid? ConnectorGroupIdPassThough => _ConnectorGroupIdPassThough;

        public int? ConnectorLimitPassThough => _ConnectorLimitPassThough;
    }
}
