namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// What the older generation's host gives a connector factory (WSS3 is only in that generation).
    /// </summary>
    public sealed class WSS3FactoryInformation : Elmerio.Connectors.IMultiKeyedConnectorFactoryInformation, Elmerio.Connectors.IConnectorGroup
    {
        private readonly SharePointHost _Host;

        /// <summary>Initializes a new instance of the <see cref="WSS3FactoryInformation"/> class.</summary>
        public WSS3FactoryInformation(SharePointHost host, IEntitySchema schema, XElement configuration)
        {
            _Host = host; EntitySchema = schema; XmlConfiguration = configuration; ConnectorId = Guid.NewGuid();
        }

        public Guid ConnectorId { get; private set; }
        public string ConnectorName { get { return "WSS"; } }
        public string Name { get { return "SharePoint"; } }
        public IEntitySchema EntitySchema { get; private set; }
        public Elmerio.Connectors.IConnectorGroup ConnectorGroup { get { return this; } }
        public XElement XmlConfiguration { get; private set; }
        public IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get { return _Host; } }
    }
}
