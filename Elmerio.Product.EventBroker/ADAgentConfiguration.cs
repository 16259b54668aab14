/*
 * Plain holder for the AD agent settings, which the AD factory fills from XML and the AD adapter
 * writes back.
 */
using System.DirectoryServices;

namespace Elmerio.Product.EventBroker
{
    public class ADAgentConfiguration
    {
        public string Server { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public AuthenticationTypes Authentication { get; set; }
    }
}
