/*
 * An ASP.NET MVC controller that creates, edits, displays and saves a transformation which merges
 * several grouped-key source columns into one target column. Create fills a new view model with
 * defaults. Edit and Display load the stored configuration through RetrieveConfiguration and copy
 * it into the view model with Populate. The CreateOrEdit post either shows the form again when
 * validation fails, or turns the posted strings back into grouped keys and passes the add call,
 * the update call and NavigateToAdapter to NavigateToCreateEdit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using System;

namespace Elmerio.Connect.Web
{
    public class MergeCollectionsTransformationsController : TransformationControllerBase
    {
        [ElmerioSiteNodeAttribute("MergeCollectionsTransformationsCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // A new transformation starts with no sources selected, duplicates kept and the target
            // named "MergedCollections". The selectable sources are the adapter schema's grouped
            // keys, shown as strings.
            return Task.FromResult(createInformation.NavigateToCreate<MergeCollectionsTransformationViewInformation>(AdapterClient, Populate, view =>
            {
                view.AvailableSources = view.AdapterSchema.GroupedKeys.Select(field => field.ToString());
                view.RemoveDuplicates = false;
                view.Sources = new List<string>();
                view.Target = "MergedCollections";
            }, view => View("CreateOrEdit", view)));
        }

        [ElmerioSiteNodeAttribute("MergeCollectionsTransformationsEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // The retrieval lambda captures the adapter and transformation ids from
            // editInformation, so the helper only has to supply the client.
            return await editInformation.NavigateToEdit<IMergeCollectionsTransformationInformation, MergeCollectionsTransformationViewInformation>(AdapterClient, Populate, client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => View("CreateOrEdit", view));
        }

        /// <summary>
        /// Reads the stored configuration from the adapter client and keeps only its Extended part:
        /// target column, distinct flag and source columns.
        /// </summary>
        private static async Task<IMergeCollectionsTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            var transformation = await client.GetMergeCollectionsTransformationConfigurationAsync(adapterId, transformationId);
            return new MergeCollectionsTransformationInformation(transformation.Extended.TargetColumn, transformation.Extended.MembersDistinct, transformation.Extended.SourceColumns);
        }

        [ElmerioSiteNodeAttribute("MergeCollectionsTransformationsDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [HandleErrorPartialViewAttribute]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // The display helper takes a populate callback that returns a Task, so the synchronous
            // Populate is wrapped and a completed Task.FromResult(0) is returned.
            return await displayInformation.NavigateToDisplay<IMergeCollectionsTransformationInformation, MergeCollectionsTransformationViewInformation>(AdapterClient, Populate, client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) =>
            {
                Populate(information, viewInformation);
                return Task.FromResult(0);
            }, model => PartialView("Display", model));
        }

        /// <summary>
        /// Copies a stored configuration into the view model and rebuilds the selectable sources
        /// from the schema, the same way Create does.
        /// </summary>
        private void Populate(IMergeCollectionsTransformationInformation config, MergeCollectionsTransformationViewInformation view)
        {
            view.AvailableSources = view.AdapterSchema.GroupedKeys.Select(field => field.ToString());
            view.RemoveDuplicates = config.MembersDistinct;
            view.Sources = config.SourceColumns.Select(column => column.ToString()).ToList();
            // A null target column becomes an empty string, so the view never gets a null target.
            view.Target = config.TargetColumn?.ToString() ?? string.Empty;
        }

        [HttpPost, ElmerioSiteNodeAttribute("MergeCollectionsTransformationsCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "CoreDetails.AdapterId"), ElmerioAuthorize(ElmerioRoles.Authenticated)]
        public async Task<ActionResult> CreateOrEdit(MergeCollectionsTransformationViewInformation incomingViewInformation)
        {
            // On a failed validation the adapter data is loaded into the posted model first; if
            // that fails, the failure result from the out delegate is returned instead of the
            // form.
            if (!ModelState.IsValid)
            {
                Func<ActionResult> failed;
                if (!Populate(incomingViewInformation, AdapterClient, out failed))
                    return failed();
                // The selectable sources are rebuilt from the schema before the form is shown
                // again.
                incomingViewInformation.AvailableSources = incomingViewInformation.AdapterSchema.GroupedKeys.Select(field => field.ToString());
                return View(incomingViewInformation);
            }

            // The posted Target and Sources strings are cast explicitly back to
            // GroupedNameValueCollectionKey. The add delegate receives a previous transformation
            // id, while the update delegate receives the id of the transformation being replaced.
            return await incomingViewInformation.NavigateToCreateEdit<MergeCollectionsTransformationApiInformation, MergeCollectionsTransformationViewInformation>(AdapterClient, () => new MergeCollectionsTransformationApiInformation
            {
                Extended = new MergeCollectionsTransformationExtendedInformation
                {
                    TargetColumn = (GroupedNameValueCollectionKey)incomingViewInformation.Target,
                    MembersDistinct = incomingViewInformation.RemoveDuplicates,
                    SourceColumns = incomingViewInformation.Sources.Select(column => (GroupedNameValueCollectionKey)column).ToList()
                }
            }, (client, adapterId, previousTransformationId, configuration) => client.AddMergeCollectionsTransformationAsync(adapterId, previousTransformationId, configuration), (client, adapterId, transformationId, configuration) => client.UpdateMergeCollectionsTransformationAsync(adapterId, transformationId, configuration), NavigateToAdapter);
        }
    }
}
