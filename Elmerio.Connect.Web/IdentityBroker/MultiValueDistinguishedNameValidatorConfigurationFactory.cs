namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued distinguished name field.</summary>
    public class MultiValueDistinguishedNameValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "dn.multi", new CoreSchemaValidatorConfiguration("dn.multi", ValueType.DistinguishedName)); }
    }
}
