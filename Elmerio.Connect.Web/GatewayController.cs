/*
 * Serves the administrator pages for gateways: index, details and new-gateway views, plus partial
 * views for gateway lists and function panels. Most actions fetch or change gateways through
 * GatewayClient, map records with ToView and return a view, partial view or redirect. New gateways
 * are created by a controller picked by gateway type in Add. Single and bulk deletes and recycles
 * post back and then redirect to the index or to the details page. The constructor registers the
 * title lookup that the Details site node names in its DynamicTitle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Routing;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    using global::Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Controller class for managing gateways
    /// </summary>
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public class GatewayController : IdentityBrokerController
    {
        /// <summary>
        /// Route value key read by the title lookup; it matches the first argument of
        /// DynamicValueMapping on Details, which maps the action's id to this key.
        /// </summary>
        private const string GatewayId = "GatewayId";

        public GatewayController()
        {
            // Registered under the DynamicTitle of the Details site node. The lookup blocks on
            // GetGatewayAsync through Result, and a route value that is not a Guid makes
            // Guid.Parse throw FormatException.
            ElmerioSiteMapProvider.AddTitleRetrieval("GatewayGatewaysDetailsDynamic", (node, attribute, context, values, data, postedData, stringData) =>
            {
                Guid agentId = Guid.Parse(values[GatewayId].ToString());

                return GatewayClient.GetGatewayAsync(agentId).Result.DisplayName;
            });
        }

        /// <summary>
        /// Action to perform on visiting the gateway home page
        /// </summary>
        /// <returns>The view response</returns>
        [ElmerioSiteNode("GatewaysIndex", typeof(IdentityBrokerSiteMapResources), "HomeIndex"), HttpGet]
        public async Task<ActionResult> Index()
        {
            // This call is not wrapped in HandleRemoteException, so a failure to list gateways
            // propagates out of the action.
            var gateways = (await GatewayClient.GetAllGatewaysAsync()).ToArray();

            var viewInformations = gateways.Select(gateway => gateway.ToView()).ToArray();

            var viewInformation = new GatewayIndexInformation { Gateways = viewInformations };

            return View(viewInformation);
        }

        [HttpGet, ElmerioNonSiteMapNode, HandleErrorPartialView]
        public async Task<ActionResult> StandardGatewayFunctions(Guid id)
        {
            DisableCacheability();

            // Only the gateway's Type is used from the fetched record; the id comes straight from
            // the request.
            var gateway = await GatewayClient.GetGatewayAsync(id);

            var viewInformation = new StandardGatewayFunctionsViewInformation
            {
                GatewayId = id,
                Type = gateway.Type
            };

            return PartialView(viewInformation);
        }

        [HttpGet, ElmerioNonSiteMapNode, HandleErrorPartialView]
        public ActionResult GatewaysFunctions()
        {
            DisableCacheability();

            return PartialView();
        }

        [HttpGet, ElmerioNonSiteMapNode, HandleErrorPartialView]
        public async Task<ActionResult> Gateways()
        {
            DisableCacheability();

            var gateways = (await GatewayClient.GetAllGatewaysAsync()).ToArray();

            var viewInformations = gateways.Select(gateway => gateway.ToView()).ToArray();

            var viewInformation = new GatewaysViewInformation
            {
                Gateways = viewInformations
            };

            return PartialView(viewInformation);
        }

        [ElmerioSiteNode("GatewaysNewAgent", typeof(IdentityBrokerSiteMapResources), "GatewaysIndex"), HttpGet, ElmerioAuthorize(ElmerioRoles.Contributor)]
        public async Task<ActionResult> NewGateway()
        {
            var gatewayFactoryDetails = await GatewayClient.GetRegisteredGatewayFactoriesAsync();

            // Maps each factory Name to its DisplayName for the type picker; two factories with
            // the same Name would make ToDictionary throw ArgumentException.
            var types = gatewayFactoryDetails.ToDictionary(factory => factory.Name, factory => factory.DisplayName);

            return View(new NewGatewayViewInformation { Types = types });
        }

        [HttpGet, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.Contributor)]
        public ActionResult Add(NewGatewayViewInformation gateway)
        {
            // The chosen type selects which controller's Create action handles creation, and the
            // type is passed on again as the Extensibility route value.
            return RedirectToAction("Create", MvcApplication.GetGatewayController(gateway.Type), new { Extensibility = gateway.Type });
        }

        /// <summary>
        /// View the details for a gateway
        /// </summary>
        /// <param name="id">The id of the gateway</param>
        /// <returns>The details view</returns>
        [DynamicValueMapping("GatewayId", "id"), HttpGet, ElmerioSiteNode("GatewaysDetails", typeof(IdentityBrokerSiteMapResources), "GatewaysIndex", DynamicTitle = "GatewayGatewaysDetailsDynamic")]
        public async Task<ActionResult> Details(Guid id)
        {
            DisableCacheability();

            var gateway = await GatewayClient.GetGatewayAsync(id);

            var viewInformation = gateway.ToView();

            return View(viewInformation);
        }

        [HttpPost, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.Administrator | ElmerioRoles.Contributor)]
        public async Task<ActionResult> Delete(Guid id)
        {
            // The delete is not wrapped in HandleRemoteException, so a failure propagates instead
            // of reaching the redirect.
            await GatewayClient.DeleteAsync(id);

            return RedirectToAction("Index");
        }

        /// <summary>
        /// The operation to complete on the gateways with the supplied ids
        /// </summary>
        /// <param name="function">The function to execute</param>
        /// <param name="gateways">The ids of the gateways</param>
        /// <returns>Navigate to the index view</returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> GatewayIndexOperation(string function, IEnumerable<Guid> gateways)
        {
            // Unlike the agent bulk operation, an unknown function value is rejected by the
            // default case with ArgumentOutOfRangeException naming "function", so it never reaches
            // the redirect.
            switch (function)
            {
                case "Delete":
                    // One task is created per id and WhenAllComplete combines them into the
                    // awaited task; an empty id list sends no requests.
                    await HandleRemoteException(() => gateways.Select(id => GatewayClient.DeleteAsync(id)).WhenAllComplete());
                    break;

                case "Recycle":
                    // Same pattern as Delete, recycling every selected gateway instead of removing
                    // it.
                    await HandleRemoteException(() => gateways.Select(id => GatewayClient.RecycleGatewayAsync(id)).WhenAllComplete());
                    break;

                default:
                    throw new ArgumentOutOfRangeException("function");
            }

            return RedirectToAction("Index", "Gateway");
        }

        [HttpPost, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.Contributor)]
        public async Task<ActionResult> Recycle(Guid id)
        {
            await HandleRemoteException(async () =>
            {
                await GatewayClient.RecycleGatewayAsync(id);
                // Because it follows the await in the same lambda, the success message is set only
                // when RecycleGatewayAsync completes without throwing.
                TempData["message"] = GatewayResources.GatewayControllerRecycledSuccessMessage;
            });

            // The anonymous object supplies the id route value, so the redirect lands back on this
            // gateway's details page.
            return RedirectToAction("Details", "Gateway", new { id });
        }
    }
}
