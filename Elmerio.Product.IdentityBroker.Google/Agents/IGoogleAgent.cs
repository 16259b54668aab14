namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using ZenmeDor;
    using ZenmeDor.Password;

    /// <summary>
    /// The jobs of the Google agent, as the agent and its notification decorator offer them.
    /// </summary>
    public interface IGoogleAgent : IAgent, IDisposable
    {
        /// <summary>
        /// The configuration of the Google domain the agent works on.
        /// </summary>
        IGoogleAgentInformation AgentInformation { get; }

        /// <summary>
        /// The UserGetPages job of the agent.
        /// </summary>
        IEnumerable<IEnumerable<IConnectorEntity>> UserGetPages(IEntitySchema schema, ListRequestType requestType, string query);

        /// <summary>
        /// The UserAdd job of the agent.
        /// </summary>
        void UserAdd(IConnectorEntity[] entities, IEntitySchema schema, IPasswordGenerator passwordGenerator, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The UserUpdate job of the agent.
        /// </summary>
        void UserUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The UserDelete job of the agent.
        /// </summary>
        void UserDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>
        /// The SetUserPassword job of the agent.
        /// </summary>
        void SetUserPassword(MultiKeyValue<GroupedNameValueCollectionKey> key, string password);

        /// <summary>
        /// The UserModifyAnchor job of the agent.
        /// </summary>
        void UserModifyAnchor(IEntitySchema schema, IConnectorEntity entity, MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey);

        /// <summary>
        /// The GroupGet job of the agent.
        /// </summary>
        IEnumerable<IConnectorEntity> GroupGet(string connectorName, IEntitySchema schema, ListRequestType requestType, bool manageGroupSettings, GroupMembersReadMethod groupMembersReadMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, AdapterEntityValueCollectionKey userIdField, Guid? groupAdapterId, AdapterEntityValueCollectionKey groupIdField, string[] groupNameSuffixWhitelistFilter, bool manageExternalGroupMembers, HashSet<string> internalGroupEmailSuffixes);

        /// <summary>
        /// The GroupAdd job of the agent.
        /// </summary>
        void GroupAdd(IConnectorEntity[] entities, IEntitySchema schema, bool manageGroupSettings, bool manageGroupMembers, GroupMembersSaveMethod membersSaveMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey emailGroupAdapterField, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The GroupUpdate job of the agent.
        /// </summary>
        void GroupUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, bool manageGroupSettings, bool manageGroupMembers, GroupMembersSaveMethod membersSaveMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey emailAdapterField, AdapterEntityValueCollectionKey primaryEmailAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The GroupDelete job of the agent.
        /// </summary>
        void GroupDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>
        /// The CalendarGet job of the agent.
        /// </summary>
        IEnumerable<IConnectorEntity> CalendarGet(IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, CancellationToken cancellationToken);

        /// <summary>
        /// The CalendarAdd job of the agent.
        /// </summary>
        void CalendarAdd(IConnectorEntity[] entities, IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The CalendarUpdate job of the agent.
        /// </summary>
        void CalendarUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The CalendarDelete job of the agent.
        /// </summary>
        void CalendarDelete(IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> ids, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>
        /// The OrgUnitGetPages job of the agent.
        /// </summary>
        IEnumerable<IEnumerable<IConnectorEntity>> OrgUnitGetPages(IEntitySchema schema, string rootOrgUnitPath, OrgUnitSearchType searchType);

        /// <summary>
        /// The OrgUnitModifyAnchor job of the agent.
        /// </summary>
        void OrgUnitModifyAnchor(IEntitySchema schema, IConnectorEntity entity, MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey);

        /// <summary>
        /// The OrgUnitAdd job of the agent.
        /// </summary>
        void OrgUnitAdd(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity,GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The OrgUnitUpdate job of the agent.
        /// </summary>
        void OrgUnitUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The OrgUnitDelete job of the agent.
        /// </summary>
        void OrgUnitDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>
        /// The DomainContactGetPages job of the agent.
        /// </summary>
        IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetPages(IEntitySchema schema);

        /// <summary>
        /// The DomainContactGetChangedPages job of the agent.
        /// </summary>
        IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetChangedPages(IEntitySchema schema, DateTime minimumChangeTime);

        /// <summary>
        /// The DomainContactAdd job of the agent.
        /// </summary>
        void DomainContactAdd(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The DomainContactUpdate job of the agent.
        /// </summary>
        void DomainContactUpdate(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity,GroupedNameValueCollectionKey> results);

        /// <summary>
        /// The DomainContactDelete job of the agent.
        /// </summary>
        void DomainContactDelete(IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> ids, IEntitySchema schema, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

        /// <summary>
        /// The UserSettingsGet job of the agent.
        /// </summary>
        Task<IEnumerable<UserSettings>> UserSettingsGet(IEntitySchema schema, IEnumerable<string> usernames);

        /// <summary>
        /// The UserSettingsUpdate job of the agent.
        /// </summary>
        Task UserSettingsUpdate(Tuple<IConnectorEntity, UserSettingsChange>[] users, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);
    }
}
