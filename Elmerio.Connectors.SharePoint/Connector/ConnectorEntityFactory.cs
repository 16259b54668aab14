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
