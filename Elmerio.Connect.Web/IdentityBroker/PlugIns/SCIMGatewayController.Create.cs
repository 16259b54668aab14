namespace Elmerio.Connect.Web
{
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// The first step of a new SCIM gateway.
    /// </summary>
    public partial class SCIMGatewayController
    {
        /// <summary>
        /// Opens the adapter choice of a new SCIM gateway, the step its edit opens too; its submission
        /// (<see cref="SubmitSelectedAdapter"/>, not in edit mode) leads to the form of the new gateway.
        /// </summary>
        /// <param name="createInformation"> The type of gateway to create. </param>
        /// <returns> The adapter choice. </returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.AdministratorRole)]
        public override async Task<ActionResult> Create(CreateGatewayInformation createInformation)
        {
            var view = new SelectAdapterSCIMGatewayAgentViewInformation
            {
                Adapters = await GetAvailableAdapters().ConfigureAwait(false),
                GatewayDetails = new GatewayDetailsViewInformation { Type = createInformation == null ? null : createInformation.Extensibility }
            };

            return View("SelectAdapters", view);
        }
    }
}
