using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Xml.Linq;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Creates, edits and displays connectors that read identity records from a database table
    /// through a supported agent.
    /// </summary>
    public class DirectConnectorController : ConnectorControllerBase
    {
        private readonly IPlugInFactory<IDirectConnectorInformation, XElement> _DirectConnectorInformationFactory;
        private readonly IValueAdapter<XElement, IDirectConnectorInformation> _DirectConnectorInformationAdapter;

        public DirectConnectorController()
        {
            _DirectConnectorInformationFactory = new DirectConnectorInformationFactory();
            _DirectConnectorInformationAdapter = new DirectConnectorInformationAdapter();
        }

        /// <summary>
        /// Dispatches the northbound call to create the specified connector.
        /// </summary>
        /// <param name="createInformation"> The object that holds the information used to create a connector. </param>
        /// <returns> If managed access unavailable, a login view, error partial view otherwise a create view. </returns>
        public override async Task<ActionResult> Create(CreateConnectorInformation createInformation)
        {
            var availableAgents = await AvailableAgents();
            // A new connector starts with owner "dbo", a read threshold of 1000 and empty table,
            // filter, sort order and change-tracking column.
            var createView = new DirectConnectorViewInformation
            {
                // Set defaults.
                AvailableAgents = availableAgents,
                Owner = "dbo",
                Table = String.Empty,
                ReadThreshold = 1000,
                Filter = String.Empty,
                Order = String.Empty,
                ModifiedColumn = String.Empty
            };
            // Create and Edit share one view, and only the model values differ between them.
            return View("CreateOrEdit", createView);
        }

        /// <summary>
        /// Dispatches the northbound call to edit the specified connector.
        /// </summary>
        /// <param name="editInformation"> The object that holds the information used to edit a connector. </param>
        /// <returns> If managed access unavailable, a login view, error partial view otherwise an edit view. </returns>
        public override async Task<ActionResult> Edit(EditConnectorInformation editInformation)
        {
            // The fetch is wrapped in a delegate and runs only once, at the await below, after the
            // agent list has been loaded.
            Func<Task<DatabaseConnectorApiInformation>> getConnectors = () => ConnectorClient.GetDatabaseConnectorAsync(editInformation.Id);
            var availableAgents = await AvailableAgents();
            var connector = await getConnectors();
            // Copies the stored configuration onto the view so the shared CreateOrEdit form opens
            // pre-filled with the connector's current values.
            Action<DatabaseConnectorApiInformation, DirectConnectorViewInformation> setDefaults = (config, view) =>
            {
                // The dictionary indexer throws KeyNotFoundException when the connector has no
                // "DatabaseAgent" entry, so every edited connector must have one.
                view.AgentId = config.Agents["DatabaseAgent"];
                view.AvailableAgents = availableAgents;
                view.Owner = config.Extended.Owner;
                view.Table = config.Extended.Table;
                view.ReadThreshold = config.Extended.ReadThreshold;
                view.Filter = config.Extended.Filter;
                view.Order = config.Extended.Order;
                view.ModifiedColumn = config.Extended.ModifiedColumn;
            };
            var editView = new DirectConnectorViewInformation { EditMode = true, ConnectorDetails = await ConnectorDetailsAsync(editInformation.Id) };
            setDefaults(connector, editView);
            return View("CreateOrEdit", editView);
        }

        /// <summary>
        /// Dispatches the northband call to display a partial for the specified connector.
        /// </summary>
        /// <param name="displayInformation"> The object that holds the information used to display a connector. </param>
        /// <returns> If managed access unavailable, a login partial, error partial view otherwise a display partial. </returns>
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayConnectorInformation displayInformation)
        {
            var connector = await ConnectorClient.GetDatabaseConnectorAsync(displayInformation.ConnectorId);
            var displayView = new DirectConnectorViewInformation 
            {
                AgentId = connector.Agents["DatabaseAgent"],
                AvailableAgents = await AvailableAgents(),
                Owner = connector.Extended.Owner,
                Table = connector.Extended.Table,
                ReadThreshold = connector.Extended.ReadThreshold,
                Filter = connector.Extended.Filter,
                Order = connector.Extended.Order,
                ModifiedColumn = connector.Extended.ModifiedColumn
            };
            // The display partial gets the same view model as the edit form, including the agent
            // list, so it can show the agent's display name for AgentId.
            return PartialView("Display", displayView);
        }

        /// <summary>
        /// Accepts how data is to be updated according to incoming view information.
        /// </summary>
        /// <param name="incomingViewInformation"> The object that holds the information entered in the create or edit view. </param>
        /// <returns> If the information is not valid, a notification, otherwise a partial view or notification. </returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.IdentityBrokerConnectorDesigner)]
        [ElmerioSiteNode("DirectConnectorControllerCreateOrEdit", typeof(IdentityBrokerSiteMapResources), nameof(IdentityBrokerSiteMapResources.ConnectorIndex))]
        public async Task<ActionResult> CreateOrEdit(DirectConnectorViewInformation incomingViewInformation)
        {
            var availableAgents = await AvailableAgents();
            // The agent list is fetched from the agent service on each request rather than taken
            // from the posted data, so the redisplayed form offers the current supported agents.
            incomingViewInformation.AvailableAgents = availableAgents;

            var connectorExtendedInformation = new DatabaseConnectorExtendedInformation
            {
                Owner = incomingViewInformation.Owner,
                Table = incomingViewInformation.Table,
                ReadThreshold = incomingViewInformation.ReadThreshold,
                Filter = incomingViewInformation.Filter,
                Order = incomingViewInformation.Order,
                ModifiedColumn = incomingViewInformation.ModifiedColumn

            };
            return await ConnectorCreateOrEdit(incomingViewInformation, connectorExtendedInformation, new Dictionary<string, Guid> { { "DatabaseAgent", incomingViewInformation.AgentId } });
        }

        /// <summary>
        /// Returns only agents whose Type appears in
        /// DatabaseAgentAttributes.DirectConnectorSupportedAgentFactories, keyed by AgentId with
        /// the display name as value. If no agent matches, the dictionary is empty.
        /// </summary>
        private async Task<IDictionary<Guid, string>> AvailableAgents()
        {
            var agents = await AgentClient.GetAllAgentsAsync();
            var directConnectorSupportedAgentFactories =
                DatabaseAgentAttributes.DirectConnectorSupportedAgentFactories;
            // ToDictionary throws if the agent service returns two agents with the same AgentId,
            // so each agent id must appear only once in that response.
            return
                agents
                    .Where(agent => directConnectorSupportedAgentFactories.Contains(agent.Type))
                    .ToDictionary(agent => agent.AgentId, agent => agent.DisplayName);
        }
    }
}
