/*
 * Reads the SQLServerAgent child of an Extended element into a SQLServerAgentConfiguration; the
 * connection string is read with GetAttributeSecureString and must not be blank.
 */
using System;
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class SQLServerAgentConfigurationFactory : SQLServerAgentAttributeBase, IPlugInFactory<SQLServerAgentConfiguration, XElement>
    {
        public SQLServerAgentConfiguration CreateComponent(XElement factoryInformation)
        {
            var element = factoryInformation.Element(SQLServerAgentRootName);

            var connectionString = element.GetAttributeSecureString(ConnectionStringAttributeName);

            // A null, empty or whitespace-only string throws here, before the standard view flag
            // is read.
            if (String.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentNullException(connectionString);
            }
            // Defaults to true when the attribute is absent, unlike the FIM agent's false default.
            var useStandardView = element.AttributeBooleanValue(UseStandardViewAttributeName, true); 

            return new SQLServerAgentConfiguration
            {
                ConnectionString = connectionString,
                UseStandardView = useStandardView
            };
        }
    }
}
