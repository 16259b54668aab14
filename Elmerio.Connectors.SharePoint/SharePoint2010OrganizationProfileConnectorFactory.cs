/*
 * Builds SharePoint 2010 organization-profile connectors and supplies their descriptive names. The
 * stored-values engine is handed to the base factory and read back through
 * base.StoredValuesEngine. For each connector, the communicator XML is turned into connection
 * information by a helper factory. That information, together with the connector identity, schema,
 * context factory and agent details, goes to the new connector.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Connectors;
    using ZenmeDor.StoredValues;

    public class SharePoint2010OrganizationProfileConnectorFactory : SharePoint2010ConnectorFactoryBase
    {
        private readonly Communicators.SharePoint2010OrganizationProfileConnectorInformationFactory _SharePoint2010OrganizationProfileConnectorInformationFactory;
        /// <summary>
        /// Holds the same text that Name returns as a literal, so the two must be kept equal by
        /// hand.
        /// </summary>
        public const string SharePoint2010OrganisationProfileFactoryName = "Elmerio.Connectors.SharePoint2010.Organization";

        public SharePoint2010OrganizationProfileConnectorFactory(StoredValuesEngineAccessor storedValuesEngine)
            : base(storedValuesEngine)
        {
            // Created once and reused by every CreateConnector call on this factory.
            this._SharePoint2010OrganizationProfileConnectorInformationFactory = new Communicators.SharePoint2010OrganizationProfileConnectorInformationFactory();
        }

        protected override IMultiKeyedConnector CreateConnector(XElement communicatorElement, Guid connectorId, IEntitySchema schema, string name, IConnectorEntityPartitionContextFactory contextFactory, IAgentRepository agentRepository, Guid agentId)
        {
            // The communicator element is parsed into information before the connector exists,
            // since the connector takes it in its constructor.
            Communicators.ISharePoint2010OrganizationProfileConnectorInformation information = this._SharePoint2010OrganizationProfileConnectorInformationFactory.CreateComponent(communicatorElement);
            return new SharePoint2010OrganizationProfileConnector(connectorId, schema, name, contextFactory, information, base.StoredValuesEngine, agentRepository, agentId);
        }

        public override string Description
        {
            get
            {
                return SharePointResources.SharePoint2010OrganizationProfileConnectorDescription;
            }
        }

        public override string DisplayName
        {
            get
            {
                return SharePointResources.SharePoint2010OrganizationProfileConnectorDisplayName;
            }
        }

        public override string Name
        {
            get
            {
                // Same value as SharePoint2010OrganisationProfileFactoryName.
                return "Elmerio.Connectors.SharePoint2010.Organization";
            }
        }
    }
}
