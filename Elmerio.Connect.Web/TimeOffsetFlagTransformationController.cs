/*
 * MVC controller for the time offset flag transformation, which maps one source column to a target
 * and holds output strings for equal, greater, lesser and null results, together with a time
 * offset and a local-time flag. Create, Edit and Display hand off to navigation extensions,
 * supplying either defaults or the RetrieveConfiguration loader, which reads the stored
 * configuration through the adapter client. The private Populate copies that configuration into
 * the view model. CreateOrEdit takes the posted form, maps it back into the API shape and passes
 * both the client's add call and its update call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class TimeOffsetFlagTransformationController
        : TransformationControllerBase
    {
        [ElmerioSiteNode("TimeOffsetFlagTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // Nothing here awaits, so the synchronous navigation result is wrapped with
            // Task.FromResult. The initializer gives a new transformation the outputs =, >, < and
            // NULL, a zero offset and the target Current.
            return Task.FromResult<ActionResult>(createInformation.NavigateToCreate<TimeOffsetFlagTransformationViewInformation>(
                AdapterClient,
                Populate,
                view =>
                {
                    view.EqualValue = "=";
                    view.GreaterValue = ">";
                    view.LessThanValue = "<";
                    view.NullValue = "NULL";
                    view.Offset = TimeSpan.Zero;
                    // First throws InvalidOperationException when the adapter schema has no
                    // grouped keys, so creation needs at least one such key.
                    view.Source = view.AdapterSchema.GroupedKeys.First().ToString();
                    view.Target = "Current";
                },
                view => View("CreateOrEdit", view)));
        }

        [ElmerioSiteNode("TimeOffsetFlagTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // Populate is passed twice, and each occurrence resolves to an overload by the
            // delegate type expected in that position. In the second position it copies the loaded
            // configuration into the view, just as the Display lambda does.
            return await editInformation.NavigateToEdit<ITimeOffsetFlagTransformationInformation, TimeOffsetFlagTransformationViewInformation>(
                AdapterClient,
                Populate,
                async client => await RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
                Populate,
                view => View("CreateOrEdit", view));
        }

        private static async Task<ITimeOffsetFlagTransformationInformation> RetrieveConfiguration(
            IAdapterClient client,
            Guid adapterId,
            Guid transformationId)
        {
            var transformation = await client.GetTimeOffsetFlagTransformationConfigurationAsync(adapterId, transformationId);

            // The offset is stored as ticks and turned back into a TimeSpan here. CreateOrEdit
            // writes Offset.Ticks, so the two round-trip; for example, 30 minutes is
            // 18,000,000,000 ticks.
            return new TimeOffsetFlagTransformationInformation(
                TimeSpan.FromTicks(transformation.Extended.TimeOffsetTicks),
                transformation.Extended.ColumnMapping,
                transformation.Extended.LesserValue,
                transformation.Extended.EqualValue,
                transformation.Extended.GreaterValue,
                transformation.Extended.NullValue,
                transformation.Extended.LocalTime);
        }

        [HandleErrorPartialView]
        [ElmerioSiteNode("TimeOffsetFlagTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            return await displayInformation.NavigateToDisplay<ITimeOffsetFlagTransformationInformation, TimeOffsetFlagTransformationViewInformation>(
                AdapterClient,
                Populate,
                async client => await RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId),
                (information, viewInformation) =>
                {
                    Populate(information, viewInformation);

                    // Populate is synchronous, so a completed task is returned to fit the
                    // asynchronous callback shape.
                    return Task.FromResult(0);
                },
                view => PartialView("Display", view));
        }

        [HttpPost]
        [ElmerioSiteNode("TimeOffsetFlagTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        public async Task<ActionResult> CreateOrEdit(
            TimeOffsetFlagTransformationViewInformation incomingViewInformation)
        {
            // Invalid posts are redisplayed instead of saved: the three-argument Populate runs
            // first, and when it returns false the delegate it sets out supplies the result. Valid
            // posts are mapped into TimeOffsetFlagTransformationApiInformation, with LessThanValue
            // renamed to LesserValue and Local to LocalTime. They are then handed on with an add
            // callback keyed by the previous transformation id and an update callback keyed by the
            // transformation's own id.
            if (!ModelState.IsValid)
            {
                Func<ActionResult> failureResult;
                if (!Populate(incomingViewInformation, AdapterClient, out failureResult))
                    return failureResult();

                // With no view name given, MVC looks up the view named after the action,
                // CreateOrEdit.
                return View(incomingViewInformation);
            }
            else
                return await incomingViewInformation.NavigateToCreateEdit(
                    AdapterClient,
                    () =>
                        new TimeOffsetFlagTransformationApiInformation()
                        {
                            Extended = new TimeOffsetFlagTransformationExtendedInformation
                            {
                                ColumnMapping = new AttributeMappingInformation(incomingViewInformation.Source, incomingViewInformation.Target),
                                LocalTime = incomingViewInformation.Local,
                                TimeOffsetTicks = incomingViewInformation.Offset.Ticks,
                                EqualValue = incomingViewInformation.EqualValue,
                                GreaterValue = incomingViewInformation.GreaterValue,
                                LesserValue = incomingViewInformation.LessThanValue,
                                NullValue = incomingViewInformation.NullValue,
                            }
                        },
                    async (client, adapterId, previousTransformationId, configuration) =>
                        await client.AddTimeOffsetFlagTransformationAsync(adapterId, previousTransformationId, configuration),
                    async (client, adapterId, transformationId, configuration) =>
                        await client.UpdateTimeOffsetFlagTransformationAsync(adapterId, transformationId, configuration),
                    NavigateToAdapter);
        }

        /// <summary>
        /// Inverse of the mapping in CreateOrEdit: LesserValue fills LessThanValue and LocalTime
        /// fills Local.
        /// </summary>
        private void Populate(
            ITimeOffsetFlagTransformationInformation config,
            TimeOffsetFlagTransformationViewInformation view)
        {
            view.EqualValue = config.EqualValue;
            view.GreaterValue = config.GreaterValue;
            view.LessThanValue = config.LesserValue;
            view.NullValue = config.NullValue;
            view.Offset = config.TimeOffset;
            view.Local = config.LocalTime;
            // A missing source or target column becomes an empty string, so these view fields are
            // never set to null here.
            view.Source = config.ColumnMapping.SourceColumn?.ToString() ?? string.Empty;
            view.Target = config.ColumnMapping.TargetColumn?.ToString() ?? string.Empty;
        }
    }
}
