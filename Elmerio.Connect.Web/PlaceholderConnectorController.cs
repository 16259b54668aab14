using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Provides a mechanism for configuring the placeholder connector.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class PlaceholderConnectorController
        : ConnectorControllerBase
    {
        /// <summary>
        ///     Handles a request to create a new placeholder connector.
        /// </summary>
        /// <param name="createInformation">Information about the connector instance being configured.</param>
        /// <returns>The MVC result.</returns>
        public async override Task<ActionResult> Create( CreateConnectorInformation createInformation )
        {
            // The connector has no settings to load, so there is nothing to await; yielding keeps
            // the method genuinely asynchronous to satisfy the base signature.
            await Task.Yield();

            // No model is passed because the placeholder connector has nothing to configure.
            return View( "CreateOrEdit" );
        }

        /// <summary>
        ///     Displays information about the configuration of the connector.
        /// </summary>
        /// <param name="displayInformation">Information about the connector.</param>
        /// <returns>The MVC result.</returns>
        public async override Task<PartialViewResult> Display( DisplayConnectorInformation displayInformation )
        {
            // Create a placeholder view.
            await Task.Yield();
            // The model is left empty because the connector keeps no settings; the display
            // information passed in is not used.
            var viewInformation = new DefaultConnectorViewInformation
                                  {
                                  };
             
            // Return a partial view with this information.
            return PartialView( "Display", viewInformation );
        }
    }
}
