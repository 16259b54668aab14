/*
 * Builds an information-level alert for an agent connection test that carries the agent's id and,
 * when supplied, its type, name and message as extended attributes. The constructors chain down to
 * the four-argument one and fill omitted values with empty strings. CreateAgentInformation turns
 * the stored values into one XML element with one child per value, and each child holds its value
 * in the shared value attribute.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    public class AgentTestConnectionAlertInformationFactory : IAlertInformationFactory
    {
        #region Data Members

        /// <summary>
        /// These are the child element names under the extended-attributes element, one for each
        /// value the alert can carry.
        /// </summary>
        public static readonly XName AgentIdElementName = "AgentId";

        public static readonly XName AgentNameElementName = "AgentName";

        public static readonly XName AgentTypeElementName = "AgentType";

        /// <summary>
        /// The fixed alert name passed to AlertInformation for every alert this factory builds.
        /// </summary>
        public const string Name = "AgentTestConnectionAlert";

        public static readonly XName MessageElementName = "Message";

        private readonly Guid _AgentId;

        private readonly string _AgentName;

        private readonly string _AgentType;

        private readonly string _Message;
        #endregion Data Members

        #region Constructors

        /// <summary>
        /// The omitted type and name become empty strings, so CreateAgentInformation leaves them
        /// out of the XML.
        /// </summary>
        public AgentTestConnectionAlertInformationFactory(Guid agentId)
            : this(agentId, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// The parameter order is type before name, which differs from the field order.
        /// </summary>
        public AgentTestConnectionAlertInformationFactory(Guid agentId, string agentType, string agentName)
            : this(agentId, agentType, agentName, string.Empty)
        {
        }

        public AgentTestConnectionAlertInformationFactory(Guid agentId, string agentType, string agentName, string message)
        {
            _AgentId = agentId;
            _AgentType = agentType;
            _AgentName = agentName;
            _Message = message;
        } 
        #endregion Constructors

        #region Public Methods and Operators

        public AlertInformation CreateAgentInformation()
        {
            // The agent id is always written, even when it is Guid.Empty, while the optional
            // values below are added only if they contain non-whitespace text, so a null or "  "
            // name produces no element.
            var values = new XElement(AlertValues.ExtendedAttributesElementName, new XElement(AgentIdElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _AgentId)));

            if (!string.IsNullOrWhiteSpace(_AgentType))
            {
                values.Add(new XElement(AgentTypeElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _AgentType)));
            }

            if (!string.IsNullOrWhiteSpace(_AgentName))
            {
                values.Add(new XElement(AgentNameElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _AgentName)));
            }

            if (!string.IsNullOrWhiteSpace(_Message))
            {
                values.Add(new XElement(MessageElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _Message)));
            }

            var lcInformation = new AlertInformation(Name, AlertLevel.Information, values);

            return lcInformation;
        } 
        #endregion Public Methods and Operators
    }
}
