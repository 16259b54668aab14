/*
 * Turns the members of one Google group into distinguished-name references grouped by role.
 * ProcessMember records each USER or GROUP member's Id in the context. Finish then resolves those
 * Ids to distinguished names through the user and group adapters and logs the Ids that could not
 * be resolved. It sorts the resolved members into owner, manager and member bags by role and
 * writes the three bags onto the entity. CreateContext returns a new empty context on every call,
 * so collected Ids are kept apart per context.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Logging;
using ZenmeDor.Notification;

#endregion

namespace Elmerio.Product.IdentityBroker
{
    public partial class GroupMembersEntityAdapter : GroupMembersEntityAdapterBase<GroupMembersEntityAdapterContext>
    {
        #region Constructors

        /// <summary>
        /// Checks the connector name, message service and partition context factory for null, while
        /// the schema and the external-member settings go to the base. Two missing-member loggers
        /// are built from the same connector name and message service and differ only in the
        /// type-name resource, so unresolved users and unresolved groups are reported separately.
        /// </summary>
        public GroupMembersEntityAdapter(string connectorName, INotificationMessageService messageService, IEntitySchema schema, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid userAdapterId, AdapterEntityValueCollectionKey userIdField, Guid groupAdapterId, AdapterEntityValueCollectionKey groupIdField, bool manageExternalGroupMembers, HashSet<string> internalGroupEmailSuffixes) : base(schema, manageExternalGroupMembers, internalGroupEmailSuffixes)
        {
            if (connectorName == null) throw new ArgumentNullException("connectorName");
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (adapterPartitionContextFactory == null) throw new ArgumentNullException("adapterPartitionContextFactory");

            _ConnectorName = connectorName;
            _MessageService = messageService;
            _AdapterPartitionContextFactory = adapterPartitionContextFactory;

            _UserAdapterId = userAdapterId;
            _UserIdField = userIdField;
            _GroupAdapterId = groupAdapterId;
            _GroupIdField = groupIdField;

            _UserMissingMembersLogger = new MissingGroupMembersLogger(messageService, connectorName, GoogleCommunicatorResources.GroupMembersUsersTypeName, GoogleCommunicatorResources.GroupMembersEntityAdapterModuleName, LoggingLevel.Medium);

            _GroupMissingMembersLogger = new MissingGroupMembersLogger(messageService, connectorName, GoogleCommunicatorResources.GroupMembersGroupsTypeName, GoogleCommunicatorResources.GroupMembersEntityAdapterModuleName, LoggingLevel.Medium);
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Used by Finish to resolve the collected Ids for both the user adapter and the group
        /// adapter.
        /// </summary>
        private readonly IAdapterEntityPartitionUpdatableContextFactory _AdapterPartitionContextFactory;

        private readonly string _ConnectorName;

        private readonly MissingGroupMembersLogger _GroupMissingMembersLogger;

        private readonly INotificationMessageService _MessageService;

        /// <summary>
        /// An adapter id and its id field together tell Finish where to look up a member Id to get
        /// its distinguished name; the user pair and the group pair are used the same way.
        /// </summary>
        private readonly Guid _UserAdapterId;
        private readonly AdapterEntityValueCollectionKey _UserIdField;
        private readonly Guid _GroupAdapterId;
        private readonly AdapterEntityValueCollectionKey _GroupIdField;
        private readonly MissingGroupMembersLogger _UserMissingMembersLogger;

        #endregion

        protected override GroupMembersEntityAdapterContext CreateContext(IConnectorEntity entity)
        {
            // A new empty context on each call keeps the Users and Groups gathered by
            // ProcessMember from leaking into another context.
            return new GroupMembersEntityAdapterContext();
        }

        protected override void Finish(GroupMembersEntityAdapterContext context, IConnectorEntity entity,
                                       IEnumerable<Member> members)
        {
            // The group's own Id is passed to the missing-member loggers to say which group the
            // unresolved members belong to.
            var groupId = entity.GetValue<StringValue>(GoogleSharedFields.IdField);

            // ToArray on a ConcurrentBag gives no guaranteed order, so the written role values
            // need not follow the order in which the members arrive.
            var ownerMembersDistinguishedNames = new ConcurrentBag<DistinguishedNameValue>();
            var managerMembersDistinguishedNames = new ConcurrentBag<DistinguishedNameValue>();
            var memberMembersDistinguishedNames = new ConcurrentBag<DistinguishedNameValue>();

            // Snapshots of the Ids that ProcessMember collected; the same arrays feed both the
            // lookup and the missing-item logging, so both see the same set.
            var desiredUsers = context.Users.ToArray();
            var desiredGroups = context.Groups.ToArray();

            // Each dictionary maps a member Id to its distinguished name; an Id that does not
            // resolve is absent, and the loggers below compare against exactly that.
            var userMembersDictionary = GetMembersDictionary(
                _UserAdapterId, _UserIdField, desiredUsers, _AdapterPartitionContextFactory);
            var groupMembersDictionary = GetMembersDictionary(
                _GroupAdapterId, _GroupIdField, desiredGroups, _AdapterPartitionContextFactory);

            // Each logger receives the desired Ids and the resolved keys, so it can report the
            // difference for this group.
            _UserMissingMembersLogger.LogMissingItems(groupId, desiredUsers, userMembersDictionary.Keys);
            _GroupMissingMembersLogger.LogMissingItems(groupId, desiredGroups, groupMembersDictionary.Keys);


            foreach (var groupMember in members)
            {
                var type = groupMember.Type;
                var email = groupMember.Id;
                var roleType = groupMember.Role;

                DistinguishedName memberDistinguishedName;

                // A member whose Id has no distinguished name is skipped with continue and appears
                // in no role field. For example, USER A resolved as OWNER, USER B unresolved and
                // GROUP C resolved as MANAGER gives owners [A], managers [C] and members [].
                switch (type)
                {
                    case "USER":
                        if (!userMembersDictionary.TryGetValue(email, out memberDistinguishedName)) continue;
                        break;

                    case "GROUP":
                        if (!groupMembersDictionary.TryGetValue(email, out memberDistinguishedName)) continue;
                        break;

                    default:
                        // Any type other than USER or GROUP leaves Finish at once: no further
                        // members are read, and none of the three SetValue calls below run for
                        // this entity.
                        return; //do not continue 
                }

                // Each resolved member lands in exactly one bag, chosen by its role.
                switch (roleType)
                {
                    case "OWNER":
                        ownerMembersDistinguishedNames.Add(memberDistinguishedName);
                        break;
                    case "MANAGER":
                        managerMembersDistinguishedNames.Add(memberDistinguishedName);
                        break;
                    case "MEMBER":
                        memberMembersDistinguishedNames.Add(memberDistinguishedName);
                        break;
                    default:
                        {
                            // Builds the supported-role list for the error text from the three
                            // roles handled above, joined with the resource separator.
                            var supportedTypesString = string.Join<string>(GoogleCommunicatorResources.SupportedTypesSeparator,
                                new[]
                                {
                                    "OWNER", "MANAGER", "MEMBER"
                                });

                            // An unknown role ends processing by throwing after the earlier
                            // members have been binned but before any role field is written.
                            throw new Exception(
                                string.Format(GoogleCommunicatorResources.GroupMembersRoleTypeNotSupportedTemplate, roleType,
                                    supportedTypesString));
                        }
                }
            }

            // Each role field is set the same way. The predicate counts a value as present only
            // when it is non-null and has at least one item, and the factory wraps a snapshot
            // array of the matching bag. Owners, managers and members are written in that order.
            entity.SetValue(Schema, GoogleGroupMembersFields.OwnerMembersField, true,
                            value => value.Value != null && value.Value.Any(),
                            () => new MultiValue<DistinguishedNameValue>
                            {
                                Value =
                                    ownerMembersDistinguishedNames.ToArray()
                            });
            entity.SetValue(Schema, GoogleGroupMembersFields.ManagerMembersField, true,
                            value => value.Value != null && value.Value.Any(),
                            () => new MultiValue<DistinguishedNameValue>
                            {
                                Value =
                                    managerMembersDistinguishedNames.ToArray()
                            });
            entity.SetValue(Schema, GoogleGroupMembersFields.MemberMembersField, true,
                            value => value.Value != null && value.Value.Any(),
                            () => new MultiValue<DistinguishedNameValue>
                            {
                                Value =
                                    memberMembersDistinguishedNames.ToArray()
                            });

        }

        protected override void ProcessMember(GroupMembersEntityAdapterContext context, IConnectorEntity entity, Member groupMember)
        {
            var type = groupMember.Type;
            var email = groupMember.Id;

            // Only USER and GROUP members are collected here; any other type is passed over and
            // only has an effect when Finish meets it in the member list.
            switch (type)
            {
                case "USER":

                    context.Users.Add(email);
                    break;

                case "GROUP":
                    context.Groups.Add(email);
                    break;
            }
        }
    }
}
