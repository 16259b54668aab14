namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor.Web;
    using ZenmeDor;

    /// <summary>
    /// Which gateway a type-specific gateway form edits.
    /// </summary>
    public class EditGatewayInformation
    {
        /// <summary>Gets or sets the gateway id.</summary>
        public Guid GatewayId { get; set; }
    }
}
