namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// The saving of the connector types whose controllers hand over only their settings (PowerShell, database,
    /// placeholder), and the details of a stored connector for their forms.
    /// </summary>
    public abstract partial class ConnectorControllerBase : IControllerInformation
    {
        /// <summary>
        /// Gets the view information of the view this controller last chose (the form a derived action goes on filling).
        /// </summary>
        object IControllerInformation.ViewInformation
        {
            get { return ViewData.Model; }
        }

        /// <summary>
        /// Saves a posted PowerShell connector form with its scripts (see <see cref="ValidatePost"/>).
        /// </summary>
        [NonAction]
        protected Task<ActionResult> ConnectorCreateOrEdit<TView>(TView viewInformation, PowerShellConnectorExtendedInformation extended)
            where TView : IConnectorViewInformation
        {
            return ValidatePost(
                viewInformation,
                view => View("CreateOrEdit", view),
                view => View("CreateOrEdit", view),
                () => extended,
                (PowerShellConnectorApiInformation configuration) => HandleRemoteException(() => ConnectorClient.AddPowerShellConnectorAsync(configuration), Guid.Empty),
                (connectorId, configuration) => HandleRemoteException(() => ConnectorClient.UpdatePowerShellConnectorAsync(connectorId, configuration)),
                NextAfterSave);
        }

        /// <summary>
        /// Saves a posted database connector form with its table settings and its agents by role (see <see cref="ValidatePost"/>).
        /// </summary>
        [NonAction]
        protected Task<ActionResult> ConnectorCreateOrEdit<TView>(TView viewInformation, DatabaseConnectorExtendedInformation extended, IDictionary<string, Guid> agents)
            where TView : IConnectorViewInformation
        {
            return ValidatePost(
                viewInformation,
                view => View("CreateOrEdit", view),
                view => View("CreateOrEdit", view),
                () => extended,
                (DatabaseConnectorApiInformation configuration) =>
                {
                    configuration.Agents = new Dictionary<string, Guid>(agents);
                    return HandleRemoteException(() => ConnectorClient.AddDatabaseConnectorAsync(configuration), Guid.Empty);
                },
                (connectorId, configuration) =>
                {
                    configuration.Agents = new Dictionary<string, Guid>(agents);
                    return HandleRemoteException(() => ConnectorClient.UpdateDatabaseConnectorAsync(connectorId, configuration));
                },
                NextAfterSave);
        }

        /// <summary>
        /// Saves a posted form of a connector type that has no settings of its own (the placeholder connector):
        /// the details every connector has.
        /// </summary>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> CreateOrEditDetails(DefaultConnectorViewInformation incomingViewInformation)
        {
            if (incomingViewInformation == null)
            {
                throw new ArgumentNullException("incomingViewInformation");
            }

            var details = incomingViewInformation.ConnectorDetails ?? new ConnectorDetailsViewInformation();
            if (!ModelState.IsValid)
            {
                return View("CreateOrEdit", incomingViewInformation);
            }

            var configuration = new PlaceholderConnectorApiInformation
            {
                DisplayName = details.DisplayName,
                DeletionThreshold = details.DeletionThreshold / 100d,
                QueueMissed = details.QueueOnBlocked,
                Agents = new Dictionary<string, Guid>()
            };
            var connectorId = details.ConnectorId;
            if (connectorId != Guid.Empty)
            {
                await HandleRemoteException(() => ConnectorClient.UpdatePlaceholderConnectorAsync(connectorId, configuration));
            }
            else
            {
                connectorId = await HandleRemoteException(() => ConnectorClient.AddPlaceholderConnectorAsync(configuration), Guid.Empty);
            }

            if (connectorId != Guid.Empty && ModelState.IsValid && details.Comment != null)
            {
                await HandleRemoteException(() => ConnectorClient.SetConnectorCommentAsync(connectorId, new[] { details.Comment }));
            }

            return ModelState.IsValid ? NextAfterSave(connectorId) : View("CreateOrEdit", incomingViewInformation);
        }

        /// <summary>
        /// Fills a connector form from the stored configuration of its connector.
        /// </summary>
        [NonAction]
        protected void Populate<TConfiguration, TView>(TConfiguration configuration, TView viewInformation, Action<TConfiguration, TView> populate)
        {
            if (populate == null)
            {
                throw new ArgumentNullException("populate");
            }

            populate(configuration, viewInformation);
        }

        /// <summary>
        /// The details every connector has, of a stored connector, for its form.
        /// </summary>
        [NonAction]
        protected async Task<ConnectorDetailsViewInformation> ConnectorDetailsAsync(Guid connectorId)
        {
            var connector = await ConnectorClient.GetConnectorAsync(connectorId);
            return new ConnectorDetailsViewInformation
            {
                ConnectorId = connectorId,
                Type = connector.ConnectorType,
                DisplayName = connector.DisplayName,
                Comment = (await ConnectorClient.GetConnectorCommentAsync(connectorId)).FirstOrDefault(),
                DeletionThreshold = connector.DeletionThreshold,
                QueueOnBlocked = connector.QueueMissed
            };
        }

        private ActionResult NextAfterSave(Guid connectorId)
        {
            return connectorId != Guid.Empty ? NavigateToConnector(connectorId) : RedirectToAction("Index", "Connector", new { pluginArea = string.Empty });
        }
    }
}
