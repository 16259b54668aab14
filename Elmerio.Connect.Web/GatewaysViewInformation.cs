/*
 * Holds the gateway view records shown in a gateways view.
 */
using System.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class GatewaysViewInformation
    {
        public GatewayViewInformation[] Gateways { get; set; }
    }
}
