/*
 * Reads SharePoint list connector, log and HTTP communicator settings from one configuration
 * element. The child "communicator" element is used when present and the given element otherwise,
 * and all three factories parse that same element. Unlike the WCF variant, an exception from any
 * factory propagates.
 */
using System.Xml.Linq;
using Elmerio.Communicators;
using ZenmeDor;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
   public static class SharePointListAgentInformationExtensions
   {
       public static void CreateConfiguration(XElement extendedConfiguration,
            IPlugInFactory<IMoss2007ListConnectorInformation, XElement> agentFactory,
            ILogCommunicatorInformationFactory<ILogCommunicatorInformation> logCommunicatorFactory,
            IHttpCommunicatorInformationFactory<IHttpCommunicatorInformation> httpCommunicatorFactory,
            out IMoss2007ListConnectorInformation agent,
            out ILogCommunicatorInformation logCommunicator,
           out IHttpCommunicatorInformation httpCommunicator)
       {
           XElement agentInformationElement = extendedConfiguration.Element(SharePointAgentInformationAttributes.CommunicatorElementName) ?? extendedConfiguration;
           if (agentInformationElement == null)
           {
               throw new ElmerioConfigurationException(string.Format(SharePointResources.MissingCommunicatorElementMessageTemplate,SharePointAgentInformationAttributes.CommunicatorElementName));
           }
           // An exception here stops the method, so the log and HTTP settings are not read; no
           // default is put in place.
           agent = agentFactory.CreateComponent(agentInformationElement);
           logCommunicator = logCommunicatorFactory.CreateComponent(agentInformationElement);
           httpCommunicator = httpCommunicatorFactory.CreateComponent(agentInformationElement);                
       }
   }
}
