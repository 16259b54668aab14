/*
 * Serves the pages for editing a link's joins, which pair one adapter field with one locker field,
 * and its mappings, which are adapter field, operator and locker field triples. The GET actions
 * load the link and then its adapter and locker, and build a view model for the CreateOrEditJoin,
 * LinkJoin or UpdateMappings views. AddJoin and UpdateMappings instead send the user back to
 * LinkDetails with a TempData message when either side has no schema fields. UpdateJoinResult
 * checks a posted join against the current field lists and existing joins before adding or
 * updating it. UpdateMappingsResult turns the posted mapping string into remoting objects and
 * replaces the link's mappings with them. Every LinkClient call here is wrapped in
 * HandleRemoteException, and every successful change ends with a redirect to LinkDetails.
 */
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Plus.Branding;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace Elmerio.Connect.Web
{
    public partial class LinkController : PlusControllerBase
    {
        /// <summary>
        /// Shows the empty join form only when both the adapter and the locker offer at least one
        /// field. Example: an adapter with three schema fields and a locker whose schema has none
        /// leads to a redirect carrying the no-locker-fields message.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode("AddJoin", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.Parameter)]
        public async Task<ActionResult> AddJoin(Guid linkId)
        {
            // Setup caching
            DisableCacheability();

            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableAdapterFields = GetAdapterSchemaConfigurationsDictionary(linkInformation.AdapterId);
            // The null-conditional chain gives null when the locker lookup or its schema
            // configuration is null, and the check below treats that null like an empty
            // dictionary.
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableLockerFields = linkLocker?.SchemaConfiguration?.Configurations;

            if (availableAdapterFields == null || !availableAdapterFields.Any())
            {
                // TempData outlives the redirect, so LinkDetails can show the message on the next
                // request.
                TempData["message"] = LinkResources.NoAdapterFieldsAvailableMessage;
                return RedirectToAction("LinkDetails", new { linkId });
            }

            if (availableLockerFields == null || !availableLockerFields.Any())
            {
                TempData["message"] = LinkResources.NoLockerFieldsAvailableMessage;
                return RedirectToAction("LinkDetails", new { linkId });
            }

            // linkLocker is non-null from here on, because a null locker makes
            // availableLockerFields null and returns above. That is why LockerName can read
            // DisplayName without a null-conditional.
            return View("CreateOrEditJoin", new CreateOrEditJoinViewInformation
            {
                LinkId = linkId,
                IsEdit = false,
                AdapterId = linkInformation.AdapterId,
                LockerId = linkInformation.LockerId,
                AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                LockerName = linkLocker.DisplayName ?? LinkResources.LockerMissingText,
                AvailableAdapterFieldsDictionary = availableAdapterFields,
                AvailableLockerFieldsDictionary = availableLockerFields
            });
        }

        /// <summary>
        /// Prefills the join form from the stored join. Unlike AddJoin it does not check for empty
        /// field lists, and it uses an empty locker dictionary when no locker is found.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode("EditJoin", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.Parameter)]
        [DynamicValueMapping("JoinId", "joinId", DynamicValueMappingType.Parameter)]
        public async Task<ActionResult> EditJoin(Guid linkId, Guid joinId)
        {
            // Setup caching
            DisableCacheability();

            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());
            // Single picks the join whose Key matches joinId from all joins on the link. It throws
            // InvalidOperationException when none or more than one matches, including when the
            // joins collection comes back empty.
            JoinRemotingInformation joinInformation = (await HandleRemoteException(() => LinkClient.GetJoinsAsync(linkId), new System.Collections.ObjectModel.ObservableCollection<JoinRemotingInformation>())).Single(join => join.Key == joinId);
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);

            return View("CreateOrEditJoin", new CreateOrEditJoinViewInformation
            {
                IsEdit = true,
                LinkId = linkId,
                JoinId = joinId,
                AdapterId = linkInformation.AdapterId,
                AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                AvailableAdapterFieldsDictionary = GetAdapterSchemaConfigurationsDictionary(linkInformation.AdapterId),
                LockerId = linkInformation.LockerId,
                LockerName = linkLocker?.DisplayName ?? LinkResources.LockerMissingText,
                AvailableLockerFieldsDictionary = linkLocker?.SchemaConfiguration.Configurations ?? new Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration>(),
                AdapterField = joinInformation.AdapterField.ToString(),
                LockerField = joinInformation.LockerField.ToString()
            });
        }

        /// <summary>
        /// Handles both add and edit posts, chosen by IsEdit. All validation errors are collected
        /// in ModelState first so every problem shows at once, and the remote add or update runs
        /// only when none was recorded.
        /// </summary>
        [HttpPost]
        [ElmerioSiteNode("UpdateJoinResult", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.Value)]
        public async Task<ActionResult> UpdateJoinResult(CreateOrEditJoinViewInformation createOrEditJoinViewInformation)
        {
            ObservableCollection<JoinRemotingInformation> existingJoinsCollection = await HandleRemoteException(() => LinkClient.GetJoinsAsync(createOrEditJoinViewInformation.LinkId), new ObservableCollection<JoinRemotingInformation>());
            // Groups the existing joins by adapter field name, with each key listing the locker
            // field names joined to it. A missing key yields an empty sequence rather than an
            // error, so the duplicate test below needs no key check.
            ILookup<string, string> existingJoins = existingJoinsCollection.ToLookup(mapping => mapping.AdapterField.ValueName, mapping => mapping.LockerField.ValueName);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(createOrEditJoinViewInformation.LockerId);
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableAdapterFields = GetAdapterSchemaConfigurationsDictionary(createOrEditJoinViewInformation.AdapterId);
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableLockerFields = linkLocker?.SchemaConfiguration.Configurations ?? new Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration>();
            // Finds the posted field by its value name. SingleOrDefault yields null for an unknown
            // name, which becomes the UnknownFieldMessage error, and it throws if two fields share
            // the name.
            EntitySchemaFieldDefinitionConfiguration selectedAdapterField = availableAdapterFields.Values.SingleOrDefault(field => field.FieldName.ValueName == createOrEditJoinViewInformation.AdapterField);
            EntitySchemaFieldDefinitionConfiguration selectedLockerField = availableLockerFields.Values.SingleOrDefault(field => field.FieldName.ValueName == createOrEditJoinViewInformation.LockerField);

            // The duplicate check runs only for new joins, so saving an edit unchanged is not
            // rejected. Example: with an existing join A→L, adding A→L fails on both fields, while
            // adding A→M passes because the lookup for A holds only L.
            if (!createOrEditJoinViewInformation.IsEdit && existingJoins[createOrEditJoinViewInformation.AdapterField].Contains(createOrEditJoinViewInformation.LockerField))
            {
                ModelState.AddModelError("AdapterField", LinkResources.JoinAlreadyExistsMessage);
                ModelState.AddModelError("LockerField", LinkResources.JoinAlreadyExistsMessage);
            }

            if (selectedAdapterField == null)
            {
                ModelState.AddModelError("AdapterField", LinkResources.UnknownFieldMessage);
            }

            if (selectedLockerField == null)
            {
                ModelState.AddModelError("LockerField", LinkResources.UnknownFieldMessage);
            }

            // Both fields must share a ValidatorFactoryName. The check is skipped when either
            // field is null, so an unknown field is not also reported as a type mismatch.
            if (selectedLockerField != null && selectedAdapterField != null && selectedAdapterField.ValidatorFactoryName != selectedLockerField.ValidatorFactoryName)
            {
                ModelState.AddModelError("AdapterField", LinkResources.FieldNotSameTypeMessage);
                ModelState.AddModelError("LockerField", LinkResources.FieldNotSameTypeMessage);
            }

            if (!ModelState.IsValid)
            {
                // The view is rendered again from the posted model, so the field dictionaries that
                // fill its selectors are reattached first.
                createOrEditJoinViewInformation.AvailableAdapterFieldsDictionary = availableAdapterFields;
                createOrEditJoinViewInformation.AvailableLockerFieldsDictionary = availableLockerFields;

                return View("CreateOrEditJoin", createOrEditJoinViewInformation);
            }

            // An edit reuses the posted JoinId so the existing join is updated in place; an add
            // creates a fresh Guid as the new join's key.
            if (createOrEditJoinViewInformation.IsEdit)
            {
                await HandleRemoteException(() => LinkClient.UpdateJoinAsync(createOrEditJoinViewInformation.LinkId, new JoinRemotingInformation(createOrEditJoinViewInformation.JoinId, (AdapterEntityValueCollectionKey)createOrEditJoinViewInformation.AdapterField, (AdapterEntityValueCollectionKey)createOrEditJoinViewInformation.LockerField)));
            }
            else
            {
                await HandleRemoteException(() => LinkClient.AddJoinAsync(createOrEditJoinViewInformation.LinkId, new JoinRemotingInformation(Guid.NewGuid(), (AdapterEntityValueCollectionKey)createOrEditJoinViewInformation.AdapterField, (AdapterEntityValueCollectionKey)createOrEditJoinViewInformation.LockerField)));
            }

            return RedirectToAction("LinkDetails", new { linkId = createOrEditJoinViewInformation.LinkId });
        }

        /// <summary>
        /// Removes one join by its id, then returns to LinkDetails for the same link.
        /// </summary>
        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> DeleteJoin(Guid linkId, Guid joinId)
        {
            await HandleRemoteException(() => LinkClient.DeleteJoinAsync(linkId, joinId));
            return RedirectToAction("LinkDetails", new { linkId = linkId });
        }

        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> DeleteJoins(Guid linkId, IEnumerable<Guid> joinIds)
        {
            // A null joinIds becomes an empty array, so DeleteJoinsAsync is always handed an array
            // and never null.
            await HandleRemoteException(() => LinkClient.DeleteJoinsAsync(linkId, (joinIds ?? Enumerable.Empty<Guid>()).ToArray()));
            return RedirectToAction("LinkDetails", new { linkId = linkId });
        }

        /// <summary>
        /// Renders the joins panel as a partial view, together with the joins the server reports as
        /// invalid and whether the link is enabled.
        /// </summary>
        [HttpGet]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> LinkJoin(Guid linkId)
        {
            // Setup caching
            DisableCacheability();

            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());
            IEnumerable<Guid> invalidJoins = await HandleRemoteException(() => LinkClient.GetInvalidJoinsAsync(linkId), new System.Collections.ObjectModel.ObservableCollection<Guid>());
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);

            LinkJoinViewInformation viewInformation = new LinkJoinViewInformation();
            viewInformation.LinkId = linkId;
            viewInformation.AdapterId = linkInformation.AdapterId;
            viewInformation.AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText;
            viewInformation.LockerId = linkInformation.LockerId;
            viewInformation.LockerName = linkLocker?.DisplayName ?? LinkResources.LockerMissingText;
            viewInformation.IsLinkEnabled = linkInformation.Enabled;
            viewInformation.Joins = await HandleRemoteException(() => LinkClient.GetJoinsAsync(linkId), new System.Collections.ObjectModel.ObservableCollection<JoinRemotingInformation>());
            // Copying the invalid ids into a HashSet gives constant-time membership checks, where
            // scanning the list would cost a full pass per lookup.
            viewInformation.InvalidJoins = new HashSet<Guid>(invalidJoins);

            return PartialView("LinkJoin", viewInformation);
        }

        /// <summary>
        /// Redirects with a message when either side has no fields, as AddJoin does. Otherwise it
        /// turns the field names and stored mappings into strings for the UpdateMappings view.
        /// </summary>
        [HttpGet]
        [ElmerioSiteNode("UpdateMappings", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility", DynamicDescription = "UpdateMappingsDynamic")]
        [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.Parameter)]
        [ValidateInput(false)]
        public async Task<ActionResult> UpdateMappings(Guid linkId)
        {
            // Setup caching
            DisableCacheability();

            LinkRemotingInformation linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());
            AdapterRemotingConfigurationInformation linkAdapter = await GetLinkAdapterOrDefault(linkInformation.AdapterId);
            LockerRemotingInformation linkLocker = await GetLinkLockerOrDefault(linkInformation.LockerId);
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableAdapterFields = GetAdapterSchemaConfigurationsDictionary(linkInformation.AdapterId);
            IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> availableLockerFields = linkLocker?.SchemaConfiguration?.Configurations;

            if (availableAdapterFields == null || !availableAdapterFields.Any())
            {
                TempData["message"] = LinkResources.NoAdapterFieldsAvailableMessage;
                return RedirectToAction("LinkDetails", new { linkId = linkId });
            }

            if (availableLockerFields == null || !availableLockerFields.Any())
            {
                TempData["message"] = LinkResources.NoLockerFieldsAvailableMessage;
                return RedirectToAction("LinkDetails", new { linkId = linkId });
            }

            // Only the field names reach the view, flattened into one string per side by
            // DataArrayString.
            string availableAdapterFieldsArrayString = availableAdapterFields.Select(item => item.Value.FieldName).DataArrayString();
            string availableLockerFieldsArrayString = availableLockerFields.Select(item => item.Value.FieldName).DataArrayString();

            IEnumerable<MappingRemotingInformation> mappings = await HandleRemoteException(() => LinkClient.GetMappingsAsync(linkId), new System.Collections.ObjectModel.ObservableCollection<MappingRemotingInformation>());
            // Each mapping becomes a triple in the order adapter field, operator, locker field.
            // UpdateMappingsResult reads Item1, Item2 and Item3 in that same order, so the two
            // must stay aligned. Example: two stored mappings give a string holding two triples.
            string mappingsStringReal = mappings.Select(mapping => new Tuple<AdapterEntityValueCollectionKey, MappingOperatorType, AdapterEntityValueCollectionKey>(mapping.AdapterField, mapping.MappingOperatorType, mapping.LockerField)).SerializeTupleCollection();

            // LockerName reads DisplayName directly because a null locker already caused the
            // redirect above. The separator choices come from controller members that
            // UpdateMappingsResult also uses.
            return View("UpdateMappings", new UpdateMappingsViewInformation
            {
                LinkId = linkId,
                AdapterId = linkInformation.AdapterId,
                AdapterName = linkAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                LockerId = linkInformation.LockerId,
                LockerName = linkLocker.DisplayName ?? LinkResources.LockerMissingText,
                Mappings = mappings,
                MappingsStringReal = mappingsStringReal,
                LeftAndRightSeparatorSelectValuesRealArrStr = _RealArrayString,
                LeftAndRightSeparatorselectValuesDisplayArrStr = _DisplayArrayString,
                LeftAndRightSeparatorselectValuesDisplayArrInColumnMappingStrFieldDisplayStr = _PrettyDisplayArrayString,
                AvailableAdapterFieldsArrayString = availableAdapterFieldsArrayString,
                AvailableLockerFieldsArrayString = availableLockerFieldsArrayString,
                LeftAndRightSeparatorIndexOfSelectDefaultValue = _RealArrayStringDefaultIndex
            });
        }

        /// <summary>
        /// Replaces the link's whole mapping set with the posted one. Each posted triple gets a new
        /// Guid, so mapping ids do not carry over from one save to the next.
        /// </summary>
        [HttpPost]
        [ElmerioSiteNode("UpdateMappingsResult", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.Value)]
        public async Task<ActionResult> UpdateMappingsResult(UpdateMappingsViewInformation updateMappingsViewInformation)
        {
            // Null and empty both become string.Empty before deserializing.
            string mappingsStringReal = (!string.IsNullOrEmpty(updateMappingsViewInformation.MappingsStringReal) ? updateMappingsViewInformation.MappingsStringReal : string.Empty);
            try
            {
                var mappingsStringRealTupleCollection = MappingStringFactoryExtensions.DeserializeToTupleCollection(mappingsStringReal, true);

                // Enum.Parse ignores case here, so an operator name in upper or lower case parses
                // the same. It throws ArgumentException for a name that is not a
                // MappingOperatorType member, and that exception, like any other thrown in this
                // try block, lands in the catch below.
                await HandleRemoteException(() => LinkClient.SaveMappingsAsync(updateMappingsViewInformation.LinkId, mappingsStringRealTupleCollection.Select(mappingsStringRealTuple => new MappingRemotingInformation(Guid.NewGuid(), (AdapterEntityValueCollectionKey)mappingsStringRealTuple.Item1, (AdapterEntityValueCollectionKey)mappingsStringRealTuple.Item3, (MappingOperatorType)Enum.Parse(typeof(MappingOperatorType), mappingsStringRealTuple.Item2, true))).ToArray()));

                return RedirectToAction("LinkDetails", new { linkId = updateMappingsViewInformation.LinkId });
            }
            catch (Exception ex)
            {
                // The exception message goes into TempData, and the page is shown again instead of
                // redirecting, so the user stays on the mapping editor.
                TempData["message"] = ex.Message;
            }

            // On failure, Mappings is reloaded from the server, so it shows what is stored rather
            // than what was posted. The pretty display string is also set again for the view.
            updateMappingsViewInformation.Mappings = (await HandleRemoteException(() => LinkClient.GetMappingsAsync(updateMappingsViewInformation.LinkId), new System.Collections.ObjectModel.ObservableCollection<MappingRemotingInformation>())).ToArray();
            updateMappingsViewInformation.LeftAndRightSeparatorselectValuesDisplayArrInColumnMappingStrFieldDisplayStr = _PrettyDisplayArrayString;

            return View("UpdateMappings", updateMappingsViewInformation);
        }
    }
}
