/*
 * Builds the validator settings for a date schema field by turning its optional minimum and
 * maximum into date-only strings in the sortable format.
 */
using System.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class DateRangedSchemaFieldDefinitionAdapter : SchemaFieldDefinitionAdapterBase<DateSchemaFieldDefinitionInformation>
    {
        protected override EntitySchemaFieldValidatorInformation GenerateExtendedConfiguration(DateSchemaFieldDefinitionInformation sourceValue)
        {
            var extendedConfiguration = new EntitySchemaFieldValidatorInformation();
                                            
            // A bound is written only when its flag is on and a value exists. Date drops the time,
            // so a value at 14:30 is written as yyyy-MM-ddT00:00:00.
            if (sourceValue.EnableMaxValueFlag && sourceValue.MaxValue.HasValue)
            {
                extendedConfiguration.MaxValue = sourceValue.MaxValue.Value.Date.ToString("s");
            }
            if (sourceValue.EnableMinValueFlag && sourceValue.MinValue.HasValue)
            {
                extendedConfiguration.MinValue = sourceValue.MinValue.Value.Date.ToString("s");
            }

            return extendedConfiguration;
        }
    }
}
