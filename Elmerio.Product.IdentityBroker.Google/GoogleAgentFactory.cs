/*
 * Builds Google agents from an agent configuration. It finds the connector XML element, turns it
 * into agent information through a static factory, and builds a GoogleAgent. It then returns that
 * agent wrapped in a notification decorator. The constructor's message service and branding are
 * kept and reused for every agent created.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;

    using ZenmeDor;
    using ZenmeDor.Notification;

    using System.Xml.Linq;

    public class GoogleAgentFactory : IAgentFactory
    {
        private readonly ZenmeDor.INotificationMessageService _MessageService;
        private readonly IIdentityBrokerBranding _Branding;

        /// <summary>
        /// Static, so every factory instance shares this one parser for the connector XML element.
        /// </summary>
        private static readonly IPlugInFactory<IGoogleAgentInformation, XElement> AgentInformationFactory = new GoogleAgentInformationFactory();

        /// <summary>
        /// Null arguments are rejected here, so CreateComponent can use both fields without null
        /// checks.
        /// </summary>
        public GoogleAgentFactory(INotificationMessageService messageService, IIdentityBrokerBranding branding)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (branding == null)
            {
                throw new ArgumentNullException("branding");
            }

            this._MessageService = messageService;
            this._Branding = branding;
        }

        public IAgent CreateComponent(IAgentConfiguration factoryInformation)
        {
            string displayName = factoryInformation.DisplayName;

            // Element returns null when no child element has this name, which leads to the
            // exception below.
            XElement connectorConfiguration = factoryInformation.Extended.Element(GoogleAttributes.ConfigurationElementName);

            if (connectorConfiguration == null)
            {
                // The message names both the missing element and the agent's display name.
                throw new ElmerioConfigurationException(String.Format(GoogleCommunicatorResources.MissingElementTemplate, GoogleAttributes.ConfigurationElementName, displayName));
            }

            IGoogleAgentInformation   agentInformation = AgentInformationFactory.CreateComponent(connectorConfiguration);

            GoogleAgent agent = new GoogleAgent(this._MessageService, agentInformation, displayName);

            // Callers get the decorator rather than the bare agent. The message service goes to
            // both, and branding only to the decorator.
            return new GoogleAgentNotificationDecorator(agent, this._MessageService, this._Branding);
        }

        public string Name
        {
            get
            {
                return "Google";
            }
        }

        public string DisplayName
        {
            get
            {
                return GoogleCommunicatorResources.AgentDisplayName;
            }
        }
    }
}
