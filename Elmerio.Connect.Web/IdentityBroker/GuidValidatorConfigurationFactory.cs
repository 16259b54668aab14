namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a GUID field.</summary>
    public class GuidValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("guid", ValueType.Guid); }
    }
}
