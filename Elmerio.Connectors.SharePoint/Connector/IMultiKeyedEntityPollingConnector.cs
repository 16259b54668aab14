namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Threading;
    using ZenmeDor;

    /// <summary>
    /// A connector that reports changed entities.
    /// </summary>
    public interface IMultiKeyedEntityPollingConnector : IMultiKeyedConnector
    {
        /// <summary>The entities changed since the state was stored.</summary>
        IEnumerable<IConnectorEntity> PollEntityChanges(IStoredValueCollection changeState, CancellationToken cancellationToken);
    }
}
