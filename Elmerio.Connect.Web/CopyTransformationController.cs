/*
 * An MVC controller that lets administrators create, edit and display copy transformations, whose
 * configuration is a list of source-to-target column mappings edited as a single text field. GET
 * actions load the configuration through the adapter client and copy its mappings into the view's
 * text with the private Populate. The POST action does the reverse. It parses the text into
 * mappings, records any parse or validation failure in ModelState, and re-renders the form on
 * error. Otherwise it builds an API payload and passes add and update delegates to the shared
 * create/edit navigation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides actions for transformation management.
    /// </summary>
    public class CopyTransformationController : TransformationControllerBase
    {
        [ElmerioSiteNode("CopyTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]

        /// <summary>
        /// Creates information used to create a copy transformation.
        /// </summary>
        /// <param name="createInformation">The create information.</param>
        /// <returns>The view to create the transformation.</returns>
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // Passes the adapter client, a Populate overload matching the delegate, an empty
            // extra-initialisation step and a renderer targeting the shared CreateOrEdit view.
            return Task.FromResult(createInformation.NavigateToCreate<CopyTransformationViewInformation>(AdapterClient, Populate, view =>
            {

            }, view => View("CreateOrEdit", view)));
        }

        [ElmerioSiteNode("CopyTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]

        /// <summary>
        /// Edits the specified transformation.
        /// </summary>
        /// <param name="editInformation">The edit information.</param>
        /// <returns>The edited view.</returns>
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // The retrieval lambda fetches the stored configuration for this adapter and
            // transformation. The private Populate then writes its mappings into the view's text
            // field.
            var result = await editInformation.NavigateToEdit<ICopyFieldsTransformationInformation, CopyTransformationViewInformation>(AdapterClient, Populate, client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => View("CreateOrEdit", view));

            return result;
        }

        [ElmerioSiteNode("CopyTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]

        /// <summary>
        /// Displays the specified transformation.
        /// </summary>
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // Same load path as Edit, but the result is rendered as the Display partial view.
            var result = await displayInformation.NavigateToDisplay<ICopyFieldsTransformationInformation, CopyTransformationViewInformation>(AdapterClient, Populate, client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) =>
            {
                Populate(information, viewInformation);

                // The callback must return a Task, so the synchronous Populate is followed by a
                // completed task.
                return Task.FromResult(0);

            }, view => PartialView("Display", view));

            return result;
        }

        /// <summary>
        /// Creates the transformation.
        /// </summary>
        /// <param name="incomingTransformationViewInformation">The transformation information.</param>
        /// <returns>The result of the command.</returns>
        [HttpPost]
        [ElmerioSiteNode("CopyTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId", DynamicValueMappingType.Route)]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> CreateOrEdit(CopyTransformationViewInformation incomingTransformationViewInformation)
        {
            // Stays null when the text is blank or parsing throws. The null check below and the
            // ModelState check both rely on this.
            ICopyFieldsTransformationInformation information = null;

            // Whitespace-only text counts as missing, so no deserialisation is attempted.
            if (String.IsNullOrWhiteSpace(incomingTransformationViewInformation.Mappings.Text))
            {
                // The key "Mappings.Text" ties the error to the text field itself rather than the
                // whole Mappings object.
                ModelState.AddModelError(nameof(incomingTransformationViewInformation.Mappings) + "." + nameof(incomingTransformationViewInformation.Mappings.Text), AdapterResources.CopyTransformationMissingMappingsText);
            }
            else
            {
                try
                {
                    // Each deserialised key/value pair becomes one mapping, with the key as source
                    // and the value as target.
                    information = new CopyFieldsTransformationInformation
                    (
                        TransformationControllerExtensions.Deserialize
                        (
                            incomingTransformationViewInformation
                                .Mappings.Text
                        )
                            .Select
                                (
                                    pair =>
                                        new AttributeMappingInformation
                                        (
                                            pair.Key,
                                            pair.Value
                                        )
                                )
                    );
                }
                catch (Exception exception)
                {
                    // Any parse failure is reported to the user through its message instead of
                    // propagating.
                    ModelState.AddModelError(nameof(incomingTransformationViewInformation.Mappings), exception.Message);
                }
            }

            if (information != null)
            {
                // Runs only on successfully parsed mappings. A failed Validate adds the
                // duplicate-mappings message against Mappings.
                if (!information.Validate())
                {
                    ModelState.AddModelError(nameof(incomingTransformationViewInformation.Mappings), AdapterResources.CopyTransformationControllerDuplicateMappingsText);
                }
            }

            if (!ModelState.IsValid)
            {
                // Refills the view's supporting data from the adapter client. When that fails, the
                // out delegate yields a redirect, which is returned instead of the form.
                if (!Populate(incomingTransformationViewInformation, AdapterClient, out var redirectShim))
                {
                    return redirectShim();
                }

                // With no explicit name, MVC uses the action name, so this is the same
                // CreateOrEdit view the GET actions render.
                return View(incomingTransformationViewInformation);
            }

            // Reaching here means ModelState is valid, which guarantees information was assigned,
            // so the payload lambda can dereference it. The add delegate receives the previous
            // transformation id, and the update delegate receives the transformation's own id.
            return await incomingTransformationViewInformation.NavigateToCreateEdit(AdapterClient,
                () => new CopyTransformationApiInformation
                {
                    Extended = new CopyTransformationExtendedInformation
                    {
                        AttributeMappings = information.AttributeMappings.Cast<AttributeMappingInformation>().ToList()
                    }
                },
                (client, adapterId, previousTransformationId, configuration) => client.AddCopyTransformationAsync(adapterId, previousTransformationId, configuration),
                (client, adapterId, transformationId, configuration) => client.UpdateCopyTransformationAsync(adapterId, transformationId, configuration), NavigateToAdapter);
        }

        private void Populate(ICopyFieldsTransformationInformation config, CopyTransformationViewInformation view)
        {
            // ToDictionary throws on a repeated source column. Mappings A→B and C→D become the
            // dictionary {A: B, C: D} before serialisation.
            view.Mappings.Text = TransformationControllerExtensions.Serialize(config.AttributeMappings.ToDictionary(pair => pair.SourceColumn, pair => pair.TargetColumn));
        }

        private static async Task<ICopyFieldsTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            var transformation = await client.GetCopyTransformationConfigurationAsync(adapterId, transformationId);

            // Wraps the fetched mappings in the same information type that CreateOrEdit builds
            // from user text.
            return new CopyFieldsTransformationInformation(transformation.Extended.AttributeMappings);
        }
    }
}
