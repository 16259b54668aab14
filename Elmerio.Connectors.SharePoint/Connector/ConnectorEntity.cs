namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Reports progress to an inner progress and to an action.
    /// </summary>
    /// <typeparam name="T">The progress value.</typeparam>
    public class ProgressDecorator<T> : IProgress<T>
    {
        private readonly IProgress<T> _Inner;

        private readonly Action<T> _Action;

        /// <summary>Initializes a new instance of the <see cref="ProgressDecorator{T}"/> class.</summary>
        /// <param name="inner">The progress decorated, or null.</param>
        /// <param name="action">The action run on each report.</param>
        public ProgressDecorator(IProgress<T> inner, Action<T> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            _Inner = inner;
            _Action = action;
        }

        /// <inheritdoc />
        public void Report(T value)
        {
            if (_Inner != null)
            {
                _Inner.Report(value);
            }

            _Action(value);
        }
    }

    /// <summary>
    /// The entities the Identity Broker holds for one connector.
    /// </summary>
    public interface IConnectorEntityPartitionContext : IDisposable
    {
        /// <summary>Gets the entities.</summary>
        IEnumerable<IConnectorEntity> Entities { get; }
    }

    /// <summary>
    /// Opens the Identity Broker's store of a connector's entities.
    /// </summary>
    public interface IConnectorEntityPartitionContextFactory
    {
        /// <summary>A view of the connector's entities.</summary>
        IConnectorEntityPartitionContext CreateComponent();
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// Makes empty connector entities.
    /// </summary>
    public class ConnectorEntityFactory : IPlugInFactory<IConnectorEntity, bool>
    {
        /// <summary>A new, empty entity; the flag asks for an entity to fill, which every entity made here is.</summary>
        public IConnectorEntity CreateComponent(bool factoryInformation)
        {
            return new ConnectorEntity();
        }
    }
}
