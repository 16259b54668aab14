namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// The create, edit and display actions of one transformation type, and what its forms share: the
    /// adapters, the adapter schema at the transformation's place in the chain, and the way back to the adapter.
    /// </summary>
    public abstract partial class TransformationControllerBase
    {
        /// <summary>
        /// Opens the form (or its first step) of a new transformation of this controller's type.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.AdministratorRole)]
        public abstract Task<ActionResult> Create(CreateTransformationInformation createInformation);

        /// <summary>
        /// Opens the form (or its first step) of an existing transformation of this controller's type.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.AdministratorRole)]
        public abstract Task<ActionResult> Edit(EditTransformationInformation editInformation);

        /// <summary>
        /// Shows a transformation of this controller's type (the part of the adapter page the type adds).
        /// </summary>
        [HttpGet]
        public abstract Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation);

        /// <summary>
        /// Fills what a transformation form shows besides its own fields: the adapters and the adapter schema
        /// (and its field types) as it stands before the transformation. When the adapter cannot be read,
        /// <paramref name="navigation"/> leads back to the adapter page and the result is false.
        /// </summary>
        /// <param name="viewInformation">The view information, whose core details name the adapter.</param>
        /// <param name="client">The adapter client.</param>
        /// <param name="navigation">Where to go instead of the form when it cannot be filled.</param>
        /// <returns>True when the view information was filled.</returns>
        [NonAction]
        public bool Populate(ITransformationViewInformation viewInformation, IAdapterClient client, out Func<ActionResult> navigation)
        {
            if (viewInformation == null)
            {
                throw new ArgumentNullException("viewInformation");
            }

            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            var details = viewInformation.CoreDetails ?? new TransformationDetailsViewInformation();
            viewInformation.CoreDetails = details;
            var adapterId = details.AdapterId;
            navigation = () => NavigateToAdapter(adapterId);
            try
            {
                viewInformation.Adapters = client.GetAllAdaptersAsync().Result.ToDictionary(adapter => adapter.AdapterId, adapter => adapter.AdapterName);
                // The schema after the transformation this one follows; after none (empty), the schema the chain starts from.
                viewInformation.AdapterSchema = client.GetAdapterSchemaAfterTransformationAsync(adapterId, details.PreviousTransformationId).Result.FromRemoting();
                viewInformation.AdapterSchemaTypes = client.GetAdapterSchemaTypesAtTransformationAsync(adapterId, details.PreviousTransformationId).Result
                    .ToDictionary(pair => pair.Key, pair => pair.Value);
                return true;
            }
            catch (AggregateException exception) when (exception.InnerExceptions.All(IsRemoteException))
            {
                foreach (var inner in exception.InnerExceptions)
                {
                    ReportRemoteException(inner);
                }

                return false;
            }
        }

        /// <summary>
        /// Goes to the page of an adapter (after a transformation was saved, or when its form cannot be shown).
        /// </summary>
        [NonAction]
        public ActionResult NavigateToAdapter(Guid adapterId)
        {
            return RedirectToAction("AdapterDetails", "Adapter", new { id = adapterId });
        }

        /// <summary>
        /// The connectors of a connector drop-down, keyed by display name; a display name that several
        /// connectors share also carries the connector id, so that each key stays unique.
        /// </summary>
        protected static IDictionary<string, Guid> ConnectorsByDisplayName(IEnumerable<Elmerio.Product.IdentityBroker.BasicConnectorInformation> connectors)
        {
            return connectors
                .GroupBy(connector => connector.DisplayName)
                .SelectMany(group => group.Select(connector => new { Name = group.Count() > 1 ? connector.DisplayName + " (" + connector.ConnectorId + ")" : connector.DisplayName, connector.ConnectorId }))
                .ToDictionary(item => item.Name, item => item.ConnectorId);
        }
    }
}
