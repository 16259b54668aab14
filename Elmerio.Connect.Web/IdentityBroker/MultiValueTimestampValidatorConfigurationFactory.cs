namespace Elmerio.Connect.Web
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued timestamp field.</summary>
    public class MultiValueTimestampValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "timestamp.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "timestamp.multi", ValueType.Timestamp, ValidatorConfigurationReader.ParseDateTime)); }
    }
}
