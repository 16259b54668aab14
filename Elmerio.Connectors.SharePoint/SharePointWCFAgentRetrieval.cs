/*
 * Converts a SharePoint WCF connector's configuration into at most one agent configuration.
 * GetAgents reads WCF, log and HTTP settings, any of which may be null, turns the non-null ones
 * back into XML and merges them into one new element. It also picks a URI for naming the agent,
 * preferring the HTTP communicator's URI over the WCF endpoint address. The agent is returned
 * under the SharePointWCF key only when the merged element has attributes, or has child elements
 * and a URI was found; otherwise an empty dictionary comes back.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
   public class SharePointWCFAgentRetrieval : IConnectorAgentRetrieval
   {
       private readonly IPlugInFactory<IWcfCommunicatorInformation, XElement> _AgentInformationFactory;
       private readonly ILogCommunicatorInformationFactory<ILogCommunicatorInformation> _LogCommunicatorFactory;
       private readonly IHttpCommunicatorInformationFactory<IHttpCommunicatorInformation> _HttpCommunicatorFactory;
       /// <summary>
       /// The adapters reverse the factories, writing each settings object back as XML; the log and
       /// HTTP adapters use the same element name as the root built in GetAgents.
       /// </summary>
       private readonly WcfCommunicatorInformationAdapter _AgentInformationAdapter;
       private readonly LogCommunicatorInformationAdapter _LogCommunicatorInformationAdapter;
       private readonly HttpCommunicatorInformationAdapter _HttpCommunicatorInformationAdapter;

       public SharePointWCFAgentRetrieval()
       {
           _AgentInformationFactory = new WcfCommunicatorInformationFactory();
           _LogCommunicatorFactory = new LogCommunicatorInformationFactory();
           _HttpCommunicatorFactory = new HttpCommunicatorInformationFactory();
           _AgentInformationAdapter = new WcfCommunicatorInformationAdapter();
           _LogCommunicatorInformationAdapter = new LogCommunicatorInformationAdapter(ConnectorConfigurationConstants.ExtendedConfigurationElementName);
           _HttpCommunicatorInformationAdapter = new HttpCommunicatorInformationAdapter(ConnectorConfigurationConstants.ExtendedConfigurationElementName);
       }

       public IDictionary<string, IAgentConfiguration> GetAgents(XElement extendedConfiguration)
        {
            IWcfCommunicatorInformation agentInformation;
            ILogCommunicatorInformation logCommunicatorInformation;
            IHttpCommunicatorInformation httpCommunicatorInformation;
            SharePointWCFAgentInformationExtensions.CreateConfiguration(extendedConfiguration, _AgentInformationFactory, _LogCommunicatorFactory, _HttpCommunicatorFactory, out agentInformation, out logCommunicatorInformation, out httpCommunicatorInformation);
            // Most of these communicators will be null or default (empty/could be null) values.
           XElement xml = new XElement(ConnectorConfigurationConstants.ExtendedConfigurationElementName);
           // Stays null only when there are no WCF settings and the HTTP settings are absent or
           // lack a URI.
           string httpUri = null;
           if (agentInformation != null)
           {
               XElement wcfXml = _AgentInformationAdapter.Transform(agentInformation);
               xml.MergeElements(wcfXml);
               // The WCF endpoint is taken first; the HTTP URI below overwrites it when present,
               // so the HTTP URI names the agent when both exist.
               httpUri = agentInformation.EndpointAddress.OriginalString;
           }
           if (logCommunicatorInformation != null)
           {
               XElement logBaseXml = _LogCommunicatorInformationAdapter.Transform(logCommunicatorInformation);
               xml.MergeElements(logBaseXml);
           }
           if (httpCommunicatorInformation != null)
           {
               XElement httpCommunicatorXml = _HttpCommunicatorInformationAdapter.Transform(httpCommunicatorInformation);
               xml.MergeElements(httpCommunicatorXml);
               // HTTP settings can exist without a URI, in which case the WCF endpoint, if any,
               // keeps naming the agent.
               if (httpCommunicatorInformation.Uri != null)
               {
                   httpUri = httpCommunicatorInformation.Uri.OriginalString;
               }
           }

            // Attributes alone are enough to return an agent, even with no URI; string.Format
            // turns a null httpUri into an empty string in the name and description. Child
            // elements without a URI, for example only log and HTTP settings that lack a URI,
            // yield no agent.
            if (xml.HasAttributes || (xml.HasElements && httpUri != null))
            {

                return new Dictionary<string, IAgentConfiguration>
                           {
                               {
                                   SharePointAgentInformationAttributes.SharePointWCFAgentDictionaryName,
                                   new AgentConfiguration(global::System.Guid.NewGuid(),
                                                          "Elmerio.Agents.SharepointWCF",
                                                          string.Format(
                                                              SharePointResources.
                                                                  SharePointUpgradedAgentNameTemplate, httpUri),
                                                          string.Format(
                                                              SharePointResources.
                                                                  SharePointUpgradedAgentDescriptionTemplate, httpUri),
                                                          xml
                                       )
                               }
                           };
            }
            // An empty dictionary rather than null, so callers can enumerate the result without a
            // null check.
            return new Dictionary<string, IAgentConfiguration>();
            
        }
   }
}
