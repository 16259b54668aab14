namespace Elmerio.Connect.Web
{
    using System;
    using System.Data.Common;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Extensions;
    using Elmerio.Connect.Web.HttpClients;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// The form, display and saving of one agent type: the type's controller supplies its view information
    /// and the settings its agent adds to the common ones.
    /// </summary>
    public abstract partial class AgentControllerBase : IControllerInformation
    {
        /// <summary>
        /// Gets the view information of the view this controller last chose (the form a derived action goes on filling).
        /// </summary>
        object IControllerInformation.ViewInformation
        {
            get { return ViewData.Model; }
        }

        /// <summary>
        /// Shows an agent of this controller's type (the part of the agent page the type adds).
        /// </summary>
        [HttpGet]
        public abstract Task<PartialViewResult> Display(DisplayAgentInformation displayInformation);

        /// <summary>
        /// Opens the form of a new agent of this controller's type: its view information, with the type set.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Contributor)]
        public virtual Task<ActionResult> Create(CreateAgentInformation createInformation)
        {
            var viewInformation = NewViewInformation();
            viewInformation.AgentDetails = new AgentDetailsViewInformation
            {
                Type = createInformation == null ? null : createInformation.Extensibility
            };
            return Task.FromResult<ActionResult>(View("CreateOrEdit", viewInformation));
        }

        /// <summary>
        /// Opens the form of an existing agent with the details every agent has; the type's controller fills in its settings.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Contributor)]
        public virtual async Task<ActionResult> Edit(EditAgentInformation editInformation)
        {
            if (editInformation == null)
            {
                throw new ArgumentNullException("editInformation");
            }

            var agent = await AgentClient.GetAgentAsync(editInformation.AgentId);
            var viewInformation = NewViewInformation();
            viewInformation.AgentDetails = new AgentDetailsViewInformation
            {
                Id = editInformation.AgentId,
                Type = agent.Type,
                DisplayName = agent.DisplayName,
                Description = agent.Description
            };
            viewInformation.EditMode = true;
            return View("CreateOrEdit", viewInformation);
        }

        /// <summary>
        /// Saves a posted FTP agent form: shows the form again while it is invalid or the service refuses it,
        /// else adds (new) or updates (edit) the agent and goes to its page.
        /// </summary>
        [NonAction]
        protected async Task<ActionResult> AgentCreateOrEdit<TView>(TView viewInformation, FtpExtendedInformation extended)
            where TView : IAgentViewInformation
        {
            if (viewInformation == null)
            {
                throw new ArgumentNullException("viewInformation");
            }

            if (!ModelState.IsValid)
            {
                return View("CreateOrEdit", viewInformation);
            }

            var details = viewInformation.AgentDetails ?? new AgentDetailsViewInformation();
            var agent = new FtpAgentApiInformation { DisplayName = details.DisplayName, Description = details.Description, Extended = extended };
            var agentId = details.Id;
            if (viewInformation.EditMode)
            {
                await HandleRemoteException(() => AgentClient.UpdateFtpAgentAsync(agentId, agent));
            }
            else
            {
                agentId = await HandleRemoteException(() => AgentClient.AddFtpAgentAsync(agent), Guid.Empty);
            }

            return ModelState.IsValid && agentId != Guid.Empty
                       ? (ActionResult)RedirectToAction("Details", "Agent", new { id = agentId })
                       : View("CreateOrEdit", viewInformation);
        }

        /// <summary>
        /// Saves an agent through the agent API: <paramref name="send"/> adds the agent when its transport
        /// information has no location (a new agent) and updates it at its location otherwise. Goes to the agent's page;
        /// a refusal of the service is shown through <paramref name="errorView"/> with the error <paramref name="errorFromException"/> makes of it.
        /// </summary>
        /// <typeparam name="TModel">The agent as the API takes it.</typeparam>
        [NonAction]
        protected async Task<ActionResult> CreateOrEditViaJsonAsync<TModel>(
            TModel model,
            Func<AgentHttpClient, AgentTransportInformation, Task<Guid>> send,
            Func<HandleErrorInfo, ActionResult> errorView,
            Func<Exception, HandleErrorInfo> errorFromException)
        {
            if (send == null)
            {
                throw new ArgumentNullException("send");
            }

            Guid? id = ((dynamic)model).Id;
            var transportInformation = new AgentTransportInformation
            {
                Location = id.HasValue && id.Value != Guid.Empty ? new Uri(new Uri(ApiAddress), "api/Agent/" + id.Value).ToString() : null
            };
            try
            {
                var agentId = await send(new AgentHttpClient(AgentClient), transportInformation);
                return RedirectToAction("Details", "Agent", new { id = agentId });
            }
            catch (Exception exception) when (IsRemoteException(exception))
            {
                ReportRemoteException(exception);
                return errorView(errorFromException(exception));
            }
        }

        /// <summary>
        /// The posted connection string of a database agent, with the stored password in place of the obscured text
        /// (<see cref="AgentResources.ObscuredPasswordText"/>) the edit form shows for it, when that comes back as shown.
        /// </summary>
        [NonAction]
        protected static async Task<string> KeepStoredPassword(string connectionString, Func<Task<string>> storedConnectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object password;
            builder.TryGetValue("Password", out password);
            if (Convert.ToString(password) != AgentResources.ObscuredPasswordText)
            {
                return connectionString;
            }

            builder.Remove("Password");
            if (new DbConnectionStringBuilder { ConnectionString = await storedConnectionString() }.TryGetValue("Password", out password) && !string.IsNullOrEmpty(Convert.ToString(password)))
            {
                builder["Password"] = password;
            }

            return builder.ConnectionString;
        }

        /// <summary>
        /// Shows the form of an agent again (a new one or one being edited).
        /// </summary>
        [NonAction]
        protected ActionResult CreateView(IAgentViewInformation viewInformation)
        {
            return View("CreateOrEdit", viewInformation);
        }

        /// <summary>
        /// Shows an error in place of the part of the page that failed.
        /// </summary>
        [NonAction]
        protected ActionResult ErrorPartialView(HandleErrorInfo error)
        {
            return PartialView("ErrorPartial", error);
        }

        /// <summary>
        /// The error of the current action that an exception makes.
        /// </summary>
        [NonAction]
        protected HandleErrorInfo ErrorFromException(Exception exception)
        {
            return new HandleErrorInfo(exception, (string)RouteData.Values["controller"], (string)RouteData.Values["action"]);
        }

        /// <summary>
        /// A new view information of the type the controller's CreateOrEdit form posts.
        /// </summary>
        private IAgentViewInformation NewViewInformation()
        {
            var type = GetType().GetMethods()
                .Where(method => method.Name == "CreateOrEdit")
                .Select(method => method.GetParameters())
                .Where(parameters => parameters.Length == 1 && typeof(IAgentViewInformation).IsAssignableFrom(parameters[0].ParameterType))
                .Select(parameters => parameters[0].ParameterType)
                .FirstOrDefault();
            if (type == null)
            {
                throw new InvalidOperationException(string.Format("{0} has no CreateOrEdit form.", GetType().Name));
            }

            return (IAgentViewInformation)Activator.CreateInstance(type);
        }
    }
}
