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
    /// The type of connector a form creates (the factory name the connector list chose).
    /// </summary>
    public class CreateConnectorInformation
    {
        /// <summary>Gets or sets the connector type.</summary>
        public string Type { get; set; }
    }
}
