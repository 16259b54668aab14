/*
 * Reads the FIMAgent child of an Extended element into a FIMAgentConfiguration. Server name, user
 * name and password default to empty strings and standard view defaults to false. The
 * local-instance flag, connection string and success statuses are read without defaults.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentConfigurationFactory : FIMAgentAttributeBase, IPlugInFactory<FIMAgentConfiguration, XElement>
    {
        public FIMAgentConfiguration CreateComponent(XElement factoryInformation)
        {
            var element = factoryInformation.Element(FIMAgentRootElementName);
            var isLocalInstance = element.AttributeBooleanValue(IsLocalInstanceAttributeName);
            var serverName = element.AttributeValue(ServerNameAttributeName, string.Empty);
            var userName = element.AttributeValue(UserNameAttributeName, string.Empty);
            // This reads the value that the adapter writes through WorkerEncryptString.
            var password = element.GetAttributeSecureString(PasswordAttributeName, string.Empty);
            var useStandardView = element.AttributeBooleanValue(UseStandardViewAttributeName, false);
            var connectionString = element.AttributeValue(ConnectionStringElementName);
            // Splits on ';' and drops empty parts, so "success;;in-progress;" yields two statuses,
            // success and in-progress.
            var successStatuses = element.AttributeValue(SuccessStatusAttributeName).Split(SuccessStatusSeparator.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

            // Id and Name are left unset here.
            return new FIMAgentConfiguration
            {
               ConnectionString = connectionString,
               ServerName = serverName,
               UserName = userName,
               Password = password,
               UseStandardView = useStandardView,
               SuccessStatuses = successStatuses,
               IsLocalInstance = isLocalInstance
            };
        }
    }
}
