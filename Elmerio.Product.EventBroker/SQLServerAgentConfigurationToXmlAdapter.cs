/*
 * Writes a SQLServerAgentConfiguration as an Extended element wrapping one SQLServerAgent element.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class SQLServerAgentConfigurationToXmlAdapter : SQLServerAgentAttributeBase, IValueAdapter<XElement, SQLServerAgentConfiguration>
    {
        public XElement Transform(SQLServerAgentConfiguration sourceValue)
        {
            return new XElement
            (
                ExtendedConfigurationXmlElementName,
                new XElement
                (
                    SQLServerAgentRootName,
                    new XAttribute(ConnectionStringAttributeName, sourceValue.ConnectionString.WorkerEncryptString()),
                    new XAttribute(UseStandardViewAttributeName, sourceValue.UseStandardView) 
                )
            );
        }
    }
}
