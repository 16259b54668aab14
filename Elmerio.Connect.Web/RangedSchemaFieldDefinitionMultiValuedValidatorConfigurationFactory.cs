using System;
using System.Xml.Linq;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Adapts a multi-valued ranged configuration typed on TInnerValueType into one typed on
    /// string, so every numeric type can share a single view model and one set of views.
    /// </summary>
    public class RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<TInnerValueType> : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>>, XElement>
    {
        /// <summary>
        /// Parses the XElement into the typed multi-valued configuration; count limits and inner
        /// bounds come from here.
        /// </summary>
        private readonly IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TInnerValueType>>, XElement> _InnerConfigurationFactory;

        /// <summary>
        /// Turns each typed bound into the text the view shows.
        /// </summary>
        private readonly Func<TInnerValueType, string> _ConversionMethod;

        private readonly ValueType _ValueType;

        /// <summary>
        /// Defaults to ToString on the value, so formatting follows the current culture; pass a
        /// conversion method when a fixed format is needed.
        /// </summary>
        public RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TInnerValueType>>, XElement> innerConfigurationFactory, ValueType valueType)
            : this(
                innerConfigurationFactory, value => value.ToString(),
                valueType)
        {
        }

        public RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TInnerValueType>>, XElement> innerConfigurationFactory, Func<TInnerValueType, string> conversionMethod, ValueType valueType)
        {
            _InnerConfigurationFactory = innerConfigurationFactory;

            _ConversionMethod = conversionMethod;

            _ValueType = valueType;
        }

        #region Implementation of IPlugInFactory<out RangedSchemaValidatorConfiguration,in XElement>

        /// <summary>
        /// Creates a new instance of a component based on the supplied factory information.
        /// </summary>
        /// <param name="factoryInformation">
        /// The information required to create a new component.
        /// </param>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="factoryInformation" /> is missing required information or contains information that is in conflict.
        /// </exception>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>> CreateComponent(XElement factoryInformation)
        {
            // Any ArgumentException for missing or conflicting information comes from the inner
            // factory and is not caught here.
            var configuration = _InnerConfigurationFactory.CreateComponent(factoryInformation);

            var innerConfiguration = configuration.InnerValidatorConfiguration;

            // Count limits are copied unchanged and only the inner bounds become strings. The
            // conversion runs on both bounds even when a Provided flag is false, so it must accept
            // whatever value the inner configuration holds for an absent bound. The inner
            // configuration keeps its own factory name.
            return new SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<string>>(configuration.FactoryName, configuration.MinimumCount, configuration.MaximumCount) { InnerValidatorConfiguration = new RangedSchemaValidatorConfiguration<string>(innerConfiguration.FactoryName, _ValueType, new MinValueValidatorConfiguration<string>(_ConversionMethod(innerConfiguration.MinimumValue), innerConfiguration.MinimumValueProvided), new MaxValueValidatorConfiguration<string>(_ConversionMethod(innerConfiguration.MaximumValue), innerConfiguration.MaximumValueProvided)) };
        }

        #endregion
    }
}
