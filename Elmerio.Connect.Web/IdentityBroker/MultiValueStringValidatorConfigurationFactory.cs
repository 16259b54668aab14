namespace Elmerio.Connect.Web
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a multi-valued text field.</summary>
    public class MultiValueStringValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<MaxLengthSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<MaxLengthSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "string.multi", ValidatorConfigurationReader.MaxLength(factoryInformation, "string.multi")); }
    }
}
