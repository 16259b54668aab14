using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The configuration document of the agent engine, rebuilt from its current state.
    /// </summary>
    public partial class AgentEngine
    {
        /// <summary>
        /// Builds the agent engine configuration from the current change id, test connection interval and agents,
        /// in the form <see cref="PopulateAgentRepository"/> reads.
        /// </summary>
        /// <returns>The configuration document.</returns>
        private XDocument GenerateEngineConfiguration()
        {
            var agentConfigurationElement = new XElement(AgentConfigurationElementName,
                _AgentEngineRepository.ReadOnlyAgents.Values.Select(_AgentInformationAdapter.Transform));

            return new XDocument(
                        ExtensionMethods.GetXDeclaration(),
                        new XElement(EngineName,
                                     ExtensionMethods.CreateChangeIdAttribute(_ChangeId),
                                     new XAttribute(TestConnectionsAttributeName, XmlConvert.ToString(_TestConnectionsTime)),
                                     agentConfigurationElement));
        }
    }
}
