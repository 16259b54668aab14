using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The LDAP gateway engine.</summary>
    public interface ILDAPEngine : IElmerioEnginePlugIn
    {
        /// <summary>The endpoint and bulk settings; setting it saves them and rebinds when the endpoint changed.</summary>
        ILDAPEngineConfiguration Configuration { get; set; }

        /// <summary>The search controls the engine supports.</summary>
        HashSet<ObjectIdentifier> SupportedSearchControls { get; }

        /// <summary>The connected clients.</summary>
        IEnumerable<BasicLDAPConnectionInformation> GetActiveConnections();

        /// <summary>Whether the endpoint listens.</summary>
        LDAPEndpointStatus GetLDAPEndpointStatus();

        /// <summary>Enables or disables the endpoint.</summary>
        void UpdateLDAPEndpointStatus(LDAPEndpointStatus endpointStatus);
    }
}
