/*
 * Serves the MVC endpoints for an LDAP gateway. Display fetches the gateway through the base
 * class's GatewayClient and copies its name, comment, address, port and maximum operations into a
 * view model for a partial view. CreateOrEdit takes the posted form, maps those same fields back
 * into an API configuration, and then either updates the gateway named by the form's id or adds a
 * new one, depending on EditMode. It shows the form again on invalid input or a failed remote
 * call, and otherwise moves on to the gateway. ConnectionDetails lists a gateway's connections
 * through an LDAP client built from ApiAddress. The two mappings run in opposite directions, so a
 * field added to one should be added to the other.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.UI;


using Elmerio.Product.IdentityBroker;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     Provides a mechanism for configuring gateways.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class LdapGatewayController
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
            // Retrieve the LDAP gateway.
            var gateway = await GatewayClient.GetLdapGatewayAsync( displayInformation.GatewayId );

            // Map the data across to our view information.
            var viewInformation = new LdapGatewayAgentViewInformation()
                                  {
                                      GatewayDetails = new GatewayDetailsViewInformation
                                                   {
                                                       Id = displayInformation.GatewayId,
                                                       DisplayName = gateway.DisplayName,
                                                       Type = "Elmerio.Gateway.Ldap",
                                                       Comment = gateway.Comment,
                                                   },
                                                   Address = gateway.Extended.Address,
                                                   PortNumber = gateway.Extended.PortNumber,
                                                   MaxOps = gateway.Extended.MaxOperations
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
        [ZenmeDor.Web.ElmerioSiteNodeAttribute( "LdapGatewayControllerCreateOrEdit", typeof( IdentityBrokerSiteMapResources ), "GatewaysIndex" )]
        [ZenmeDor.Web.ElmerioAuthorize( ElmerioRoles.AdministratorRole )]
        [System.Web.Mvc.HttpPost]
        public async Task<ActionResult> CreateOrEdit( LdapGatewayAgentViewInformation incomingViewInformation )
        {
            // Model binding or validation failed, so nothing is sent to the gateway service.
            if( !ModelState.IsValid )
            {
                // The posted model is rendered again, so the user keeps what they typed and sees
                // the validation messages.
                return View( "CreateOrEdit", incomingViewInformation );
            }

            // This dereferences GatewayDetails, so a post without those details throws a
            // NullReferenceException here. The id is not part of the configuration and is passed
            // separately to the update call.
            var configuration = new LdapGatewayApiInformation
                                {
                                    DisplayName = incomingViewInformation.GatewayDetails.DisplayName,
                                    Comment = incomingViewInformation.GatewayDetails.Comment,

                                    Extended = new LdapGatewayExtendedInformation()
                                               {
                                                   Address = incomingViewInformation.Address,
                                                   PortNumber = incomingViewInformation.PortNumber,
                                                   MaxOperations = incomingViewInformation.MaxOps
                                               }
                                };

            // Each branch assigns this before GoToGateway reads it, which satisfies C#'s
            // definite-assignment rule.
            Guid gatewayId;
            // EditMode comes from the posted form. When it is true, the form's existing id is
            // trusted and updated; when it is false, a new gateway is added and the service
            // supplies the id.
            if( incomingViewInformation.EditMode )
            {
                gatewayId = incomingViewInformation.GatewayDetails.Id;
                // The call runs inside HandleRemoteException, which returns a value that this code
                // treats as an error whenever it is non-null. The lambda captures gatewayId and
                // configuration.
                var exception = await HandleRemoteException( () => GatewayClient.UpdateLdapGatewayAsync( gatewayId, configuration ) );
                if( exception != null )
                {
                    // A failed update leaves the user on the edit form with their input intact.
                    return View( "CreateOrEdit", incomingViewInformation );
                }
            }
            else
            {
                // In this branch, HandleRemoteException yields the new gateway's Guid instead of
                // an exception.
                gatewayId = await HandleRemoteException( () => GatewayClient.AddLdapGatewayAsync( configuration ) );
                // new Guid() is the all-zero Guid, which this code takes to mean the add failed. A
                // service that returned an all-zero id would therefore look like a failure.
                if( gatewayId == new Guid() )
                {
                    return View( "CreateOrEdit", incomingViewInformation );
                }
            }

            // This is reached only after a successful update or add, with the id of the gateway
            // that was changed or created.
            return GoToGateway( gatewayId );
        }

        /// <summary>
        ///     Get the status of the remote service through the connection.
        /// </summary>
        /// <param name="gatewayId">The connection from which to retrieve connectors.</param>
        /// <returns>The MVC result.</returns>
        /// <requestheader>
        ///   <httpmethod>GET</httpmethod>
        /// </requestheader>
        [HttpGet]
        [ZenmeDor.Web.ElmerioNonSiteMapNode]
        [ZenmeDor.Web.HandleErrorPartialView]
        public async Task<ActionResult> ConnectionDetails( Guid gatewayId )
        {
            // This is called before the remote fetch, on every request to this action.
            DisableCacheability();
            // A new LDAPClient is created on each access to LdapClient, so nothing is shared
            // between requests.
            var connections = await LdapClient.GetAllConnectionsAsync( gatewayId );
            // ToArray materialises the returned sequence once, so the view does not enumerate the
            // client's result lazily.
            return PartialView( new ConnectionDetailsInformation
                                {
                                    Connections = connections.ToArray()
                                } );
        }

        /// <summary>
        ///     Gets a client for the LDAP service.
        /// </summary>
        private LDAPClient LdapClient
        {
            get
            {
                // The client is built from the base class's ApiAddress each time this getter runs.
                return new LDAPClient( ApiAddress );
            }
        }

        // A new configuration.
        private const string DefaultIpAddress = "127.0.0.1";
        /// <summary>
        /// 389 is the standard LDAP port.
        /// </summary>
        private const int DefaultPortNumber = 389;
        private const int DefaultMaxOps = 10000;
    }
}
