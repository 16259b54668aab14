/*
 * Carries the listening address, port and operation limit of the LDAP engine as read-only values
 * fixed at construction.
 */
namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The engine's settings.</summary>
    public class LDAPEngineConfiguration : ILDAPEngineConfiguration
    {
        /// <summary>Creates the settings.</summary>
        public LDAPEngineConfiguration(string ipAddress, int portNumber, int maxOperations)
        {
            // The values are stored exactly as given; no range or format check happens here.
            IPAddress = ipAddress;
            PortNumber = portNumber;
            MaxOperations = maxOperations;
        }

        /// <inheritdoc />
        public string IPAddress { get; private set; }

        /// <inheritdoc />
        public int PortNumber { get; private set; }

        /// <inheritdoc />
        public int MaxOperations { get; private set; }
    }
}
