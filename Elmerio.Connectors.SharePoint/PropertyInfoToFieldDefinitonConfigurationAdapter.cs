using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Communicators;
using Elmerio.Communicators.UserProfileService;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The compound object value adapter class
    /// Converts a PropertyInfo object from SharePoint to a compound object collection.
    /// </summary>
    public class PropertyInfoToFieldDefinitonConfigurationAdapter : IValueAdapter<IEnumerable<IEntitySchemaFieldDefinitionConfiguration>, IEnumerable<PropertyInfo>>, IValueAdapter<IEntitySchemaFieldDefinitionConfiguration, PropertyInfo>
    {
        private readonly IEntitySchemaConfigurationUtility _SchemaUtility;
        private readonly SharePoint2007ValueTypesToIdentityBrokerTypesDictionary _SharePointTypeDictionary;

        public PropertyInfoToFieldDefinitonConfigurationAdapter(IEntitySchemaConfigurationUtility schemaUtility)
        {
            _SchemaUtility = schemaUtility;
            _SharePointTypeDictionary = new SharePoint2007ValueTypesToIdentityBrokerTypesDictionary();
        }

        /// <summary>
        /// Converts a <see cref="PropertyInfo"/> to a collection of properties.
        /// </summary>
        /// <returns>
        /// An array of <see cref="IEntitySchemaFieldDefinitionConfiguration"/> that represents the value given.
        /// </returns>
        /// <param name="sourceValue">The value to convert.</param>
        public IEntitySchemaFieldDefinitionConfiguration Transform(PropertyInfo sourceValue)
        {
            bool isAccountName = sourceValue.Name == "AccountName";
            // The indexer throws for an unmapped type, and multi-valued properties are not flagged
            // here.
            var field = _SchemaUtility.GenerateFieldDefinition(_SharePointTypeDictionary[sourceValue.Type], sourceValue.Name);
            field.Key = isAccountName;
            field.ReadOnly = isAccountName;
            field.Required = isAccountName;

            return field;
        }

        /// <summary>
        /// Converts an array of <see cref="PropertyInfo"/> objects to <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects.
        /// </summary>
        /// <returns>
        /// An array of <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects that represents the value given.
        /// </returns>
        /// <param name="sourceValue">The value to convert.</param>
        public IEnumerable<IEntitySchemaFieldDefinitionConfiguration> Transform(IEnumerable<PropertyInfo> sourceValue)
        {
            // Select is lazy, so each PropertyInfo is converted only when the result is
            // enumerated.
            return sourceValue.Select(Transform);
        }
    }
}
