namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a short field.</summary>
    public class ShortValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<short>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<short> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "short", ValueType.Int16, text => short.Parse(text, CultureInfo.InvariantCulture)); }
    }
}
