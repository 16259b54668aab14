namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which gateway a type-specific gateway page shows.
    /// </summary>
    public class DisplayGatewayInformation
    {
        /// <summary>Gets or sets the gateway id.</summary>
        public Guid GatewayId { get; set; }
    }
}
