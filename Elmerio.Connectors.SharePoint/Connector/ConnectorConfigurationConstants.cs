namespace Elmerio.Product.IdentityBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// Names used in connector configuration.
    /// </summary>
    public struct ConnectorConfigurationConstants
    {
        /// <summary>The connector's extended configuration element.</summary>
        public static readonly XName ExtendedConfigurationElementName = "extended";
    }
}
