/*
 * Rebuilds an editable LDAP directory agent view from stored agent information, working in the
 * opposite direction to LDAPDirectoryAgentViewInformationAdapter. CreateComponent parses the
 * agent's extended XML into an OpenLDAP configuration, then copies its connection, credential and
 * certificate fields onto a new view alongside the agent's Id and Name.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Converts a <see cref="IAgentInformation"/> into a <see cref="LDAPDirectoryAgentViewInformation"/> instance.
    /// </summary>
    public class LDAPDirectoryAgentViewInformationFactory : LDAPAgentAttributeBase, IPlugInFactory<LDAPDirectoryAgentViewInformation, IAgentInformation>
    {
        /// <summary>
        /// Creates a new instance of <see cref="LDAPDirectoryAgentViewInformation"/>
        /// </summary>
        /// <param name="factoryInformation">Cannot be <see langword="null"/></param>
        /// <returns>The new instance</returns>
        public LDAPDirectoryAgentViewInformation CreateComponent(IAgentInformation factoryInformation)
        {
            System.Xml.Linq.XElement xmlConfiguration = factoryInformation.ExtendedXmlConfiguration;

            // The XML parse happens in LDAPAgentConfigurationFactory, so this class only maps the
            // resulting properties.
            OpenLDAPAgentConfiguration agentConfiguration = new LDAPAgentConfigurationFactory().CreateComponent(xmlConfiguration);

            // Each confirmation field is filled with its stored password so that a password and
            // its confirmation start out equal.
            LDAPDirectoryAgentViewInformation connectionInformation = new LDAPDirectoryAgentViewInformation
            {
                Id = factoryInformation.Id,
                Name = factoryInformation.Name,
                Server = agentConfiguration.Server,
                AuthType = agentConfiguration.AuthType,
                UserName = agentConfiguration.UserName,
                Password = agentConfiguration.Password,
                PasswordConfirm = agentConfiguration.Password,
                CertificateFilePath = agentConfiguration.CertificateFilePath,
                CertificatePassword = agentConfiguration.CertificatePassword,
                CertificatePasswordConfirm = agentConfiguration.CertificatePassword
            };

            return connectionInformation;
        }
    }
}
