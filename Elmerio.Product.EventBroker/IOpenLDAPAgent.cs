/*
 * LDAP agent contract using System.DirectoryServices.Protocols, with server, credentials, AuthType
 * and X509 certificate all settable after creation.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Security.Cryptography.X509Certificates;

namespace Elmerio.Product.EventBroker
{
	public interface IOpenLDAPAgent : IAgent, IDisposable
	{
        String Server { get; set; }

        String UserName { get; set; }

        String Password { get; set; }

        AuthType AuthType { get; set; }

        X509Certificate Certificate { get; set; }
	}
}
