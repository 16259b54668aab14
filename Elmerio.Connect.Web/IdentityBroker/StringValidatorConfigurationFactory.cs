namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Reads the validator of a text field.</summary>
    public class StringValidatorConfigurationFactory : IPlugInFactory<MaxLengthSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public MaxLengthSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MaxLength(factoryInformation, "string"); }
    }
}
