namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.HttpClients;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// Which agent a type-specific agent page shows.
    /// </summary>
    public class DisplayAgentInformation
    {
        /// <summary>Gets or sets the agent id.</summary>
        public Guid AgentId { get; set; }
    }
}
