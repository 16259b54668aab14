using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Converts a <see cref="LDAPDirectoryAgentViewInformation"/> to a <see cref="AgentInformation"/>.
    /// </summary>
    public class LDAPDirectoryAgentViewInformationAdapter : LDAPAgentAttributeBase, IValueAdapter<AgentInformation, LDAPDirectoryAgentViewInformation>
    {
        /// <summary>
        /// Converts a <see cref="LDAPDirectoryAgentViewInformation"/> into a <see cref="AgentInformation"/>
        /// </summary>
        /// <param name="sourceValue">Cannot be <see langword="null"/></param>
        /// <returns>The equivalent <see cref="AgentInformation"/> instance</returns>
        /// <exception cref="ArgumentNullException"><paramref name="sourceValue"/> is <see langword="null"/></exception>
        public AgentInformation Transform(LDAPDirectoryAgentViewInformation sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            // Only the connection and credential fields are copied; the identity and name are
            // passed separately to the AgentInformation below rather than stored in the agent
            // configuration.
            OpenLDAPAgentConfiguration agent = new OpenLDAPAgentConfiguration
            {
                AuthType = sourceValue.AuthType,
                CertificateFilePath = sourceValue.CertificateFilePath,
                CertificatePassword = sourceValue.CertificatePassword,
                Password = sourceValue.Password,
                Server = sourceValue.Server,
                UserName = sourceValue.UserName
            };

            System.Xml.Linq.XElement xmlConfiguration = new LDAPConfigurationToXmlAdapter().Transform(agent);

            // The plug-in name must match the one the agent is registered under, or the stored
            // configuration will not be matched to the OpenLDAP agent.
            AgentInformation configuration = new AgentInformation(sourceValue.Id, "Elmerio.EventBroker.Agent.OpenLDAP", sourceValue.Name, xmlConfiguration);

            return configuration;
        }
    }
}
