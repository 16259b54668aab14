namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued decimal field.</summary>
    public class MultiValueDecimalValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<decimal>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<decimal>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "decimal.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "decimal.multi", ValueType.Decimal, text => decimal.Parse(text, CultureInfo.InvariantCulture))); }
    }
}
