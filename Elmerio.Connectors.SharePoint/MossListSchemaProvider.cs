/*
 * Builds an entity schema for a list connector from the field elements that its root connector
 * returns. GetSchema keeps only the elements that carry a ColName attribute. It maps each
 * element's Type through a dictionary that this instance owns, and it reads the key, read-only and
 * required flags from attributes. Each kept element becomes one field definition, and all of them
 * are wrapped in a single schema configuration.
 */
using System;
using System.Collections.Generic;
using Elmerio.Connectors;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.StoredValues;
using ZenmeDor.Value;
using Elmerio.IdentityBroker.Entity.Schema;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Product.IdentityBroker
{
    public class MossListSchemaProvider : ISchemaProvider, ISchemaProviderDescription
    {
        /// <summary>
        /// Created once per provider instance and used only to translate list field types into
        /// schema value types.
        /// </summary>
        private readonly ListTypesToIdentityBrokerTypesDictionary _ListTypesToIdentityBrokerTypesDictionary;

        /// <summary>
        /// The factory name
        /// </summary>
        // ReSharper disable InconsistentNaming
        public string FactoryName { get { return "Elmerio.Providers.MossList"; } }
        // ReSharper restore InconsistentNaming

        public string Name { get { return "MOSS List"; } }

        public MossListSchemaProvider()
        {
            _ListTypesToIdentityBrokerTypesDictionary = new ListTypesToIdentityBrokerTypesDictionary();
        }

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        public IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation)
        {
            IEntitySchemaConfigurationUtility schemaConfigurationUtility = factoryInformation.SchemaConfigurationUtility;
            
            // This is a hard cast, so a root connector of any other type throws
            // InvalidCastException rather than a ElmerioEngineException.
            MossListConnector mossListConnector = (MossListConnector)factoryInformation.OperationalConnector.RootConnector;

            var schemaData = mossListConnector.GetListFieldsElements();

            var schemaConfig = new List<IEntitySchemaFieldDefinitionConfiguration>();
            
            foreach (var schemaConfigElement in schemaData)
            {
                // Elements without a ColName attribute are skipped entirely, so they add no field
                // to the schema.
                if (schemaConfigElement.AttributeExists("ColName"))
                {
                    var name = schemaConfigElement.AttributeValue("Name");
                    var type = schemaConfigElement.AttributeValue("Type");
                    ValueType schemVt;
                    // A Type that is missing from the dictionary does not fail; the field falls
                    // back to Text. For example, an element whose Type is not a dictionary key
                    // yields a Text field named after its Name attribute.
                    if (!_ListTypesToIdentityBrokerTypesDictionary.TryGetValue(type, out schemVt)) schemVt = ValueType.Text;
                    var entitySchemaFieldDef = schemaConfigurationUtility.GenerateFieldDefinition(schemVt, name);
                    // Each flag defaults to false when its attribute is absent, so a field is a
                    // key, read-only or required only when the element says so.
                    entitySchemaFieldDef.Key = schemaConfigElement.AttributeBooleanValue("PrimaryKey", false);
                    entitySchemaFieldDef.ReadOnly = schemaConfigElement.AttributeBooleanValue("ReadOnly", false);
                    entitySchemaFieldDef.Required = schemaConfigElement.AttributeBooleanValue("Required", false);
                    schemaConfig.Add(entitySchemaFieldDef);
                }
            }

            // Field order follows the order in which the connector returned the elements.
            var entitySchemaConfiguration = new EntitySchemaConfiguration(schemaConfig);

            return entitySchemaConfiguration;
         
        }
    }
}
