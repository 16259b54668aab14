/*
 * Turns a multi-valued ranged validator configuration, whose bounds are already strings, into the
 * ranged field view model. The base class first parses validator settings through the intermediate
 * factory given to the constructor, then calls RetrieveCoreInformation, and afterwards fills in
 * the field name, key, flags and known types. Here the inner validator supplies the value bounds
 * and value type, and the outer configuration supplies the value-count limits.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class RangedSchemaFieldDefinitionMultiValuedValidatorFactory : SchemaFieldDefinitionValidatorFactoryBase<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>>, RangedSchemaFieldDefinitionInformation>
    {
        public RangedSchemaFieldDefinitionMultiValuedValidatorFactory(IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>>, XElement> intermediateConfigurationFactory, Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories) : base(intermediateConfigurationFactory, factories)
        {
        }

        #region Overrides of SchemaFieldDefinitionValidatorFactoryBase<MultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>>>

        /// <summary>
        /// Retrieves the core information. 
        /// </summary>
        /// <param name="factoryInformation">
        /// The factory information.
        /// </param>
        /// <returns>
        /// The <see cref="SchemaFieldDefinitionInformation"/>.
        /// </returns>
        protected override RangedSchemaFieldDefinitionInformation RetrieveCoreInformation(SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>> factoryInformation)
        {
            // Read without a null check, so the intermediate factory must always supply an inner
            // configuration.
            var inner = factoryInformation.InnerValidatorConfiguration;

            // Each Enable flag mirrors its Provided flag, so an absent bound keeps its converted
            // text but is switched off; for example, MinimumCountProvided false leaves
            // EnableMinValueCountFlag false whatever MinimumCount holds.
            return new RangedSchemaFieldDefinitionInformation
                {
                    MaxValue = inner.MaximumValue,
                    MinValue = inner.MinimumValue,
                    EnableMaxValueFlag = inner.MaximumValueProvided,
                    EnableMinValueFlag = inner.MinimumValueProvided,
                    MaxValueCount = factoryInformation.MaximumCount,
                    MinValueCount = factoryInformation.MinimumCount,
                    EnableMaxValueCountFlag = factoryInformation.MaximumCountProvided,
                    EnableMinValueCountFlag = factoryInformation.MinimumCountProvided,
                    InnerValueType = factoryInformation.InnerValidatorConfiguration.ValueType
                };
        }

        #endregion
    }
}
