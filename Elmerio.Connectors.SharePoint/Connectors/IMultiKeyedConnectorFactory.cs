namespace Elmerio.Connectors
{
    /// <summary>
    /// Makes older-generation connectors of one kind.
    /// </summary>
    public interface IMultiKeyedConnectorFactory
    {
        /// <summary>A connector.</summary>
        IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation);
    }
}
