namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a long field.</summary>
    public class LongValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<long>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<long> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "long", ValueType.Long, text => long.Parse(text, CultureInfo.InvariantCulture)); }
    }
}
