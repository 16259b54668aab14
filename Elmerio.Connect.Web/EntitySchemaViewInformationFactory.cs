using System;
using System.Linq;
using Elmerio.Connect.Web.Client;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///   Factory to create <see cref="EntitySchemaViewInformation"/>.
    /// </summary>
    public class EntitySchemaViewInformationFactory
    {
        /// <summary>
        ///   The factory that creates the connector client.
        /// </summary>
        private readonly Func<IConnectorClient> _ConnectorClientFactory;

        /// <summary>
        /// The entity schema field validator information adapter
        /// </summary>
        private readonly EntitySchemaFieldValidatorInformationAdapter _EntitySchemaFieldValidatorInformationAdapter;

        /// <summary>
        ///   Initializes a new instance of the <see cref="EntitySchemaViewInformationFactory"/> class.
        /// </summary>
        public EntitySchemaViewInformationFactory(Func<IConnectorClient> connectorClientFactory)
        {
            // The guard runs at construction, so a missing factory fails early instead of on the
            // first CreateComponent call.
            if (connectorClientFactory == null) throw new ArgumentNullException("connectorClientFactory");

            _ConnectorClientFactory = connectorClientFactory;
            _EntitySchemaFieldValidatorInformationAdapter = new EntitySchemaFieldValidatorInformationAdapter();
        }

        /// <summary>
        ///   Creates a component from the given factory information.
        /// </summary>
        /// <param name="schema">The factory information.</param>
        /// <param name="fixedFields">The fixed fields.</param>
        /// <returns>
        /// </returns>
        public EntitySchemaViewInformation CreateComponent(RemotingEntitySchemaConfiguration schema,
            System.Collections.Generic.IEnumerable<ZenmeDor.GroupedNameValueCollectionKey> fixedFields)
        {
            // fixedFields is not checked. If it is null, the failure appears only when Rows is
            // enumerated.
            if (schema == null) throw new ArgumentNullException("schema");

            // A new connector client is created on each call.
            var entitySchemaFieldDefinitionFactoryContext = _ConnectorClientFactory.Invoke();

            // This is a deferred query. Contains on fixedFields runs again each time Rows is
            // enumerated, and it runs against the live schema.Configurations.
            var rows = schema.Configurations.Values.Select(
                configuration => new EntitySchemaRowViewInformation
                                 {
                                     FieldName = configuration.FieldName,
                                     Id = configuration.Id,
                                     IsFixed = fixedFields.Contains(configuration.FieldName),
                                     Key = configuration.Key,
                                     ReadOnly = configuration.ReadOnly,
                                     Required = configuration.Required,
                                     ValidatorFactoryName = configuration.ValidatorFactoryName
                                 });

            // .Result blocks the request thread until the async call finishes. ToDictionary throws
            // if two definitions share a Name.
            return new EntitySchemaViewInformation
                   {
                       Rows = rows,
                       ObjectClass = schema.ObjectClass,
                       Errors = schema.Errors.ToArray(),
                       ValidatorNames = entitySchemaFieldDefinitionFactoryContext.AvailableConnectorFieldDefinitionsAsync().Result.ToDictionary(pair => pair.Name)
                   };
        }
    }
}
