namespace Elmerio.Connect.Web
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a time of day field.</summary>
    public class TimeValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<TimeSpan>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<TimeSpan> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "time", ValueType.Time, ValidatorConfigurationReader.ParseTimeSpan); }
    }
}
