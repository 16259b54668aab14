using System.Security.Cryptography.X509Certificates;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The security of the service: who the current user is, what they may do, the server certificate.
    /// </summary>
    public interface ISecurityEngine
    {
        /// <summary>The server certificate for TLS, or null.</summary>
        X509Certificate2 Certificate { get; }

        /// <summary>Gives the current thread (and the work it starts) its own anonymous security context.</summary>
        void InitializeThread();

        /// <summary>Throws <see cref="ElmerioSecurityException"/> unless the current user has the level.</summary>
        void RequireLDAPAccessLevel(LDAPAccessLevel level);

        /// <summary>Checks a simple bind and makes its user the current user; an empty name is anonymous.</summary>
        bool AuthenticateLDAPUser(string name, string password);
    }
}
