namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Reads the validator of a multi-valued text field.</summary>
    public class MultiValueStringValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<MaxLengthSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<MaxLengthSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "string.multi", ValidatorConfigurationReader.MaxLength(factoryInformation, "string.multi")); }
    }
}
