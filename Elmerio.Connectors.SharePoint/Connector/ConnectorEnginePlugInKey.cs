namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The key of the connector engine plug-in.
    /// </summary>
    public class ConnectorEnginePlugInKey : ElmerioEnginePlugInKeyBase<ConnectorEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ConnectorEngine"; }
        }
    }
}
