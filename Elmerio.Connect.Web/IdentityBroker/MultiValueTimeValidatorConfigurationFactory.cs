namespace Elmerio.Connect.Web
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued time of day field.</summary>
    public class MultiValueTimeValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "time.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "time.multi", ValueType.Time, ValidatorConfigurationReader.ParseTimeSpan)); }
    }
}
