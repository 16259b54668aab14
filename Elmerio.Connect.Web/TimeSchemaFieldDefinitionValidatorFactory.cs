/*
 * Reads a single-valued time field's stored range configuration back into the form model, passing
 * an XML-to-configuration factory through to the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides a single value factory for time schema field definition adapters.
    /// </summary>
    public class TimeSchemaFieldDefinitionValidatorFactory :
        SchemaFieldDefinitionValidatorFactoryBase<RangedSchemaValidatorConfiguration<TimeSpan>, TimeSchemaFieldDefinitionInformation>
    {
        public TimeSchemaFieldDefinitionValidatorFactory(
            IPlugInFactory<RangedSchemaValidatorConfiguration<TimeSpan>, XElement> intermediateConfigurationFactory,
            Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
            : base(intermediateConfigurationFactory, factories)
        {
        }

        protected override TimeSchemaFieldDefinitionInformation RetrieveCoreInformation(RangedSchemaValidatorConfiguration<TimeSpan> factoryInformation)
        {
            // A bound whose Provided flag is false becomes TimeSpan.Zero, matching a new model's
            // defaults. For example, a range with only a 2-hour maximum gives MaxValue 02:00:00,
            // MinValue 00:00:00, and only the max flag set.
            var maximumValueProvided = factoryInformation.MaximumValueProvided;
            var minimumValueProvided = factoryInformation.MinimumValueProvided;
            return new TimeSchemaFieldDefinitionInformation()
            {
                MaxValue = maximumValueProvided ? factoryInformation.MaximumValue : TimeSpan.Zero,
                EnableMaxValueFlag = maximumValueProvided,

                MinValue = minimumValueProvided ? factoryInformation.MinimumValue : TimeSpan.Zero,
                EnableMinValueFlag = minimumValueProvided,
            };
        }
    }
}
