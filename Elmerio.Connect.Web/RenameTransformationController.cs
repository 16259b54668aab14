/*
 * Serves the create, edit, display and save actions for a rename transformation, which maps source
 * column names to target column names on an adapter. Create builds a blank form, while Edit and
 * Display first fetch the stored configuration through RetrieveConfiguration and copy it into the
 * view model with Populate. Populate turns the mappings into one text value for the form.
 * CreateOrEdit reverses this: it checks and parses the posted text, then either shows the form
 * again with errors or hands a built API object to the shared create/edit helper.
 */
using ZenmeDor.Web;
using Elmerio.Connect.Web.Extensions.SiteMap;
using Elmerio.Connect.Web.Transformations;
using System.Threading.Tasks;
using Elmerio.Product.IdentityBroker;
using System.Web.Mvc;
using Elmerio.Connect.Web.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Connect.Web.Client;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Each action hands its flow to TransformationControllerExtensions and supplies only the
    /// rename-specific callbacks for building, loading and saving.
    /// </summary>
    public class RenameTransformationController : TransformationControllerBase
    {
        // Members
        private readonly RenameFieldsTransformationInformationAdapter _InformationAdapter = new RenameFieldsTransformationInformationAdapter();

        /// <summary>
        /// Asynchronously returns the create rename transformation view.
        /// </summary>
        /// <param name="createInformation">The create transformation information.</param>
        /// <returns></returns>
        [ElmerioSiteNode("RenameTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // Nothing is loaded from the adapter here, so the synchronous helper result is wrapped
            // in a completed task; the empty lambda leaves the new view unchanged before the
            // shared CreateOrEdit view renders it.
            return Task.FromResult<ActionResult>(TransformationControllerExtensions.NavigateToCreate<RenameTransformationViewInformation>(createInformation, AdapterClient, Populate, view => { }, view => this.View("CreateOrEdit", view)));
        }

        /// <summary>
        /// Asynchronously returns the edit rename transformation view.
        /// </summary>
        /// <param name="editInformation">The edit transformation information.</param>
        /// <returns></returns>
        [ElmerioSiteNode("RenameTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // Uses the same CreateOrEdit view as Create, but first loads the existing
            // configuration for the given adapter and transformation ids.
            return await TransformationControllerExtensions.NavigateToEdit<IRenameFieldsTransformationInformation, RenameTransformationViewInformation>(editInformation, AdapterClient, Populate, client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => this.View("CreateOrEdit", view));
        }

        /// <summary>
        /// Asynchronously returns the display rename transformation view.
        /// </summary>
        /// <param name="displayInformation">The display transformation information.</param>
        /// <returns></returns>
        [ElmerioSiteNode("RenameTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // The void Populate is wrapped in a lambda returning a completed Task because this
            // position takes an asynchronous callback; the result renders as the Display partial
            // view.
            return await TransformationControllerExtensions.NavigateToDisplay<IRenameFieldsTransformationInformation, RenameTransformationViewInformation>(displayInformation, AdapterClient, Populate, client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) => { Populate(information, viewInformation); return Task.FromResult(0); }, view => this.PartialView("Display", view));
        }

        /// <summary>
        /// Populates the specified view information.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="view">The view information.</param>
        private void Populate(IRenameFieldsTransformationInformation config, RenameTransformationViewInformation view)
        {
            // ToDictionary keys on SourceColumn, so two mappings with the same source column, or a
            // null one, throw before serialization; for example, Given→FirstName and
            // Surname→LastName give a two-entry dictionary.
            view.Mappings.Text = TransformationControllerExtensions.Serialize(config.ColumnMappings.ToDictionary(pair => pair.SourceColumn, pair => pair.TargetColumn));
        }

        /// <summary>
        /// Retrieves the configuration asynchronously.
        /// </summary>
        /// <param name="client">The adapter client.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="transformationId">The transformation id.</param>
        /// <returns>An awaitable task containing a rename transformation configuration.</returns>
        private static async Task<IRenameFieldsTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            // The call is awaited before the result is read.
            var transformation = await client.GetRenameTransformationConfigurationAsync(adapterId, transformationId);

            // Only Extended.ColumnMappings is kept from the response; every other field is
            // discarded.
            return new RenameFieldsTransformationInformation(transformation.Extended.ColumnMappings);
        }

        /// <summary>
        /// Handles the post from both create and edit forms; changes need the Modify role.
        /// </summary>
        [HttpPost]
        [DynamicValueMappingAttribute("AdapterId", "CoreDetails.AdapterId", DynamicValueMappingType.RouteValueData)]
        [ElmerioSiteNode("RenameTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [ElmerioAuthorize(ElmerioRoles.Modify)]
        public async Task<ActionResult> CreateOrEdit(RenameTransformationViewInformation incomingViewInformation)
        {
            // Presentation validation
            IEnumerable<AttributeMappingInformation> mappings = null;
            // Whitespace-only text counts as missing, and the error key built with nameof points
            // at the Mappings.Text field.
            if (string.IsNullOrWhiteSpace(incomingViewInformation.Mappings.Text))
            {
                ModelState.AddModelError($"{nameof(RenameTransformationViewInformation.Mappings)}.{nameof(RenameTransformationViewMappingsInformation.Text)}", AdapterResources.RenameTransformationMissingMappingsText);
            }
            else
            {
                // Deserialize mapping string
                try
                {
                    // The try covers Deserialize, but Select is deferred, so the
                    // AttributeMappingInformation objects are only built when ToList runs in the
                    // save step.
                    mappings = TransformationControllerExtensions.Deserialize(incomingViewInformation.Mappings.Text).Select(pair => new AttributeMappingInformation(pair.Key, pair.Value));
                }
                catch (Exception exception)
                {
                    // Parse failures are recorded under "Mappings" rather than "Mappings.Text",
                    // using the exception message as the error shown.
                    ModelState.AddModelError("Mappings", exception.Message);
                }
            }

            // Presentation validation
            if (!ModelState.IsValid)
            {
                // Specify invalid view for return
                Func<ActionResult> errorResult;
                // The Populate overload reports through its bool whether the form can be
                // redisplayed; if it can't, the errorResult it supplies is run instead.
                return this.Populate(incomingViewInformation, AdapterClient, out errorResult) ? this.View("CreateOrEdit", incomingViewInformation) : errorResult();
            }

            // If mappings is null, ColumnMappings falls back to an empty list. The add callback
            // takes the previous transformation id and the update callback takes the current one,
            // and NavigateToAdapter is passed as the final argument.
            return await TransformationControllerExtensions.NavigateToCreateEdit<RenameTransformationApiInformation, RenameTransformationViewInformation>(incomingViewInformation, AdapterClient, () => new RenameTransformationApiInformation { Extended = new RenameTransformationExtendedInformation { ColumnMappings = mappings?.ToList() ?? new List<AttributeMappingInformation>() } }, (client, adapterId, previousTransformationId, configuration) => client.AddRenameTransformationAsync(adapterId, previousTransformationId, configuration), (client, adapterId, transformationId, configuration) => client.UpdateRenameTransformationAsync(adapterId, transformationId, configuration), NavigateToAdapter);
        }

    }
}
