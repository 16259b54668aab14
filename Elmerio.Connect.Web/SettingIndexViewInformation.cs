namespace Elmerio.Connect.Web
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents the view information for the index of settings.
    /// </summary>
    public class SettingIndexViewInformation
    {
        /// <summary>
        /// Gets or sets the LDAP settings information.
        /// </summary>
        public LdapSettingsViewInformation LdapSettings
        {
            // LDAP settings section of the page.
            get;
            set;
        }

        /// <summary>
        /// Gets the LDAP users.
        /// </summary>
        public LDAPUserRemotingConfiguration[] LdapUsers
        {
            // The users listed on the settings page.
            get;
            set;
        }

        /// <summary>
        /// Gets the certificate remoting configuration.
        /// </summary>
        public CertificateRemotingConfiguration CertificateRemotingConfiguration
        {
            // Certificate settings shown alongside the LDAP settings.
            get;
            set;
        }
    }
}
