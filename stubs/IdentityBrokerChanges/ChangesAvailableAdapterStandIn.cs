// Stand-in for the Identity Broker service's ChangesAvailableAdapter endpoint (IChangesAvailableAdapter), which cannot
// run here. Adapters record changes as they are made and hand them out once to the first check that asks.
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// An in-memory Identity Broker answering whether its adapters have changes.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ChangesAvailableAdapterStandIn : IChangesAvailableAdapter
    {
        private readonly object _Lock = new object();

        private readonly Dictionary<Guid, int> _PendingChanges = new Dictionary<Guid, int>();

        /// <summary>
        /// Records a change made in an adapter.
        /// </summary>
        /// <param name="adapterId">The id of the adapter.</param>
        public void RecordChange(Guid adapterId)
        {
            lock (_Lock)
            {
                int pending;
                _PendingChanges.TryGetValue(adapterId, out pending);
                _PendingChanges[adapterId] = pending + 1;
            }
        }

        /// <summary>
        /// Tells whether the adapter has changes since the last check, and marks them as handed out.
        /// </summary>
        /// <param name="adapterId">The id of the adapter.</param>
        /// <returns>True if the adapter has changes.</returns>
        public bool ChangesAvailable(Guid adapterId)
        {
            lock (_Lock)
            {
                int pending;
                if (!_PendingChanges.TryGetValue(adapterId, out pending) || pending == 0)
                {
                    return false;
                }

                _PendingChanges[adapterId] = 0;
                return true;
            }
        }
    }
}
