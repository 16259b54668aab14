using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Communicator;
using ZenmeDor.Notification;
using ZenmeDor.Password;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Wraps a  <see cref="GoogleAgent"/> with monitor notifications raised.
    /// </summary>
    [NotImplementedGuard(new string[] { })]
// ReSharper disable once ClassNeverInstantiated.Global
    public class GoogleAgentNotificationDecorator : IGoogleAgent
    {
        // The wrapped agent does all directory work; this class only adds the monitoring notices
        // around writes.
        private readonly IGoogleAgent _GoogleAgent;

        private readonly INotificationMessageService _MessageService;

        private readonly IIdentityBrokerBranding _Branding;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleAgentNotificationDecorator" /> class.
        /// </summary>
        /// <param name="googleAgent">The directory agent.</param>
        /// <param name="messageService">The message service.</param>
        /// <param name="branding">The branding.</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public GoogleAgentNotificationDecorator(IGoogleAgent googleAgent, INotificationMessageService messageService, IIdentityBrokerBranding branding)
        {
            // All three are needed by every write method, so they are checked here rather than at
            // each call.
            if (googleAgent == null) { throw new ArgumentNullException("googleAgent"); }
            if (messageService == null) { throw new ArgumentNullException("messageService"); }
            if (branding == null) { throw new ArgumentNullException("branding"); }

            _GoogleAgent = googleAgent;
            _MessageService = messageService;
            _Branding = branding;
        }

        #region IGoogleAgent Members

        /// <summary>
        /// Gets the agent information.
        /// </summary>
        /// <value>
        /// The agent information.
        /// </value>
        public IGoogleAgentInformation AgentInformation
        {
            get { return _GoogleAgent.AgentInformation; }
        }

        /// <summary>
        /// Users the get pages.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public IEnumerable<IEnumerable<IConnectorEntity>> UserGetPages(IEntitySchema schema, ListRequestType requestType, string query)
        {
            // Reads pass straight through with no notices; only writes are monitored.
            return _GoogleAgent.UserGetPages(schema, requestType, query);
        }

        /// <summary>
        /// Users the add.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="passwordGenerator">The password generator.</param>
        /// <param name="results">The results.</param>
        public void UserAdd(IConnectorEntity[] entities, IEntitySchema schema, IPasswordGenerator passwordGenerator, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // Creating the notifier raises the started notice, and disposing it at the end of the
            // using block ends the task.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new UserAddNotificationFactory(entities, schema)))
            {
                try
                {
                    // Failures reported through results that do not throw reach neither the catch
                    // block nor the errored notice.
                    _GoogleAgent.UserAdd(entities, schema, passwordGenerator, results);
                }
                catch (Exception e)
                {
                    // The errored notice goes out before the rethrow, while the notifier has not
                    // yet been disposed.
                    notifier.Errored(e);
                    // A bare throw keeps the original stack trace, so callers see the agent's
                    // exception unchanged.
                    throw;
                }
            }
        }

        /// <summary>
        /// Users the update.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="matchingEntities">The matching entities.</param>
        /// <param name="results">The results.</param>
        public void UserUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // Only the count of matching entities goes into the notice, and a null dictionary
            // throws here before the agent is called.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new UserUpdateNotificationFactory(entities, schema, matchingEntities.Count)))
            {
                try
                {
                    _GoogleAgent.UserUpdate(entities, schema, matchingEntities, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Users the delete.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <param name="results">The results.</param>
        public void UserDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // The notice is built from the keys alone, because a delete carries no entity data.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new UserDeleteNotificationFactory(keys)))
            {
                try
                {
                    _GoogleAgent.UserDelete(keys, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets the user password.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="password">The password.</param>
        public void SetUserPassword(MultiKeyValue<GroupedNameValueCollectionKey> key, string password)
        {
            // Password changes pass through with no notice, which keeps the password out of every
            // notice.
            _GoogleAgent.SetUserPassword(key, password);
        }

        /// <summary>
        /// Users the type of the object change.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="oldKey">The old key.</param>
        /// <param name="newKey">The new key.</param>
        public void UserModifyAnchor(IEntitySchema schema, IConnectorEntity entity, MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey)
        {
            // Anchor changes pass through without a notice.
            _GoogleAgent.UserModifyAnchor(schema, entity, oldKey, newKey);
        }

        /// <summary>
        /// Get Groups.
        /// </summary>
        /// <param name="connectorName">Name of the connector.</param>
        /// <param name="schema"></param>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="manageGroupSettings">if set to <c>true</c> [manage group settings].</param>
        /// <param name="manageExternalGroupMembers">if set to <c>true</c> [manage external group members].</param>
        /// <param name="internalGroupEmailSuffixes"></param>
        /// <param name="groupMembersReadMethod">The group members get method.</param>
        /// <param name="adapterPartitionContextFactory">The adapter partition context factory.</param>
        /// <param name="userAdapterId">The user adapter identifier.</param>
        /// <param name="userIdField">The user identifier field.</param>
        /// <param name="groupAdapterId">The group adapter identifier.</param>
        /// <param name="groupIdField">The group identifier field.</param>
        /// <param name="groupNameSuffixWhitelistFilter"></param>
        /// <returns>
        /// The <see cref="IEntity" />.
        /// </returns>
        public IEnumerable<IConnectorEntity> GroupGet(string connectorName, IEntitySchema schema, ListRequestType requestType, bool manageGroupSettings, GroupMembersReadMethod groupMembersReadMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, AdapterEntityValueCollectionKey userIdField, Guid? groupAdapterId, AdapterEntityValueCollectionKey groupIdField, string[] groupNameSuffixWhitelistFilter, bool manageExternalGroupMembers, HashSet<string> internalGroupEmailSuffixes)
        {
            return _GoogleAgent.GroupGet(connectorName, schema, requestType, manageGroupSettings, groupMembersReadMethod, adapterPartitionContextFactory, userAdapterId, userIdField, groupAdapterId, groupIdField, groupNameSuffixWhitelistFilter, manageExternalGroupMembers, internalGroupEmailSuffixes);
        }

        /// <summary>
        /// Add a new group with the supplied <paramref name="entities" /> given the specified <paramref name="schema"/>.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="schema"></param>
        /// <param name="manageGroupSettings"></param>
        /// <param name="manageGroupMembers"></param>
        /// <param name="membersSaveMethod"></param>
        /// <param name="adapterPartitionContextFactory"></param>
        /// <param name="userAdapterId"></param>
        /// <param name="groupAdapterId"></param>
        /// <param name="emailGroupAdapterField">The group adapter field.</param>
        /// <param name="primaryEmailUserAdapterField">The user adapter field.</param>
        /// <param name="results"></param>
        /// <returns></returns>
        public void GroupAdd(IConnectorEntity[] entities, IEntitySchema schema, bool manageGroupSettings, bool manageGroupMembers, GroupMembersSaveMethod membersSaveMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey emailGroupAdapterField, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // The same started, errored and disposed pattern as the user writes, so group writes
            // show up as their own monitored task.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new GroupAddNotificationFactory(entities, schema)))
            {
                try
                {
                    _GoogleAgent.GroupAdd(entities, schema, manageGroupSettings, manageGroupMembers, membersSaveMethod, adapterPartitionContextFactory, userAdapterId, groupAdapterId, emailGroupAdapterField, primaryEmailUserAdapterField, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Update groups with the supplied <paramref name="entities" /> given the specified <paramref name="schema" />.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="schema"></param>
        /// <param name="matchingEntities"></param>
        /// <param name="manageGroupSettings"></param>
        /// <param name="manageGroupMembers"></param>
        /// <param name="membersSaveMethod"></param>
        /// <param name="adapterPartitionContextFactory"></param>
        /// <param name="userAdapterId"></param>
        /// <param name="groupAdapterId"></param>
        /// <param name="emailAdapterField"></param>
        /// <param name="primaryEmailAdapterField"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public void GroupUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, bool manageGroupSettings, bool manageGroupMembers, GroupMembersSaveMethod membersSaveMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey emailAdapterField, AdapterEntityValueCollectionKey primaryEmailAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // A null matching dictionary throws here, before any notice is raised or any write is
            // made.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new GroupUpdateNotificationFactory(entities, schema, matchingEntities.Count)))
            {
                try
                {
                    _GoogleAgent.GroupUpdate(entities, schema, matchingEntities, manageGroupSettings, manageGroupMembers, membersSaveMethod, adapterPartitionContextFactory, userAdapterId, groupAdapterId, emailAdapterField, primaryEmailAdapterField, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the specified groups given the supplied <paramref name="keys" />.
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public void GroupDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // Group deletes are reported by key only.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new GroupDeleteNotificationFactory(keys)))
            {
                try
                {
                    _GoogleAgent.GroupDelete(keys, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get Calendars.
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="manageAclMethod"></param>
        /// <param name="adapterEntityPartitionContextFactory">The adapter partition context factory.</param>
        /// <param name="userAdapterId">The user adapter identifier.</param>
        /// <param name="groupAdapterId">The group adapter identifier.</param>
        /// <param name="primaryEmailUserAdapterField">The user adapter field.</param>
        /// <param name="emailGroupAdapterField">The group adapter field.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="IEntity" />.</returns>
        public IEnumerable<IConnectorEntity> CalendarGet(IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, CancellationToken cancellationToken)
        {
            // Calendar reads pass through unmonitored, and the cancellation token goes to the
            // agent unchanged.
            return _GoogleAgent.CalendarGet(schema, manageAclMethod, adapterEntityPartitionContextFactory, userAdapterId, groupAdapterId, primaryEmailUserAdapterField, emailGroupAdapterField, cancellationToken);
        }

        /// <summary>
        /// Add new calendars with the supplied <paramref name="entities" />.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="schema"></param>
        /// <param name="manageAclMethod"></param>
        /// <param name="adapterEntityPartitionContextFactory">The adapter partition context factory.</param>
        /// <param name="userAdapterId">The user adapter identifier.</param>
        /// <param name="groupAdapterId">The group adapter identifier.</param>
        /// <param name="primaryEmailUserAdapterField">The user adapter field.</param>
        /// <param name="emailGroupAdapterField">The group adapter field.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public void CalendarAdd(IConnectorEntity[] entities, IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // The notifier gets the same entities and schema the agent gets, so the notice lists
            // exactly the calendars in the batch.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new CalendarAddNotificationFactory(entities, schema)))
            {
                try
                {

                    _GoogleAgent.CalendarAdd(entities, schema, manageAclMethod, adapterEntityPartitionContextFactory, userAdapterId, groupAdapterId, primaryEmailUserAdapterField, emailGroupAdapterField, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Update calendars with the supplied <paramref name="entities" />
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="schema"></param>
        /// <param name="matchingEntities"></param>
        /// <param name="manageAclMethod"></param>
        /// <param name="adapterEntityPartitionContextFactory">The adapter partition context factory.</param>
        /// <param name="userAdapterId">The user adapter identifier.</param>
        /// <param name="groupAdapterId">The group adapter identifier.</param>
        /// <param name="primaryEmailUserAdapterField">The user adapter field.</param>
        /// <param name="emailGroupAdapterField">The group adapter field.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public void CalendarUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // The update notice counts the matching entities, which may differ from the number of
            // entities sent.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new CalendarUpdateNotificationFactory(entities, schema, matchingEntities.Count)))
            {
                try
                {
                    _GoogleAgent.CalendarUpdate(entities, schema, matchingEntities, manageAclMethod, adapterEntityPartitionContextFactory, userAdapterId, groupAdapterId, primaryEmailUserAdapterField, emailGroupAdapterField, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the specified calendars with the supplied <paramref name="ids" />.
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public void CalendarDelete(IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> ids, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // Only the string values of the dictionary go into the notice, not its keys. The array
            // is copied before the delete runs, so the notice does not change if the dictionary
            // does.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new CalendarDeleteNotificationFactory(ids.Values.ToArray())))
            {
                try
                {
                    // The whole dictionary is passed on, because the agent needs the keys to
                    // report each result.
                    _GoogleAgent.CalendarDelete(ids, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Orgs the unit get pages.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="rootOrgUnitPath">The root organization unit path.</param>
        /// <param name="searchType">Type of the search.</param>
        /// <returns></returns>
        public IEnumerable<IEnumerable<IConnectorEntity>> OrgUnitGetPages(IEntitySchema schema, string rootOrgUnitPath, OrgUnitSearchType searchType)
        {
            // Org unit reads pass through with no notice.
            return _GoogleAgent.OrgUnitGetPages(schema, rootOrgUnitPath, searchType);
        }

        /// <summary>
        /// Organizations the unit modify anchor.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="oldKey">The old key.</param>
        /// <param name="newKey">The new key.</param>
        public void OrgUnitModifyAnchor(IEntitySchema schema, IConnectorEntity entity, MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey)
        {
            _GoogleAgent.OrgUnitModifyAnchor(schema, entity, oldKey, newKey);
        }

        /// <summary>
        /// Organizations the add.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="results">The results.</param>
// ReSharper disable once ExcessiveIndentation
        public void OrgUnitAdd(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity,GroupedNameValueCollectionKey> results)
        {
            // The same notice pattern as the other entity writes.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new OrgUnitAddNotificationFactory(entities, schema)))
            {
                try
                {
                    _GoogleAgent.OrgUnitAdd(entities, schema, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Organizations the update.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="matchingEntities">The matching entities.</param>
        /// <param name="results">The results.</param>
// ReSharper disable once ExcessiveIndentation
        public void OrgUnitUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // A null matching dictionary throws here, before the notice.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new OrgUnitUpdateNotificationFactory(entities, schema, matchingEntities.Count)))
            {
                try
                {
                    _GoogleAgent.OrgUnitUpdate(entities, schema, matchingEntities, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Organizations the delete.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <param name="results">The results.</param>
        public void OrgUnitDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // Org unit deletes are reported by key only.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new OrgUnitDeleteNotificationFactory(keys)))
            {
                try
                {
                    _GoogleAgent.OrgUnitDelete(keys, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Domains the contact get pages.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <returns></returns>
        public IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetPages(IEntitySchema schema)
        {
            return _GoogleAgent.DomainContactGetPages(schema);
        }

        /// <summary>
        /// Domains the contact get pages.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="minimumChangeTime">Region changed after this date time.</param>
        /// <returns></returns>
        public IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetChangedPages(IEntitySchema schema, DateTime minimumChangeTime)
        {
            // Changed-page reads pass through with no notice, and the time filter goes to the
            // agent unchanged.
            return _GoogleAgent.DomainContactGetChangedPages(schema, minimumChangeTime);
        }

        /// <summary>
        /// Adds the specified contacts.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="results">The results.</param>
        public void DomainContactAdd(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new DomainContactAddNotificationFactory(entities, schema)))
            {
                try
                {
                    _GoogleAgent.DomainContactAdd(entities, schema, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Updates the specified Contacts.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="results">The results.</param>
        public void DomainContactUpdate(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity,GroupedNameValueCollectionKey> results)
        {
            // Contact updates take no matching dictionary, so the notice is built from the
            // entities and schema alone.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new DomainContactUpdateNotificationFactory(entities, schema)))
            {
                try
                {
                    _GoogleAgent.DomainContactUpdate(entities, schema, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the specified Contacts.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="results">The results.</param>
        public void DomainContactDelete(IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> ids, IEntitySchema schema, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // As with calendar deletes, the notice lists the string ids and the dictionary is
            // passed whole to the agent.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new DomainContactDeleteNotificationFactory(ids.Values.ToArray())))
            {
                try
                {
                    _GoogleAgent.DomainContactDelete(ids, schema, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the user settings, e.g. forward address with keep copies property.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="usernames">The usernames.</param>
        /// <returns>Task containing user settings.</returns>
        public async Task<IEnumerable<UserSettings>> UserSettingsGet(IEntitySchema schema, IEnumerable<string> usernames)
        {
            // Awaited here rather than returned as the task, so the result passes through this
            // method unchanged.
            var result = await _GoogleAgent.UserSettingsGet(schema, usernames);
            return result;
        }

        /// <summary>
        /// Update user settings, e.g. forward addresses. This will remove all forward addresses not present in the entity.
        /// </summary>
        /// <param name="users"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public async Task UserSettingsUpdate(Tuple<IConnectorEntity, UserSettingsChange>[] users, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // The notifier lives across the await and is disposed only after the async update
            // finishes or fails.
            using (var notifier = new TaskNotifier(_MessageService, _Branding, new UserSettingsUpdateNotificationFactory(users)))
            {
                try
                {
                    // Awaiting inside the try means asynchronous failures also reach the errored
                    // notice.
                    await _GoogleAgent.UserSettingsUpdate(users, results);
                }
                catch (Exception e)
                {
                    notifier.Errored(e);
                    throw;
                }
            }

        }
        #endregion

        #region IAgent Members

        /// <summary>
        /// Tests the connection.
        /// </summary>
        public void TestConnection()
        {
            _GoogleAgent.TestConnection();
        }

        #endregion

        #region IEquatable<IAgent> Members

        /// <summary>
        /// Determines whether the specified <see cref="IAgent" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IAgent" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="IAgent" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IAgent other)
        {
            // Equality is handed to the wrapped agent, so a decorator counts as equal to whatever
            // that agent counts as equal.
            return _GoogleAgent.Equals(other);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Disposing the decorator also disposes the wrapped agent, so the agent must not be
            // shared with other owners.
            _GoogleAgent.Dispose();
        }

        #endregion
    }
}
