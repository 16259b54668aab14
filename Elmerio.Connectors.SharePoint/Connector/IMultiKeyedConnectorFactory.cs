namespace Elmerio.Product.IdentityBroker
{
    using System.Drawing;

    /// <summary>
    /// Makes connectors of one kind.
    /// </summary>
    public interface IMultiKeyedConnectorFactory
    {
        /// <summary>Gets the name configuration selects the factory by.</summary>
        string Name { get; }

        /// <summary>Gets the display name.</summary>
        string DisplayName { get; }

        /// <summary>Gets the description.</summary>
        string Description { get; }

        /// <summary>Gets the image shown for the connector kind.</summary>
        Image DefaultImage { get; }

        /// <summary>A connector.</summary>
        IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation);
    }
}
