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
    /// The type of agent a form creates (the factory name the agent list chose).
    /// </summary>
    public class CreateAgentInformation
    {
        /// <summary>Gets or sets the agent type.</summary>
        public string Extensibility { get; set; }
    }
}
