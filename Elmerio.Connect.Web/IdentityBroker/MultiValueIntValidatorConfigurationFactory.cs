namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued int field.</summary>
    public class MultiValueIntValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<int>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<int>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "int.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "int.multi", ValueType.Integer, text => int.Parse(text, CultureInfo.InvariantCulture))); }
    }
}
