namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a int field.</summary>
    public class IntValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<int>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<int> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "int", ValueType.Integer, text => int.Parse(text, CultureInfo.InvariantCulture)); }
    }
}
