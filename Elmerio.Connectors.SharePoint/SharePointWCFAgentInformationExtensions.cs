/*
 * Reads WCF, log and HTTP communicator settings for a SharePoint WCF agent from one configuration
 * element, using its "communicator" child when present and the element itself otherwise. Each
 * factory is called through CreateInformation, which turns any exception into a default value. A
 * missing or malformed section therefore gives a null out parameter instead of failing the whole
 * read, and callers must check each result for null.
 */
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
   public static class SharePointWCFAgentInformationExtensions
   {
       public static void CreateConfiguration(XElement extendedConfiguration,
            IPlugInFactory<IWcfCommunicatorInformation, XElement> agentFactory,
            ILogCommunicatorInformationFactory<ILogCommunicatorInformation> logCommunicatorFactory,
            IHttpCommunicatorInformationFactory<IHttpCommunicatorInformation> httpCommunicatorFactory,
            out IWcfCommunicatorInformation agent,
            out ILogCommunicatorInformation logCommunicator,
           out IHttpCommunicatorInformation httpCommunicator)
       {
           XElement agentInformationElement = extendedConfiguration.Element(SharePointAgentInformationAttributes.CommunicatorElementName) ?? extendedConfiguration;
           if (agentInformationElement == null)
           {
               throw new ElmerioConfigurationException(string.Format(SharePointResources.MissingCommunicatorElementMessageTemplate, SharePointAgentInformationAttributes.CommunicatorElementName));
           }
           CreateInformation(agentFactory, out agent, agentInformationElement);
           CreateInformation(logCommunicatorFactory, out logCommunicator, agentInformationElement);
           CreateInformation(httpCommunicatorFactory, out httpCommunicator, agentInformationElement);
       }
       /// <summary>
       /// The untyped catch takes every exception and yields default(TInformation), which is null
       /// for the interface types passed here; the out parameter is assigned on both paths, as C#
       /// requires.
       /// </summary>
       private static void CreateInformation<TInformation>(IPlugInFactory<TInformation, XElement> agentFactory,
           out TInformation agent ,XElement agentInformationElement)
       {
           try
           {
               agent = agentFactory.CreateComponent(agentInformationElement);
           }
           catch 
           {
               agent = default(TInformation);
           }
       }
   }
}
