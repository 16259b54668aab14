using System.Linq;
using Elmerio.Communicators;
using Elmerio.Communicators.UserProfileService;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.StoredValues;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Schema;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The moss user profile schema provider class.
    /// </summary>
    public class MossUserProfileSchemaProvider : ISchemaProvider, ISchemaProviderDescription
    {
        public string Name { get { return "MOSS User Profiles"; } }

        /// <summary>
        /// The factory name
        /// </summary>
        public string FactoryName { get { return "Elmerio.Providers.MossUser"; } }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        /// <exception cref="ZenmeDor.ElmerioEngineException">ZenmeDor.ElmerioEngineException:The provided connector is not a moss user profile connector.</exception>
        public IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation)
        {
            MossUserProfileConnector mossUserProfileConnector = factoryInformation.OperationalConnector.RootConnector as MossUserProfileConnector;

            // Operational connector must be a Moss User Profile Connector
            if (mossUserProfileConnector == null) throw new ElmerioEngineException("The provided connector is not a moss user profile connector.");

            // This adapter maps types through the SharePoint 2007 type dictionary.
            PropertyInfoToFieldDefinitonConfigurationAdapter entitySchemaAdapter = new PropertyInfoToFieldDefinitonConfigurationAdapter(factoryInformation.SchemaConfigurationUtility);

            // Gets the property info elements from the connector
            var propertyInfoElements = mossUserProfileConnector.GetSchema();

            // The field sequence is created lazily here, so a type mapping failure surfaces
            // wherever EntitySchemaConfiguration enumerates it.
            return new EntitySchemaConfiguration(entitySchemaAdapter.Transform(propertyInfoElements));
        }
    }
}
