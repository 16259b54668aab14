/*
 * Serves the administrator pages for agents: full views for the index, new-agent and details
 * pages, and partial views that load agent lists, function panels and the connectors and adapters
 * tied to one agent. Most actions read or change data through AgentClient, ConnectorClient or
 * AdapterClient, turn records into view models with ToView, and return a view, partial view or
 * redirect. Creating an agent is handed to a controller picked by agent type in Add. The
 * constructor registers the title lookup that the Details site node names in its DynamicTitle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    /// Controller class for managing agents
    /// </summary>
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public class AgentController : IdentityBrokerController
    {
        /// <summary>
        /// Route value key read by the title lookup below; it matches the first argument of
        /// DynamicValueMapping on Details, which maps the action's id parameter to this key.
        /// </summary>
        private const string AgentId = "AgentId";

        public AgentController()
        {
            // The registration name is the DynamicTitle of the Details site node, so the
            // breadcrumb shows the agent's display name. The lookup blocks on the remote call
            // through Result, and a route value that is not a Guid makes Guid.Parse throw
            // FormatException.
            ElmerioSiteMapProvider.AddTitleRetrieval("AgentAgentsDetailsDynamic", (node, attribute, context, values, data, postedData, stringData) =>
            {
                Guid agentId = Guid.Parse(values[AgentId].ToString());

                return AgentClient.GetAgentAsync(agentId).Result.DisplayName;
            });
        }

        /// <summary>
        /// Action to perform on visiting the agent home page
        /// </summary>
        /// <returns>The view response</returns>
        [ElmerioSiteNode("AgentsIndex", typeof(IdentityBrokerSiteMapResources), "HomeIndex"), HttpGet]
        public async Task<ActionResult> Index()
        {
            // The call is wrapped in HandleRemoteException with an empty collection as its second
            // argument, while the partial Agents action makes the same call unwrapped.
            var agents = await HandleRemoteException(() => AgentClient.GetAllAgentsAsync(), new ObservableCollection<BasicAgentInformation>());

            // ToArray runs the ToView projection once, so the view gets a fixed array instead of a
            // query that would run again each time it is enumerated.
            var viewInformations = agents.Select(agent => agent.ToView()).ToArray();

            var viewInformation = new AgentIndexInformation { Agents = viewInformations };

            return View(viewInformation);
        }

        [HttpGet, ElmerioNonSiteMapNode, HandleErrorPartialView]
        public async Task<ActionResult> StandardAgentFunctions(Guid id)
        {
            // Only the agent's Type is read from the fetched record; the id in the view model
            // comes straight from the request.
            var agent = await AgentClient.GetAgentAsync(id);

            var viewInformation = new StandardAgentFunctionsViewInformation
            {
                AgentId = id,
                Type = agent.Type
            };

            return PartialView(viewInformation);
        }

        [HttpGet, ElmerioNonSiteMapNode, HandleErrorPartialView]
        public ActionResult AgentsFunctions()
        {
            DisableCacheability();

            return PartialView();
        }

        [HttpGet, ElmerioNonSiteMapNode, HandleErrorPartialView]
        public async Task<ActionResult> Agents()
        {
            DisableCacheability();

            var agents = (await AgentClient.GetAllAgentsAsync()).ToArray();

            var viewInformations = agents.Select(agent => agent.ToView()).ToArray();

            var viewInformation = new AgentsViewInformation
            {
                Agents = viewInformations
            };

            return PartialView(viewInformation);
        }

        [ElmerioSiteNode("AgentsNewAgent", typeof(IdentityBrokerSiteMapResources), "AgentsIndex"), HttpGet, ElmerioAuthorize(ElmerioRoles.Contributor)]
        public async Task<ActionResult> NewAgent()
        {
            // Null is given as the second argument to HandleRemoteException, and the check below
            // tests for it.
            var agents = await HandleRemoteException(() => AgentClient.AgentFactoriesAsync(), null);

            // A null result sends the user back to the agent index instead of rendering the
            // new-agent page with no types to choose from.
            if (agents == null)
                return RedirectToAction("Index", "Agent");

            // Copies each factory's Key and Value into a new dictionary; a repeated Key would make
            // ToDictionary throw ArgumentException.
            return View(new NewAgentViewInformation { Types = agents.ToDictionary(p=>p.Key, p=>p.Value) });
        }

        [HttpGet, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.Contributor)]
        public ActionResult Add(NewAgentViewInformation agent)
        {
            // The chosen type selects which controller's Create action handles creation, and the
            // type is passed on again as the Extensibility route value.
            return RedirectToAction("Create", MvcApplication.GetAgentController(agent.Type), new { Extensibility = agent.Type });
        }

        /// <summary>
        /// View the details for a agent
        /// </summary>
        /// <param name="id">The id of the agent</param>
        /// <returns>The details view</returns>
        [DynamicValueMapping("AgentId", "id"), HttpGet, ElmerioSiteNode("AgentsDetails", typeof(IdentityBrokerSiteMapResources), "AgentsIndex", DynamicTitle = "AgentAgentsDetailsDynamic")]
        public async Task<ActionResult> Details(Guid id)
        {
            // Unlike Index, this call is not wrapped in HandleRemoteException, so a failed fetch
            // propagates out of the action.
            var agent = await AgentClient.GetAgentAsync(id);

            var viewInformation = agent.ToView();

            return View(viewInformation);
        }

        [HttpGet, HandleErrorPartialView, DynamicValueMapping("AgentId", "id"), ElmerioSiteNode("AgentsConnectors", typeof(IdentityBrokerSiteMapResources), "AgentsDetails")]
        public async Task<ActionResult> Connectors(Guid id)
        {
            // Keeps a connector when any value in its Agents dictionary equals this id; for
            // example, a connector whose Agents is {k1: id} is kept, one with {k1: otherId} is
            // dropped.
            var subConnectors = (await ConnectorClient.GetAllConnectorsAsync()).Where(connector => connector.Agents.Values.Contains(id)).ToArray();

            return PartialView(subConnectors);
        }

        [HttpGet, HandleErrorPartialView, DynamicValueMapping("AgentId", "id"), ElmerioSiteNode("AgentsAdapters", typeof(IdentityBrokerSiteMapResources), "AgentsDetails")]
        public async Task<ActionResult> Adapters(Guid id)
        {
            var connectors = (await ConnectorClient.GetAllConnectorsAsync()).ToArray();

            // First step of a two-step match: collect the ids of the connectors that reference
            // this agent.
            var subConnectors = connectors.Where(connector => connector.Agents.Values.Contains(id)).Select(connector => connector.ConnectorId).ToArray();

            var adapters = (await AdapterClient.GetAllAdaptersAsync()).ToArray();

            // Second step: keep each adapter whose BaseConnectorId is one of those connector ids;
            // with no matching connectors the result is empty.
            var subAdapters = adapters.Where(adapter => subConnectors.Contains(adapter.BaseConnectorId)).ToArray();

            return PartialView(subAdapters);
        }

        [HttpPost, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.Administrator | ElmerioRoles.Contributor)]
        public async Task<ActionResult> Delete(Guid id)
        {
            await AgentClient.DeleteAgentAsync(id);

            return RedirectToAction("Index");
        }

        /// <summary>
        /// The operation to complete on the agents with the supplied ids
        /// </summary>
        /// <param name="function">The function to execute</param>
        /// <param name="agents">The ids of the agents</param>
        /// <returns>Navigate to the index view</returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> AgentIndexOperation(string function, IEnumerable<Guid> agents)
        {
            // Only "Delete" is handled; any other function value skips the switch and just
            // redirects, with no error.
            switch (function)
            {
                case "Delete":
                    // One delete task is created per id, and WhenAllComplete combines them into
                    // the awaited task; an empty id list issues no deletes.
                    await HandleRemoteException(() => agents.Select(id => AgentClient.DeleteAgentAsync(id)).WhenAllComplete());
                    break;
            }

            return RedirectToAction("Index", "Agent");
        }

        [HttpPost, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.Contributor)]
        public async Task<ActionResult> RunTest(Guid id)
        {
            await HandleRemoteException(async () =>
            {
                await AgentClient.TestAsync(id);
                // Because it follows the await in the same lambda, the success message is set only
                // when TestAsync completes without throwing.
                TempData["message"] = AgentResources.AgentControllerTestSuccessMessage;
            });

            // The anonymous object supplies the id route value, so the redirect lands back on this
            // agent's details page.
            return RedirectToAction("Details", "Agent", new { id });
        }
    }
}
