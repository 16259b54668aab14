namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued boolean field.</summary>
    public class MultiValueBooleanValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "boolean.multi", new CoreSchemaValidatorConfiguration("boolean.multi", ValueType.Boolean)); }
    }
}
