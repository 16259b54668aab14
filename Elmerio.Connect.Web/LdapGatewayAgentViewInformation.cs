/*
 * Holds the form fields for an LDAP gateway agent: an address, a port number and a maximum
 * operation count, all required, along with the shared gateway details and the edit flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
    public class LdapGatewayAgentViewInformation : IGatewayViewInformation
    {
        public GatewayDetailsViewInformation GatewayDetails { get; set; }

        public bool EditMode { get; set; }

        [Required]
        public string Address { get; set; }

        [Required]
        public int PortNumber { get; set; }

        [Required]
        public int MaxOps { get; set; }
    }
}
