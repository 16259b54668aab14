/*
 * Converts a SharePoint list connector's extended configuration into a single agent configuration.
 * GetAgents parses connector, log and HTTP settings through
 * SharePointListAgentInformationExtensions, turns each back into XML with its adapter, and merges
 * the three into one new element. It returns that element under the SharePointList key with a new
 * GUID, the list agent factory name, and a name and description built from the HTTP URI's host, so
 * the result always holds exactly one entry.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Elmerio.Communicators;
using ZenmeDor;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
   public class SharePointListAgentRetrieval : IConnectorAgentRetrieval
   {
       /// <summary>
       /// The factories read settings objects from XML and the adapters write them back as XML; the
       /// log and HTTP adapters are given the extended configuration element name, the same name as
       /// the root element built in GetAgents.
       /// </summary>
       private readonly Moss2007ListConnectorInformationFactory _AgentInformationFactory;
       private readonly ILogCommunicatorInformationFactory<ILogCommunicatorInformation> _LogCommunicatorFactory;
       private readonly IHttpCommunicatorInformationFactory<IHttpCommunicatorInformation> _HttpCommunicatorFactory;
       private readonly Moss2007ListConnectorInformationAdapter _AgentInformationAdapter;
       private readonly LogCommunicatorInformationAdapter _LogCommunicatorInformationAdapter;
       private readonly HttpCommunicatorInformationAdapter _HttpCommunicatorInformationAdapter;

       public SharePointListAgentRetrieval()
       {
           _AgentInformationFactory = new Moss2007ListConnectorInformationFactory();
           _LogCommunicatorFactory = new LogCommunicatorInformationFactory();
           _HttpCommunicatorFactory = new HttpCommunicatorInformationFactory();
           _AgentInformationAdapter = new Moss2007ListConnectorInformationAdapter();
           _LogCommunicatorInformationAdapter = new LogCommunicatorInformationAdapter(ConnectorConfigurationConstants.ExtendedConfigurationElementName);
           _HttpCommunicatorInformationAdapter = new HttpCommunicatorInformationAdapter(ConnectorConfigurationConstants.ExtendedConfigurationElementName);
       }

       public IDictionary<string,IAgentConfiguration> GetAgents(XElement extendedConfiguration)
        {
            IMoss2007ListConnectorInformation agentInformation;
            ILogCommunicatorInformation logCommunicatorInformation;
            IHttpCommunicatorInformation httpCommunicatorInformation;
            SharePointListAgentInformationExtensions.CreateConfiguration(extendedConfiguration, _AgentInformationFactory, _LogCommunicatorFactory, _HttpCommunicatorFactory, out agentInformation, out logCommunicatorInformation, out httpCommunicatorInformation);
           // The root takes the extended configuration element name so that the three adapter
           // outputs merged below end up under one element of that name.
           XElement xml = new XElement(ConnectorConfigurationConstants.ExtendedConfigurationElementName);
           XElement communicatorXml = _AgentInformationAdapter.Transform(agentInformation);
           XElement logBaseXml = _LogCommunicatorInformationAdapter.Transform(logCommunicatorInformation);
           XElement httpCommunicatorXml = _HttpCommunicatorInformationAdapter.Transform(httpCommunicatorInformation);
           // Merged in the order connector, log, HTTP.
           xml.MergeElements(communicatorXml);
           xml.MergeElements(logBaseXml);
           xml.MergeElements(httpCommunicatorXml);

           var protocol = new Dictionary<string, IAgentConfiguration>();
           
                // Guid.NewGuid gives each call a new agent identity, so two calls on the same
                // configuration return different IDs. The HTTP settings must carry a URI: its host
                // fills both templates, so a URI with host sp01 puts "sp01" into the name and the
                // description.
                protocol.Add(SharePointAgentInformationAttributes.SharePointListAgentDictionaryName, new AgentConfiguration(global::System.Guid.NewGuid(),
                                                                                         SharePointAgentInformationAttributes.SharePointListAgentFactoryName,
                                                                                         string.Format(SharePointResources.SharePointUpgradedAgentNameTemplate, httpCommunicatorInformation.Uri.Host),
                                                                                         string.Format(SharePointResources.SharePointUpgradedAgentDescriptionTemplate, httpCommunicatorInformation.Uri.Host),
                                                                                         xml
                                                                                      ));
           return protocol;
        }
   }
}
