namespace Elmerio.Connect.Web
{
    using System.Xml.Linq;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>Reads the validator of a distinguished name field.</summary>
    public class DistinguishedNameValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("dn", ValueType.DistinguishedName); }
    }
}
