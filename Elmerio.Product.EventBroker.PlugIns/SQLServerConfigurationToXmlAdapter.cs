/*
 * Turns a SQLServerConfiguration into XML of the shape the factory reads, inside an element named
 * by ExtendedElementName.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;
    using ZenmeDor;

    public class SQLServerConfigurationToXmlAdapter : SQLServerAttributeBase, IValueAdapter<XElement, SQLServerConfiguration>
    {
        public XElement Transform(SQLServerConfiguration sourceValue)
        {
            // AgentId is not written, and the query goes in CDATA so characters like < need no
            // escaping.
            return
                new XElement(ExtendedElementName,
                             new XElement(SQLServerRootElementName,
                                          new XAttribute(SQLServerCommandTimeoutAttributeName, sourceValue.SQLTimeout),
                                          new XElement(SQLServerQueryElementName, new XCData(sourceValue.SQLQuery))));
        }
    }
}
