namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Web;
    using Elmerio.Communicators.UserProfileManager;
    using Elmerio.Extensions;
    using ZenmeDor;
    using ZenmeDor.IO.LDAP;
    using ZenmeDor.WCFCommunicator;
    using Elmerio.Repository;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The share point 2010 user profile connector.
    /// </summary>
    public class SharePoint2010UserProfileConnector : SharePointUserProfileConnectorBase
    {
        /// <summary>
        /// The _ enforce sid history.
        /// </summary>
#pragma warning disable 414
        private readonly bool _EnforceSidHistory;
        private readonly int _PageSize;
#pragma warning restore 414

        /// <summary>
        /// The _ profile types.
        /// </summary>
        private readonly Dictionary<string, string> _ProfileTypes;

        /// <summary>
        /// The _ schema value names.
        /// </summary>
        private readonly string[] _SchemaValueNames;

        /// <summary>
        /// The <see cref="SharePoint2010UserProfileConnector"/> class.
        /// </summary>
        /// <param name="communicatorInformation">
        /// The communicator information.
        /// </param>
        /// <param name="connectorId">
        /// The connector Id.
        /// </param>
        /// <param name="schema">
        /// The schema.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="connectorGroup">
        /// The connector Group.
        /// </param>
        /// <param name="contextFactory">
        /// The context Factory.
        /// </param>
        /// <param name="enforceSidHistory">
        /// The enforce Sid History.
        /// </param>
        /// <param name="pageSize">
        /// The size of communication pages.
        /// </param>
        /// <param name="maxItemsInObjectGraph">
        /// The maximum number of items in a set of data to be (de)serialized.
        /// </param>
        /// <param name="replaceWideAmpersands">
        /// The replace wide ampersands.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Any required parameter is null.
        /// </exception>
        public SharePoint2010UserProfileConnector(
            IGenericWCFCredentialsCommunicatorInformation communicatorInformation,
            Guid connectorId,
            IEntitySchema schema,
            string name,
            IConnectorGroup connectorGroup,
            IConnectorEntityPartitionContextFactory contextFactory,
            bool enforceSidHistory,
            int pageSize,
            int maxItemsInObjectGraph,
            bool replaceWideAmpersands)
            : base(connectorId, schema, name, connectorGroup, contextFactory)
        {
            if (communicatorInformation == null)
            {
                throw new ArgumentNullException("communicatorInformation");
            }

            this.CommunicatorInformation = communicatorInformation;
            this._EnforceSidHistory = enforceSidHistory;
            this._PageSize = pageSize;
            // This field is held per connector instance. The same holds for the wide ampersand
            // option.
            MaxItemsInObjectGraph = maxItemsInObjectGraph;
            _ReplaceWideAmpersands = replaceWideAmpersands;
            this._ProfileTypes = new Dictionary<string, string>();

            // The schema key names are collected once and sent with every add and update, so the
            // service sees the full set of managed properties.
            var schemaValueNames = new List<string>();
            this.Schema.Keys.Visit(key => schemaValueNames.Add(key.ValueName));
            this._SchemaValueNames = schemaValueNames.ToArray();

            // Get the server schema
            using (var proxy = this.CreateCommunicator())
            {
                var communicatorChannel = proxy.ChannelFactory.CreateChannel();
                var serverSchema = communicatorChannel.GetSchema();
                foreach (var schemaEntry in serverSchema)
                {
                    // The indexer is used instead of Add so that a name repeated in the server
                    // schema overwrites the earlier entry rather than throwing.
                    this._ProfileTypes[schemaEntry.Name] = schemaEntry.Type;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the communicator information.
        /// </summary>
        private IGenericWCFCredentialsCommunicatorInformation CommunicatorInformation { get; set; }

        /// <summary>
        /// The max items in object graph.
        /// </summary>
        private int MaxItemsInObjectGraph;

        private bool _ReplaceWideAmpersands;

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an entity with the specified ID from the connector.
        /// </summary>
        /// <param name="entityId">
        /// The MultiKeyValue identifier of the entity being deleted.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The value of <paramref name="entityId"/> is null.
        /// </exception>
        public override void DeleteEntity(MultiKeyValue entityId)
        {
            if (entityId == null)
            {
                throw new ArgumentNullException("entityId");
            }

            this.DeleteEntities(new[] { entityId });
        }

        /// <summary>
        /// The create communicator.
        /// </summary>
        /// <returns>
        /// Returns a generic communicator.
        /// </returns>
        private IGenericWCFCommunicator<ISharePoint2010UserProfileService> CreateCommunicator()
        {
            var factory = new GenericWCFCredentialsCommunicatorFactory<ISharePoint2010UserProfileService>();
            return factory.CreateComponent(this.CommunicatorInformation);
        }

        /// <summary>
        /// Deletes the entities with the specified ID's from the connector.
        /// </summary>
        /// <param name="entityIds">The ID's of the entities to delete.</param>
        public override void DeleteEntities(IEnumerable<MultiKeyValue> entityIds)
        {
            using (var communicator = CreateCommunicator())
            {
                var communicatorChannel = CreateChannel(communicator);
                // Only the first key value is used and it must be a distinguished name; any other
                // value type fails the cast.
                var userProfileNames =
                    entityIds.Select(entityId => new { entityId, userProfileDn = (DistinguishedNameValue)entityId.KeyValues[0] })
                        .Select(x => new { x, userProfileDnValue = ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)x.userProfileDn) })
                        .Select(x => UserProfileToNameAdapter.Transform(x.userProfileDnValue));
                // Profiles are removed one call per name. A failure stops the loop, leaving the
                // profiles already removed gone and the rest in place.
                userProfileNames.Visit(communicatorChannel.RemoveProfileByName);
            }
        }

        /// <summary>
        /// The create channel.
        /// </summary>
        /// <param name="communicator">
        /// The communicator.
        /// </param>
        /// <returns>
        /// Returns The elmerio.communicators.user profile manager. i share point 2010 user profile service.
        /// </returns>
        private ISharePoint2010UserProfileService CreateChannel(
            IGenericWCFCommunicator<ISharePoint2010UserProfileService> communicator)
        {
            // Every operation on the contract gets the same limit. Find returns null for an
            // operation without a DataContractSerializerOperationBehavior, which would throw here.
            communicator.ChannelFactory.Endpoint.Contract.Operations.Visit(behaviour =>
                behaviour.Behaviors.Find<DataContractSerializerOperationBehavior>().MaxItemsInObjectGraph =
                MaxItemsInObjectGraph);

            return communicator.ChannelFactory.CreateChannel();
        }

        /// <summary>
        /// Deletes all the entities managed by the connector.
        /// </summary>
        public override void DeleteAllEntities()
        {
            using (var communicator = this.CreateCommunicator())
            {
                using (var context = this.ContextFactory.CreateComponent())
                {
                    var serviceClient = CreateChannel(communicator);
                    var entities = context.Entities;
                    // Profiles are removed for every entity in the local partition context, not
                    // for every profile on the server.
                    entities.Visit(
                        entity =>
                        {
                            IUserProfileName userProfileName = this.GetUserProfileNameFromEntity(entity);
                            string profileName = UserProfileToNameAdapter.Transform(userProfileName);
                            serviceClient.RemoveProfileByName(profileName);
                        });
                }
            }
        }

        /// <summary>
        /// Polls for changes to entities in the connector.
        /// </summary>
        /// <param name="changeState">
        /// The state used to track changes.
        /// </param>
        /// <returns>
        /// An enumerable of multi key value's representing the ID's of entities that have changed.
        /// </returns>
        public override IEnumerable<MultiKeyValue> PollChanges(IStoredValueCollection changeState)
        {
            var changes = new MultiKeyValue[0];
            using (var communicator = this.CreateCommunicator())
            {
                var communicatorChannel = CreateChannel(communicator);
                string lastChangeToken = changeState.GetValueOrDefault<string>(LastChangeTokenName);
                string currentToken = communicatorChannel.GetCurrentChangeToken();

                // Nothing is written back when the token has not moved, so polling an idle service
                // always returns an empty array.
                if (currentToken != lastChangeToken)
                {
                    // On the first poll there is no stored token, so no changes are reported; the
                    // current token is only recorded as the starting point.
                    if (lastChangeToken != null)
                    {
                        var changedNames = communicatorChannel.GetChangedProfileNames(lastChangeToken);
                        changes = changedNames.Select(changeName => new
                        {
                            changeName,
                            accountDn = this.AccountNameToDistinguishedNameAdapter.Transform(changeName)
                        })
                            .Select(x => new MultiKeyValue(new IValue[] { (DistinguishedNameValue)x.accountDn }))
                            .ToArray();
                    }

                    // The token is saved only after the changed names have been read and
                    // converted. If the service call or a name conversion throws, the old token is
                    // kept and the same changes are fetched again on the next poll.
                    changeState.SetValue(LastChangeTokenName, currentToken);
                }
            }

            return changes;
        }

        /// <summary>
        /// Modifies an anchor for an entity in the connector.
        /// </summary>
        /// <param name="oldKey">
        /// The old key of the anchor.
        /// </param>
        /// <param name="newKey">
        /// The new key of the anchor.
        /// </param>
        public override void ModifyAnchor(MultiKeyValue oldKey, MultiKeyValue newKey)
        {
            string oldQuery = UserProfileToNameAdapter.Transform(ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)(DistinguishedNameValue)oldKey.KeyValues[0]));
            string newQuery = UserProfileToNameAdapter.Transform(ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)(DistinguishedNameValue)newKey.KeyValues[0]));

            // The check runs before any connection is opened, so a migration from a name onto
            // itself never reaches the service.
            SharePointUtilities.PreventSelfMigration(oldQuery, newQuery);

            using (var communicator = this.CreateCommunicator())
            {
                var communicatorChannel = CreateChannel(communicator);
                // The old and new anchors go through the same DN-to-name conversion as delete and
                // get, so both are given to the service in the same account name form.
                communicatorChannel.MigrateUserProfile(string.Empty, oldQuery, newQuery, this._EnforceSidHistory);
            }
        }

        /// <summary>
        /// Adds an entity to the data store managed by the connector.
        /// </summary>
        /// <param name="entity">
        /// The entity to add to the data store.
        /// </param>
        /// <param name="communicatorChannel">
        /// The communicator Channel.
        /// </param>
        private void AddEntity(IConnectorEntity entity, ISharePoint2010UserProfileService communicatorChannel)
        {
            IUserProfileName userProfileName = this.GetUserProfileNameFromEntity(entity);
            string profileName = UserProfileToNameAdapter.Transform(userProfileName);
            PropertyDataContract[] profileData = this.ConvertConnectorEntityToPropertyData(entity);
            communicatorChannel.AddProfile(profileName, profileData, this._SchemaValueNames);
        }

        /// <summary>
        /// Updates an entity in the data store.
        /// </summary>
        /// <param name="entity">
        /// The entity to be modified in the data store.
        /// </param>
        /// <param name="communicatorChannel">
        /// The communicator channel to use for communication.
        /// </param>
        private void UpdateEntity(IConnectorEntity entity, ISharePoint2010UserProfileService communicatorChannel)
        {
            IUserProfileName userProfileName = this.GetUserProfileNameFromEntity(entity);
            string profileName = UserProfileToNameAdapter.Transform(userProfileName);
            PropertyDataContract[] profileData = this.ConvertConnectorEntityToPropertyData(entity);
            communicatorChannel.UpdateProfile(profileName, profileData, this._SchemaValueNames);
        }

        /// <summary>
        /// The convert connector entity to property data.
        /// </summary>
        /// <param name="entity">
        /// The entity.
        /// </param>
        /// <returns>
        /// Returns The property data contract array.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The entity is not allowed to be null
        /// </exception>
        private PropertyDataContract[] ConvertConnectorEntityToPropertyData(IConnectorEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            var convertedEntity =
                entity.Select(valueEntry => new { valueEntry, valueKey = valueEntry.Key.ToString() })
                    .Select(
                        x =>
                        new PropertyDataContract
                            {
                                Name = x.valueKey == "UserProfileGUID" ? "UserProfile_GUID" : x.valueKey,
                                Values =
                                    SharePoint2010Utilities.ConvertAttributeToValues(
                                        x.valueEntry,
                                        this._ProfileTypes,
                                        this.ReferenceValueToUserProfileNameAdapter,
                                        this.UserProfileToNameAdapter)
                            }).ToArray();

            return convertedEntity;
        }

        /// <summary>
        /// Saves an entity to either permanent or intermediate data store managed by the connector.
        /// </summary>
        /// <param name="entity">
        /// The entity to be saved.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The value of <paramref name="entity"/> is null.
        /// </exception>
        public override void SaveEntity(IConnectorEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            this.SaveEntities(new[] { entity });
        }

        /// <summary>
        /// Gets the entity with the specified ID from the connector.
        /// </summary>
        /// <param name="entityId">
        /// The MultiKeyValue identifier of the entity being retrieved.
        /// </param>
        /// <returns>
        /// Returns the entity with the specified ID from the connector.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The value of <paramref name="entityId"/> is null.
        /// </exception>
        public override IConnectorEntity GetEntity(MultiKeyValue entityId)
        {
            if (entityId == null)
            {
                throw new ArgumentNullException("entityId");
            }

            // When the service returns no profile for the id, null is returned.
            return this.GetEntities(new[] { entityId }).FirstOrDefault();
        }

        /// <summary>
        /// Gets an enumerable of entities with the specified ID's from the connector.
        /// </summary>
        /// <param name="entityIds">
        /// The MultiKeyValue identifiers of the entities being retrieved.
        /// </param>
        /// <returns>
        /// Returns the an enumerable of entities with the specified ID's from the connector.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="entityIds"/> is null.
        /// </exception>
        public override IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds)
        {
            if (entityIds == null)
            {
                throw new ArgumentNullException("entityIds");
            }

            using (var communicator = this.CreateCommunicator())
            {
                var communicatorChannel = CreateChannel(communicator);
                var userProfileNames =
                    entityIds.Select(entityId => new { entityId, userProfileDn = (DistinguishedNameValue)entityId.KeyValues[0] })
                        .Select(x => new { x, userProfileDnValue = ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)x.userProfileDn) })
                        .Select(x => UserProfileToNameAdapter.Transform(x.userProfileDnValue))
                        .ToArray();

                // Results are converted in the order the service returns them. Nothing here ties
                // them back to the requested ids.
                PropertyDataContract[][] profileData = communicatorChannel.GetProfilesByName(userProfileNames);
                var convertedProfileData = profileData.Select(profile => this.ConvertConnectorEntityFromPropertyData(profile)).ToArray();
                return convertedProfileData;
            }
        }

        /// <summary>
        /// The get record id.
        /// </summary>
        /// <param name="profile">
        /// The profile.
        /// </param>
        /// <returns>
        /// Returns a long.
        /// </returns>
        private long GetRecordId(IEnumerable<PropertyDataContract> profile)
        {
            // RecordID contanis the int number that increments with each change in the UserProfileChanges table.
            // By using this in our change tokens, we will get the next change.
            PropertyDataContract recordIdProperty = profile.Single(key => key.Name == "RecordId");
            return (long)((object[])recordIdProperty.Values).Single();
        }

        /// <summary>
        /// The convert connector entity from property data.
        /// </summary>
        /// <param name="profile">
        /// The profile.
        /// </param>
        /// <returns>
        /// Returns The elmerio.framework.i connector entity.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The profile is not allowed to be null
        /// </exception>
        private IConnectorEntity ConvertConnectorEntityFromPropertyData(PropertyDataContract[] profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            var convertedEntity = new ConnectorEntity();

            // The assignment inside the anonymous object renames the property on the service's own
            // PropertyDataContract in place, so the array passed in is changed as well. The
            // service name "UserProfile_GUID" maps to the schema key "UserProfileGUID", the
            // reverse of the mapping in ConvertConnectorEntityToPropertyData. Properties the
            // schema does not know, and properties with no values, are dropped.
            var attributeMap =
                profile.Select(items => new { items, key = items.Name = items.Name == "UserProfile_GUID" ? "UserProfileGUID" : items.Name }).Where(x => this.Schema.ContainsKey(x.key)).Select(x => new { x, value = CreateValueTypeFromProfileData(x.items) }).Where(x => x.value != null).Select(x => new KeyValuePair<GroupedNameValueCollectionKey, IValue>(
                        x.x.key,
                        x.value));

            attributeMap.Visit(item => convertedEntity.SetValue(item.Key, item.Value));

            return convertedEntity;
        }

        /// <summary>
        /// The create value type from profile data.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// Returns The elmerio.framework.i value.
        /// </returns>
        private IValue CreateValueTypeFromProfileData(PropertyDataContract data)
        {
            IValue convertedValue;
            var attributeDefinition = this.Schema[(GroupedNameValueCollectionKey)data.Name];
            var valueDataConversionMethod = new Func<object, object>(valueData => valueData);
            var valueType = attributeDefinition.ValueType;
            var valueDefinition = attributeDefinition.Validator;

            if (valueType == ValueType.ReferenceValue || valueType == ValueType.ReferenceValueMultiValue)
            {
                // Reference values arrive as account names and are turned back into distinguished
                // names before the value is created.
                valueDataConversionMethod = valueData => this.AccountNameToDistinguishedNameAdapter.Transform(valueData.ToString());
            }

            var values = data.Values;
            if (valueType == ValueType.StringValue || valueType == ValueType.StringValueMultiValue)
            {
                // Retained this code as Microsoft can set the wrong encoding which can result in the casting errors
                values =
                    values.Select(x => (object)HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(ReplaceWideAmpersands((string)x))))
                        .ToArray();
            }

            if (values.Any())
            {
                // A single-valued attribute takes only the first value and ignores the rest.
                convertedValue = !attributeDefinition.MultiValued
                                     ? valueDefinition.CreateValue(valueDataConversionMethod(values.First()))
                                     : valueDefinition.CreateValue(values.Select(item => valueDataConversionMethod(item)));

                return convertedValue;
            }

            return null;
        }

        /// <summary>
        /// Gets all entities managed by the connector.
        /// </summary>
        /// <param name="storedValueState">
        /// The stored Value State.
        /// </param>
        /// <returns>
        /// Returns The elmerio.framework.i connector entity[].
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="storedValueState"/> is null.
        /// </exception>
        public override IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState)
        {
            if (storedValueState == null)
            {
                throw new ArgumentNullException("storedValueState");
            }

            using (var communicator = this.CreateCommunicator())
            {
                var communicatorChannel = CreateChannel(communicator);
                // The current change token is stored before any page is read, so changes made
                // while the full read runs are returned by the next PollChanges rather than lost.
                // The key is written as a literal here but read through LastChangeTokenName in
                // PollChanges; the two must name the same stored value.
                storedValueState.SetValue("lastChangeToken", communicatorChannel.GetCurrentChangeToken());
                long startIndex = 1;
                bool pageRetrieved = false;
                do
                {
                    // The method is an iterator, so the communicator stays open and the token is
                    // written only once the caller starts enumerating; no request is sent until
                    // then.
                    PropertyDataContract[][] pageProfileData = communicatorChannel.GetProfilePage(startIndex, this._PageSize);

                    pageRetrieved = pageProfileData.Any();

                    if (pageRetrieved)
                    {
                        long recordIdIndex = 0;
                        foreach (var profile in pageProfileData)
                        {
                            // Each profile must carry exactly one RecordId property holding
                            // exactly one value that unboxes as a long; Single and the unboxing
                            // cast throw otherwise, which stops the enumeration part way through.
                            recordIdIndex = Math.Max(this.GetRecordId(profile), recordIdIndex);
                            var convertedProfileData = this.ConvertConnectorEntityFromPropertyData(profile);
                            yield return convertedProfileData;
                        }

                        // Paging is keyed on the highest RecordId seen, not on a count of rows. If
                        // a page returns record ids 1, 4 and 9, the next request starts at 10. The
                        // loop ends only when the service returns an empty page.
                        startIndex = recordIdIndex + 1;
                    }
                }
                while (pageRetrieved);
            }
        }

        /// <summary>
        /// The replace wide ampersands.
        /// </summary>
        /// <param name="valueToCheck">
        /// The value to check.
        /// </param>
        /// <returns>
        /// Returns The System.String.
        /// </returns>
        private string ReplaceWideAmpersands(string valueToCheck)
        {
            // Null or empty input always gives an empty string, whatever the option is set to.
            if (string.IsNullOrEmpty(valueToCheck))
            {
                return string.Empty;
            }

            return _ReplaceWideAmpersands ? valueToCheck.Replace("＆", "&") : valueToCheck;
        }

        #endregion
    }
}
