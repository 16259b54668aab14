namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using ZenmeDor;

    /// <summary>
    /// Fills what a transformation form shows besides its own fields (<see cref="TransformationControllerBase.Populate"/>);
    /// false, with where to go instead, when it cannot.
    /// </summary>
    public delegate bool TransformationViewPopulator(ITransformationViewInformation viewInformation, IAdapterClient client, out Func<ActionResult> navigation);

    /// <summary>
    /// The steps the transformation controllers share: opening a new form, opening an existing transformation
    /// in a form or on a page, saving a posted form; and the text form of field mappings ("source::target;;...").
    /// </summary>
    public static class TransformationControllerExtensions
    {
        #region Create

        /// <summary>
        /// Opens the form of a new transformation: a new view information placed where <paramref name="createInformation"/>
        /// says, filled by <paramref name="populate"/> and then by <paramref name="initialize"/>.
        /// </summary>
        public static ActionResult NavigateToCreate<TView>(this CreateTransformationInformation createInformation, IAdapterClient client, TransformationViewPopulator populate, Action<TView> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return NavigateToCreate(NewDetails(createInformation), client, populate, view => { initialize(view); return Task.FromResult(0); }, result).Result;
        }

        /// <summary>
        /// Opens the form of a new transformation, initialized asynchronously.
        /// </summary>
        public static Task<ActionResult> NavigateToCreate<TView>(this CreateTransformationInformation createInformation, IAdapterClient client, TransformationViewPopulator populate, Func<TView, Task> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return NavigateToCreate(NewDetails(createInformation), client, populate, initialize, result);
        }

        /// <summary>
        /// Opens the next form of a new transformation from the form before it (e.g. after its connector was chosen).
        /// </summary>
        public static ActionResult NavigateToCreate<TView>(this ITransformationViewInformation previousStep, IAdapterClient client, TransformationViewPopulator populate, Action<TView> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return NavigateToCreate(CopyDetails(previousStep), client, populate, view => { initialize(view); return Task.FromResult(0); }, result).Result;
        }

        /// <summary>
        /// Opens the next form of a new transformation from the form before it, initialized asynchronously.
        /// </summary>
        public static Task<ActionResult> NavigateToCreate<TView>(this ITransformationViewInformation previousStep, IAdapterClient client, TransformationViewPopulator populate, Func<TView, Task> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return NavigateToCreate(CopyDetails(previousStep), client, populate, initialize, result);
        }

        /// <summary>
        /// Opens the form of a new transformation (the controller's form of the call).
        /// </summary>
        public static ActionResult NavigateToCreate<TView>(this Controller controller, CreateTransformationInformation createInformation, IAdapterClient client, TransformationViewPopulator populate, Action<TView> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return createInformation.NavigateToCreate(client, populate, initialize, result);
        }

        /// <summary>
        /// Opens the next form of a new transformation from the form before it (the controller's form of the call).
        /// </summary>
        public static Task<ActionResult> NavigateToCreate<TView>(this Controller controller, ITransformationViewInformation previousStep, IAdapterClient client, TransformationViewPopulator populate, Func<TView, Task> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return previousStep.NavigateToCreate(client, populate, initialize, result);
        }

        private static async Task<ActionResult> NavigateToCreate<TView>(TransformationDetailsViewInformation details, IAdapterClient client, TransformationViewPopulator populate, Func<TView, Task> initialize, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            var view = new TView { EditMode = false, CoreDetails = details };
            Func<ActionResult> navigation;
            if (!populate(view, client, out navigation))
            {
                return navigation();
            }

            await initialize(view);
            return result(view);
        }

        #endregion

        #region Edit

        /// <summary>
        /// Opens the form of an existing transformation: a view information in edit mode, filled by <paramref name="populate"/>,
        /// then from the configuration <paramref name="retrieve"/> reads (a null task reads none) by <paramref name="fill"/>.
        /// </summary>
        public static Task<ActionResult> NavigateToEdit<TConfiguration, TView>(this EditTransformationInformation editInformation, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Action<TConfiguration, TView> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return NavigateToEdit<TConfiguration, TView>(editInformation, client, populate, retrieve, (configuration, view) => { fill(configuration, view); return Task.FromResult(0); }, result);
        }

        /// <summary>
        /// Opens the form of an existing transformation, filled asynchronously.
        /// </summary>
        public static async Task<ActionResult> NavigateToEdit<TConfiguration, TView>(this EditTransformationInformation editInformation, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Func<TConfiguration, TView, Task> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            if (editInformation == null)
            {
                throw new ArgumentNullException("editInformation");
            }

            var details = await ExistingDetails(client, editInformation.AdapterId, editInformation.TransformationId);
            return await NavigateToExisting(details, true, client, populate, retrieve, fill, result);
        }

        /// <summary>
        /// Opens the next form of an existing transformation from the form before it.
        /// </summary>
        public static Task<ActionResult> NavigateToEdit<TConfiguration, TView>(this ITransformationViewInformation previousStep, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Action<TConfiguration, TView> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return previousStep.NavigateToEdit<TConfiguration, TView>(client, populate, retrieve, (configuration, view) => { fill(configuration, view); return Task.FromResult(0); }, result);
        }

        /// <summary>
        /// Opens the next form of an existing transformation from the form before it, filled asynchronously.
        /// </summary>
        public static Task<ActionResult> NavigateToEdit<TConfiguration, TView>(this ITransformationViewInformation previousStep, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Func<TConfiguration, TView, Task> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return NavigateToExisting(CopyDetails(previousStep), true, client, populate, retrieve, fill, result);
        }

        /// <summary>
        /// Opens the form of an existing transformation (the controller's form of the call).
        /// </summary>
        public static Task<ActionResult> NavigateToEdit<TConfiguration, TView>(this Controller controller, EditTransformationInformation editInformation, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Action<TConfiguration, TView> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return editInformation.NavigateToEdit(client, populate, retrieve, fill, result);
        }

        /// <summary>
        /// Opens the next form of an existing transformation from the form before it (the controller's form of the call).
        /// </summary>
        public static Task<ActionResult> NavigateToEdit<TConfiguration, TView>(this Controller controller, ITransformationViewInformation previousStep, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Func<TConfiguration, TView, Task> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return previousStep.NavigateToEdit(client, populate, retrieve, fill, result);
        }

        #endregion

        #region Display

        /// <summary>
        /// Shows an existing transformation: a view information filled by <paramref name="populate"/>, then from the
        /// configuration <paramref name="retrieve"/> reads by <paramref name="fill"/>.
        /// </summary>
        public static async Task<PartialViewResult> NavigateToDisplay<TConfiguration, TView>(this DisplayTransformationInformation displayInformation, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Func<TConfiguration, TView, Task> fill, Func<TView, PartialViewResult> result)
            where TView : ITransformationViewInformation, new()
        {
            if (displayInformation == null)
            {
                throw new ArgumentNullException("displayInformation");
            }

            var details = await ExistingDetails(client, displayInformation.AdapterId, displayInformation.TransformationId);
            PartialViewResult partialView = null;
            await NavigateToExisting<TConfiguration, TView>(details, false, client, populate, retrieve, fill, view => partialView = result(view));
            return partialView ?? result(new TView { CoreDetails = details });
        }

        /// <summary>
        /// Shows an existing transformation (the controller's form of the call).
        /// </summary>
        public static Task<PartialViewResult> NavigateToDisplay<TConfiguration, TView>(this Controller controller, DisplayTransformationInformation displayInformation, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Func<TConfiguration, TView, Task> fill, Func<TView, PartialViewResult> result)
            where TView : ITransformationViewInformation, new()
        {
            return displayInformation.NavigateToDisplay(client, populate, retrieve, fill, result);
        }

        #endregion

        #region Create or edit

        /// <summary>
        /// Saves a posted transformation form: adds the configuration <paramref name="configuration"/> builds after the
        /// transformation the form follows (new), or updates the transformation (edit), then goes where
        /// <paramref name="navigate"/> says with the adapter's id.
        /// </summary>
        public static async Task<ActionResult> NavigateToCreateEdit<TConfiguration, TView>(this TView viewInformation, IAdapterClient client, Func<TConfiguration> configuration, Func<IAdapterClient, Guid, Guid, TConfiguration, Task<Guid>> add, Func<IAdapterClient, Guid, Guid, TConfiguration, Task> update, Func<Guid, ActionResult> navigate)
            where TView : ITransformationViewInformation
        {
            if (viewInformation == null)
            {
                throw new ArgumentNullException("viewInformation");
            }

            var details = viewInformation.CoreDetails ?? new TransformationDetailsViewInformation();
            if (details.TransformationId == Guid.Empty)
            {
                await add(client, details.AdapterId, details.PreviousTransformationId, configuration());
            }
            else
            {
                await update(client, details.AdapterId, details.TransformationId, configuration());
            }

            return navigate(details.AdapterId);
        }

        /// <summary>
        /// Saves a posted transformation form (the controller's form of the call).
        /// </summary>
        public static Task<ActionResult> NavigateToCreateEdit<TConfiguration, TView>(this Controller controller, TView viewInformation, IAdapterClient client, Func<TConfiguration> configuration, Func<IAdapterClient, Guid, Guid, TConfiguration, Task<Guid>> add, Func<IAdapterClient, Guid, Guid, TConfiguration, Task> update, Func<Guid, ActionResult> navigate)
            where TView : ITransformationViewInformation
        {
            return viewInformation.NavigateToCreateEdit(client, configuration, add, update, navigate);
        }

        #endregion

        #region Mappings text

        /// <summary>
        /// Writes field pairs as the mappings text of the forms: "source::target", one pair after another, separated by ";;".
        /// </summary>
        public static string Serialize(this IDictionary<GroupedNameValueCollectionKey, GroupedNameValueCollectionKey> mappings)
        {
            if (mappings == null)
            {
                throw new ArgumentNullException("mappings");
            }

            return string.Join(MappingStringFactoryExtensions.NewLineSeparator, mappings.Select(pair => pair.Key + MappingStringFactoryExtensions.PairSeparator + pair.Value));
        }

        /// <summary>
        /// Reads the mappings text of the forms back into field pairs; a pair without its second field, or with a
        /// third, is refused.
        /// </summary>
        public static IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, GroupedNameValueCollectionKey>> Deserialize(this string text)
        {
            return text.InnerDeserialize().Select(pair =>
            {
                if (pair.Length != 2)
                {
                    throw new FormatException(string.Format(MappingStringFactoryExtensionsResources.SeparatorInFieldException, MappingStringFactoryExtensions.PairSeparator));
                }

                return new KeyValuePair<GroupedNameValueCollectionKey, GroupedNameValueCollectionKey>(pair[0].Trim(), pair[1].Trim());
            }).ToList();
        }

        #endregion

        #region Privates

        private static TransformationDetailsViewInformation NewDetails(CreateTransformationInformation createInformation)
        {
            if (createInformation == null)
            {
                throw new ArgumentNullException("createInformation");
            }

            return new TransformationDetailsViewInformation
            {
                AdapterId = createInformation.AdapterId,
                PreviousTransformationId = createInformation.PreviousTransformationId,
                TransformationType = createInformation.Type
            };
        }

        private static TransformationDetailsViewInformation CopyDetails(ITransformationViewInformation previousStep)
        {
            if (previousStep == null)
            {
                throw new ArgumentNullException("previousStep");
            }

            var details = previousStep.CoreDetails ?? new TransformationDetailsViewInformation();
            return new TransformationDetailsViewInformation
            {
                AdapterId = details.AdapterId,
                TransformationId = details.TransformationId,
                PreviousTransformationId = details.PreviousTransformationId,
                TransformationType = details.TransformationType,
                AdapterName = details.AdapterName
            };
        }

        private static async Task<TransformationDetailsViewInformation> ExistingDetails(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            var transformation = await client.GetTransformationConfigurationAsync(adapterId, transformationId);
            return new TransformationDetailsViewInformation
            {
                AdapterId = adapterId,
                TransformationId = transformationId,
                PreviousTransformationId = await client.GetPreviousTransformationIdAsync(adapterId, transformationId),
                TransformationType = transformation == null ? null : transformation.TransformationType
            };
        }

        private static async Task<ActionResult> NavigateToExisting<TConfiguration, TView>(TransformationDetailsViewInformation details, bool editMode, IAdapterClient client, TransformationViewPopulator populate, Func<IAdapterClient, Task<TConfiguration>> retrieve, Func<TConfiguration, TView, Task> fill, Func<TView, ActionResult> result)
            where TView : ITransformationViewInformation, new()
        {
            var view = new TView { EditMode = editMode, CoreDetails = details };
            Func<ActionResult> navigation;
            if (!populate(view, client, out navigation))
            {
                return navigation();
            }

            var retrieval = retrieve(client);
            var configuration = retrieval == null ? default(TConfiguration) : await retrieval;
            await fill(configuration, view);
            return result(view);
        }

        #endregion
    }
}
