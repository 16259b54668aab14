/*
 * An MVC controller that creates, edits, displays and saves a constant transformation on an
 * adapter. Create, Edit and Display hand their work to the NavigateTo helpers, passing
 * AdapterClient, a populate callback and a factory for the view or partial view. Edit and Display
 * load the stored settings through RetrieveConfiguration and copy them into the view model with
 * the (config, view) Populate. CreateOrEdit takes the posted form: on failed validation it
 * rebuilds the view model and shows the form again, otherwise it builds the API payload and lets
 * NavigateToCreateEdit choose between add and update before going back to the adapter.
 */
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConstantTransformationController : TransformationControllerBase
    {
        [ElmerioSiteNode("ConstantTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // The create path does no awaiting, so the helper's result is wrapped in a completed
            // task.
            return Task.FromResult(this.NavigateToCreate<ConstantTransformationViewInformation>(createInformation, AdapterClient, Populate, view =>
            {
                // A new constant defaults to the String value type until the user picks another.
                view.Type = ZenmeDor.ValueType.String;
            }, view => View("CreateOrEdit", view)));
        }

        [ElmerioSiteNode("ConstantTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // Populate appears twice as different overloads, picked by each parameter's delegate
            // type; the later one is the (config, view) method below, which copies the loaded
            // settings into the form.
            return await this.NavigateToEdit<IConstantTransformationInformation, ConstantTransformationViewInformation>(editInformation, AdapterClient, Populate, client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => View("CreateOrEdit", view));
        }

        [ElmerioSiteNode("ConstantTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [HandleErrorPartialView]
        public override Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // The display helper expects an asynchronous callback, so the synchronous Populate is
            // wrapped and a completed Task.FromResult(0) is returned.
            return this.NavigateToDisplay<IConstantTransformationInformation, ConstantTransformationViewInformation>(displayInformation, AdapterClient, Populate, client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) =>
            {
                this.Populate(information, viewInformation);
                return Task.FromResult(0);
            }, view => PartialView("Display", view));
        }

        [HttpPost]
        [ElmerioSiteNode("ConstantTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId", DynamicValueMappingType.RouteOrQuery)]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> CreateOrEdit(ConstantTransformationViewInformation incomingViewInformation)
        {
            // The view model is filled again before the form is redisplayed; when Populate returns
            // false, the ActionResult it hands back through the out parameter is returned instead
            // of the form.
            if (!ModelState.IsValid)
            {
                Func<ActionResult> actionResultFunc;
                if (!this.Populate(incomingViewInformation, AdapterClient, out actionResultFunc))
                    return actionResultFunc();
                return View("CreateOrEdit", incomingViewInformation);
            }

            // The builder turns the posted Target string into a GroupedNameValueCollectionKey by
            // explicit conversion; the add delegate receives the previous transformation id as its
            // position, the update delegate receives the transformation's own id, and
            // NavigateToAdapter supplies the result after saving.
            return await this.NavigateToCreateEdit(incomingViewInformation,
                AdapterClient,
                () => new ConstantTransformationApiInformation
                {
                    Extended = new ConstantTransformationExtendedInformation
                    {
                        TargetKey = (GroupedNameValueCollectionKey)incomingViewInformation.Target,
                        ValueType = incomingViewInformation.Type,
                        Value = incomingViewInformation.Value
                    }
                },
                (client, adapterId, previousTransformationId, configuration) => client.AddConstantTransformationAsync(adapterId, previousTransformationId, configuration),
                (client, adapterId, transformationId, configuration) => client.UpdateConstantTransformationAsync(adapterId, transformationId, configuration),
                NavigateToAdapter);
        }

        void Populate(IConstantTransformationInformation config, ConstantTransformationViewInformation view)
        {
            // A missing target key becomes an empty string, so the form field shows blank rather
            // than null.
            view.Target = config.TargetKey?.ToString() ?? string.Empty;
            view.Type = config.ValueType;
            view.Value = config.Value;
        }

        /// <summary>
        /// Reads the API record and rebuilds it as ConstantTransformationInformation from the
        /// Extended part, in the order value, value type, target key.
        /// </summary>
        private static async Task<IConstantTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            ConstantTransformationApiInformation transformation = await client.GetConstantTransformationConfigurationAsync(adapterId, transformationId);

            return new ConstantTransformationInformation(transformation.Extended.Value, transformation.Extended.ValueType, transformation.Extended.TargetKey);
        }
    }
}
