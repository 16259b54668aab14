namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued long field.</summary>
    public class MultiValueLongValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<long>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<long>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "long.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "long.multi", ValueType.Long, text => long.Parse(text, CultureInfo.InvariantCulture))); }
    }
}
