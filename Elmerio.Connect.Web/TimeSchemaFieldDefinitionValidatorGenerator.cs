/*
 * Registers the two time validator factories under the keys time and time.multi, and both share
 * one factories-lookup delegate.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    public class TimeSchemaFieldDefinitionValidatorGenerator :
        SchemaFieldDefinitionValidatorGeneratorBase<TimeSchemaFieldDefinitionInformation>
    {
        public TimeSchemaFieldDefinitionValidatorGenerator(Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
        {
            base.Add(
                "time",
                new TimeSchemaFieldDefinitionValidatorFactory(
                    new TimeValidatorConfigurationFactory(),
                    factories));
            // The multi-valued entry wraps its XML parser in a factory that rebuilds the inner
            // range with ValueType.Time. This sets the stored value type no matter what the parser
            // returned.
            base.Add(
                "time.multi",
                new TimeSchemaFieldDefinitionMultiValuedValidatorFactory(
                    new TimeSpanSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(
                        new MultiValueTimeValidatorConfigurationFactory(),
                        ValueType.Time),
                    factories
                ));
        }
    }
}
