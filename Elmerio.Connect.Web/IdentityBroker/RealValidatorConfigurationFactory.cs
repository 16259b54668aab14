namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a double field.</summary>
    public class RealValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<double>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<double> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "double", ValueType.Double, text => double.Parse(text, CultureInfo.InvariantCulture)); }
    }
}
