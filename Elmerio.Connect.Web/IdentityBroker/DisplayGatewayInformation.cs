namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor.Web;
    using ZenmeDor;

    /// <summary>
    /// Which gateway a type-specific gateway page shows.
    /// </summary>
    public class DisplayGatewayInformation
    {
        /// <summary>Gets or sets the gateway id.</summary>
        public Guid GatewayId { get; set; }
    }
}
