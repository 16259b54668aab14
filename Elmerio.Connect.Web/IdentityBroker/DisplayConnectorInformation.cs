namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// Which connector a type-specific connector page shows.
    /// </summary>
    public class DisplayConnectorInformation
    {
        /// <summary>Gets or sets the connector id.</summary>
        public Guid ConnectorId { get; set; }
    }
}
