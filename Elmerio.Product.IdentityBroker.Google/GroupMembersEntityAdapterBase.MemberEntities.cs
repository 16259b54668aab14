/*
 * Converts Google Directory group members to connector entities and back. Each Member's Id, Email,
 * Role and Type becomes a StringValue field under a fixed key, and null members are simply left
 * out. On the way back, an absent field reads as null, so a round trip keeps nulls as nulls.
 * UpdateEntity hands the rebuilt members to Merge and returns the same entity it was given.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Google.Apis.Admin.Directory.directory_v1;
    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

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

            // Only builds the list request for the group; the caller executes it.
            return directoryService.Members.List(groupId);
        }

        /// <inheritdoc />
        public IEnumerable<IConnectorEntity> ToMemberEntities(Members members)
        {
            // A null page or a page with no member list yields an empty result; ToArray builds
            // every entity at once rather than on enumeration.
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
            // Each connector entity is read back into a new Member with the same four keys SetText
            // wrote, so the two directions must keep matching keys.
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
            // A null text sets no field at all, rather than a field holding null.
            if (text != null)
            {
                entity.SetValue(field, new StringValue(text));
            }
        }

        private static string Text(IConnectorEntity entity, GroupedNameValueCollectionKey field)
        {
            // An absent field gives null; a present one must be a StringValue, or GetValue's cast
            // fails.
            return entity.Contains(field) ? entity.GetValue<StringValue>(field).Value : null;
        }
    }
}
