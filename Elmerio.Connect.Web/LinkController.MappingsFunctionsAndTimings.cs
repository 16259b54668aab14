/*
 * Serves the pages and form posts for one link: its field mappings, its enabled state, its
 * synchronization commands and its baseline and changes synchronization schedules. The GET actions
 * read link data through LinkClient, resolve the adapter and locker with helper methods, fill a
 * view-information object and render a full or partial view. The POST actions validate the input
 * or pass it to a LinkClient call wrapped in HandleRemoteException, then redirect to LinkDetails
 * for the same linkId. Adding and editing a mapping share the CreateOrEditMapping view and one
 * post action, which tells them apart by IsEdit. Each baseline and changes timing pair differs
 * only in a bool flag and in which LinkClient methods it hands to shared helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.UI;
using ZenmeDor;
using ZenmeDor.Web;
using ZenmeDor.Web.SiteMap;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines the <see cref="LinkController"/>.
    /// </summary>
    public partial class LinkController
        : PlusControllerBase
    {
        /// <summary>
        /// The AddMapping.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioSiteNode(nameof(LinkController.AddMapping), typeof(LinkSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.QueryString)]
        public async Task<ActionResult> AddMapping(Guid linkId)
        {
            // Disable caching for this response
            DisableCacheability();

            // Fetches the link through HandleRemoteException, with a new empty
            // LinkRemotingInformation as the second argument. AdapterId and LockerId below are
            // read from whatever instance comes back.
            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());

            // The adapter is resolved only to get its display name. A null result is handled by
            // the null-conditional access in the initializer below.
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            // The locker is needed before the field checks because its SchemaConfiguration
            // supplies the locker field list two lines down. It may be null, so every read from it
            // uses null-conditional access.
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);

            // Adapter fields come from a helper keyed by adapter id, while locker fields are read
            // straight off the locker object. Both are dictionaries keyed by Guid.
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableAdapterFields = GetAdapterSchemaConfigurationsDictionary(linkInformation.AdapterId);
            // This is null when the locker, its SchemaConfiguration or its Configurations is null.
            // The check below treats null the same as an empty dictionary.
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableLockerFields = linkLocker?.SchemaConfiguration?.Configurations;

            // A mapping needs at least one field on each side, so the form is not shown without
            // them. The adapter side is tested first, so when both lists are empty only the
            // adapter message is set.
            if (availableAdapterFields == null || !availableAdapterFields.Any())
            {
                // TempData survives the redirect, so LinkDetails can show this message on the next
                // request.
                TempData["message"] = LinkResources.NoAdapterFieldsAvailableMessage;
                // The anonymous object's member name linkId becomes the route value that
                // LinkDetails receives.
                return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
            }

            // A null locker makes availableLockerFields null, so passing this check also proves
            // that linkLocker is non-null. That is why LockerName below reads
            // linkLocker.DisplayName without a null-conditional.
            if (availableLockerFields == null || !availableLockerFields.Any())
            {
                // Uses the same TempData pattern as the adapter case, with the locker-specific
                // message.
                TempData["message"] = LinkResources.NoLockerFieldsAvailableMessage;
                return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
            }

            // Define the information to be passed to create the view.
            CreateOrEditMappingViewInformation createOrEditMappingViewInformation = new CreateOrEditMappingViewInformation
            {
                LinkId = linkId,
                IsEdit = false,
                AdapterId = linkInformation.AdapterId,
                LockerId = linkInformation.LockerId,
                AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                LockerName = linkLocker.DisplayName ?? LinkResources.LockerMissingText,
                AvailableAdapterFieldsDictionary = availableAdapterFields,
                AvailableLockerFieldsDictionary = availableLockerFields
            };

            // Good - send them on their way.
            return View("CreateOrEditMapping", createOrEditMappingViewInformation);
        }

        /// <summary>
        /// The EditMapping.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="mappingId">The mappingId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioSiteNode(nameof(LinkController.EditMapping), typeof(LinkSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.QueryString)]
        [DynamicValueMapping("mappingId", "mappingId", DynamicValueMappingType.QueryString)]
        public async Task<ActionResult> EditMapping(Guid linkId, Guid mappingId)
        {
            // Disable caching for this response
            DisableCacheability();

            // This is the same link fetch as in AddMapping. Unlike AddMapping, this action shows
            // the form even when a field list is empty, because it substitutes defaults instead of
            // redirecting.
            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());

            // Loads all mappings of the link and keeps the one whose Key equals mappingId. Single
            // throws when no mapping matches or more than one does, and so also throws on an empty
            // collection.
            MappingRemotingInformation mappingInformation = (await HandleRemoteException(() => LinkClient.GetMappingsAsync(linkId), new ObservableCollection<MappingRemotingInformation>()))
                .Single(mapping => mapping.Key == mappingId);

            // The adapter and locker may be null here. The initializer falls back to the
            // missing-text resources and, for the locker, to an empty field dictionary. The stored
            // AdapterField and LockerField are turned into strings so they can preselect the
            // form's fields.
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);

            // Define the information to be passed to create the view.
            CreateOrEditMappingViewInformation createOrEditMappingViewInformation = new CreateOrEditMappingViewInformation
            {
                IsEdit = true,
                LinkId = linkId,
                MappingId = mappingId,
                AdapterId = linkInformation.AdapterId,
                AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                AvailableAdapterFieldsDictionary = GetAdapterSchemaConfigurationsDictionary(linkInformation.AdapterId),
                LockerId = linkInformation.LockerId,
                LockerName = linkLocker?.DisplayName ?? LinkResources.LockerMissingText,
                AvailableLockerFieldsDictionary = linkLocker?.SchemaConfiguration?.Configurations ?? new Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration>(),
                AdapterField = mappingInformation.AdapterField.ToString(),
                LockerField = mappingInformation.LockerField.ToString(),
                MappingOperatorType = mappingInformation.MappingOperatorType
            };

            // Good - send them on their way.
            return View("CreateOrEditMapping", createOrEditMappingViewInformation);
        }

        /// <summary>
        /// The UpdateMappingResult.
        /// </summary>
        /// <param name="createOrEditMappingViewInformation">The createOrEditMappingViewInformation<see cref="CreateOrEditMappingViewInformation"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioSiteNode(nameof(LinkController.UpdateMappingResult), typeof(LinkSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.Form)]
        public async Task<ActionResult> UpdateMappingResult(CreateOrEditMappingViewInformation createOrEditMappingViewInformation)
        {
            // Does this mapping even exist?
            ILookup<string, string> existingMappings = (await HandleRemoteException(() => LinkClient.GetMappingsAsync(createOrEditMappingViewInformation.LinkId), new ObservableCollection<MappingRemotingInformation>()))
                .ToLookup(mapping => mapping.AdapterField.ValueName, mapping => mapping.LockerField.ValueName);

            // The locker is read from the posted LockerId, not from a fresh link lookup. The field
            // dictionaries are rebuilt here so the form can be shown again with its choices if
            // validation fails.
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(createOrEditMappingViewInformation.LockerId);

            // Adapter fields likewise come from the posted AdapterId, so a tampered or stale id
            // simply yields a different or empty list.
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableAdapterFields = GetAdapterSchemaConfigurationsDictionary(createOrEditMappingViewInformation.AdapterId);
            // A null locker yields an empty dictionary, so selectedLockerField below ends up null
            // and an unknown-field error is raised.
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableLockerFields = (linkLocker?.SchemaConfiguration.Configurations) ?? new Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration>(); 

            // Matches the posted adapter field name against each field's FieldName.ValueName.
            // SingleOrDefault gives null when nothing matches and throws if two fields share that
            // name.
            EntitySchemaFieldDefinitionConfiguration selectedAdapterField = availableAdapterFields.Values.SingleOrDefault(field => field.FieldName.ValueName == createOrEditMappingViewInformation.AdapterField);
            // Resolves the locker field the same way: null means the posted name is not among the
            // locker's fields.
            EntitySchemaFieldDefinitionConfiguration selectedLockerField = availableLockerFields.Values.SingleOrDefault(field => field.FieldName.ValueName == createOrEditMappingViewInformation.LockerField);

            // If adding...
            if (!createOrEditMappingViewInformation.IsEdit)
            {
                // If this mapping already exists, flag an error
                if (existingMappings.Contains(createOrEditMappingViewInformation.AdapterField)
                    && existingMappings[createOrEditMappingViewInformation.AdapterField].Contains(createOrEditMappingViewInformation.LockerField))
                {
                    // existingMappings groups locker field names under each adapter field name.
                    // For example, mappings A→X, A→Y and B→X give A:{X,Y} and B:{X}. Adding A→Y
                    // therefore matches, while A→Z does not. Only adds are checked; edits skip
                    // this duplicate test.
                    ModelState.AddModelError("AdapterField", LinkResources.MappingAlreadyExistsMessage);
                    // Both keys get the same message so the error appears beside each of the two
                    // fields.
                    ModelState.AddModelError("LockerField", LinkResources.MappingAlreadyExistsMessage);
                }
            }

            // If the selected adapter field doesn't exist, flag an error
            if (selectedAdapterField == null)
            {
                // Covers a posted name missing from the adapter list, including a null name or an
                // empty list.
                ModelState.AddModelError("AdapterField", LinkResources.UnknownFieldMessage);
            }

            // If the selected locker field doesn't exist, flag an error
            if (selectedLockerField == null)
            {
                // This error is also raised whenever the locker could not be loaded, since its
                // field list is then empty.
                ModelState.AddModelError("LockerField", LinkResources.UnknownFieldMessage);
            }

            // The type comparison runs only when both fields resolved, so an unknown field never
            // also gets a type error. Two fields count as compatible when their
            // ValidatorFactoryName strings are equal, which includes both being null.
            if (selectedLockerField != null && selectedAdapterField != null && (selectedAdapterField.ValidatorFactoryName != selectedLockerField.ValidatorFactoryName))
            {
                // Both fields are flagged because the mismatch belongs to the pair, not to either
                // side alone.
                ModelState.AddModelError("AdapterField", LinkResources.FieldNotSameTypeMessage);
                ModelState.AddModelError("LockerField", LinkResources.FieldNotSameTypeMessage);
            }

            // IsValid also reflects any errors the model binder recorded for the posted form, not
            // just those added above.
            if (!ModelState.IsValid)
            {
                // The posted AdapterField and LockerField strings stay on the model, so the
                // redisplayed form keeps the user's selections. Only the option lists are
                // restored.
                createOrEditMappingViewInformation.AvailableAdapterFieldsDictionary = availableAdapterFields;
                createOrEditMappingViewInformation.AvailableLockerFieldsDictionary = availableLockerFields;
                // This is the same view that AddMapping and EditMapping render, and IsEdit still
                // selects which branch runs on the next post.
                return View("CreateOrEditMapping", createOrEditMappingViewInformation);
            }

            // Handle adding and editing.
            if (createOrEditMappingViewInformation.IsEdit)
            {
                // An edit keeps the posted MappingId, so the update targets the mapping that was
                // loaded. The field names are sent as the posted strings.
                await HandleRemoteException(() => LinkClient.UpdateMappingAsync(createOrEditMappingViewInformation.LinkId, new MappingRemotingInformation(createOrEditMappingViewInformation.MappingId, createOrEditMappingViewInformation.AdapterField, createOrEditMappingViewInformation.LockerField, createOrEditMappingViewInformation.MappingOperatorType)));
            }
            else
            {
                // A new mapping gets a Guid generated here, which later becomes the Key that
                // EditMapping searches for.
                await HandleRemoteException(() => LinkClient.AddMappingAsync(createOrEditMappingViewInformation.LinkId, new MappingRemotingInformation(Guid.NewGuid(), createOrEditMappingViewInformation.AdapterField, createOrEditMappingViewInformation.LockerField, createOrEditMappingViewInformation.MappingOperatorType)));
            }

            // After a successful save the browser is redirected, so refreshing LinkDetails does
            // not post the form again.
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId = createOrEditMappingViewInformation.LinkId });
        }

        /// <summary>
        /// The DeleteMapping.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="mappingId">The mappingId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> DeleteMapping(Guid linkId, Guid mappingId)
        {
            // Deletes a single mapping by id. No existence check is made in this action.
            await HandleRemoteException(() => LinkClient.DeleteMappingAsync(linkId, mappingId));
            
            // Returns to the details page of the same link.
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The DeleteMappings.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="mappingIds">The mappingIds<see cref="IEnumerable{Guid}"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> DeleteMappings(Guid linkId, IEnumerable<Guid> mappingIds)
        {
            // mappingIds is materialised to an array before sending; if no ids are posted the
            // model binder may supply null, which is sent as an empty selection.
            await HandleRemoteException(() => LinkClient.DeleteMappingsAsync(linkId, (mappingIds ?? Enumerable.Empty<Guid>()).ToArray()));

            // After the bulk delete, returns to the details page of the same link.
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The linkMapping.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> LinkMapping(Guid linkId)
        {
            // Disable caching for this response
            DisableCacheability();

            // The link is read again here because this partial view can be requested on its own,
            // separately from LinkDetails.
            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());

            // Invalid mapping ids come from a separate call. They are copied into a HashSet below
            // so the view can test each mapping cheaply.
            IEnumerable<Guid> invalidMappings = await HandleRemoteException(() => LinkClient.GetInvalidMapsAsync(linkId), new ObservableCollection<Guid>());


            // Adapter and locker are used only for their names, with the missing-text resources as
            // fallbacks in the initializer.
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);

            // Mappings are fetched inside the initializer. Member initializers run in order, so
            // this call is awaited after the adapter and locker lookups above.
            LinkMappingViewInformation viewInformation = new LinkMappingViewInformation
            {
                // Send back to the form...
                LinkId = linkId,
                AdapterId = linkInformation.AdapterId,
                AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                LockerId = linkInformation.LockerId,
                LockerName = linkLocker?.DisplayName ?? LinkResources.LockerMissingText,
                IsLinkEnabled = linkInformation.Enabled,
                Mappings = await HandleRemoteException(() => LinkClient.GetMappingsAsync(linkId), new ObservableCollection<MappingRemotingInformation>()),
                InvalidMappings = new HashSet<Guid>(invalidMappings)
            };


            // Good - send them on their way.
            return PartialView("LinkMapping", viewInformation);
        }

        /// <summary>
        /// The Baseline.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> Baseline(Guid linkId)
        {
            // Sync the links.
            await HandleRemoteException(() => LinkClient.LinkBaselineSynchronizeAsync(linkId));

            // Requests a baseline synchronization of the link, then returns to its details page
            // without waiting for any visible result.
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The ChangePolling.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> ChangePolling(Guid linkId)
        {
            // Sync the links.
            await HandleRemoteException(() => LinkClient.LinkChangesSynchronizeAsync(linkId));

            // Changes polling differs from Baseline only in calling LinkChangesSynchronizeAsync.
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The ClearSyncChanges.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> ClearSyncChanges(Guid linkId)
        {
            // Clear the changes.
            await HandleRemoteException(() => LinkClient.ClearPendingSynchronizeChangesAsync(linkId));

            // Discards the link's pending synchronization changes, then returns to the details
            // page.
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The Disable.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> Disable(Guid linkId)
        {
            // Disable and Enable differ only in the bool passed to ToggleLinkEnabledAsync: false
            // here and true in Enable.
            await HandleRemoteException(() => LinkClient.ToggleLinkEnabledAsync(linkId, false));

            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The Enable.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> Enable(Guid linkId)
        {
            // Passes true to ToggleLinkEnabledAsync; otherwise this is the same as Disable.
            await HandleRemoteException(() => LinkClient.ToggleLinkEnabledAsync(linkId, true));

            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The LinkTimings.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> LinkTimings(Guid linkId)
        {
            // Disable caching for this response
            DisableCacheability();

            // Only the link's Enabled flag is taken from the fetched information; the rest of the
            // object is discarded.
            LinkTimingsViewInformation linkTimingsViewInformation = new LinkTimingsViewInformation
            {
                LinkId = linkId,   
                Enabled = (await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation())).Enabled
            };
                
            // With no view name given, MVC resolves the partial view named after the action,
            // LinkTimings.
            return PartialView(linkTimingsViewInformation);
        }

        /// <summary>
        /// The DisplayBaselineSynchronizeTimings.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkDisplayBaselineSynchronizeTimings), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.QueryString)]
        public async Task<ActionResult> DisplayBaselineSynchronizeTimings(Guid linkId)
        {
            // Passes true as the baseline flag, the baseline label and three delegates: failing
            // state, timing list and next run. The next-run delegate ignores its timingId argument
            // and returns the first entry for linkId, or the default value when the sequence is
            // empty.
            return await InnerDisplaySyncTimings(
                linkId, 
                true, 
                LinkResources.BaselineSyncType, 
                async (Guid id) => await LinkClient.IsBaselineSynchronizeFailingAsync(id),
                async (Guid id) => await LinkClient.GetBaselineSynchronizeTimingsAsync(id),
                async (Guid timingId) => (await LinkClient.GetBaselineSynchronizeNextRunAsync(linkId)).FirstOrDefault()
            );
        }
        
        /// <summary>
        /// The DisplayChangesSynchronizeTimings.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkDisplayChangesSynchronizeTimings), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.QueryString)]
        public async Task<ActionResult> DisplayChangesSynchronizeTimings(Guid linkId)
        {
            // Mirrors the baseline action with false, the changes label and the changes-side
            // LinkClient calls. Any change to InnerDisplaySyncTimings' parameters has to be made
            // in both places.
            return await InnerDisplaySyncTimings(
                linkId,
                false,
                LinkResources.ChangesSyncType,
                async (Guid id) => await LinkClient.IsChangesSynchronizeFailingAsync(id),
                async (Guid id) => await LinkClient.GetChangesSynchronizeTimingsAsync(id),
                async (Guid timingId) => (await LinkClient.GetChangesSynchronizeNextRunAsync(linkId)).FirstOrDefault()
            );
        }

        /// <summary>
        /// The CreateOrEditBaselineSynchronizeTiming.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="edit">The edit<see cref="bool"/>.</param>
        /// <param name="timingId">The timingId<see cref="Guid?"/>.</param>
        /// <param name="currentDatesCount">The currentDatesCount<see cref="int?"/>.</param>
        /// <param name="currentDailyCount">The currentDailyCount<see cref="int?"/>.</param>
        /// <param name="hiddenDates">The hiddenDates<see cref="int[]"/>.</param>
        /// <param name="hiddenDaily">The hiddenDaily<see cref="int[]"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkCreateOrEditBaselineSynchronizeTiming), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.QueryString)]
        public async Task<ActionResult> CreateOrEditBaselineSynchronizeTiming(Guid linkId, bool edit, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            // Disable caching for this response
            DisableCacheability();

            // When edit is true, EditSynchronizeTiming is awaited and receives timingId. Otherwise
            // CreateSynchronizeTiming returns synchronously, and Task.FromResult lets both
            // branches share one type. The second argument, true, marks the baseline schedule.
            return edit
                ? await EditSynchronizeTiming(linkId, true, timingId, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily)
                : await Task.FromResult(CreateSynchronizeTiming(linkId, true, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily));
        }

        /// <summary>
        /// The CreateOrEditChangesSynchronizeTiming.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="edit">The edit<see cref="bool"/>.</param>
        /// <param name="timingId">The timingId<see cref="Guid?"/>.</param>
        /// <param name="currentDatesCount">The currentDatesCount<see cref="int?"/>.</param>
        /// <param name="currentDailyCount">The currentDailyCount<see cref="int?"/>.</param>
        /// <param name="hiddenDates">The hiddenDates<see cref="int[]"/>.</param>
        /// <param name="hiddenDaily">The hiddenDaily<see cref="int[]"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpGet]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkCreateOrEditChangesSynchronizeTiming), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.QueryString)]
        public async Task<ActionResult> CreateOrEditChangesSynchronizeTiming(Guid linkId, bool edit, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            // Disable caching for this response
            DisableCacheability();

            // Same dispatch as the baseline action, with false in the second argument to select
            // the changes schedule.
            return edit
                ? await EditSynchronizeTiming(linkId, false, timingId, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily)
                : await Task.FromResult(CreateSynchronizeTiming(linkId, false, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily));
        }

        /// <summary>
        /// The CreateOrEditBaselineSynchronizeTiming.
        /// </summary>
        /// <param name="incomingViewInformation">The incomingViewInformation<see cref="CreateSynchronizationScheduleViewInformation"/>.</param>
        /// <param name="hiddenDates">The hiddenDates<see cref="int[]"/>.</param>
        /// <param name="hiddenDaily">The hiddenDaily<see cref="int[]"/>.</param>
        /// <returns>The <see cref="ActionResult"/>.</returns>
        [HttpPost]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkCreateOrEditBaselineSynchronizeTimingPost), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.Form)]
        public ActionResult CreateOrEditBaselineSynchronizeTiming(CreateSynchronizationScheduleViewInformation incomingViewInformation, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            // Send to the generic handler
            return CreateOrEditSynchronizeTiming(
                incomingViewInformation, 
                async (linkId, timing, edit) =>
                {
                    // Convert the time into a remote apy object for transmission
                    ScheduleTimingInformation remotingTiming = _RemotingTimingAdapter.Value.Transform(timing);

                    // Add or update...
                    if (edit)
                    {
                        // The timing is converted by _RemotingTimingAdapter before this call. The
                        // edit flag comes from the generic handler and selects between updating an
                        // existing timing and adding a new one.
                        await HandleRemoteException(() => LinkClient.UpdateBaselineSynchronizeTimingAsync(linkId, remotingTiming));
                    }
                    else
                    {
                        // Adds a new baseline timing for the link from the converted schedule.
                        await HandleRemoteException(() => LinkClient.AddBaselineSynchronizeTimingAsync(linkId, remotingTiming));
                    }
                }, hiddenDates, hiddenDaily);
        }

        /// <summary>
        /// The CreateOrEditChangesSynchronizeTiming.
        /// </summary>
        /// <param name="incomingViewInformation">The incomingViewInformation<see cref="CreateSynchronizationScheduleViewInformation"/>.</param>
        /// <param name="hiddenDates">The hiddenDates<see cref="int[]"/>.</param>
        /// <param name="hiddenDaily">The hiddenDaily<see cref="int[]"/>.</param>
        /// <returns>The <see cref="ActionResult"/>.</returns>
        [HttpPost]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkCreateOrEditChangesSynchronizeTimingPost), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.Form)]
        public ActionResult CreateOrEditChangesSynchronizeTiming(CreateSynchronizationScheduleViewInformation incomingViewInformation, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            // Send to the generic handler
            return CreateOrEditSynchronizeTiming(
                incomingViewInformation, 
                async (linkId, timing, edit) =>
                    {
                        // Convert the time into a remote apy object for transmission
                        ScheduleTimingInformation remotingTiming = _RemotingTimingAdapter.Value.Transform(timing);

                        // Add or update...
                        if (edit)
                        {
                            // The changes-side counterpart of the baseline update: same
                            // conversion, with a different LinkClient method.
                            await HandleRemoteException(() => LinkClient.UpdateChangesSynchronizeTimingAsync(linkId, remotingTiming));
                        }
                        else
                        {
                            // Adds a new changes timing for the link from the converted schedule.
                            await HandleRemoteException(() => LinkClient.AddChangesSynchronizeTimingAsync(linkId, remotingTiming));
                        }
                    }, hiddenDates, hiddenDaily);
        }

        /// <summary>
        /// The DeleteBaselineSynchronizeTiming.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="timingId">The timingId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkDeleteBaselineSynchronizeTiming), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.Form)]
        public async Task<ActionResult> DeleteBaselineSynchronizeTiming(Guid linkId, Guid timingId)
        {
            // Delete the link scheduling item
            await HandleRemoteException(() => LinkClient.DeleteBaselineSynchronizeTimingAsync(linkId, timingId));

            // Transfer
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }

        /// <summary>
        /// The DeleteChangesSynchronizeTiming.
        /// </summary>
        /// <param name="linkId">The linkId<see cref="Guid"/>.</param>
        /// <param name="timingId">The timingId<see cref="Guid"/>.</param>
        /// <returns>The <see cref="Task{ActionResult}"/>.</returns>
        [HttpPost]
        [ElmerioSiteNode(nameof(PlusSiteMapResources.LinkDeleteChangesSynchronizeTiming), typeof(PlusSiteMapResources), nameof(LinkController.LinkDetails), Area = "Extensibility")]
        [DynamicValueMapping(nameof(LinkRemotingInformation.LinkId), "linkId", DynamicValueMappingType.Form)]
        public async Task<ActionResult> DeleteChangesSynchronizeTiming(Guid linkId, Guid timingId)
        {
            // Delete the link scheduling item
            await HandleRemoteException(() => LinkClient.DeleteChangesSynchronizeTimingAsync(linkId, timingId));

            // Transfer
            return RedirectToAction(nameof(LinkController.LinkDetails), new { linkId });
        }
    }
}
