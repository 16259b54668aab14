/*
 * Registers the SharePoint connector kinds with the engines supplied by the plug-in host, all
 * inside the constructor. Initialize, Start, Stop and Dispose then do nothing. Two groups are
 * registered: a 2007 group and a WCF group. The 2007 group has an agent factory built with the
 * message service, a user profile connector and a list connector. The WCF group has its own agent
 * factory, a 2010 user profile connector and a 2010 organization profile connector. For each
 * connector factory the steps run in the same order: add the factory, fetch its component
 * repository by the factory's Name, then attach schema providers, agent retrieval and, where
 * present, a fixed key schema.
 */
using ZenmeDor.StoredValues;
using System;

namespace Elmerio.Product.IdentityBroker
{
    using Elmerio.Connectors;
    using ZenmeDor;

    public class SharePointConnectorPlugIn : IElmerioEnginePlugIn
    {
        public SharePointConnectorPlugIn(IConnectorEngine connectorEngine, StoredValuesEngineAccessor storedValuesEngine, IAgentEngine agentEngine, ZenmeDor.INotificationMessageService messageService)
        {
            // A null connector engine is rejected before any agent factory is registered.
            if (connectorEngine == null) throw new ArgumentNullException("connectorEngine");

            // The 2007 group is registered before the WCF group.
            this.RegisterMOSS(connectorEngine, agentEngine, messageService);
            this.RegisterSharepointWCF(connectorEngine, storedValuesEngine, agentEngine);
        }


        private void RegisterMOSS(IConnectorEngine connectorEngine, IAgentEngine agentEngine, ZenmeDor.INotificationMessageService messageService)
        {
            // Register the agent factory
            agentEngine.AddAgentFactory(new Moss2007AgentFactory(messageService));

            // Register the connector factory
            var mossUserProfileConnectorFactory = new MossUserProfileConnectorFactory();
            // Register the connector factory and its schema provider
            connectorEngine.AddConnectorFactory(mossUserProfileConnectorFactory);
            // The repository is looked up by the same Name that the just-added factory reports.
            var mossUserProfileRepository = connectorEngine.ComponentRepository(mossUserProfileConnectorFactory.Name);
            mossUserProfileRepository.AddSchemaProvider(new MossUserProfileSchemaProvider());
            // The user profile base class treats AccountName as a distinguished name only when the
            // schema field's value type has the DistinguishedName flag; "dn" is the type given to
            // this fixed key field.
            mossUserProfileRepository.FixedSchema = new EntitySchemaConfiguration
            {
                {
                    "AccountName",
                    new EntitySchemaFieldDefinitionConfiguration
                    (
                        "AccountName",
                        true,
                        false,
                        true,
                        "dn",
                        XElementExtensions.CreateExtendedElement()
                    )
                }
            };

            // Register the connector factory
            MossListConnectorFactory mossListConnnectorFactory = new MossListConnectorFactory();
            // The list connector gets an agent retrieval, while the user profile connector above
            // gets none: its factory takes the agent id from the "MOSS2007" key instead.
            connectorEngine.AddConnectorFactory(mossListConnnectorFactory);
            var mossListRepository = connectorEngine.ComponentRepository(mossListConnnectorFactory.Name);
            mossListRepository.AddSchemaProvider(new MossListSchemaProvider());
            mossListRepository.AddAgentRetrieval(new SharePointListAgentRetrieval());
            // The list key field is "ID"; unlike AccountName, its fourth flag is false and no
            // extended element is passed.
            mossListRepository.FixedSchema = new EntitySchemaConfiguration
            {
                {
                    "ID",
                    new EntitySchemaFieldDefinitionConfiguration
                    (
                        "ID",
                        true,
                        false,
                        false,
                        // NOTE: THIS MUST BE 'int' FOR APPLICATION CREATION!
                        "int"
                    )
                }
            };
        }


        /// <summary>
        /// Both WCF connector factories are built with the stored values engine, and each
        /// repository gets its own SharePointWCFAgentRetrieval instance.
        /// </summary>
        private void RegisterSharepointWCF(IConnectorEngine connectorEngine, StoredValuesEngineAccessor storedValuesEngine, IAgentEngine agentEngine)
        {
            // Register the agent factory
            agentEngine.AddAgentFactory(new SharepointWCFAgentFactory());

            // Register the user profile connector factory
            var upConnectorFactory = new SharePoint2010UserProfileConnectorFactory(storedValuesEngine);
            // Register the connector factory and its schema provider
            connectorEngine.AddConnectorFactory(upConnectorFactory);
            var userProfileRepository = connectorEngine.ComponentRepository(upConnectorFactory.Name);
            userProfileRepository.AddSchemaProvider(new Sharepoint2010UserProfileSchemaProvider());
            // This repository gets two schema providers, for 2010 and 2013 claims profiles, and it
            // is the only one of the four with no fixed schema.
            userProfileRepository.AddSchemaProvider(new Sharepoint2013UserProfileClaimsSchemaProvider());
            userProfileRepository.AddAgentRetrieval(new SharePointWCFAgentRetrieval());

            // Register the organiation profile connector factory
            var ogConnectorFactory = new SharePoint2010OrganizationProfileConnectorFactory(storedValuesEngine);
            // Register the connector factory and its schema provider
            connectorEngine.AddConnectorFactory(ogConnectorFactory);
            var organizationProfileRepository = connectorEngine.ComponentRepository(ogConnectorFactory.Name);
            organizationProfileRepository.AddSchemaProvider(new Sharepoint2010OrganizationProfileSchemaProvider());
            organizationProfileRepository.AddAgentRetrieval(new SharePointWCFAgentRetrieval());
            // The same OrganizationId expression supplies both the dictionary key and the field
            // name, so the two stay equal; the field's type is "long".
            organizationProfileRepository.FixedSchema = new EntitySchemaConfiguration
            {
                {
                    Elmerio.Communicators.OrganizationProfileManager.OrganizationConstants.OrganizationId.ToString(),
                    new EntitySchemaFieldDefinitionConfiguration
                    (
                        Elmerio.Communicators.OrganizationProfileManager.OrganizationConstants.OrganizationId.ToString(),
                        true,
                        false,
                        false,
                        "long"
                    )
                }
            };
        }


        /// <summary>
        /// All registration happens in the constructor, so these lifecycle calls have nothing left
        /// to do.
        /// </summary>
        public void Initialize()
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }
}
