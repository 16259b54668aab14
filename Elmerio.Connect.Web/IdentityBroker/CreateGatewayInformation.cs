namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor.Web;
    using ZenmeDor;

    /// <summary>
    /// The type of gateway a form creates (the factory name the gateway list chose).
    /// </summary>
    public class CreateGatewayInformation
    {
        /// <summary>Gets or sets the gateway type.</summary>
        public string Extensibility { get; set; }
    }
}
