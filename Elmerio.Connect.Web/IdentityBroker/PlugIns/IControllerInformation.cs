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
    /// The view information a controller has chosen for the view it returns.
    /// </summary>
    public interface IControllerInformation
    {
        /// <summary>
        /// Gets the view information.
        /// </summary>
        object ViewInformation { get; }
    }
}
