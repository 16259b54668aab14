/*
 * Converts user profile property descriptions into schema field definitions, one per property,
 * lazily as the result is enumerated. The AccountName property becomes the key field. When the
 * adapter is built with keyAsString, that field is typed as Text whatever its reported type. Every
 * other property takes its type from the value type dictionary, and multi-valued properties are
 * flagged as such.
 */
using System;
using System.Collections.Generic;
using Elmerio.Communicators;
using Elmerio.Communicators.UserProfileManager;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Value;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides a way to convert an <see cref="Communicators.UserProfileManager.PropertyInfoContract"/> to <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects.
    /// </summary>
    public class UserProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter : IValueAdapter<IEnumerable<IEntitySchemaFieldDefinitionConfiguration>, IEnumerable<PropertyInfoContract>>
    {
        private readonly IEntitySchemaConfigurationUtility _SchemaUtility;
        /// <summary>
        /// When true, the AccountName field is forced to Text and never marked multi-valued.
        /// </summary>
        private readonly bool _KeyAsString;
        private readonly SharePoint2010ValueTypesToIdentityBrokerTypesDictionary _SharePointTypeDictionary;

        public UserProfilePropertyInfoContractToFieldDefinitionConfigurationAdapter(IEntitySchemaConfigurationUtility schemaUtility, bool keyAsString)
        {
            _SchemaUtility = schemaUtility;
            _KeyAsString = keyAsString;
            _SharePointTypeDictionary = new SharePoint2010ValueTypesToIdentityBrokerTypesDictionary();
        }

        /// <summary>
        /// Converts an array of <see cref="Communicators.UserProfileManager.PropertyInfoContract"/> objects to <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects.
        /// </summary>
        /// <returns>
        /// An array of <see cref="IEntitySchemaFieldDefinitionConfiguration"/> objects that represents the value given.
        /// </returns>
        /// <param name="sourceValue">The value to convert.</param>
        public IEnumerable<IEntitySchemaFieldDefinitionConfiguration> Transform(IEnumerable<PropertyInfoContract> sourceValue)
        {
            foreach (var property in sourceValue)
            {
                // The comparison is ordinal and case-sensitive, so a property named accountname is
                // not treated as the key.
                bool isAccountName = property.Name == "AccountName";
                ValueType valueType;
                if (isAccountName && _KeyAsString)
                {
                    valueType = ValueType.Text;
                }
                else
                {
                    valueType = _SharePointTypeDictionary[property.Type];
                    // MultipleValue is combined bitwise with the base type; for example, a
                    // multi-valued text property becomes Text | MultipleValue.
                    if (property.IsMultiValued) valueType |= ValueType.MultipleValue;
                }
                
                var field = _SchemaUtility.GenerateFieldDefinition(valueType, property.Name);
                // Only Key is set here, so ReadOnly and Required keep whatever
                // GenerateFieldDefinition gave them, unlike the organization profile adapter,
                // which sets both.
                field.Key = isAccountName;
                // Because of yield, type lookups run only when the result is enumerated, not when
                // Transform is called.
                yield return field;
            }

        }
    }
}
