/*
 * Wraps another multi-valued time configuration factory and rebuilds its output so the inner range
 * validator carries the value type given at construction. The outer factory name and count bounds
 * are copied unchanged. The inner factory name, bounds and their Provided flags are copied into
 * new min and max validator configurations.
 */
using System;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    public class TimeSpanSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, XElement>
    {
        private readonly IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, XElement> _InnerConfigurationFactory;

        /// <summary>
        /// This value type replaces whatever type the wrapped factory set on the inner range.
        /// </summary>
        private readonly ValueType _ValueType;

        public TimeSpanSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(
            IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, XElement> innerConfigurationFactory,
            ValueType valueType)
        {
            _InnerConfigurationFactory = innerConfigurationFactory;
            _ValueType = valueType;
        }

        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>> CreateComponent(XElement factoryInformation)
        {
            // The wrapped factory does the XML parsing. A null result, or a null inner
            // configuration, makes the reads that follow throw.
            var outerConfiguration = _InnerConfigurationFactory.CreateComponent(factoryInformation);
            var innerConfiguration = outerConfiguration.InnerValidatorConfiguration;
            
            // A new object is built instead of changing the parsed one, so the wrapped factory's
            // result is left as it was returned.
            return new SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>(
                outerConfiguration.FactoryName,
                outerConfiguration.MinimumCount,
                outerConfiguration.MaximumCount)
            {
                InnerValidatorConfiguration = new RangedSchemaValidatorConfiguration<TimeSpan>(
                    innerConfiguration.FactoryName,
                    _ValueType,
                    new MinValueValidatorConfiguration<TimeSpan>(
                        innerConfiguration.MinimumValue,
                        innerConfiguration.MinimumValueProvided),
                    new MaxValueValidatorConfiguration<TimeSpan>(
                        innerConfiguration.MaximumValue,
                        innerConfiguration.MaximumValueProvided))
            };
        }
    }
}
