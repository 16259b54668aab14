namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// The form, display and saving of one connector type: the type's controller supplies its view information,
    /// the configuration its connector adds to the common one, and the add and update calls.
    /// </summary>
    public abstract partial class ConnectorControllerBase : IdentityBrokerController
    {
        /// <summary>
        /// Shows a connector of this controller's type (the part of the connector page the type adds).
        /// </summary>
        [HttpGet]
        public abstract Task<PartialViewResult> Display(DisplayConnectorInformation displayInformation);

        /// <summary>
        /// Opens the form of a new connector of this controller's type.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Customer)]
        public virtual Task<ActionResult> Create(CreateConnectorInformation createInformation)
        {
            var viewInformation = NewViewInformation();
            viewInformation.ConnectorDetails = new ConnectorDetailsViewInformation
            {
                Type = createInformation == null ? null : createInformation.Type
            };
            return Task.FromResult<ActionResult>(View("CreateOrEdit", viewInformation));
        }

        /// <summary>
        /// Opens the form of an existing connector: what <see cref="Display"/> shows of it, in edit mode.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Customer)]
        public virtual async Task<ActionResult> Edit(EditConnectorInformation editInformation)
        {
            if (editInformation == null)
            {
                throw new ArgumentNullException("editInformation");
            }

            var viewInformation = (await Display(new DisplayConnectorInformation { ConnectorId = editInformation.Id })).Model as IConnectorViewInformation;
            if (viewInformation == null)
            {
                return NavigateToConnector(editInformation.Id);
            }

            // A type's display that leaves out the common details gets them here, so its form saves the same connector.
            viewInformation.ConnectorDetails = viewInformation.ConnectorDetails ?? await ConnectorDetailsAsync(editInformation.Id);
            SetEditMode(viewInformation);
            return View("CreateOrEdit", viewInformation);
        }

        /// <summary>
        /// Goes to the page of a connector.
        /// </summary>
        [NonAction]
        public ActionResult NavigateToConnector(Guid connectorId)
        {
            return RedirectToAction("ConnectorDetails", "Connector", new { connectorId, pluginArea = string.Empty });
        }

        /// <summary>
        /// Saves a posted connector form: shows the form again while it is invalid; else builds the connector's
        /// configuration (the common details and the type's extended part), adds it (new) or updates it (edit),
        /// stores its comment (when the form gave one) and goes where <paramref name="next"/> says with the connector's id.
        /// </summary>
        /// <typeparam name="TView">The view information of the form.</typeparam>
        /// <typeparam name="TExtended">The type's part of the configuration.</typeparam>
        /// <typeparam name="TConfiguration">The configuration the add and update calls take.</typeparam>
        [NonAction]
        protected async Task<ActionResult> ValidatePost<TView, TExtended, TConfiguration>(
            TView viewInformation,
            Func<TView, ActionResult> invalidCreate,
            Func<TView, ActionResult> invalidEdit,
            Func<TExtended> extended,
            Func<TConfiguration, Task<Guid>> add,
            Func<Guid, TConfiguration, Task> update,
            Func<Guid, ActionResult> next)
            where TView : IConnectorViewInformation
            where TConfiguration : new()
        {
            if (viewInformation == null)
            {
                throw new ArgumentNullException("viewInformation");
            }

            var details = viewInformation.ConnectorDetails ?? new ConnectorDetailsViewInformation();
            var editMode = details.ConnectorId != Guid.Empty;
            if (!ModelState.IsValid)
            {
                return editMode ? invalidEdit(viewInformation) : invalidCreate(viewInformation);
            }

            dynamic configuration = new TConfiguration();
            configuration.DisplayName = details.DisplayName;
            configuration.DeletionThreshold = details.DeletionThreshold / 100d;
            configuration.QueueMissed = details.QueueOnBlocked;
            configuration.Agents = new Dictionary<string, Guid>();
            configuration.Extended = extended();

            var connectorId = details.ConnectorId;
            if (editMode)
            {
                await update(connectorId, (TConfiguration)configuration);
            }
            else
            {
                connectorId = await add((TConfiguration)configuration);
            }

            if (connectorId != Guid.Empty && ModelState.IsValid && details.Comment != null)
            {
                await HandleRemoteException(() => ConnectorClient.SetConnectorCommentAsync(connectorId, new[] { details.Comment }));
            }

            if (!ModelState.IsValid)
            {
                return editMode ? invalidEdit(viewInformation) : invalidCreate(viewInformation);
            }

            return next(connectorId);
        }

        /// <summary>
        /// Runs a remote call and shows its result; a failed call is reported and leads back to the connector list.
        /// </summary>
        [NonAction]
        public async Task<ActionResult> HandleRemoteException<TResult>(Func<Task<TResult>> remoteCall, Func<TResult, ActionResult> onResult)
        {
            if (onResult == null)
            {
                throw new ArgumentNullException("onResult");
            }

            var failed = false;
            var result = await HandleRemoteException(async () =>
            {
                try
                {
                    return await remoteCall();
                }
                catch (Exception exception) when (IsRemoteException(exception))
                {
                    failed = true;
                    throw;
                }
            }, default(TResult));
            return failed ? RedirectToAction("Index", "Connector", new { pluginArea = string.Empty }) : onResult(result);
        }

        private static void SetEditMode(IConnectorViewInformation viewInformation)
        {
            var editMode = viewInformation.GetType().GetProperty("EditMode");
            if (editMode != null && editMode.PropertyType == typeof(bool) && editMode.CanWrite)
            {
                editMode.SetValue(viewInformation, true, null);
            }
        }

        /// <summary>
        /// A new view information of the type the controller's CreateOrEdit form posts.
        /// </summary>
        private IConnectorViewInformation NewViewInformation()
        {
            var type = GetType().GetMethods()
                .Where(method => method.Name == "CreateOrEdit")
                .Select(method => method.GetParameters())
                .Where(parameters => parameters.Length == 1 && typeof(IConnectorViewInformation).IsAssignableFrom(parameters[0].ParameterType))
                .Select(parameters => parameters[0].ParameterType)
                .FirstOrDefault();
            if (type == null)
            {
                throw new InvalidOperationException(string.Format("{0} has no CreateOrEdit form.", GetType().Name));
            }

            return (IConnectorViewInformation)Activator.CreateInstance(type);
        }
    }
}
