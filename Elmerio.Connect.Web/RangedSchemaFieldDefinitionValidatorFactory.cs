/*
 * Single-valued counterpart of the multi-valued ranged factory. It maps a ranged validator
 * configuration with string bounds into the ranged field view model, which the base class then
 * completes with the field name, key, flags and known types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class RangedSchemaFieldDefinitionValidatorFactory : SchemaFieldDefinitionValidatorFactoryBase<RangedSchemaValidatorConfiguration<string>, RangedSchemaFieldDefinitionInformation>
    {
        /// <summary>
        /// Passes both arguments unchanged to the base, which keeps them for its CreateComponent
        /// path.
        /// </summary>
        public RangedSchemaFieldDefinitionValidatorFactory(IPlugInFactory<RangedSchemaValidatorConfiguration<string>, XElement> intermediateConfigurationFactory, Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories) : base(intermediateConfigurationFactory, factories)
        {
        }

        #region Overrides of SchemaFieldDefinitionValidatorFactoryBase<RangedSchemaValidatorConfiguration<string>>

        /// <summary>
        /// Retrieves the core information. 
        /// </summary>
        /// <param name="factoryInformation">
        /// The factory information.
        /// </param>
        /// <returns>
        /// The <see cref="RangedSchemaFieldDefinitionInformation"/>.
        /// </returns>
        protected override RangedSchemaFieldDefinitionInformation RetrieveCoreInformation(RangedSchemaValidatorConfiguration<string> factoryInformation)
        {
            // Only the value bounds, their flags and the value type are set here. The count limits
            // and count flags keep the view model's defaults, because this configuration carries
            // no counts.
            return new RangedSchemaFieldDefinitionInformation
            {
                MaxValue = factoryInformation.MaximumValue,
                EnableMaxValueFlag = factoryInformation.MaximumValueProvided,
                MinValue = factoryInformation.MinimumValue,
                EnableMinValueFlag = factoryInformation.MinimumValueProvided,
                InnerValueType = factoryInformation.ValueType
            };
        }

        #endregion
    }
}
