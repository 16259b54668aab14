namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The entities the Identity Broker holds for one connector.
    /// </summary>
    public interface IConnectorEntityPartitionContext : IDisposable
    {
        /// <summary>Gets the entities.</summary>
        IEnumerable<IConnectorEntity> Entities { get; }
    }
}
