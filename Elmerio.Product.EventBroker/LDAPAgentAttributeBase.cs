/*
 * Attribute names for the OpenLDAP agent's XML under the OpenLDAPAgent root, shared by the LDAP
 * factory and adapter.
 */
namespace Elmerio.Product.EventBroker
{
    public class LDAPAgentAttributeBase : AgentAttributeBase
    {
        protected static readonly string OpenLDAPRootName               = "OpenLDAPAgent";

        protected static readonly string ServerAttributeName            = "server";
        protected static readonly string AuthTypeAttributeName          = "authtype";
        protected static readonly string UserNameAttributeName          = "username";
        /// <summary>
        /// The stored password attribute is serverPassword, not password.
        /// </summary>
        protected static readonly string PasswordAttributeName          = "serverPassword";
        protected static readonly string PasswordConfirmAttributeName   = "serverPasswordConfirm";

        /// <summary>
        /// The certificate path and certificate password travel together, because the adapter
        /// writes both of them only when the path is set.
        /// </summary>
        protected static readonly string CertificateFilePathAttributeName = "certificateFilePath";
        protected static readonly string CertificatePasswordAttributeName = "certificatePassword";
        protected static readonly string CertificatePasswordConfirmAttributeName = "certificatePasswordConfirm";
    }
}
