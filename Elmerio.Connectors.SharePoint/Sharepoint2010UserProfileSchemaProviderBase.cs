/*
 * Base for schema providers that build an entity schema from a SharePoint 2010 user profile
 * connector. GetSchema casts the root connector to SharePoint2010UserProfileConnector and the
 * factory information to IMultiKeyedConnectorFactoryInformation. It reads the property contracts,
 * converts them to field definitions through the adapter, and wraps them in a schema. Subclasses
 * supply the name, the factory name, and whether the key is handled as a string.
 */
using System.Collections.Generic;
using Elmerio.Communicators.UserProfileManager;

namespace Elmerio.Product.IdentityBroker
{
    public abstract class Sharepoint2010UserProfileSchemaProviderBase : ISchemaProvider,
                                                                        ISchemaProviderDescription
    {
        protected Sharepoint2010UserProfileSchemaProviderBase(bool keyAsString)
        {
            _KeyAsString = keyAsString;
        }

        public abstract string Name { get; }
        public abstract string FactoryName { get; }

        public IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation)
        {
            // Both casts throw InvalidCastException when the configured connector or information
            // is of another type, so these providers work only with that connector.
            var sharePoint2010UserProfileConnector = (SharePoint2010UserProfileConnector)factoryInformation.OperationalConnector.RootConnector;
            IEnumerable<PropertyInfoContract> propertyInfoContracts = sharePoint2010UserProfileConnector.GetSchema();
            var adapter = new UserProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter(((IMultiKeyedConnectorFactoryInformation)factoryInformation).SchemaConfigurationUtility, _KeyAsString);
            IEnumerable<IEntitySchemaFieldDefinitionConfiguration> fieldDefinitions = adapter.Transform(propertyInfoContracts);
            var schema = new EntitySchemaConfiguration(fieldDefinitions);
            return schema;
        }

        /// <summary>
        /// Set once at construction and passed unchanged to the adapter on every GetSchema call.
        /// </summary>
        private readonly bool _KeyAsString;
    }
}
