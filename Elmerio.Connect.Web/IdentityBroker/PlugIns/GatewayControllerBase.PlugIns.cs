namespace Elmerio.Connect.Web
{
    using System;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Remote calls of the gateway editors that hand the gateway client to the call.
    /// </summary>
    public abstract partial class GatewayControllerBase
    {
        /// <summary>
        /// Runs a remote call with the gateway client and shows its result; a failed call is reported and leads back to the gateway list.
        /// </summary>
        [NonAction]
        public async Task<ActionResult> HandleRemoteException(Func<IGatewayClient, Task<ActionResult>> remoteCall)
        {
            if (remoteCall == null)
            {
                throw new ArgumentNullException("remoteCall");
            }

            var result = await HandleRemoteException(() => remoteCall(GatewayClient), null);
            return result ?? RedirectToAction("Index", "Gateway");
        }
    }

    /// <summary>
    /// The opening of a gateway form from the stored gateway.
    /// </summary>
    public static class GatewayEditorExtensions
    {
        /// <summary>
        /// Opens the form of a stored gateway of a type the studio has no editor of: its details, then what
        /// <paramref name="populate"/> adds of its configuration, shown by <paramref name="navigation"/>; when the gateway
        /// cannot be read, the form without them, shown by <paramref name="unavailable"/>.
        /// </summary>
        public static async Task<ActionResult> NavigateToEdit<TConfiguration>(
            this EditGatewayInformation editInformation,
            IGatewayClient gatewayClient,
            Func<DefaultGatewayViewInformation, ViewResult> unavailable,
            Func<IGatewayClient, Task<TConfiguration>> retrieveConfiguration,
            Action<TConfiguration, DefaultGatewayViewInformation> populate,
            Func<DefaultGatewayViewInformation, ViewResult> navigation)
        {
            if (editInformation == null)
            {
                throw new ArgumentNullException("editInformation");
            }

            var view = new DefaultGatewayViewInformation
            {
                EditMode = true,
                GatewayDetails = new GatewayDetailsViewInformation { Id = editInformation.GatewayId, EditMode = true }
            };
            BasicGatewayInformation gateway;
            TConfiguration configuration;
            try
            {
                gateway = await gatewayClient.GetGatewayAsync(editInformation.GatewayId).ConfigureAwait(false);
                configuration = await retrieveConfiguration(gatewayClient).ConfigureAwait(false);
            }
            catch (Exception exception) when (ZenmeDor.Web.ElmerioController.IsRemoteException(exception))
            {
                return unavailable(view);
            }

            view.GatewayDetails.DisplayName = gateway.DisplayName;
            view.GatewayDetails.Comment = gateway.Comment;
            view.GatewayDetails.Type = gateway.Type;
            populate(configuration, view);
            return navigation(view);
        }

        /// <summary>
        /// Reads the stored configuration of a gateway of any type (its common part).
        /// </summary>
        public static async Task<TConfiguration> GetGatewayConfigurationAsync<TConfiguration>(this IGatewayClient gatewayClient, Guid gatewayId)
        {
            if (gatewayClient == null)
            {
                throw new ArgumentNullException("gatewayClient");
            }

            return (TConfiguration)(object)await gatewayClient.GetGatewayAsync(gatewayId).ConfigureAwait(false);
        }
    }
}
