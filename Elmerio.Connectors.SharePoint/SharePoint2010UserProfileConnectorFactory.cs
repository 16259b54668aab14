namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;

    using Elmerio.Communicators;
    using ZenmeDor;
    using Elmerio.IdentityBroker;
    using Elmerio.IdentityBroker.Configuration;
    using Elmerio.IdentityBroker.Entity.Schema;
    using Elmerio.Connectors;
    using ZenmeDor.StoredValues;

    /// <summary>
    /// The sharepoint 2010 user profile connector factory.
    /// </summary>
    public class SharePoint2010UserProfileConnectorFactory : SharePoint2010ConnectorFactoryBase
    {
        #region Constants

        /// <summary>
        /// Identifier the plug-in host uses to pick this factory; changing it stops existing
        /// configuration from resolving to this connector.
        /// </summary>
        private const string SharePoint2010UserProfileFactoryName = "Elmerio.Connectors.SharePoint2010.User";

        #endregion

        #region Fields

        /// <summary>
        /// One parser instance is shared by every connector this factory creates, so it must not
        /// hold per-connector state.
        /// </summary>
        private static readonly IPlugInFactory<ISharePoint2010UserProfileConnectorInformation, XElement> ConnectorInformationFactory = new SharePoint2010UserProfileConnectorInformationFactory();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePoint2010UserProfileConnectorFactory"/> class.
        /// </summary>
        /// <param name="storedValuesEngine">The stored values engine. </param>
        public SharePoint2010UserProfileConnectorFactory(StoredValuesEngineAccessor storedValuesEngine)
            : base(storedValuesEngine)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                // Returns the fixed identifier rather than a localized string, so lookups by name
                // stay stable across cultures.
                return SharePoint2010UserProfileFactoryName;
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // Display name and description come from resources so they can be localized
                // without touching the identifier.
                return SharePointResources.SharePoint2010UserProfileConnectorDisplayName;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return SharePointResources.SharePoint2010UserProfileConnectorDescription;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the connector.
        /// </summary>
        /// <param name="communicatorElement">
        /// The communicator element.
        /// </param>
        /// <param name="connectorId">
        /// The connector id.
        /// </param>
        /// <param name="schema">
        /// The schema.
        /// </param>
        /// <param name="name">The connector name.</param>
        /// <param name="agentRepository">
        /// The agent repository.
        /// </param>
        /// <param name="agentId">The agent's Global ID.</param>
        /// <param name="contextFactory">
        /// The connector Entity Partition Context Factory.
        /// </param>
        /// <returns>
        /// </returns>
        protected override IMultiKeyedConnector CreateConnector(
            XElement communicatorElement,
            Guid connectorId,
            IEntitySchema schema,
            string name,
            IConnectorEntityPartitionContextFactory contextFactory,
            IAgentRepository agentRepository,
            Guid agentId)
        {
            // Configuration is parsed from the communicator element before the connector is built,
            // so bad XML fails here and no connector is created.
            ISharePoint2010UserProfileConnectorInformation configuration = ConnectorInformationFactory.CreateComponent(communicatorElement);

            // The parameter order differs from the override's signature, which places the context
            // factory before the agent repository; keep the arguments matched by meaning when
            // editing.
            return new SharePoint2010UserProfileConnector(configuration, connectorId, schema, name, contextFactory, agentRepository, agentId);
        }

        #endregion
    }
}
