/*
 * Builds a SharePoint 2007 agent from agent configuration XML. It reads the child "communicator"
 * element when present and otherwise the whole extended element, parses it into web service
 * connection settings, and pairs those with the notification service given to the factory.
 */
using System.Xml.Linq;
using ZenmeDor.Communicator;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class Moss2007AgentFactory : IAgentFactory
    {
        private readonly INotificationMessageService _MessageService;
        private readonly WebServiceCommunicatorInformationFactory _InformationFactory;

        public Moss2007AgentFactory(INotificationMessageService messageService)
        {
            _MessageService = messageService;
            _InformationFactory = new WebServiceCommunicatorInformationFactory();
        }

        #region IAgentFactory Members

        public IAgent CreateComponent(IAgentConfiguration factoryInformation)
        {
            // Falling back to the extended element itself lets configurations without a
            // communicator wrapper still parse.
            var agentInformationElement = factoryInformation.Extended.Element((XName)"communicator") ?? factoryInformation.Extended;
            var agentInformation = _InformationFactory.CreateComponent(agentInformationElement);
            var agent = new Moss2007Agent(_MessageService, agentInformation);

            return agent;
        }

        /// <summary>
        /// Fixed identifier for this factory, separate from the human-readable DisplayName below.
        /// </summary>
        public string Name
        {
            get { return "Elmerio.Agents.Moss2007"; }
        }

        public string DisplayName
        {
            get { return "Microsoft Office Sharepoint Server 2007"; }
        }

        #endregion

    }
}
