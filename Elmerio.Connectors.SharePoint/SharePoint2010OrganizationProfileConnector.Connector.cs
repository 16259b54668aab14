/*
 * Reads and writes SharePoint organisation profiles through a WCF service and converts between the
 * service's profile data and connector entities. Each public operation gets an agent from the
 * repository, hands it a callback that runs on a service channel, and does its work through the
 * private conversion helpers inside that callback. Two pieces of state are shared. The stored
 * value collection keyed by the connector id keeps a map from SharePoint profile id to IdM
 * reference, so a parent id can be turned into a reference. A profile type cache is filled the
 * first time an entity is converted for sending. A full read records the current change token
 * before paging, and a poll returns the ids changed since that token and then moves it forward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using Elmerio.Communicators;
using Elmerio.Communicators.OrganizationProfileManager;
using Elmerio.Connectors;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Communicator;
using ZenmeDor.IO;
using ZenmeDor.StoredValues;
using ZenmeDor.Value;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Manages the discovery and updates of organisation profiles in SharePoint using CSWS.
    /// </summary>
    public class SharePoint2010OrganizationProfileConnector : SharePointProfileConnectorBase, IMultiKeyedConnector, IMultiKeyedIdPollingConnector, IMultiKeyedSelectiveReadingConnector
    {
        #region Private Constants and Readonly Fields
        /// <summary>
        /// Well-known profile keys built from the organisation constants; these values travel in
        /// dedicated fields of the profile data rather than as generic properties.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey DisplayNameKey = (GroupedNameValueCollectionKey)OrganizationConstants.DisplayName.ToString();
        private static readonly GroupedNameValueCollectionKey LeadersKey = (GroupedNameValueCollectionKey)OrganizationConstants.Leaders.ToString();
        private static readonly GroupedNameValueCollectionKey MembersKey = (GroupedNameValueCollectionKey)OrganizationConstants.Members.ToString();
        private static readonly GroupedNameValueCollectionKey ParentOrganizationId = (GroupedNameValueCollectionKey)OrganizationConstants.ParentOrganizationId.ToString();
        /// <summary>
        /// The SharePoint profile id key; it is the single key of every multi-key value built here,
        /// and a value of 0 on an outgoing entity means no profile exists yet.
        /// </summary>
        private static readonly GroupedNameValueCollectionKey SchemaKeyName = (GroupedNameValueCollectionKey)OrganizationConstants.OrganizationId.ToString();
        /// <summary>
        /// Entries under these keys are left out of the generic property list in
        /// ConvertConnectorEntityToOrganizationProfileData, because that method fills them into
        /// named fields of the profile data instead.
        /// </summary>
        private static readonly HashSet<GroupedNameValueCollectionKey> NonGenericKeys
            = new HashSet<GroupedNameValueCollectionKey>
            {
                SchemaKeyName,
                DisplayNameKey,
                LeadersKey,
                MembersKey,
                ParentOrganizationId
            };
        #endregion

        #region Private Constants and Readonly Fields
        /// <summary>
        /// Group name for stored values that map a SharePoint profile id, written as an
        /// invariant-culture string, to the profile's IdM reference. For example, entry "42" holds
        /// "FIN".
        /// </summary>
        private const string SharePointToIdMMappingGroupName = "ProfileIdmMapping";
        #endregion

        #region Private Fields
        /// <summary>
        /// Identifies which agent GetAgent fetches from the repository for each call.
        /// </summary>
        private readonly Guid _AgentId;
        private readonly IAgentRepository _AgentRepository;
        private readonly WcfCommunicatorFactory<ISharePoint2010OrganisationProfileService> _CommunicatorFactory;
        private readonly ISharePoint2010OrganizationProfileConnectorInformation _ConnectorInformation;
        /// <summary>
        /// Keys that exist only on the identity broker side, namely the parent reference field and
        /// the breadcrumb field; they are never sent to SharePoint as properties.
        /// </summary>
        private readonly HashSet<GroupedNameValueCollectionKey> _IdentityBrokerOnlyKeys;
        /// <summary>
        /// Cache of SharePoint property name to type name. It starts empty and is filled once from
        /// GetSchema when the first entity is converted for sending.
        /// </summary>
        private readonly Dictionary<string, string> _ProfileTypes;
        /// <summary>
        /// Value names of the schema keys, passed with every add and update call to the service.
        /// </summary>
        private readonly string[] _SchemaValueNames;
        private readonly StoredValuesEngineAccessor _StoredValuesEngine;
        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates an instance of a <see cref="SharePoint2010OrganizationProfileConnector" /> with the given settings.
        /// </summary>
        public SharePoint2010OrganizationProfileConnector(Guid connectorId, IEntitySchema schema, string name, IConnectorEntityPartitionContextFactory contextFactory, ISharePoint2010OrganizationProfileConnectorInformation communicatorInformation, StoredValuesEngineAccessor storedValuesEngine, IAgentRepository agentRepository, Guid agentId)
            : base(connectorId, schema, name, contextFactory, communicatorInformation.DomainNameCaseChange)
        {
            if (communicatorInformation == null) throw new ArgumentNullException("communicatorInformation");
            if (agentRepository == null) throw new ArgumentNullException("agentRepository");

            _StoredValuesEngine = storedValuesEngine;
            _AgentRepository = agentRepository;
            _AgentId = agentId;
            _ConnectorInformation = communicatorInformation;
            // The IdM parent reference is rebuilt from the stored map when profiles are read, and
            // it is turned into a parent id when profiles are written. For this reason it must not
            // be sent back as an ordinary property.
            _IdentityBrokerOnlyKeys = new HashSet<GroupedNameValueCollectionKey> { (GroupedNameValueCollectionKey)communicatorInformation.IdMParentProfileReferenceField, ChangeDetectionConstants.ConnectorEntityIdBreadcrumbField };
            _ProfileTypes = new Dictionary<string, string>();

            var schemaValueNames = new List<string>();
            // Schema key value names are collected once here, so later add and update calls do not
            // walk the schema again.
            Schema.Keys.Visit(key => schemaValueNames.Add(key.ValueName));

            _SchemaValueNames = schemaValueNames.ToArray();

            _CommunicatorFactory = new WcfCommunicatorFactory<ISharePoint2010OrganisationProfileService>();
        }
        #endregion

        #region IConnector<IMultiKey> Implementation
        /// <summary>
        /// Adds the given entities to the organisation profile store associated with this connector.
        /// </summary>
        /// <param name="entities">The entities to add to the store.</param>
        /// <param name="results">The object to use to record any errors related to saves.</param>
        /// <exception cref="ArgumentNullException"/>
        public void AddEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            if (entities == null) throw new ArgumentNullException("entities");

            // The page is materialised so that it can be searched several times below, by IdM
            // reference, without enumerating the caller's sequence again.
            var agent = GetAgent();
            var entityPage = entities.ToArray();

            agent.Execute(
                _CommunicatorFactory,
                channel =>
                {
                    using (var context = ContextFactory.CreateComponent())
                    using (var storedValuesContext = _StoredValuesEngine.CreateComponent())
                    {
                        // Holds the id-to-reference map for this connector. FirstOrDefault gives
                        // null when the connector has no stored value collection yet.
                        var storedValues = storedValuesContext.StoredValues.FirstOrDefault(item => item.StoredValueCollectionId == ConnectorId);

                        // Sets each incoming entity's parent profile id from its parent reference
                        // before any of the entities are sent.
                        PopulateSharePointParentIDs(context.Entities, entityPage);

                        // The IdM reference of every incoming entity is used to ask SharePoint
                        // which of them already exist as profiles.
                        var sharePointIdMReferenceValues = entityPage.Select(entity => entity.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField)).ToArray();

                        // Profiles found here are converted with the stored map as well, so the
                        // map also picks up an entry for each of them.
                        var existingEntities = GetOrganizationProfilesWithIdmReference((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField, sharePointIdMReferenceValues, channel, storedValues).ToArray();

                        // Copies each existing profile's SharePoint id onto the incoming entity
                        // with the same IdM reference. This must happen before the updates below,
                        // because GetOrganizationProfileId would otherwise read 0. First throws if
                        // no incoming entity matches. When two incoming entities share one
                        // reference, only the first one gets the id.
                        existingEntities.Visit(
                            sharePointEntity =>
                            {
                                var idmProfileReference = sharePointEntity.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField);

                                var connectorEntity = entityPage.First(entity => entity.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField) == idmProfileReference);

                                connectorEntity.SetValue(SchemaKeyName, sharePointEntity.GetValueOrDefault<LongValue>(SchemaKeyName));
                            });

                        // The update is made with the incoming entity that matches each found
                        // profile, so the incoming values are written to the existing profile.
                        existingEntities.Visit(entity => UpdateEntity(entityPage.First(item => item.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField) == entity.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField)), channel, results));

                        // Incoming entities whose reference is not among these found profiles are
                        // treated as new and created one by one.
                        var existingIds = existingEntities.Select(entity => entity.GetValueEntry((GroupedNameValueCollectionKey) _ConnectorInformation.IdMReferenceField)).ToArray();

                        // The private AddEntity catches nothing. An exception here stops the
                        // remaining additions, and the SubmitChanges call below is then skipped.
                        entityPage.Where(entity => !existingIds.Contains(entity.GetValueEntry((GroupedNameValueCollectionKey) _ConnectorInformation.IdMReferenceField))).Visit(entity => AddEntity(entity, channel, storedValues));

                        // Saves the id-to-reference entries written by AddEntity and by the
                        // conversions above. This runs only after every addition has returned.
                        storedValuesContext.SubmitChanges();
                    }
                },
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Adds the given entity to the organisation profile store associated with this connector.
        /// </summary>
        /// <param name="entity">The entity values to use to create a new organisation profile.</param>
        /// <param name="results">The object to use to record any errors related to saves.</param>
        /// <exception cref="ArgumentNullException"/>
        public void AddEntity(IConnectorEntity entity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // Wraps the single entity so that it takes the same lookup path as a batch: update it
            // if its IdM reference already exists, otherwise create it.
            AddEntities(new[] { entity }, results);
        }

        /// <summary>
        /// Deletes all the organisation profiles in the store associated with this connector.
        /// </summary>
        public void DeleteAllEntities()
        {
            using (var context = ContextFactory.CreateComponent())
            {
                // The ids come from the entities held in the local context, not from a listing of
                // SharePoint itself. The context is still open while the deletions run.
                var entityIds = context.Entities.Select(entity => entity.GetMultiKeyValue(Key)).ToArray();

                DeleteEntities(entityIds, new ResultsForwarder());
            }
        }

        /// <summary>
        /// Deletes the organisation profiles with the given Ids from the store associated with this connector.
        /// </summary>
        /// <param name="entityIds">The Ids of the organisation profiles to delete.</param>
        /// <param name="results">The object to use to record any errors related to deletions.</param>
        /// <exception cref="ArgumentNullException"/>
        public void DeleteEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            if (entityIds == null) throw new ArgumentNullException("entityIds");

            var agent = GetAgent();

            agent.Execute(
                _CommunicatorFactory,
                channel => entityIds.Visit(
                    entityId =>
                    {
                        // Throws ArgumentException when a multi-key value has no key values.
                        var organizationProfileId = GetRecordIdFromMultiKeyValue(entityId);

                        channel.RemoveOrganizationProfile(organizationProfileId);
                    }),
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Deletes the organisation profile with the given Id from the store associated with this connector.
        /// </summary>
        /// <param name="entityId">The Id of the organisation profile to delete.</param>
        /// <param name="results">The object to use to record any errors related to deletions.</param>
        /// <exception cref="ArgumentNullException"/>
        public void DeleteEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            if (entityId == null) throw new ArgumentNullException("entityId");

            DeleteEntities(new[] { entityId }, results);
        }

        /// <summary>
        /// Returns all the organisation profiles registered with this collection.
        /// </summary>
        /// <returns>An enumerable collection of organisation profile connector entity instances.</returns>
        public IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState, System.Threading.CancellationToken cancellationToken)
        {
            var agent = GetAgent();

            // ToArray runs the lazy paging iterator to completion inside the callback, so every
            // page is fetched over this channel. It also means the change token is stored before
            // this method returns.
            return agent.Return(
                _CommunicatorFactory,
                channel => GetAllEntities(channel, storedValueState, cancellationToken).ToArray(),
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Returns the organisation profiles with the given Ids.
        /// </summary>
        /// <param name="entityIds">The Ids of the organisation profile to retrieve.</param>
        /// <returns>An enumerable collection of organisation profile connector entity instances.</returns>
        /// <exception cref="ArgumentNullException"/>
        public IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, System.Threading.CancellationToken cancellationToken)
        {
            if (entityIds == null) throw new ArgumentNullException("entityIds");

            var agent = GetAgent();

            return agent.Return(
                _CommunicatorFactory, 
                channel =>
                {
                    // Only the first key value of each multi-key is used, and it is cast directly.
                    // A key that is not a LongValue throws InvalidCastException.
                    var organisationProfileIds =
                        entityIds.Select(
                            multiKeyValue => (long) (LongValue) multiKeyValue.KeyValues.First()).ToArray();

                    // All requested profiles are fetched in one call. Ids with no matching profile
                    // are simply absent from the result, which is why GetEntity can return null.
                    var organizationProfiles = channel.GetOrganizationProfiles(organisationProfileIds);

                    using (var storedValuesContext = _StoredValuesEngine.CreateComponent())
                    {
                        var storedValues = storedValuesContext.StoredValues.FirstOrDefault(item => item.StoredValueCollectionId == ConnectorId);
                        // The conversion returns an array, so the stored values are read and
                        // written before the context below is disposed.
                        return ConvertProfilesToConnectorEntities(organizationProfiles, storedValues);
                    }
                },
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Returns the organisation profile with the given Id.
        /// </summary>
        /// <param name="entityId">The Id of the organisation profile to retrieve.</param>
        /// <returns>An organisation profile connector entity instance or null.</returns>
        /// <exception cref="ArgumentNullException"/>
        public IConnectorEntity GetEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId)
        {
            if (entityId == null) throw new ArgumentNullException("entityId");

            // Returns null when SharePoint returns no profile for the id.
            return GetEntities(new[] {entityId}, System.Threading.CancellationToken.None).FirstOrDefault();
        }

        /// <summary>
        /// Returns the schema for organisation profiles as known by the SharePoint web service.
        /// </summary>
        /// <returns> Returns an IEnumerable of PropertyInfoContract defining the property names and data types for
        ///  all organisation profiles. </returns>
        public IEnumerable<PropertyInfoContract> GetSchema()
        {
            var agent = GetAgent();

            // Each call makes a separate round trip through the agent. PopulateProfileTypes uses
            // this as well, even when it is already inside another operation's callback.
            return agent.Return(
                _CommunicatorFactory,
                channel => channel.GetSchema(),
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Returns a collection of changes consisting of the ids of objects that were changed since the given change token.
        /// </summary>
        /// <param name="changeState">The state defining the last change that was processed.</param>
        /// <returns>An enumerable collection of organisation profile changes.</returns>
        /// <exception cref="ArgumentNullException"/>
        public IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> PollIdChanges(IStoredValueCollection changeState, System.Threading.CancellationToken cancellationToken)
        {
            var agent = GetAgent();

            return agent.Return(
                _CommunicatorFactory,
                channel =>
                    {
                        // The token is null until a full read has stored one. In that case, and
                        // when the stored token equals the current one, the poll returns an empty
                        // array and leaves the state unchanged.
                        var changeToken = changeState.GetValueOrDefault<string>((GroupedNameValueCollectionKey)LastChangeTokenName);
                        var currentChangeToken = channel.GetCurrentChangeToken();

                        if (currentChangeToken != changeToken && changeToken != null)
                        {
                            // The stored token is advanced only after the changes have been read,
                            // so a failed read is retried from the old token on the next poll.
                            // ToArray forces the remote call before the token is advanced,
                            // rather than later during enumeration.
                            var newChangeIds = channel.GetChangedOrganizationProfileIds(changeToken);

                            // Each changed profile id becomes a single-key multi-key under the
                            // organisation id key, which is the same shape that
                            // GetRecordIdFromMultiKeyValue and GetEntities read back.
                            var changes = newChangeIds.Select(
                                changeRecord => new MultiKeyValue<GroupedNameValueCollectionKey>(
                                    new[]
                                    {
                                        (GroupedNameValueCollectionKey)OrganizationConstants.OrganizationId.ToString()
                                    },
                                    new[]
                                    {
                                        (IValue)(LongValue) changeRecord
                                    })).ToArray();

                            // The current token, captured before the changes were read, becomes
                            // the new baseline. Changes made after that moment are therefore
                            // reported by the next poll.
                            changeState.SetValue((GroupedNameValueCollectionKey)LastChangeTokenName, currentChangeToken);

                            return changes;
                        }

                        return new MultiKeyValue<GroupedNameValueCollectionKey>[0];
                    },
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Updates the organisation profiles with the given Ids with the supplied connector entities.
        /// </summary>
        /// <param name="entities">The connector entities to use to update the existing entities with.</param>
        /// <param name="originalEntities">The original form of the connector entities, as returned from the store.</param>
        /// <param name="results">The object to use to record any errors related to updates.</param>
        /// <exception cref="ArgumentNullException"/>
        public void UpdateEntities(IEnumerable<IConnectorEntity> entities, IEnumerable<IEntity> originalEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            if (entities == null) throw new ArgumentNullException("entities");

            var agent = GetAgent();
            // Materialised so that parent resolution and the updates walk the same entity
            // instances. The parent ids set by PopulateSharePointParentIDs are stored on these
            // objects.
            var entityPage = entities.ToArray();

            agent.Execute(
                _CommunicatorFactory,
                channel =>
                {
                    using (var context = ContextFactory.CreateComponent())
                    {
                        // Parent references must be resolved to SharePoint parent ids before any
                        // entity is converted for sending.
                        PopulateSharePointParentIDs(context.Entities, entityPage);
                        // The private UpdateEntity records each failure in the results, so one bad
                        // entity does not stop the rest of the page.
                        entityPage.Visit(entity => UpdateEntity(entity, channel, results));
                    }
                },
                _ConnectorInformation.MaxItemsInObjectGraph);
        }

        /// <summary>
        /// Updates the organisation profile with the given Id with the supplied connector entity.
        /// </summary>
        /// <param name="entity">The connector entity to use to update the existing entity with.</param>
        /// <param name="originalEntity">The original form of the connector entity, as returned from the store.</param>
        /// <param name="results">The object to use to record any errors related to updates.</param>
        /// <exception cref="ArgumentNullException"/>
        public void UpdateEntity(IConnectorEntity entity, IEntity originalEntity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // The original entity is passed through, but the update is built only from the new
            // entity's values.
            UpdateEntities(new[] { entity }, new[] { originalEntity }, results);
        }
        #endregion

        #region Private Methods
        private static string GetOrgUnitCodeFromParentDN(DistinguishedNameValue distinguishedNameValue)
        {
            // The parent reference is expected to be a single-component DN such as cn=FIN, as
            // written by ConvertProfileToConnectorEntity. Only the first component is read, so
            // extra components are ignored. A DN with no components throws.
            var dnComponent = (IDistinguishedNameComponent)distinguishedNameValue.Value.Components.First();

            // The (expectedly) only attribute value in the DN.
            return dnComponent.AttributeValue;
        }

        /// <summary>
        /// Returns the Organization Profile ID from the supplied <see cref="IConnectorEntity"/>.
        /// </summary>
        /// <param name="connectorEntity">The <see cref="IConnectorEntity"/> to retrieve the value from.</param>
        /// <returns>A <see cref="Int64"/>.</returns>
        private static long GetOrganizationProfileId(IConnectorEntity connectorEntity)
        {
            // A missing id gives 0. The service receives that value for profiles that do not exist
            // yet.
            return (long?)connectorEntity.GetValueOrDefault<LongValue>(SchemaKeyName) ?? 0;
        }

        /// <summary>
        /// Returns the Parent Organization Profile ID from the supplied <see cref="IConnectorEntity"/>.
        /// </summary>
        /// <param name="connectorEntity">The <see cref="IConnectorEntity"/> to retrieve the value from.</param>
        /// <returns>A <see cref="Nullable{Int64}"/>.</returns>
        private static long? GetParentOrganizationProfileId(IConnectorEntity connectorEntity)
        {
            // Absent parent means null, so a profile with no parent is sent without one instead of
            // with id 0.
            return connectorEntity.Contains(ParentOrganizationId) ? connectorEntity.GetValue<LongValue>(ParentOrganizationId).Value : (long?) null;
        }

        private static long GetRecordIdFromMultiKeyValue(MultiKeyValue<GroupedNameValueCollectionKey> entityId)
        {
            if (entityId == null) throw new ArgumentNullException("entityId");

            var keyValue = entityId.KeyValues.FirstOrDefault();

            if (keyValue == null) throw new ArgumentException("entityId");

            // Only the first key value counts, and it must be a LongValue, otherwise the cast
            // throws.
            return (long)(LongValue)keyValue;
        }

        private void AddEntity(IConnectorEntity connectorEntity, ISharePoint2010OrganisationProfileService communicatorChannel, IStoredValueCollection storedValues)
        {
            // The entity carries no profile id at this point, so the profile data holds 0 for it.
            var organizationProfileData = ConvertConnectorEntityToOrganizationProfileData(connectorEntity);
            var organizationProfileId = communicatorChannel.AddOrganizationProfile(organizationProfileData, _SchemaValueNames);

            // The id issued by SharePoint is written back onto the caller's entity, so the caller
            // can see which profile was created.
            connectorEntity.SetValue(SchemaKeyName, (LongValue)organizationProfileId);

            // Records new id to IdM reference in the map, so later reads can express children of
            // this profile as cn=reference. GetValue requires the entity to have an IdM reference.
            storedValues.SetValue(new GroupedNameValueCollectionKey(SharePointToIdMMappingGroupName, organizationProfileId.ToString(CultureInfo.InvariantCulture)), connectorEntity.GetValue<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField).Value);
        }

        /// <summary>
        /// Converts each account DN under the key to a user profile name and then to an account
        /// name string. A missing key gives an empty array rather than null.
        /// </summary>
        private string[] ConvertAccountNames(IConnectorEntity connectorEntity, GroupedNameValueCollectionKey key)
        {
            string[] accountNames = new string[0];

            if (connectorEntity.Contains(key))
            {
                accountNames = connectorEntity.GetValue<MultiValue<DistinguishedNameValue>>(key).Value.Select(accountDN => new {accountDN = accountDN, userProfileName = (IUserProfileName)ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)accountDN)}).Select(x => UserProfileToNameAdapter.Transform(x.userProfileName)).ToArray();
            }

            return accountNames;
        }

        private OrganizationProfileData ConvertConnectorEntityToOrganizationProfileData(IConnectorEntity connectorEntity)
        {
            if (connectorEntity == null) throw new ArgumentNullException("connectorEntity");

            // The type cache is filled once, on first use. If the service schema comes back empty,
            // it is requested again on every conversion.
            if (!_ProfileTypes.Any()) PopulateProfileTypes();

            // Every remaining entry becomes a generic property. The excluded ones are the
            // named-field keys and the broker-only keys, which are sent elsewhere or not at all.
            var propertyInfos = from valueEntry in connectorEntity
                from valueKey in new[] {valueEntry.Key}
                where !NonGenericKeys.Contains(valueKey) && !_IdentityBrokerOnlyKeys.Contains(valueKey)
                from valueKeyString in new[] {valueKey.ToString()} 
                select new PropertyDataContract
                {
                    // The GUID property is renamed here to its SharePoint spelling.
                    // SetPropertyToValueData makes the reverse rename when reading, so the two
                    // names round-trip.
                    Name = valueKeyString == "UserProfileGUID" ? "UserProfile_GUID" : valueKeyString,
                    Values = SharePoint2010Utilities.ConvertAttributeToValues(
                        valueEntry,
                        _ProfileTypes,
                        ReferenceValueToUserProfileNameAdapter,
                        UserProfileToNameAdapter)
                };

            var propertyInfoArray = propertyInfos.ToArray();

            // Leaders and members default to empty arrays. The parent id is null when none was
            // resolved, and the profile id is 0 for a new profile.
            var organizationProfileData = new OrganizationProfileData
            {
                DisplayName = (string)connectorEntity.GetValue<StringValue>(DisplayNameKey),
                Leaders = ConvertAccountNames(connectorEntity, LeadersKey),
                Members = ConvertAccountNames(connectorEntity, MembersKey),
                OrganizationProfileId = GetOrganizationProfileId(connectorEntity),
                ParentOrganizationProfileId = GetParentOrganizationProfileId(connectorEntity),
                Properties = propertyInfoArray
            };

            return organizationProfileData;
        }

        private IConnectorEntity ConvertProfileToConnectorEntity(OrganizationProfileData organizationProfileData, IStoredValueCollection storedValues)
        {
            if (organizationProfileData == null) throw new ArgumentNullException("organizationProfileData");

            var connectorEntity = new ConnectorEntity();

            // Only properties whose names exist in the schema are copied. Properties that produce
            // no value are skipped.
            organizationProfileData.Properties.Visit(property => SetPropertyToValueData(connectorEntity, property));

            connectorEntity.SetValue(DisplayNameKey, (StringValue)organizationProfileData.DisplayName);

            // The IdM reference is looked up under its configured field name. Without it the
            // profile cannot be mapped, so the read fails with a message that lists the property
            // names actually present.
            var idmProfileReferenceProperty = organizationProfileData.Properties.FirstOrDefault(property => property.Name == _ConnectorInformation.IdMReferenceField.ToString(CultureInfo.InvariantCulture));
            if(idmProfileReferenceProperty == null)
            {
                throw new Exception(String.Format(SharePointResources.MissingIdmProfileReferenceFieldMessageTemplate, organizationProfileData.DisplayName, _ConnectorInformation.IdMReferenceField, string.Join(", ", organizationProfileData.Properties.Select(property => property.Name))));
            }

            // Reading a profile also refreshes its entry in the map, using the first value of the
            // reference property. This lets later profiles in the same read resolve it as a
            // parent.
            storedValues.SetValue(new GroupedNameValueCollectionKey(SharePointToIdMMappingGroupName, organizationProfileData.OrganizationProfileId.ToString(CultureInfo.InvariantCulture)), idmProfileReferenceProperty.Values.First().ToString());

            // Leaders and members are set only when non-empty, so an empty list leaves the key
            // absent instead of holding an empty multi-value.
            if (organizationProfileData.Leaders.Any())
            {
                var leaders = CreateMembers(organizationProfileData.Leaders);

                connectorEntity.SetValue(LeadersKey, leaders);
            }

            if (organizationProfileData.Members.Any())
            {
                var members = CreateMembers(organizationProfileData.Members);

                connectorEntity.SetValue(MembersKey, members);
            }

            connectorEntity.SetValue(SchemaKeyName, (LongValue)organizationProfileData.OrganizationProfileId);

            if (organizationProfileData.ParentOrganizationProfileId != null)
            {
                connectorEntity.SetValue(ParentOrganizationId, (LongValue)organizationProfileData.ParentOrganizationProfileId.Value);
            }

            // The parent reference is set only when the parent's id is already in the map. A
            // parent that has not been read or added yet leaves the field unset. During a full
            // read, a parent with a higher id than its child is therefore missed until a later
            // read.
            if (organizationProfileData.ParentOrganizationProfileId != null && storedValues.Contains(new GroupedNameValueCollectionKey(SharePointToIdMMappingGroupName, organizationProfileData.ParentOrganizationProfileId.Value.ToString(CultureInfo.InvariantCulture))))
            {
                var parentProfileId = storedValues.GetValueOrDefault<string>(new GroupedNameValueCollectionKey(SharePointToIdMMappingGroupName, organizationProfileData.ParentOrganizationProfileId.Value.ToString(CultureInfo.InvariantCulture)));

                // The parent is expressed as a single cn component holding its IdM reference.
                // GetOrgUnitCodeFromParentDN reads this shape back when writing.
                connectorEntity.SetValue((GroupedNameValueCollectionKey)_ConnectorInformation.IdMParentProfileReferenceField, new DistinguishedNameValue(new DistinguishedName(new[] { new DistinguishedNameComponent(DNAttributeType.cn, parentProfileId) })));
            }

            return connectorEntity;
        }

        private IEnumerable<IConnectorEntity> ConvertProfilesToConnectorEntities(IEnumerable<OrganizationProfileData> profiles, IStoredValueCollection storedValues)
        {
            if (profiles == null) throw new ArgumentNullException("profiles");

            // Profiles are converted in order, so each conversion can use map entries written by
            // the ones before it. ToArray forces every conversion to run now, while the stored
            // values are still open.
            var connectorEntities = profiles.Select(profile=>ConvertProfileToConnectorEntity(profile, storedValues));

            return connectorEntities.ToArray();
        }

        private MultiValue<DistinguishedNameValue> CreateMembers(IEnumerable<string> members)
        {
            if (members == null) throw new ArgumentNullException("members");

            // Each SharePoint account name becomes a DN reference value. The array is built
            // eagerly, so the adapter runs once per member.
            var membersDNs =
                members.Select(
                    member =>
                        (DistinguishedNameValue) AccountNameToDistinguishedNameAdapter.Transform(member));

            return new MultiValue<DistinguishedNameValue>() { Value = membersDNs.ToArray() };
        }

        /// <summary>
        /// Converts the property data value to a <see cref="IValue"/>
        /// </summary>
        /// <param name="data">The data value to convert.</param>
        private IValue CreateValueTypeFromProfileData(PropertyDataContract data)
        {
            // The indexer assumes the name is in the schema; SetPropertyToValueData checks this
            // before calling.
            IEntitySchemaFieldDefinition fieldDef = Schema[data.Name];

            // initialize facts to string / pass through for values
            Func<object, object> valueDataConversionMethod = valueData => valueData;
            ValueType valueType = fieldDef.ValueType;
            IEntitySchemaValidator dataValidation = fieldDef.Validator;

            // For user profile types, each raw account name is converted to a DN reference before
            // validation.
            if ((valueType == ValueType.UserProfileName) ||
                (valueType == ValueType.UserProfileMultiValue))
            {
                valueDataConversionMethod =
                    (valueData => AccountNameToDistinguishedNameAdapter.Transform(valueData.ToString()));
            }

            var valuesToUse = data.Values;

            // String values first have fullwidth ampersands replaced, if configured, and are then
            // HTML-decoded twice, so doubly encoded text comes out plain. For example, "&amp;amp;"
            // becomes "&amp;" and then "&".
            if (valueType == ValueType.StringMultiValued || valueType == ValueType.StringValue)
            {
                valuesToUse =
                    valuesToUse.Select(x => HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(ReplaceWideAmpersands(x.ToString())))).ToArray();
            }

            // Multi-valued fields take every value. Single-valued fields take only the first value
            // and ignore the rest.
            if (valuesToUse.Any())
            {
                return fieldDef.MultiValued
                    ? dataValidation.CreateValue(valuesToUse.Select(item => valueDataConversionMethod(item)))
                    : dataValidation.CreateValue(valueDataConversionMethod(valuesToUse.First()));
            }
            
            // No values yields null, and the caller then leaves the key unset.
            return null;
        }

        private Elmerio.Connectors.ISharePointWCFAgent GetAgent()
        {
            return _AgentRepository.GetAgent<ISharePointWCFAgent>(_AgentId);
        }

        private IEnumerable<IConnectorEntity> GetAllEntities(ISharePoint2010OrganisationProfileService channel, IStoredValueCollection storedValueState, System.Threading.CancellationToken cancellationToken)
        {
            // capture the current change token
            storedValueState.SetValue((GroupedNameValueCollectionKey)LastChangeTokenName, channel.GetCurrentChangeToken());

            // Paging starts at record id 1, and each request asks for up to PageSize profiles from
            // that id onward.
            var recordId = 1L;
            bool continueLoop;

            do
            {
                var pageData = channel.GetOrganizationProfilePage(recordId, _ConnectorInformation.PageSize);
                // An empty page is the only stop condition.
                continueLoop = pageData.Any();

                if (continueLoop)
                {
                    var lastRecordId = 0L;

                    foreach (var profile in pageData)
                    {
                        // Cancellation is checked before each profile is handed out, so it can
                        // interrupt a read partway through a page.
                        cancellationToken.ThrowIfCancellationRequested();

                        lastRecordId = Math.Max(lastRecordId, profile.OrganizationProfileId);
                        yield return ConvertProfileToConnectorEntity(profile, storedValueState);
                    }

                    // The next page starts just past the highest id seen. For example, a page with
                    // ids 3, 7 and 5 leads to a request starting at 8, whatever order the ids came
                    // in.
                    recordId = lastRecordId + 1;
                }
            } while (continueLoop);
        }

        private IEnumerable<IConnectorEntity> GetOrganizationProfilesWithIdmReference(GroupedNameValueCollectionKey idMProfileReferenceFieldName, StringValue[] idmProfileReferenceValues, ISharePoint2010OrganisationProfileService channel, IStoredValueCollection storedValues)
        {
            // An empty reference list skips the remote call and reports that no profiles exist.
            if (idmProfileReferenceValues.Any())
            {
                var organizationProfiles = channel.GetOrganizationProfilesForProperty(idMProfileReferenceFieldName.ToString(), idmProfileReferenceValues.Select(value=>value.Value).ToArray());

                return ConvertProfilesToConnectorEntities(organizationProfiles, storedValues);
            }

            return Enumerable.Empty<IConnectorEntity>();
        }

        private void PopulateProfileTypes()
        {
            // Every call overwrites entries by name, so calling it again does not fail on
            // duplicate names.
            GetSchema().Visit(
                fieldDefinition => _ProfileTypes[fieldDefinition.Name] = fieldDefinition.Type);
        }

        private void PopulateSharePointParentIDs(IEnumerable<IConnectorEntity> contextEntities, IEnumerable<IConnectorEntity> saveEntities)
        {
            saveEntities.Visit(
                entity =>
                {
                    // Entities without a parent reference keep whatever parent id they already
                    // carry.
                    if (entity.Contains((GroupedNameValueCollectionKey)_ConnectorInformation.IdMParentProfileReferenceField))
                    {
                        // The parent is found among the context entities that have a SharePoint
                        // id: it is the one whose IdM reference equals the cn value in this
                        // entity's parent DN. Context entities without an IdM reference would
                        // throw here.
                        var parentEntity = contextEntities.FirstOrDefault(
                            contextEntity => contextEntity.Contains(SchemaKeyName) && contextEntity.GetValue<StringValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMReferenceField).Value.Equals(GetOrgUnitCodeFromParentDN(entity.GetValue<DistinguishedNameValue>((GroupedNameValueCollectionKey)_ConnectorInformation.IdMParentProfileReferenceField))));

                        if(parentEntity!=null)
                        {
                            // A parent that is not found in the context leaves the parent id
                            // unset. The profile is then sent without a parent id, or with one the
                            // entity already carried.
                            entity.SetValue(ParentOrganizationId, parentEntity.GetValue<LongValue>(SchemaKeyName));
                        }
                    }
                });
        }

        private string ReplaceWideAmpersands(string valueToCheck)
        {
            // Runs only when configured and when there is a value; otherwise the input is returned
            // as it is.
            if (_ConnectorInformation.ReplaceWideAmpersands && !String.IsNullOrEmpty(valueToCheck))
            {
                return valueToCheck.Replace("＆", "&");
            }

            return valueToCheck;
        }

        private void SetPropertyToValueData(IConnectorEntity connectorEntity, PropertyDataContract property)
        {
            // The incoming property's name is changed in place as well.
            // CreateValueTypeFromProfileData relies on this, because it looks up the schema under
            // the renamed name.
            string key = property.Name = (property.Name == "UserProfile_GUID") ? "UserProfileGUID" : property.Name;
            if (Schema.ContainsKey(key))
            {
                var valueData = CreateValueTypeFromProfileData(property);
                if (valueData != null)
                {
                    connectorEntity.SetValue(key, valueData);
                }
            }
        }

        private void UpdateEntity(IConnectorEntity entity, ISharePoint2010OrganisationProfileService communicatorChannel, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            try
            {
                // A conversion failure is caught just like a service failure, and both are
                // recorded against this entity.
                var organizationProfileData = ConvertConnectorEntityToOrganizationProfileData(entity);
                communicatorChannel.UpdateOrganizationProfile(organizationProfileData, _SchemaValueNames);
            }
            catch (Exception err)
            {
                results.SetFailed(entity, err);
            }
        }
        #endregion
    }
}
