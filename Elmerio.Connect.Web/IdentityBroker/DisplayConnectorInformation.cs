namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which connector a type-specific connector page shows.
    /// </summary>
    public class DisplayConnectorInformation
    {
        /// <summary>Gets or sets the connector id.</summary>
        public Guid ConnectorId { get; set; }
    }
}
