namespace Elmerio.Connect.Web
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a timestamp field.</summary>
    public class TimestampValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<DateTime> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "timestamp", ValueType.Timestamp, ValidatorConfigurationReader.ParseDateTime); }
    }
}
