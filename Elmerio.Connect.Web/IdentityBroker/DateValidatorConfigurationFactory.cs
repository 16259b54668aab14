namespace Elmerio.Connect.Web
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a date field.</summary>
    public class DateValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<DateTime> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "date", ValueType.Date, ValidatorConfigurationReader.ParseDateTime); }
    }
}
