using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using Elmerio.Connect.Web.Transformations;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Schema;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// TimeOffsetTransformationController class.
    /// Implements the <see cref="Elmerio.Connect.Web.TransformationControllerBase" />
    /// </summary>
    /// <seealso cref="Elmerio.Connect.Web.TransformationControllerBase" />
    public class TimeOffsetTransformationController : TransformationControllerBase
    {
        #region Methods

        /// <summary>
        /// Creates the specified create information.
        /// </summary>
        /// <param name="createInformation">The create information.</param>
        /// <returns>Task.</returns>
        [ElmerioSiteNode("TimeOffsetTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // navigate to create
            return Task.FromResult<ActionResult>(createInformation.NavigateToCreate<TimeOffsetViewInformation>(
                // navigate to action results
                this.AdapterClient, this.Populate, view =>
                {
                    // default values
                    view.Offset = TimeSpan.Zero;
                    // The first grouped key of the adapter schema is the default source, so this
                    // throws if that schema has no keys.
                    view.Source = view.AdapterSchema.GroupedKeys.First().ToString();
                    // The default target is the literal text "Offset", taken from the property
                    // name.
                    view.Target = nameof(view.Offset);
                    view.Local = false;
                }, view => View("CreateOrEdit", view)));
        }

        /// <summary>
        /// Edits the specified edit information.
        /// </summary>
        /// <param name="editInformation">The edit information.</param>
        /// <returns>Task.</returns>
        [ElmerioSiteNode("TimeOffsetTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // navigate to edit
            return  await editInformation.NavigateToEdit<ITimeOffsetTransformationInformation, TimeOffsetViewInformation>(
                // navigate to action results
                this.AdapterClient, this.Populate, client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => View("CreateOrEdit", view));
        }

        /// <summary>
        /// Displays the specified display information.
        /// </summary>
        /// <param name="displayInformation">The display information.</param>
        /// <returns>Task.</returns>
        [ElmerioSiteNode("TimeOffsetTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // navigate to display
            return await displayInformation.NavigateToDisplay<ITimeOffsetTransformationInformation, TimeOffsetViewInformation>(
                // navigate to action results
                this.AdapterClient, this.Populate, client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) =>
                {
                    // populate
                    Populate(information, viewInformation);

                    // complete
                    return Task.FromResult(0);
                }, view => PartialView("Display", view));
        }

        /// <summary>
        /// Creates or edits the specified incoming view information.
        /// </summary>
        /// <param name="incomingViewInformation">The incoming view information.</param>
        /// <returns>Task.</returns>
        [ElmerioSiteNode("TimeOffsetTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [HttpPost]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> CreateOrEdit(TimeOffsetViewInformation incomingViewInformation)
        {
            // check model state
            if (!this.ModelState.IsValid)
            {
                // populate returns false if a retrieval is required and populated
                if (!this.Populate(incomingViewInformation, AdapterClient, out Func<ActionResult> retrieveAction))
                {
                    // populated
                    return retrieveAction();
                }

                // redisplay
                return View(incomingViewInformation);
            }

            // navigate to create / edit
            return await incomingViewInformation.NavigateToCreateEdit(
                // client
                this.AdapterClient,
                // configuration retrieval
                () => new TimeOffsetTransformationApiInformation
                {
                    Extended = new TimeOffsetTransformationExtendedInformation
                    {
                        ColumnMapping = new AttributeMappingInformation((GroupedNameValueCollectionKey)incomingViewInformation.Source, (GroupedNameValueCollectionKey)incomingViewInformation.Target),
                        LocalTime = incomingViewInformation.Local,
                        TimeOffsetTicks = incomingViewInformation.Offset.Ticks
                    }
                },
                // create method
                (client, adapterId, previousTransformationId, configuration) => client.AddTimeOffsetTransformationAsync(adapterId, previousTransformationId, configuration),
                // edit method
                (client, adapterId, transformationId, configuration) => client.UpdateTimeOffsetTransformationAsync(adapterId, transformationId, configuration),
                // navigate
                NavigateToAdapter);
        }

        /// <summary>
        /// Populates the specified view.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="view">The view.</param>
        void Populate(ITimeOffsetTransformationInformation config, TimeOffsetViewInformation view)
        {
            // populate transformation details
            view.Local = config.LocalTime;
            // The offset is stored and sent as ticks. The display format on Offset shows only
            // hours, minutes and seconds, so days and fractions of a second are not shown.
            view.Offset = config.TimeOffset;
            // A mapping with no source or target column shows as an empty string rather than null.
            // On post this fails the Required check, so the form cannot be saved until a column is
            // chosen.
            view.Source = config.ColumnMapping.SourceColumn?.ToString() ?? string.Empty;
            // The target column follows the same rule as the source column: it shows as empty when
            // no column is set.
            view.Target = config.ColumnMapping.TargetColumn?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Retrieves the configuration.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="adapterId">The adapter identifier.</param>
        /// <param name="transformationId">The transformation identifier.</param>
        /// <returns>Task&lt;ITimeOffsetTransformationInformation&gt;.</returns>
        static async Task<ITimeOffsetTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            // retrieve transformation
            TimeOffsetTransformationApiInformation transformation = await client.GetTimeOffsetTransformationConfigurationAsync(adapterId, transformationId);

            // return
            return new TimeOffsetTransformationInformation(TimeSpan.FromTicks(transformation.Extended.TimeOffsetTicks), transformation.Extended.ColumnMapping, transformation.Extended.LocalTime);
        }
        #endregion
    }
}
