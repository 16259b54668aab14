/*
 * Handles creating, saving, editing and displaying PowerShell provisioning tasks on a link. Create
 * and Edit build a view model through shared extension helpers and render the CreateOrEdit view.
 * The posted form returns to CreateOrEdit, which converts it into a task API object and either
 * updates or adds the task through LinkClient, depending on IsEditMode. Display fetches the stored
 * task and maps it with ToView. Create, Edit and the invalid-post path all call Populate before
 * rendering the form.
 */
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using ZenmeDor.Web;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class PowerShellProvisioningController : ExtensibleProvisionController
    {
        public override ActionResult Create(CreateProvisionInformation createInformation)
        {
            // Hands view-model construction to the shared helper, supplying Populate to fill the
            // model and a callback that renders CreateOrEdit.
            return ExtensibleProvisionControllerExtensions.NavigateToCreate<PowerShellProvisioningViewInformation>(
                createInformation,
                async info => await Populate(info),
                view => View("CreateOrEdit", view));
        }

        [HttpPost]
        [DynamicValueMapping("LinkId", "CoreDetails.LinkId", DynamicValueMappingType.Route)]
        [ElmerioSiteNode("PowerShellProvisioningCreateOrEdit", typeof(ProvisionSiteMapResources), "LinkDetails")]
        public async Task<ActionResult> CreateOrEdit(PowerShellProvisioningViewInformation incomingViewInformation)
        {
            // On validation failure, such as an empty Script (it is Required), the model is
            // populated again and redisplayed instead of saved.
            if (!ModelState.IsValid)
            {
                await Populate(incomingViewInformation);
                return View("CreateOrEdit", incomingViewInformation);
            }

            try
            {
                // Only the CoreDetails settings and the script go into the API object. The link
                // id, direction, step and provision ids travel as separate call arguments.
                var taskInformation = new PowerShellProvisioningTaskApiInformation
                {
                    AbortProvisionOnFail = incomingViewInformation.CoreDetails.AbortProvisionOnFail,
                    Enabled = incomingViewInformation.CoreDetails.Enabled,
                    Retries = incomingViewInformation.CoreDetails.Retries,
                    RunType = incomingViewInformation.CoreDetails.RunType,
                    RunAsync = incomingViewInformation.CoreDetails.RunAsync,
                    Extended = new PowerShellProvisioningTaskExtendedInformation
                    {
                        Script = incomingViewInformation.Script
                    }
                };

                // Update identifies the task by ProvisionId as its last argument. Add instead
                // takes PreviousProvisionId as its second argument, before IsIncoming. The two
                // argument orders differ, so they must not be swapped.
                if (incomingViewInformation.IsEditMode)
                {
                    await LinkClient.UpdatePowerShellProvisioningTaskAsync(
                        incomingViewInformation.CoreDetails.LinkId,
                        incomingViewInformation.CoreDetails.IsIncoming,
                        incomingViewInformation.CoreDetails.ProvisioningStep,
                        incomingViewInformation.CoreDetails.ProvisionId,
                        taskInformation);
                }
                else
                {
                    await LinkClient.AddPowerShellProvisioningTaskAsync(
                        incomingViewInformation.CoreDetails.LinkId,
                        incomingViewInformation.CoreDetails.PreviousProvisionId,
                        incomingViewInformation.CoreDetails.IsIncoming,
                        incomingViewInformation.CoreDetails.ProvisioningStep,
                        taskInformation);
                }
            }
            catch (Exception e)
            {
                // Any exception from the add or update call is only surfaced as a TempData
                // message. Control still falls through to the redirect, so a failed save never
                // re-renders the form.
                TempData["message"] = e.Message;
            }

            return NavigateToLink(incomingViewInformation.CoreDetails.LinkId);
        }

        public override async Task<ActionResult> Edit(EditProvisionInformation editInformation)
        {
            // Fetches the stored task through the helper. The callback then populates the form and
            // copies the script from the task's Extended section.
            return await ExtensibleProvisionControllerExtensions.NavigateToEdit<PowerShellProvisioningTaskApiInformation, PowerShellProvisioningViewInformation>(
                editInformation,
                LinkClient,
                () => LinkClient.GetPowerShellProvisioningTaskAsync(editInformation.LinkId, editInformation.IsInComing, editInformation.ProvisioningStep, editInformation.ProvisionId),
                async (config, view) =>
                {
                    await Populate(view);
                    view.Script = config.Extended.Script;
                },
                view => View("CreateOrEdit", view));
        }

        public override async Task<PartialViewResult> Display(DisplayProvisionInformation displayInformation)
        {
            // The fetch is wrapped in HandleRemoteException. Its result, which may be null, goes
            // with the call's name to HandleNullRetrievedInformation before ToView reads from it.
            PowerShellProvisioningTaskApiInformation powerShellInfo = await HandleRemoteException<PowerShellProvisioningTaskApiInformation>(
                () => LinkClient.GetPowerShellProvisioningTaskAsync(displayInformation.LinkId, displayInformation.IsInComing, displayInformation.ProvisioningStep, displayInformation.ProvisionId),
                null);

            HandleNullRetrievedInformation(powerShellInfo, displayInformation.LinkId, "GetPowerShellProvisioningTaskAsync");

            // Passes false for edit mode because this is the read-only display path.
            PowerShellProvisioningViewInformation viewInformation = ToView(displayInformation, powerShellInfo, false);
            return PartialView("Display", viewInformation);
        }

        /// <summary>
        /// Combines the request's identifying data (link, direction, step and both provision ids)
        /// with the stored task's settings. ProvisionType and Script are both read from
        /// provisioningTask.Extended.
        /// </summary>
        private PowerShellProvisioningViewInformation ToView(DisplayProvisionInformation basicInfo, PowerShellProvisioningTaskApiInformation provisioningTask, bool editMode)
        {
            return new PowerShellProvisioningViewInformation
            {
                IsEditMode = editMode,
                CoreDetails = new ProvisionDetailsViewInformation
                {
                    LinkId = basicInfo.LinkId,
                    AbortProvisionOnFail = provisioningTask.AbortProvisionOnFail,
                    Enabled = provisioningTask.Enabled,
                    IsIncoming = basicInfo.IsInComing,
                    ProvisioningStep = basicInfo.ProvisioningStep,
                    PreviousProvisionId = basicInfo.PreviousProvisionId,
                    ProvisionId = basicInfo.ProvisionId,
                    ProvisionType = provisioningTask.Extended.ProvisioningTaskType,
                    Retries = provisioningTask.Retries,
                    RunAsync = provisioningTask.RunAsync,
                    RunType = provisioningTask.RunType
                },
                Script = provisioningTask.Extended.Script
            };
        }
    }
}
