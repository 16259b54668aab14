/*
 * Produces the entity schema for an organization profile connector by asking its root connector
 * for property descriptions and converting them into field definitions. The connector is obtained
 * with a hard cast, so a root connector of any other type throws InvalidCastException.
 */
using System.Collections.Generic;
using Elmerio.Communicators.OrganizationProfileManager;
using ZenmeDor;
using ZenmeDor.StoredValues;
using Elmerio.IdentityBroker.Entity.Schema;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The Sharepoint 2010 User Profile Schema Provider Class
    /// </summary>
    public class Sharepoint2010OrganizationProfileSchemaProvider : ISchemaProvider, ISchemaProviderDescription
    {
        public string Name { get { return SharePointResources.Sharepoint2010OrganizationProfileSchemaProviderName; } }

        /// <summary>
        /// The factory name
        /// </summary>
        public string FactoryName { get { return "Elmerio.Providers.Sharepoint2010OrganizationProfile"; } }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        public IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation)
        {
            SharePoint2010OrganizationProfileConnector sp2010Connector = (SharePoint2010OrganizationProfileConnector)factoryInformation.OperationalConnector.RootConnector;
            IEnumerable<PropertyInfoContract> properties = sp2010Connector.GetSchema();
             OrganizationProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter adapter = new OrganizationProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter(factoryInformation.SchemaConfigurationUtility);
            // The adapter yields its results lazily, so each property is mapped, and its type
            // looked up, only when EntitySchemaConfiguration enumerates the sequence. Within it,
            // the AccountName property becomes the key, read-only and required field.
            IEnumerable<IEntitySchemaFieldDefinitionConfiguration> fieldDefinitions = adapter.Transform(properties);

            return new EntitySchemaConfiguration(fieldDefinitions);
        }
    }
}
