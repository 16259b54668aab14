namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which gateway a type-specific gateway form edits.
    /// </summary>
    public class EditGatewayInformation
    {
        /// <summary>Gets or sets the gateway id.</summary>
        public Guid GatewayId { get; set; }
    }
}
