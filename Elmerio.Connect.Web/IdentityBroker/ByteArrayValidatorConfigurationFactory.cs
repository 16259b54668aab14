namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a binary field.</summary>
    public class ByteArrayValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("binary", ValueType.Binary); }
    }
}
