/*
 * Serves the create, edit, display and save pages for a CSV connector. It reads and writes
 * connectors through ConnectorClient and lists agents through AgentClient. Each page is given the
 * FTP-type agents, keyed by display name. Edit and ToView turn a stored connector into the shared
 * view model: the fractional deletion threshold becomes a whole percentage, and the agent id is
 * read from the "FTPAgent" entry only for remote connectors. CreateOrEdit goes the other way,
 * rebuilding the agent map from the posted Local flag and handing ValidatePost the builders for
 * extended settings, add, update and redirect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ZenmeDor.Web;
using Elmerio.Connect.Web.Extensions.SiteMap;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The CSV controller.
    /// </summary>
    public class CSVConnectorController : ConnectorControllerBase
    {
        /// <summary>
        /// Create.
        /// </summary>
        /// <param name="createInformation">The create information.</param>
        /// <returns>The create view.</returns>
        public override async System.Threading.Tasks.Task<ActionResult> Create(CreateConnectorInformation createInformation)
        {
            // With no stored connector to read, Local starts true exactly when there is no FTP
            // agent to choose from.
            IDictionary<string, Guid> availableAgents = await AvailableAgents();

            return View("CreateOrEdit", new CSVConnectorViewInformation
            {
                AvailableAgents = availableAgents,
                Local = !availableAgents.Any()
            });
        }

        /// <summary>
        /// Edit.
        /// </summary>
        /// <param name="editInformation">The edit information.</param>
        /// <returns>The edit view.</returns>
        public override async System.Threading.Tasks.Task<ActionResult> Edit(EditConnectorInformation editInformation)
        {
            // Agents are fetched before the remote call so the view-building lambda below can
            // capture them.
            IDictionary<string, Guid> availableAgents = await AvailableAgents();

            // HandleRemoteException runs the fetch and passes the result to the view builder. The
            // stored threshold is a fraction scaled to a whole percent, so 0.25 becomes 25. Local
            // connectors get Guid.Empty as AgentId, while remote ones take it from the "FTPAgent"
            // key.
            return await HandleRemoteException(
                () => ConnectorClient.GetCSVConnectorAsync(editInformation.Id),
                config => View("CreateOrEdit", new CSVConnectorViewInformation
                {
                    Local = config.Extended.Local,
                    FilePath = config.Extended.Path,
                    AvailableAgents = availableAgents,
                    AgentId = config.Extended.Local ? Guid.Empty : config.Agents["FTPAgent"],
                    EditMode = true,
                    ConnectorDetails = new ConnectorDetailsViewInformation { ConnectorId = editInformation.Id, DisplayName = config.DisplayName, DeletionThreshold = Convert.ToInt32((decimal)config.DeletionThreshold * 100m), QueueOnBlocked = config.QueueMissed }
                }));
        }

        /// <summary>
        /// Display.
        /// </summary>
        /// <param name="displayInformation">The display information.</param>
        /// <returns>The display view.</returns>
        [HandleErrorPartialView]
        public override async System.Threading.Tasks.Task<PartialViewResult> Display(DisplayConnectorInformation displayInformation)
        {
            // Unlike Edit, this fetch is not wrapped in HandleRemoteException, so its errors leave
            // the action.
            var connector = await ConnectorClient.GetCSVConnectorAsync(displayInformation.ConnectorId);
            var viewInformation = await ToView(displayInformation.ConnectorId, connector);
            return PartialView("Display", viewInformation);
        }

        /// <summary>
        /// Create/Edit.
        /// </summary>
        /// <param name="incomingViewInformation">Information about the connector.</param>
        /// <returns>The results of the operation.</returns>
        [HttpPost]
        [ElmerioSiteNode("CSVConnectorControllerCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
        [ElmerioAuthorize(ZenmeDor.ElmerioRoles.Administrator)]
        public async System.Threading.Tasks.Task<ActionResult> CreateOrEdit(CSVConnectorViewInformation incomingViewInformation)
        {
            // The posted form carries no agent list, so it is fetched again and a re-rendered
            // CreateOrEdit view can still offer the choices.
            var availableAgents = await AvailableAgents();

            incomingViewInformation.AvailableAgents = availableAgents;

            // A remote connector reads its file through the chosen FTP agent, which Display reads back as "FTPAgent".
            var agents = incomingViewInformation.Local ? new Dictionary<string, Guid>() : new Dictionary<string, Guid> { { "FTPAgent", incomingViewInformation.AgentId } };

            // The extended-information factory copies only Local and FilePath. If the add call
            // fails, HandleRemoteException falls back to default(Guid), and the last selector then
            // sends the user to the connector index instead of the new connector's page.
            return await ValidatePost(
                incomingViewInformation,
                view => View("CreateOrEdit", view),
                view => View("CreateOrEdit", view),
                () => new Product.IdentityBroker.CSVConnectorExtendedInformation()
                {
                    Local = incomingViewInformation.Local,
                    Path = incomingViewInformation.FilePath
                },
                (Product.IdentityBroker.CSVConnectorApiInformation configuration) =>
                {
                    // Assigning replaces any agent map already on the configuration, so a local
                    // connector is saved with an empty map.
                    configuration.Agents = agents;
                    return HandleRemoteException(() => ConnectorClient.AddCSVConnectorAsync(configuration), default(Guid));
                },
                (Guid connectorId, Product.IdentityBroker.CSVConnectorApiInformation configuration) =>
                {
                    configuration.Agents = agents;
                    return HandleRemoteException(() => ConnectorClient.UpdateCSVConnectorAsync(connectorId, configuration));
                },
                connectorId => connectorId != default(Guid)
                    ? NavigateToConnector(connectorId)
                    : RedirectToAction("Index", "Connector"));
        }

        /// <summary>
        /// Builds the Display model from a fetched connector, with one extra call for its comments.
        /// Type is left empty, and Comment is the first comment or null when there are none.
        /// </summary>
        private async System.Threading.Tasks.Task<CSVConnectorViewInformation> ToView(Guid connectorId, Product.IdentityBroker.CSVConnectorApiInformation connector)
        {
            var viewInformation = new CSVConnectorViewInformation
            {
                AvailableAgents = await AvailableAgents(),
                FilePath = connector.Extended.Path,
                Local = connector.Extended.Local,
                ConnectorDetails = new ConnectorDetailsViewInformation
                {
                    Type = "",
                    Comment = (await ConnectorClient.GetConnectorCommentAsync(connectorId)).FirstOrDefault(),
                    ConnectorId = connectorId,
                    DisplayName = connector.DisplayName,
                    DeletionThreshold = Convert.ToInt32((decimal)connector.DeletionThreshold * 100m),
                    QueueOnBlocked = connector.QueueMissed
                }
            };

            // AgentId stays at its default for local connectors, which have no "FTPAgent" entry.
            if (!connector.Extended.Local)
            {
                viewInformation.AgentId = connector.Agents["FTPAgent"];
            }

            return viewInformation;
        }

        /// <summary>
        /// Keeps only agents whose Type is exactly "Elmerio.Agent.FTP". Because they are keyed by
        /// display name, two FTP agents with the same name make ToDictionary throw.
        /// </summary>
        private async System.Threading.Tasks.Task<IDictionary<string, Guid>> AvailableAgents()
        {
            var agents = await AgentClient.GetAllAgentsAsync();

            return agents
                .Where(agent => agent.Type == "Elmerio.Agent.FTP")
                .ToDictionary(agent => agent.DisplayName, agent => agent.AgentId);
        }
    }
}
