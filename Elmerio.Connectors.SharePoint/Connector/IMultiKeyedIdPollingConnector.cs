namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Threading;
    using ZenmeDor;

    /// <summary>
    /// A connector that reports the keys of changed entities.
    /// </summary>
    public interface IMultiKeyedIdPollingConnector : IMultiKeyedConnector
    {
        /// <summary>The keys of the entities changed since the state was stored.</summary>
        IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> PollIdChanges(IStoredValueCollection changeState, CancellationToken cancellationToken);
    }
}
