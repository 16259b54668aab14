/*
 * Adapts a typed ranged validator factory into one whose bounds are strings. CreateComponent lets
 * the inner factory parse the XML, then rebuilds the configuration with each bound passed through
 * the conversion function. It keeps the inner factory name and the provided flags, but uses the
 * value type given at construction. The generator builds one of these for each numeric type, so
 * views handle all bounds as text.
 */
using System;
using System.Xml.Linq;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    public class RangedSchemaFieldDefinitionValidatorConfigurationFactory<TInnerValueType> : IPlugInFactory<RangedSchemaValidatorConfiguration<string>, XElement>
    {
        private readonly IPlugInFactory<RangedSchemaValidatorConfiguration<TInnerValueType>, XElement> _InnerConfigurationFactory;

        private readonly Func<TInnerValueType, string> _ConversionMethod;

        /// <summary>
        /// Stamped on every produced configuration, replacing whatever value type the inner
        /// configuration carries.
        /// </summary>
        private readonly ValueType _ValueType;

        /// <summary>
        /// The default conversion is ToString, so an int bound of 10 becomes "10"; for types such
        /// as double, number formatting follows the current culture.
        /// </summary>
        public RangedSchemaFieldDefinitionValidatorConfigurationFactory(IPlugInFactory<RangedSchemaValidatorConfiguration<TInnerValueType>, XElement> innerConfigurationFactory, ValueType valueType) : this(innerConfigurationFactory, value => value.ToString(), valueType)
        {
        }

        public RangedSchemaFieldDefinitionValidatorConfigurationFactory(IPlugInFactory<RangedSchemaValidatorConfiguration<TInnerValueType>, XElement> innerConfigurationFactory, Func<TInnerValueType, string> conversionMethod, ValueType valueType)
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
        public RangedSchemaValidatorConfiguration<string> CreateComponent(XElement factoryInformation)
        {
            var innerConfiguration = _InnerConfigurationFactory.CreateComponent(factoryInformation);

            // Both bounds are converted even when their Provided flag is false, so the conversion
            // must cope with whatever value the inner configuration holds for an absent bound.
            return new RangedSchemaValidatorConfiguration<string>(innerConfiguration.FactoryName, _ValueType, new MinValueValidatorConfiguration<string>(_ConversionMethod(innerConfiguration.MinimumValue), innerConfiguration.MinimumValueProvided), new MaxValueValidatorConfiguration<string>(_ConversionMethod(innerConfiguration.MaximumValue), innerConfiguration.MaximumValueProvided));
        }

        #endregion
    }
}
