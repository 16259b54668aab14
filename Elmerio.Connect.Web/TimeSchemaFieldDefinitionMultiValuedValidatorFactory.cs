/*
 * Reads the stored configuration of a multi-valued time field back into the form model. The base
 * class gets a factory that turns XML into the nested multi-valued configuration. This class then
 * copies the inner range bounds and the outer count bounds into a
 * TimeSchemaFieldDefinitionInformation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class TimeSchemaFieldDefinitionMultiValuedValidatorFactory :
        SchemaFieldDefinitionValidatorFactoryBase<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, TimeSchemaFieldDefinitionInformation>
    {
        public TimeSchemaFieldDefinitionMultiValuedValidatorFactory(
            IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, XElement> intermediateConfigurationFactory,
            Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories
            )
            : base(intermediateConfigurationFactory, factories)
        {
        }

        /// <summary>
        /// Unlike the single-valued factory, bounds are copied even when their Provided flag is
        /// false, so an unused bound keeps whatever value the configuration holds rather than zero.
        /// </summary>
        protected override TimeSchemaFieldDefinitionInformation RetrieveCoreInformation(SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>> factoryInformation)
        {
            // InnerValidatorConfiguration must not be null, or the reads below throw. Value bounds
            // come from this inner range, while count bounds come from the outer multi-valued
            // configuration.
            var innerConfiguration = factoryInformation.InnerValidatorConfiguration;
            return new TimeSchemaFieldDefinitionInformation()
            {
                MaxValue = innerConfiguration.MaximumValue,
                MinValue = innerConfiguration.MinimumValue,

                EnableMaxValueFlag = innerConfiguration.MaximumValueProvided,
                EnableMinValueFlag = innerConfiguration.MinimumValueProvided,

                MaxValueCount = factoryInformation.MaximumCount,
                MinValueCount = factoryInformation.MinimumCount,

                EnableMaxValueCountFlag = factoryInformation.MaximumCountProvided,
                EnableMinValueCountFlag = factoryInformation.MinimumCountProvided,
            };
        }
    }
}
