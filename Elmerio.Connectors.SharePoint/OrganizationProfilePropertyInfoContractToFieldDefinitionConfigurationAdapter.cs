using System;
using System.Collections.Generic;
using Elmerio.Communicators;
using Elmerio.Communicators.OrganizationProfileManager;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Value;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides a way to convert an <see cref="PropertyInfoContract"/> to <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects.
    /// </summary>
    public class OrganizationProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter : IValueAdapter<IEnumerable<IEntitySchemaFieldDefinitionConfiguration>, IEnumerable<PropertyInfoContract>>
    {
        private readonly IEntitySchemaConfigurationUtility _SchemaUtility;
        private readonly SharePoint2010ValueTypesToIdentityBrokerTypesDictionary _SharePointTypeDictionary;

        public OrganizationProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter(IEntitySchemaConfigurationUtility schemaUtility)
        {
            _SchemaUtility = schemaUtility;
            _SharePointTypeDictionary = new SharePoint2010ValueTypesToIdentityBrokerTypesDictionary();
        }

        /// <summary>
        /// Converts an array of <see cref="PropertyInfoContract"/> objects to <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects.
        /// </summary>
        /// <returns>
        /// An array of <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects that represents the value given.
        /// </returns>
        /// <param name="sourceValue">The value to convert.</param>
        public IEnumerable<IEntitySchemaFieldDefinitionConfiguration> Transform(IEnumerable<PropertyInfoContract> sourceValue)
        {
            foreach (var property in sourceValue)
            {
                bool isAccountName = property.Name == "AccountName";
                // The indexer throws for a property type that is not in the dictionary, because
                // this adapter has no fallback type.
                ValueType valueType = _SharePointTypeDictionary[property.Type];
                // Multi-valued properties keep their base type with the MultipleValue flag added.
                if(property.IsMultiValued) valueType |= ValueType.MultipleValue;
                var field = _SchemaUtility.GenerateFieldDefinition(valueType, property.Name);
                // AccountName alone becomes the key, and it is also read-only and required; every
                // other property gets none of these flags.
                field.Key = isAccountName;
                field.ReadOnly = isAccountName;
                field.Required = isAccountName;

                // The sequence is lazy, so sourceValue is read, and any error is raised, only when
                // the result is enumerated.
                yield return field;
            }
                
        }
    }
}
