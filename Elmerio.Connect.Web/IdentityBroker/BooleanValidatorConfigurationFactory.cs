namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a boolean field.</summary>
    public class BooleanValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("boolean", ValueType.Boolean); }
    }
}
