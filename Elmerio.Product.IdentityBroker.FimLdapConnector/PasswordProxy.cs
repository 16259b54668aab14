/*
 * Sends password set and change operations for connector-space entries over its own LDAP
 * connection, reports the connection's security level from its TLS setting, and disposes the
 * connection on Close.
 */
using System.Collections.ObjectModel;
using System.Security;
using Microsoft.MetadirectoryServices;

namespace Elmerio.Product.IdentityBroker
{
    public class PasswordProxy
    {
        private readonly LdapConnectionProxy _LdapConnectionProxy;

        public PasswordProxy(KeyedCollection<string, ConfigParameter> configParameters)
        {
            _LdapConnectionProxy = new LdapConnectionProxy(configParameters);
        }

        public ConnectionSecurityLevel ConnectionSecurityLevel
        {
            // Reports Secure only when TLS is enabled on the connection; every other case is
            // NotSecure.
            get {return _LdapConnectionProxy.TLSEnabled ? ConnectionSecurityLevel.Secure : ConnectionSecurityLevel.NotSecure;}
        }

        public void SetPassword(CSEntry csentry, SecureString newPassword)
        {
            // A set sends only the new password, while ChangePassword below also sends the old
            // one.
            _LdapConnectionProxy.SendRequest(new PasswordModifyRequest(csentry.DN.ToString(), newPassword));
        }

        public void ChangePassword(CSEntry csentry, SecureString oldPassword, SecureString newPassword)
        {
            _LdapConnectionProxy.SendRequest(new PasswordModifyRequest(csentry.DN.ToString(), oldPassword, newPassword));
        }

        public void Close()
        {
            _LdapConnectionProxy.Dispose();
        }
    }
}
