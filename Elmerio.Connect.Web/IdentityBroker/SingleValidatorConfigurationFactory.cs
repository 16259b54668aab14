namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a single field.</summary>
    public class SingleValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<float>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<float> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "single", ValueType.Float, text => float.Parse(text, CultureInfo.InvariantCulture)); }
    }
}
