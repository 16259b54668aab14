namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a decimal field.</summary>
    public class DecimalValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<decimal>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<decimal> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "decimal", ValueType.Decimal, text => decimal.Parse(text, CultureInfo.InvariantCulture)); }
    }
}
