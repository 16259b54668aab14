/*
 * Synchronises organisation profiles between a connector's partition store and a SharePoint 2010
 * organisation profile web service over WCF. Each public operation opens its own communicator
 * through CreateCommunicator and builds a channel with CreateChannel, which applies the object
 * graph limit. Both are disposed when the operation ends, except in GetAllEntities, which keeps
 * them open while the caller enumerates. Reads turn OrganizationProfileData into connector
 * entities keyed by the INT64 SharePoint id, and writes turn entities back, splitting display
 * name, leaders, members, id and parent id out of the generic property list. Parent links travel
 * as SharePoint ids to the service and as single-component distinguished names on the connector
 * side, translated through a per-instance map from SharePoint id to IdM reference that reads and
 * adds fill. GetAllEntities and PollChanges share a stored change token, so polling reports the
 * ids changed since the last full read or poll.
 */
namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel.Description;
    using System.Web;
    using Elmerio.Communicators;
    using Elmerio.Communicators.OrganizationProfileManager;
    using Elmerio.Extensions;
    using ZenmeDor;
    using Elmerio.Repository;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The is the SharePoint 2010 organisation profile connector class.
    /// </summary>
    public class SharePoint2010OrganizationProfileConnector :
        SharePointProfileConnectorBase, IMultiKeyedPollingWritingAndDeletingConnector
    {
        /// <summary>
        /// The schema key name.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey SchemaKeyName = (GroupedNameValueCollectionKey)OrganizationConstants.SchemaKeyName.ToString();

        /// <summary>
        /// The display name schema key name.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey DisplayNameKey = (GroupedNameValueCollectionKey)OrganizationConstants.DisplayNameKey.ToString();

        /// <summary>
        /// The leaders key.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey LeadersKey = (GroupedNameValueCollectionKey)OrganizationConstants.LeadersKey.ToString();

        /// <summary>
        /// The members key.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey MembersKey = (GroupedNameValueCollectionKey)OrganizationConstants.MembersKey.ToString();

        /// <summary>
        /// The parent organization id.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey ParentOrganizationId = (GroupedNameValueCollectionKey)OrganizationConstants.ParentOrganizationKey.ToString();

        /// <summary>
        /// Keys that OrganizationProfileData carries in its own fields: id, display name, leaders,
        /// members and parent id. ConvertConnectorEntityToOrganizationProfileData keeps them out of
        /// the generic Properties array, so none of them is sent twice.
        /// </summary>
        private static readonly HashSet<GroupedNameValueCollectionKey> NonGenericKeys =
            new HashSet<GroupedNameValueCollectionKey> { SchemaKeyName, DisplayNameKey, LeadersKey, MembersKey, ParentOrganizationId };

        /// <summary>
        /// The organisation profile reference field key.
        /// </summary>
        private readonly GroupedNameValueCollectionKey _IdMProfileReferenceFieldName;

        /// <summary>
        /// The parent organisation profile reference field key.
        /// </summary>
        private readonly GroupedNameValueCollectionKey _IdMParentProfileReferenceField;

        /// <summary>
        /// The page size.
        /// </summary>
        private readonly int _PageSize;

        /// <summary>
        /// The maximum number of items in the object graph
        /// </summary>
        private int MaxItemsInObjectGraph;

        /// <summary>
        /// A value indicating whether to replace wide ampersands with ampersands.
        /// </summary>
        private bool _ReplaceWideAmpersands;

        /// <summary>
        /// The schema value names.
        /// </summary>
        private readonly string[] _SchemaValueNames;

        /// <summary>
        /// The profile types.
        /// </summary>
        private readonly Dictionary<string, string> _ProfileTypes;

        /// <summary>
        /// The keys of the schema that represent the parent organisation profile reference field.
        /// </summary>
        private readonly HashSet<GroupedNameValueCollectionKey> IdentityBrokerOnlyKeys;

        /// <summary>
        /// The SharePoint Guid to IdMReference mapping.
        /// </summary>
        private readonly IDictionary<long, string> _SharePointRecordIdToIdMRecordIdDictionary;

        /// <summary>
        /// Gets or sets the communicator information.
        /// </summary>
        private IGenericWCFCredentialsCommunicatorInformation CommunicatorInformation { get; set; }

        /// <summary>
        /// Validates the arguments and the schema, then calls the service once to read its property
        /// schema. Constructing an instance therefore needs a reachable endpoint and fails with the
        /// service's exception otherwise. Page size and graph limit are stored as given, with no
        /// range check.
        /// </summary>
        public SharePoint2010OrganizationProfileConnector(
            Guid connectorId,
            IEntitySchema schema,
            string name,
            IConnectorGroup connectorGroup,
            IConnectorEntityPartitionContextFactory contextFactory,
            IGenericWCFCredentialsCommunicatorInformation communicatorInformation,
            int pageSize,
            int maxItemsInObjectGraph,
            bool replaceWideAmpersands,
            string idMParentProfileReferenceField,
            GroupedNameValueCollectionKey idMProfileReferenceFieldName) :
            base(connectorId, schema, name, connectorGroup, contextFactory)
        {
            if (communicatorInformation == null)
            {
                throw new ArgumentNullException("communicatorInformation");
            }

            // Only the parent reference field name is checked here; idMProfileReferenceFieldName
            // is stored as passed.
            if (string.IsNullOrEmpty(idMParentProfileReferenceField))
            {
                throw new ArgumentNullException("idMParentProfileReferenceField");
            }

            // Set before anything else, because CreateCommunicator at the end of the constructor
            // reads it.
            this.CommunicatorInformation = communicatorInformation;
            // The key must be exactly one value whose name matches SchemaKeyName and whose schema
            // type is INT64, because reads and deletes cast the first key value to LongValue. A
            // two-part key or a STRING key is rejected with SharePointConfigurationException.
            var schemaKeyNames = this.Schema.SchemaKey.Keys;
            if (schemaKeyNames.Count() != 1 || !schemaKeyNames.First().ValueName.Equals(SchemaKeyName.ValueName) || Schema[SchemaKeyName].ValueType != ValueType.INT64)
            {
                throw new SharePointConfigurationException(string.Format(SharePointResources.SingleKeyRequiredMessage, SchemaKeyName));
            }

            _PageSize = pageSize;
            _IdMProfileReferenceFieldName = idMProfileReferenceFieldName;
            // The parent reference name arrives as a string and is cast to a key; this field holds
            // the parent as a distinguished name on the connector side.
            _IdMParentProfileReferenceField = (GroupedNameValueCollectionKey)idMParentProfileReferenceField;
            // The graph limit and the ampersand setting are held per connector instance.
            MaxItemsInObjectGraph = maxItemsInObjectGraph;
            _ReplaceWideAmpersands = replaceWideAmpersands;
            // Holds only the IdM parent reference field. It is filtered out of the properties sent
            // to SharePoint, where the parent goes out as ParentOrganizationProfileId instead.
            IdentityBrokerOnlyKeys = new HashSet<GroupedNameValueCollectionKey> { _IdMParentProfileReferenceField };
            // Starts empty for each instance and grows as profiles are read or added, so parent
            // references resolve only for parents this instance has already seen.
            _SharePointRecordIdToIdMRecordIdDictionary = new Dictionary<long, string>();

            _ProfileTypes = new Dictionary<string, string>();

            // Collects the value name of every schema key in the order the schema enumerates them;
            // the array is passed to the service on each add and update.
            var schemaValueNames = new List<string>();
            ((IEnumerable<GroupedNameValueCollectionKey>)this.Schema.Keys).Visit(key =>
                {
                    schemaValueNames.Add(key.ValueName);
                });

            _SchemaValueNames = schemaValueNames.ToArray();

            // Records each SharePoint property's type by name, and a later entry with the same
            // name overwrites an earlier one. The map is handed to
            // SharePoint2010Utilities.ConvertAttributeToValues when entities are converted for
            // writing.
            using (var communicator = this.CreateCommunicator())
            {
                var channel = CreateChannel(communicator);
                var organisationProfileSchema = channel.GetSchema();
                foreach (var propertyInfo in organisationProfileSchema)
                {
                    this._ProfileTypes[propertyInfo.Name] = propertyInfo.Type;
                }
            }
        }

        /// <summary>
        /// Builds a new factory and communicator on every call; the caller owns the result and
        /// disposes it with using.
        /// </summary>
        private IGenericWCFCommunicator<ISharePoint2010OrganisationProfileService> CreateCommunicator()
        {
            var communicatorCreator = new GenericWCFCredentialsCommunicatorFactory<ISharePoint2010OrganisationProfileService>();
            return communicatorCreator.CreateComponent(this.CommunicatorInformation);
        }

        /// <summary>
        /// Deletes the entity.
        /// </summary>
        /// <param name="entityId">The entity id to delete.</param>
        public void DeleteEntity(MultiKeyValue entityId)
        {
            if (entityId == null)
            {
                throw new ArgumentNullException("entityId");
            }

            // Wraps the single id so it takes the same path as a batch delete.
            this.DeleteEntities(new[] { entityId });
        }

        /// <summary>
        /// Uses the first key value only, which matches the single INT64 key the constructor
        /// enforces. An empty key list raises ArgumentException, and a first value that is not a
        /// LongValue raises InvalidCastException from the cast.
        /// </summary>
        private static long GetRecordIdFromMultiKeyValue(MultiKeyValue entityId)
        {
            if (entityId == null)
            {
                throw new ArgumentNullException("entityId");
            }

            var keyValue = entityId.KeyValues.FirstOrDefault();
            if (keyValue == null)
            {
                throw new ArgumentException("entityId");
            }

            return ((LongValue)keyValue).Value;
        }

        /// <summary>
        /// Deletes the entities specified.
        /// </summary>
        /// <param name="entityIds">The entities to delete.</param>
        public void DeleteEntities(IEnumerable<MultiKeyValue> entityIds)
        {
            if (entityIds == null)
            {
                throw new ArgumentNullException("entityIds");
            }

            // One communicator serves the whole batch, but the service is called once per id
            // through RemoveOrganizationProfile rather than in a single request.
            using (var communicator = this.CreateCommunicator())
            {
                var clientChannel = CreateChannel(communicator);
                entityIds.Visit(entityId =>
                {
                    long recordId = GetRecordIdFromMultiKeyValue(entityId);
                    clientChannel.RemoveOrganizationProfile(recordId);
                });
            }
        }

        /// <summary>
        /// Deletes from SharePoint every entity currently held in the connector's partition store,
        /// not every profile in SharePoint; profiles never stored there are left alone.
        /// </summary>
        public void DeleteAllEntities()
        {
            using (IConnectorEntityPartitionContext context = this.ContextFactory.CreateComponent())
            {
                var savedEntities = context.Entities;
                // The key projection is lazy, so DeleteEntities has to run inside this using
                // block. Moved after it, the projection would read entities from a context that is
                // already disposed.
                var allSavedEntityKeys = savedEntities.Select(entity => entity.GetMultiKeyValue(this.Key));

                this.DeleteEntities(allSavedEntityKeys);
            }
        }

        /// <summary>
        /// Saves the entity.
        /// </summary>
        /// <param name="entity">The entity to save.</param>
        public void SaveEntity(IConnectorEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // Wraps the single entity so it takes the same path as a batch save, including the
            // lookup by IdM reference.
            this.SaveEntities(new[] { entity });
        }

        /// <summary>
        /// Saves the entities specified.
        /// </summary>
        /// <param name="entities">The entities to save.</param>
        public void SaveEntities(IEnumerable<IConnectorEntity> entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            // Opens the communicator and the partition context together. The stored entities
            // decide whether each input is added or updated, and they also supply parent ids.
            using (var communicator = this.CreateCommunicator())
            using (IConnectorEntityPartitionContext context = this.ContextFactory.CreateComponent())
            {
                var channel = CreateChannel(communicator);
                IQueryable<IConnectorEntity> contextEntities = context.Entities;

                // Runs first, so ParentOrganizationId is set on the inputs before any of them is
                // converted to profile data for add or update.
                this.PopulateSharePointParentIDs(contextEntities.AsEnumerable(), entities);

                // An input counts as known when its key value appears among the keys of the stored
                // entities. The stored-key query sits inside the projection and is evaluated again
                // for each input.
                var entitiesInDatabase = entities
                    .Select(entity => new
                    {
                        entity = entity,
                        entityContextKeys = contextEntities.Select(item => item.GetMultiKeyValue(this.Key))
                    })
                    .Where(x => x.entityContextKeys.Contains(x.entity.GetMultiKeyValue(this.Key))).Select(x => x.entity).ToArray();

                // entities is enumerated again here and below, so it must yield the same objects
                // each time. The SharePoint ids written by the lookup and by AddEntity live on
                // those objects.
                if (entities.Except(entitiesInDatabase).Any())
                {
                    // Save does an asynchronous batch process so some entities might not be found in the database.
                    // We have to check all unknown entities to see if any of these exist in SharePoint Guid to update
                    var unknownRecords = entities.Select(entity => entity.GetValueOrDefault<StringValue>(_IdMProfileReferenceFieldName));
                    // The IdM reference of every input is sent, including inputs already known.
                    var spEntities = this.GetOrganizationProfilesWithIdmReference(_IdMProfileReferenceFieldName, unknownRecords, channel);
                    spEntities.Visit((sharePointEntity) =>
                    {
                        // Each profile found is matched back to the input with the same IdM
                        // reference, and that input takes the profile's SharePoint id. First
                        // throws InvalidOperationException if no input matches.
                        var savedEntity = entities.First(entity => entity.GetValueOrDefault<StringValue>(_IdMProfileReferenceFieldName) == sharePointEntity.GetValueOrDefault<StringValue>(_IdMProfileReferenceFieldName));
                        savedEntity.SetValue(SchemaKeyName, sharePointEntity.GetValueOrDefault<LongValue>(SchemaKeyName));
                    });

                    // Update the saved entities list to contain the entities now found in SharePoint
                    entitiesInDatabase = entitiesInDatabase.Union(entities.Where(entity => entity.GetValueOrDefault<LongValue>(SchemaKeyName) != default(LongValue))).ToArray();
                }

                // Inputs still unknown after the lookup are created; AddEntity writes each new
                // SharePoint id onto the entity and into the id map.
                var entitiesToCreate = entities.Except(entitiesInDatabase);
                entitiesToCreate.Visit(item => this.AddEntity(item, channel));

                // Updates run after all creates. Parent ids were resolved earlier from stored
                // entities only, so a child whose parent is created in this same batch is sent
                // without ParentOrganizationId unless it already carried one.
                entitiesInDatabase.Visit(item => this.UpdateEntity(item, channel));
            }
        }

        /// <summary>
        /// Returns the profiles whose property named by the field key has one of the given values,
        /// converted to entities. The conversion also records each profile in the id map. With no
        /// values it returns an empty sequence and makes no service call.
        /// </summary>
        private IEnumerable<IConnectorEntity> GetOrganizationProfilesWithIdmReference(GroupedNameValueCollectionKey idMProfileReferenceFieldName, IEnumerable<StringValue> idmProfileReferenceValues, ISharePoint2010OrganisationProfileService channel)
        {
            if (idmProfileReferenceValues.Any())
            {
                var foundProfiles = channel.GetOrganizationProfilesForProperty(
                    idMProfileReferenceFieldName.ToString(),
                idmProfileReferenceValues.Select(value => value.Value).ToArray());

                return this.ConvertProfilesToConnectorEntities(foundProfiles);
            }
            else
            {
                return Enumerable.Empty<IConnectorEntity>();
            }
        }

        /// <summary>
        /// Translates each input's parent distinguished name into a SharePoint id. The first DN
        /// component's value is compared with the IdM reference of stored entities that have a
        /// SharePoint id. For example, a parent DN with a single CN component FIN matches the
        /// stored entity whose IdM reference is FIN, and that entity's SharePoint id becomes the
        /// input's ParentOrganizationId. With no match, the input keeps whatever
        /// ParentOrganizationId it had.
        /// </summary>
        private void PopulateSharePointParentIDs(IEnumerable<IConnectorEntity> contextEntities, IEnumerable<IConnectorEntity> saveEntities)
        {
            saveEntities.Visit(entity =>
                {
                    if (entity.Contains(_IdMParentProfileReferenceField))
                    {
                        var parent = contextEntities.FirstOrDefault(contextEntity => contextEntity.Contains(SchemaKeyName) && contextEntity.GetValue<StringValue>(_IdMProfileReferenceFieldName).Equals(GetOrgUnitCodeFromParentDN(entity.GetValue<DistinguishedNameValue>(_IdMParentProfileReferenceField))));
                        if (parent != null)
                        {
                            entity.SetValue(ParentOrganizationId, parent.GetValue<LongValue>(SchemaKeyName));
                        }
                    }
                });
        }

        /// <summary>
        /// Reads only the first component, which is the single CN component that
        /// ConvertProfileToConnectorEntity builds for parent references, so the two must stay in
        /// step. First throws on a DN with no components.
        /// </summary>
        private static string GetOrgUnitCodeFromParentDN(DistinguishedNameValue distinguishedNameValue)
        {
            return distinguishedNameValue.Value.Components.First().AttributeValue;
        }

        /// <summary>
        /// Adds the entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="communicatorChannel">The soap channel.</param>
        private void AddEntity(IConnectorEntity entity, ISharePoint2010OrganisationProfileService communicatorChannel)
        {
            var organizationProfileData = this.ConvertConnectorEntityToOrganizationProfileData(entity);

            // SharePoint returns the id it assigns to the new profile.
            var sharePointId = communicatorChannel.AddOrganizationProfile(organizationProfileData, _SchemaValueNames);
            // The new id becomes the entity's key and is mapped to its IdM reference, so children
            // converted later on this instance can resolve this parent. Dictionary.Add throws
            // ArgumentException if that id is already in the map.
            entity.SetValue(SchemaKeyName, (LongValue)sharePointId);
            _SharePointRecordIdToIdMRecordIdDictionary.Add(sharePointId, (string)entity.GetValue<StringValue>(_IdMProfileReferenceFieldName));
        }

        /// <summary>
        /// Splits the entity into the dedicated fields of OrganizationProfileData and a Properties
        /// array holding every other value except the IdM parent reference. Property values are
        /// converted using the SharePoint types read in the constructor and the two user name
        /// adapters.
        /// </summary>
        private OrganizationProfileData ConvertConnectorEntityToOrganizationProfileData(IConnectorEntity connectorEntity)
        {
            if (connectorEntity == null)
            {
                throw new ArgumentNullException("connectorEntity");
            }

            var valueProperties = ((IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>>)connectorEntity).Select(valueEntry => new
                {
                    valueEntry = valueEntry,
                    valueKey = valueEntry.Key
                })
                .Where(x => (!NonGenericKeys.Contains(x.valueKey)) && (!IdentityBrokerOnlyKeys.Contains(x.valueKey)))
                .Select(x => new
                {
                    valueEntry = x.valueEntry,
                    valueKey = x.valueKey,
                    valueKeyString = x.valueKey.ToString()
                });

            // UserProfileGUID is renamed to UserProfile_GUID on the way out.
            // SetPropertyToValueData reverses the rename on the way in, so the connector schema
            // uses the name without the underscore.
            var properties = valueProperties
                .Select(x => new PropertyDataContract { Name = x.valueKeyString == "UserProfileGUID" ? "UserProfile_GUID" : x.valueKeyString, Values = SharePoint2010Utilities.ConvertAttributeToValues(x.valueEntry, _ProfileTypes, ReferenceValueToUserProfileNameAdapter, UserProfileToNameAdapter)});
            var propertiesArray = properties.ToArray();

            // Leaders and members become empty arrays when the entity lacks them, and the parent
            // id becomes null, so a missing parent is sent as no parent rather than as zero.
            var organizationProfile = new OrganizationProfileData
            {
                DisplayName = (string)connectorEntity.GetValue<StringValue>(DisplayNameKey),
                Leaders = this.ConvertAccountNames(connectorEntity, LeadersKey),
                Members = this.ConvertAccountNames(connectorEntity, MembersKey),
                OrganizationProfileId = GetOrganizationProfileId(connectorEntity),
                ParentOrganizationProfileId = GetParentOrganizationProfileId(connectorEntity),
                Properties = propertiesArray
            };

            return organizationProfile;
        }

        /// <summary>
        /// Returns null rather than zero when the entity has no parent id. This happens when
        /// PopulateSharePointParentIDs found no stored parent and no id was set before.
        /// </summary>
        private static long? GetParentOrganizationProfileId(IConnectorEntity connectorEntity)
        {
            if (!connectorEntity.Contains(ParentOrganizationId))
            {
                return null;
            }
            
            return connectorEntity.GetValue<LongValue>(ParentOrganizationId).Value;
        }

        /// <summary>
        /// Uses GetValueOrDefault, unlike the parent id path, because an entity about to be created
        /// has no SharePoint id yet.
        /// </summary>
        private static long GetOrganizationProfileId(IConnectorEntity connectorEntity)
        {
            return (long)connectorEntity.GetValueOrDefault<LongValue>(SchemaKeyName);
        }

        /// <summary>
        /// Converts the account names.
        /// </summary>
        /// <param name="connectorEntity">The connector entity.</param>
        /// <param name="key">The key.</param>
        /// <returns>Return the string user names for the entity key.</returns>
        private string[] ConvertAccountNames(IConnectorEntity connectorEntity, GroupedNameValueCollectionKey key)
        {
            // Starts as an empty array, so a missing key yields no names rather than null.
            var userNames = new string[0];

            if (connectorEntity.Contains(key))
            {
                var distinguishedNameValues = connectorEntity.GetValue<MultiValue<DistinguishedNameValue>>(key);
                // Each distinguished name passes through two adapters in turn. The output of
                // ReferenceValueToUserProfileNameAdapter is the input of UserProfileToNameAdapter,
                // and only the second adapter's result is kept; the anonymous wrappers add nothing
                // to the result.
                userNames = distinguishedNameValues.Value.Select(accountDN =>
                        new
                        {
                            accountDN,
                            userName = this.ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)accountDN)
                        })
                    .Select(x => new
                        {
                            x,
                            transformedMember = this.UserProfileToNameAdapter.Transform(x.userName)
                        })
                    .Select(x => x.transformedMember).ToArray();
            }
            
            return userNames;
        }

        /// <summary>
        /// Updates the entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="communicatorChannel">The soap channel.</param>
        private void UpdateEntity(IConnectorEntity entity, ISharePoint2010OrganisationProfileService communicatorChannel)
        {
            // Uses the same conversion as AddEntity, so OrganizationProfileId carries the entity's
            // SharePoint id. Nothing is written back to the entity or the id map.
            var organisationProfileData = this.ConvertConnectorEntityToOrganizationProfileData(entity);

            communicatorChannel.UpdateOrganizationProfile(organisationProfileData, _SchemaValueNames);
        }

        /// <summary>
        /// Gets the entity (single instance).
        /// </summary>
        /// <param name="entityId">The entity id.</param>
        /// <returns>
        /// Returns the entity based upon key.
        /// </returns>
        public IConnectorEntity GetEntity(MultiKeyValue entityId)
        {
            if (entityId == null)
            {
                throw new ArgumentNullException("entityId");
            }

            // Returns null when the service sends back no profile for the id.
            var fetchedEntities = this.GetEntities(new[] { entityId });
            var connectorEntity = fetchedEntities.FirstOrDefault();
            return connectorEntity;
        }

        /// <summary>
        /// Gets the entities based upon entity identifiers.
        /// </summary>
        /// <param name="entityIds">The entity identifiers.</param>
        /// <returns>
        /// Returns the entities based upon the entity ids.
        /// </returns>
        public IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds)
        {
            if (entityIds == null)
            {
                throw new ArgumentNullException("entityIds");
            }

            using (var communicator = this.CreateCommunicator())
            {
                var channel = CreateChannel(communicator);
                // Only the first key value of each id is used, cast to LongValue and then to long.
                // An id with no key values throws InvalidOperationException from First, unlike
                // GetRecordIdFromMultiKeyValue, which throws ArgumentException.
                var recordIds = entityIds.Select(multiKeyValue => new
                    {
                        multiKeyValue,
                        firstKeyValue = multiKeyValue.KeyValues.First()
                    }).Select(x => (long)(LongValue)x.firstKeyValue).ToArray();

                var profiles = channel.GetOrganizationProfiles(recordIds);
                // The result is already materialised, so conversion and id map updates finish
                // before the communicator is disposed, and the caller gets a complete array.
                return this.ConvertProfilesToConnectorEntities(profiles);
            }
        }

        private IEnumerable<IConnectorEntity> ConvertProfilesToConnectorEntities(IEnumerable<OrganizationProfileData> profiles)
        {
            if (profiles == null)
            {
                throw new ArgumentNullException("profiles");
            }

            // ToArray forces conversion at once. A lazy sequence would update the id map only when
            // the caller enumerated it, and again on each enumeration.
            var connectorEntities = profiles.Select(profile => this.ConvertProfileToConnectorEntity(profile));
            return connectorEntities.ToArray();
        }

        private IConnectorEntity ConvertProfileToConnectorEntity(OrganizationProfileData organizationProfileData)
        {
            if (organizationProfileData == null)
            {
                throw new ArgumentNullException("organizationProfileData");
            }

            // Generic properties are applied first. The display name, key, leaders, members and
            // parent fields are set afterwards, so their SetValue calls come last for a shared
            // key.
            var ret = new ConnectorEntity();
            organizationProfileData.Properties.Visit(property => SetPropertyToValueData(ret, property));

            ret.SetValue(DisplayNameKey, (StringValue)organizationProfileData.DisplayName);

            // SetPropertyToValueData has already renamed UserProfile_GUID to UserProfileGUID, so
            // this search compares connector-side names. A profile without the IdM reference
            // property throws, and the exception leaves whichever read is converting it. A
            // reference property with no values throws InvalidOperationException from First.
            var organisationProfileReference = organizationProfileData.Properties
                .FirstOrDefault(property => property.Name == _IdMProfileReferenceFieldName.ToString());
            if (organisationProfileReference == null)
            {
                throw new Exception(
                    string.Format(
                        SharePointResources.MissingIdmProfileReferenceFieldMessageTemplate,
                        organizationProfileData.DisplayName,
                        _IdMProfileReferenceFieldName));
            }
            // Each read records which IdM reference belongs to a SharePoint id. Later profiles use
            // this map to set their IdM parent reference. The map belongs to this connector
            // instance.
            _SharePointRecordIdToIdMRecordIdDictionary[organizationProfileData.OrganizationProfileId] = 
                organisationProfileReference.Values.First().ToString();

            // Leaders and members are set only when present, so an empty list on the service side
            // leaves the key absent rather than holding an empty multi-value.
            if (organizationProfileData.Leaders.Any())
            {
                var transformedLeaderMembers = this.CreateMembers(organizationProfileData.Leaders);

                ret.SetValue(LeadersKey, transformedLeaderMembers);
            }

            if (organizationProfileData.Members.Any())
            {
                var transformedMembers = this.CreateMembers(organizationProfileData.Members);

                ret.SetValue(MembersKey, transformedMembers);
            }

            // The SharePoint id becomes the entity's key, which GetEntities, DeleteEntities and
            // PollChanges treat as the first and only key value.
            ret.SetValue(SchemaKeyName, (LongValue)organizationProfileData.OrganizationProfileId);

            if (organizationProfileData.ParentOrganizationProfileId != null)
            {
                ret.SetValue(ParentOrganizationId, (LongValue)organizationProfileData.ParentOrganizationProfileId.Value);
            }

            // The IdM parent DN is added only when the parent's SharePoint id is already in the
            // map. A child converted before its parent gets only ParentOrganizationId, for example
            // in GetAllEntities when the parent comes later on the same page or on a later page.
            if (organizationProfileData.ParentOrganizationProfileId != null && 
                _SharePointRecordIdToIdMRecordIdDictionary.ContainsKey(organizationProfileData.ParentOrganizationProfileId.Value))
            {
                var parentOrgCode = _SharePointRecordIdToIdMRecordIdDictionary[organizationProfileData.ParentOrganizationProfileId.Value];
                // The parent reference is a DN with one CN component holding the parent's IdM
                // reference. GetOrgUnitCodeFromParentDN reads this component back when saving.
                ret.SetValue(_IdMParentProfileReferenceField, new DistinguishedNameValue
                    {
                        Value = new DistinguishedName(new[]
                        {
                            new DistinguishedNameComponent(
                                DNAttributeType.CommonName,
                                parentOrgCode)
                        })
                    });

            }
            return ret;
        }

        private MultiValue<DistinguishedNameValue> CreateMembers(IEnumerable<string> members)
        {
            if (members == null)
            {
                throw new ArgumentNullException("members");
            }

            // Each account name is turned into a distinguished name by the adapter and cast to
            // DistinguishedNameValue. ToList runs the adapter once per name now, not on every
            // later enumeration.
            var distinguishedNameValues = members.Select(member => (DistinguishedNameValue)this.AccountNameToDistinguishedNameAdapter.Transform(member));
            var ret = new MultiValue<DistinguishedNameValue>
            {
                Value = distinguishedNameValues.ToList()
            };

            return ret;
        }

        private void SetPropertyToValueData(IConnectorEntity connectorEntity, PropertyDataContract property)
        {
            // Renames the property object itself, which belongs to the OrganizationProfileData
            // being converted. ConvertProfileToConnectorEntity relies on the new name when it
            // looks up the IdM reference.
            property.Name = property.Name == "UserProfile_GUID" ? "UserProfileGUID" : property.Name;
            
            // Properties with no matching schema key are dropped. A property whose conversion
            // yields null, such as one with no values, leaves the key unset.
            if (this.Schema.ContainsKey((GroupedNameValueCollectionKey)property.Name))
            {
                var connectorValue = this.CreateValueTypeFromProfileData(property);
                if (connectorValue != null)
                {
                    connectorEntity.SetValue((GroupedNameValueCollectionKey)property.Name, connectorValue);
                }
            }
        }

        private IValue CreateValueTypeFromProfileData(PropertyDataContract data)
        {
            {
                // Looked up by the renamed property name; SetPropertyToValueData has already
                // checked that the schema contains it.
                var schemaMember = Schema[(GroupedNameValueCollectionKey)data.Name];
                // Values pass through unchanged unless the member is an account DN.
                Func<object, object> valueDataConversionMethod = valueData => valueData;
                var valueType = schemaMember.ValueType;
                var validator = schemaMember.Validator;
                // The MultiValue flag is added to the base type's number to recognise the
                // multi-valued form. Both single-valued and multi-valued account DN members turn
                // each SharePoint account name into a distinguished name with the adapter.
                if (valueType == ValueType.AccountDistinguishedName || (int)valueType == (int)ValueType.AccountDistinguishedName + (int)ValueType.MultiValue)
                {
                    valueDataConversionMethod = valueData => this.AccountNameToDistinguishedNameAdapter.Transform(valueData.ToString());
                }

                var valuesEnumerable = data.Values;
				
				// Uses the same combined check, so both single-valued and multi-valued string
				// members get the decoding below, and no other type does.
				if (valueType == ValueType.STRING || (int)valueType == (int)ValueType.STRING + (int)ValueType.MultiValue)
				{
					// Values are HTML-decoded twice, so text encoded twice on the service side
					// comes back as plain text. For example "&amp;amp;" becomes "&amp;" and then
					// "&". Wide ampersands are replaced first so that a full-width "＆amp;" is
					// decoded as well. A null value becomes an empty string here rather than
					// staying null.
					valuesEnumerable = valuesEnumerable.Select(x => HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(ReplaceWideAmpersands((string)x))))
						.ToArray();
				}

                // An empty value list returns null. A single-valued member keeps only the first
                // value and ignores the rest. A multi-valued member converts every value, so two
                // account names become two distinguished names handed to the validator's
                // CreateValue.
                if (valuesEnumerable.Any())
                {
                    if (!schemaMember.MultiValued)
                    {
                        return validator.CreateValue(valueDataConversionMethod.Invoke(valuesEnumerable.First()));
                    }
                    else
                    {
                        return validator.CreateValue(valuesEnumerable.Select(item => valueDataConversionMethod.Invoke(item)));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all the entities.
        /// </summary>
        public IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState)
        {
            // As an iterator, nothing runs, not even the token save, until the caller starts
            // enumerating. The communicator stays open until enumeration ends or the enumerator is
            // disposed.
            using (var communicator = this.CreateCommunicator())
            {
                var channel = CreateChannel(communicator);
                // The current change token is saved before paging starts, so a later PollChanges
                // reports changes made from this point on, including any made while the pages are
                // being read.
                storedValueState.SetValue((GroupedNameValueCollectionKey)LastChangeTokenName, channel.GetCurrentChangeToken());
                long index = 1; // Changes start at 1
                bool anyProfilesFound;
                do
                {
                    // Each request asks for up to _PageSize profiles starting at index.
                    var organizationProfileDatas = channel.GetOrganizationProfilePage(index, _PageSize);
                    anyProfilesFound = organizationProfileDatas.Any();
                    if (anyProfilesFound)
                    {
                        long lastFoundId = 0; // will always be >=0
                        foreach (var data in organizationProfileDatas)
                        {
                            lastFoundId = Math.Max(lastFoundId, data.OrganizationProfileId);
                            yield return this.ConvertProfileToConnectorEntity(data);
                        }

                        // The next page starts one past the highest id seen, so gaps in the ids do
                        // not matter. For example, a page of three holding ids 2, 5 and 9 makes
                        // the next request start at 10. The loop ends at the first empty page.
                        index = lastFoundId + 1;
                    }
                }
                while (anyProfilesFound);
            }
        }

        /// <summary>
        /// Polls for any CHANGED entities and returns those ids.
        /// </summary>
        public IEnumerable<MultiKeyValue> PollChanges(IStoredValueCollection changeState)
        {
            // Stays an empty array when the token has not moved or when the caller had no token
            // stored yet.
            IEnumerable<MultiKeyValue> retVal = new MultiKeyValue[0];
            using (var communicator = this.CreateCommunicator())
            {
                var channel = CreateChannel(communicator);
                var lastChangeTokenFromCaller = changeState.GetValueOrDefault<string>((GroupedNameValueCollectionKey)LastChangeTokenName);
                var currentChangeToken = channel.GetCurrentChangeToken();

                if (currentChangeToken != lastChangeTokenFromCaller)
                {
                    // With no stored token, as on the first poll, there is no starting point, so
                    // no ids are returned and only the current token is saved.
                    if (lastChangeTokenFromCaller != null)
                    {
                        // Each changed id becomes a single-key MultiKeyValue holding a LongValue,
                        // matching the key shape the constructor enforces. ToArray runs the
                        // projection before the communicator is disposed.
                        var changedIDs = channel.GetChangedOrganizationProfileIds(lastChangeTokenFromCaller);
                        retVal = changedIDs.Select(changeRecord => new MultiKeyValue(
                             new IValue[] { (LongValue)changeRecord })).ToArray();
                    }

                    // The token is saved only after the changes were fetched. If the fetch throws,
                    // the old token stays and the next poll asks again from it.
                    changeState.SetValue((GroupedNameValueCollectionKey)LastChangeTokenName, currentChangeToken);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates the channel to the endpoint that the connector communicates with and sets the object graph limitation.
        /// </summary>
        private ISharePoint2010OrganisationProfileService CreateChannel(IGenericWCFCommunicator<ISharePoint2010OrganisationProfileService> communicator)
        {
            // The limit is written onto every operation's serializer behavior in the factory's
            // description before the channel is created from it. Find returns null for an
            // operation without DataContractSerializerOperationBehavior, and the assignment then
            // throws NullReferenceException.
            communicator.ChannelFactory.Endpoint.Contract.Operations.Visit((OperationDescription behaviour) =>
                {
                    behaviour.Behaviors.Find<DataContractSerializerOperationBehavior>().MaxItemsInObjectGraph = MaxItemsInObjectGraph;
                });

            return communicator.ChannelFactory.CreateChannel();
        }

        /// <summary>
        /// Replace any wide ampersands with normal UTF16 ampersands
        /// </summary>
        /// <param name="valueToCheck">The string to check</param>
        /// <returns>String with wide ampersands replaced</returns>
        private string ReplaceWideAmpersands(string valueToCheck)
        {
            // Replaces only the full-width ampersand, and only when the constructor flag is set;
            // for example A＆B becomes A&B. Non-empty strings are otherwise returned unchanged.
            if (_ReplaceWideAmpersands && !string.IsNullOrEmpty(valueToCheck))
            {
                return valueToCheck.Replace("＆", "&");
            }

            return valueToCheck ?? string.Empty;
        }
    }
}
