namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Google.Apis.Admin.Directory.directory_v1;
    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

    /// <summary>
    /// The call form of the group adapter the agent's group reads use.
    /// </summary>
    public partial class GroupEntityAdapter
    {
        /// <summary>The entity of a group read from Google.</summary>
        public IConnectorEntity ToEntity(Group group)
        {
            return Transform(group);
        }
    }

    /// <summary>
    /// The call forms of the group settings adapter the agent's group reads use.
    /// </summary>
    public partial class GroupSettingsEntityAdapter
    {
        /// <summary>An entity holding only the settings of a group.</summary>
        public IConnectorEntity ToEntity(GroupsSettingsData.Groups groupSettings)
        {
            return UpdateEntity(groupSettings, new ConnectorEntity());
        }

        /// <summary>Puts the settings of a group into its entity and returns the entity.</summary>
        public IConnectorEntity UpdateEntity(GroupsSettingsData.Groups groupSettings, IConnectorEntity entity)
        {
            Merge(entity, groupSettings);
            return entity;
        }
    }

    /// <summary>
    /// The reading of a group's members as the agent's group reads use it: the members are read
    /// as entities, one per member, and then merged into the group's entity.
    /// </summary>
    public partial interface IGroupMembersEntityAdapter
    {
        /// <summary>The request that reads a group's members.</summary>
        MembersResource.ListRequest GetUntypedMemberReadRequest(DirectoryService directoryService, string groupId);

        /// <summary>The members read, one entity each.</summary>
        IEnumerable<IConnectorEntity> ToMemberEntities(Members members);

        /// <summary>An entity holding only the group's member fields.</summary>
        IConnectorEntity ToEntity(IEnumerable<IConnectorEntity> memberEntities);

        /// <summary>Puts the group's member fields into its entity and returns the entity.</summary>
        IConnectorEntity UpdateEntity(IEnumerable<IConnectorEntity> memberEntities, IConnectorEntity entity);
    }

    /// <summary>
    /// The member entities of the group adapters.
    /// </summary>
    public abstract partial class GroupMembersEntityAdapterBase<TContext>
    {
        private static readonly GroupedNameValueCollectionKey MemberIdField = new GroupedNameValueCollectionKey("Id");
        private static readonly GroupedNameValueCollectionKey MemberEmailField = new GroupedNameValueCollectionKey("Email");
        private static readonly GroupedNameValueCollectionKey MemberRoleField = new GroupedNameValueCollectionKey("Role");
        private static readonly GroupedNameValueCollectionKey MemberTypeField = new GroupedNameValueCollectionKey("Type");

        /// <inheritdoc />
        public MembersResource.ListRequest GetUntypedMemberReadRequest(DirectoryService directoryService, string groupId)
        {
            if (directoryService == null)
            {
                throw new ArgumentNullException("directoryService");
            }

            return directoryService.Members.List(groupId);
        }

        /// <inheritdoc />
        public IEnumerable<IConnectorEntity> ToMemberEntities(Members members)
        {
            return (members?.MembersValue ?? new List<Member>()).Select(member =>
            {
                var entity = new ConnectorEntity();
                SetText(entity, MemberIdField, member.Id);
                SetText(entity, MemberEmailField, member.Email);
                SetText(entity, MemberRoleField, member.Role);
                SetText(entity, MemberTypeField, member.Type);
                return (IConnectorEntity)entity;
            }).ToArray();
        }

        /// <inheritdoc />
        public IConnectorEntity ToEntity(IEnumerable<IConnectorEntity> memberEntities)
        {
            return UpdateEntity(memberEntities, new ConnectorEntity());
        }

        /// <inheritdoc />
        public IConnectorEntity UpdateEntity(IEnumerable<IConnectorEntity> memberEntities, IConnectorEntity entity)
        {
            Merge(entity, memberEntities.Select(member => new Member
            {
                Id = Text(member, MemberIdField),
                Email = Text(member, MemberEmailField),
                Role = Text(member, MemberRoleField),
                Type = Text(member, MemberTypeField),
            }));
            return entity;
        }

        private static void SetText(ConnectorEntity entity, GroupedNameValueCollectionKey field, string text)
        {
            if (text != null)
            {
                entity.SetValue(field, new StringValue(text));
            }
        }

        private static string Text(IConnectorEntity entity, GroupedNameValueCollectionKey field)
        {
            return entity.Contains(field) ? entity.GetValue<StringValue>(field).Value : null;
        }
    }
}
