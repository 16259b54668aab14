/*
 * Turns the time-field form values into the validator configuration stored with the schema,
 * writing each bound as an XML duration string.
 */
using System.Xml;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides a schema field definition adapter for time field validation.
    /// </summary>
    public class TimeSchemaFieldDefinitionAdapter : SchemaFieldDefinitionAdapterBase<TimeSchemaFieldDefinitionInformation>
    {
        protected override EntitySchemaFieldValidatorInformation GenerateExtendedConfiguration(TimeSchemaFieldDefinitionInformation sourceValue)
        {
            var extendedConfiguration = new EntitySchemaFieldValidatorInformation();

            // A bound is written only when its flag is on and it has a value; otherwise it is left
            // unassigned on the new object. For example, 90 minutes becomes PT1H30M.
            if (sourceValue.EnableMaxValueFlag && sourceValue.MaxValue.HasValue)
            {
                extendedConfiguration.MaxValue = XmlConvert.ToString(sourceValue.MaxValue.Value);
            }

            if (sourceValue.EnableMinValueFlag && sourceValue.MinValue.HasValue)
            {
                extendedConfiguration.MinValue = XmlConvert.ToString(sourceValue.MinValue.Value);
            }

            return extendedConfiguration;
        }
    }
}
