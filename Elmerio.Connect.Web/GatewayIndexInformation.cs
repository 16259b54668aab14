/*
 * Holds the gateway view records that the gateway index view lists.
 */
using System.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class GatewayIndexInformation
    {
        public GatewayViewInformation[] Gateways { get; set; }
    }
}
