namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The Identity Broker's connector engine, as plug-ins register with it.
    /// </summary>
    public interface IConnectorEngine
    {
        /// <summary>Registers a connector factory under its name.</summary>
        void AddConnectorFactory(IMultiKeyedConnectorFactory connectorFactory);

        /// <summary>The repository of the factory with the name.</summary>
        IConnectorComponentRepository ComponentRepository(string connectorFactoryName);
    }
}
