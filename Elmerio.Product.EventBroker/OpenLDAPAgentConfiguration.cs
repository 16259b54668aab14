/*
 * OpenLDAP agent settings; UserName, Password and the certificate values may be null, which is
 * what the factory yields when their attributes are absent.
 */
using System.DirectoryServices.Protocols;

namespace Elmerio.Product.EventBroker
{
    public class OpenLDAPAgentConfiguration
    {

        public string Server { get; set; }
        public AuthType AuthType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CertificateFilePath { get; set; }
        public string CertificatePassword { get; set; }
    }
}
