namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor.Web;
    using ZenmeDor;

    /// <summary>
    /// The base of the controllers that create, edit and display one gateway type.
    /// </summary>
    public abstract partial class GatewayControllerBase : IdentityBrokerController
    {
        /// <summary>
        /// Shows a gateway of this controller's type (the part of the gateway page the type adds).
        /// </summary>
        [HttpGet]
        public abstract Task<PartialViewResult> Display(DisplayGatewayInformation displayInformation);

        /// <summary>
        /// Opens the form of a new gateway of this controller's type: its view information, with the type set.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.AdministratorRole)]
        public virtual Task<ActionResult> Create(CreateGatewayInformation createInformation)
        {
            var viewInformation = NewViewInformation();
            viewInformation.GatewayDetails = new GatewayDetailsViewInformation
            {
                Id = Guid.NewGuid(),
                Type = createInformation == null ? null : createInformation.Extensibility
            };
            return Task.FromResult<ActionResult>(View("CreateOrEdit", viewInformation));
        }

        /// <summary>
        /// Opens the form of an existing gateway: what <see cref="Display"/> shows of it, in edit mode.
        /// </summary>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.AdministratorRole)]
        public virtual async Task<ActionResult> Edit(EditGatewayInformation editInformation)
        {
            if (editInformation == null)
            {
                throw new ArgumentNullException("editInformation");
            }

            var viewInformation = (await Display(new DisplayGatewayInformation { GatewayId = editInformation.GatewayId })).Model as IGatewayViewInformation;
            if (viewInformation == null)
            {
                return GoToGateway(editInformation.GatewayId);
            }

            viewInformation.GatewayDetails.EditMode = true;
            var editMode = viewInformation.GetType().GetProperty("EditMode");
            if (editMode != null && editMode.PropertyType == typeof(bool) && editMode.CanWrite)
            {
                editMode.SetValue(viewInformation, true, null);
            }

            return View("CreateOrEdit", viewInformation);
        }

        /// <summary>
        /// Goes to the page of a gateway.
        /// </summary>
        [NonAction]
        public ActionResult GoToGateway(Guid gatewayId)
        {
            return RedirectToAction("Details", "Gateway", new { id = gatewayId });
        }

        /// <summary>
        /// A new view information of the type the controller's CreateOrEdit form posts.
        /// </summary>
        private IGatewayViewInformation NewViewInformation()
        {
            var type = GetType().GetMethods()
                .Where(method => method.Name == "CreateOrEdit")
                .Select(method => method.GetParameters())
                .Where(parameters => parameters.Length == 1 && typeof(IGatewayViewInformation).IsAssignableFrom(parameters[0].ParameterType))
                .Select(parameters => parameters[0].ParameterType)
                .FirstOrDefault();
            if (type == null)
            {
                throw new InvalidOperationException(string.Format("{0} has no CreateOrEdit form.", GetType().Name));
            }

            return (IGatewayViewInformation)Activator.CreateInstance(type);
        }
    }
}
