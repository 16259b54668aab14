/*
 * Serves the MVC endpoints for an OData gateway. Display fetches the gateway through the base
 * class's GatewayClient and copies its name, comment, address, authentication type, tenant and
 * audience into a view model for a partial view. CreateOrEdit maps the posted form back into an
 * API configuration, then updates the gateway named by the form's id when EditMode is set, or adds
 * a new one otherwise. It re-renders the form on invalid input or a failed remote call and
 * otherwise moves on to the gateway. The field lists in the two mappings mirror each other and
 * must be changed together.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.UI;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Api;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Provides a mechanism for configuring gateways.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class ODataGatewayController
        : GatewayControllerBase
    {
        /// <summary>
        ///     Displays information about the configuration of the gateway.
        /// </summary>
        /// <param name="displayInformation">Information about the gateway.</param>
        /// <returns>The MVC result.</returns>
        /// <requestheader>
        ///   <httpmethod>GET</httpmethod>
        /// </requestheader>
        [ZenmeDor.Web.HandleErrorPartialView]
        public async override Task<PartialViewResult> Display( DisplayGatewayInformation displayInformation )
        {
            // Retrieve the OData gateway.
            var gateway = await GatewayClient.GetODataGatewayAsync( displayInformation.GatewayId );

            // Map the data across to our view information.
            var viewInformation = new ODataGatewayAgentViewInformation()
                                  {
                                      GatewayDetails = new GatewayDetailsViewInformation
                                                   {
                                                       Id = displayInformation.GatewayId,
                                                       DisplayName = gateway.DisplayName,
                                                       Type = "Elmerio.Gateway.OData",
                                                       Comment = gateway.Comment,
                                                   },
                                                   Address = gateway.Extended.Address,
                                                   AuthenticationType = gateway.Extended.AuthenticationType,
                                                   Tenant = gateway.Extended.Tenant,
                                                   Audience = gateway.Extended.Audience
                                  };

            // Return a partial view.
            return PartialView( "Display", viewInformation );
        }

        /// <summary>
        ///     Pushes new configuration to a gateway actually adding the gateway in the process.
        /// </summary>
        /// <param name="incomingViewInformation">The configuration from the view.</param>
        /// <returns>The MVC result.</returns>
        /// <requestheader>
        ///   <httpmethod>POST</httpmethod>
        /// </requestheader>
        [ZenmeDor.Web.ElmerioSiteNodeAttribute("ODataGatewayControllerCreateOrEdit", typeof( IdentityBrokerSiteMapResources ), "GatewaysIndex" )]
        [ZenmeDor.Web.ElmerioAuthorize( ElmerioRoles.AdministratorRole )]
        [System.Web.Mvc.HttpPost]
        public async Task<ActionResult> CreateOrEdit( ODataGatewayAgentViewInformation incomingViewInformation )
        {
            // Invalid model state stops the request before any remote call is made.
            if( !ModelState.IsValid )
            {
                // The posted data is shown again with its validation messages.
                return View( "CreateOrEdit", incomingViewInformation );
            }

            // GatewayDetails must be present, or this throws a NullReferenceException. The gateway
            // id is left out here and passed alongside the configuration for updates.
            var configuration = new ODataGatewayApiInformation
                                {
                                    DisplayName = incomingViewInformation.GatewayDetails.DisplayName,
                                    Comment = incomingViewInformation.GatewayDetails.Comment,

                                    Extended = new ODataGatewayExtendedInformation
                                               {
                                                   Address = incomingViewInformation.Address,
                                                   AuthenticationType = incomingViewInformation.AuthenticationType,
                                                   Tenant = incomingViewInformation.Tenant,
                                                   Audience = incomingViewInformation.Audience
                                               }
                                };

            // Both branches assign this before it reaches GoToGateway.
            Guid gatewayId;
            // EditMode decides whether the form's id is updated or a new gateway is created, with
            // its id assigned by the service.
            if( incomingViewInformation.EditMode )
            {
                gatewayId = incomingViewInformation.GatewayDetails.Id;
                // HandleRemoteException returns a value that is treated as the failure whenever it
                // is non-null.
                var exception = await HandleRemoteException( () => GatewayClient.UpdateODataGatewayAsync( gatewayId, configuration ) );
                if( exception != null )
                {
                    // A failed update returns the user to the form with their input kept.
                    return View( "CreateOrEdit", incomingViewInformation );
                }
            }
            else
            {
                // For an add, HandleRemoteException yields the new gateway's Guid.
                gatewayId = await HandleRemoteException( () => GatewayClient.AddODataGatewayAsync( configuration ) );
                // The all-zero Guid from new Guid() is read as a failed add, so a genuine all-zero
                // id would be indistinguishable from an error.
                if( gatewayId == new Guid() )
                {
                    // The user stays on the create form with their entries preserved.
                    return View( "CreateOrEdit", incomingViewInformation );
                }

            }

            // This is reached only on success, and goes to the updated or newly created gateway by
            // its id.
            return GoToGateway( gatewayId );
        }

        // A new configuration.
        private const string DefaultIpAddress = "http://localhost:59992/";
        /// <summary>
        /// The default authentication type is None.
        /// </summary>
        private static readonly ElmerioAuthenticationType DefaultAuthenticationType = ElmerioAuthenticationType.None;
    }
}
