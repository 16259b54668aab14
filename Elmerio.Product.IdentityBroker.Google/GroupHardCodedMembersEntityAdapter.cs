/*
 * Turns the internal members of a directory group into distinguished names and writes them into
 * the entity's owner, manager and member fields. The base class calls CreateContext once per
 * merge, then ProcessMember for each member it does not treat as external, then Finish at the end,
 * with a context holding one bag per role. Each member becomes CN= followed by the member's id or
 * email, then OU=users or OU=groups. The read method chosen at construction decides which member
 * property fills the CN.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Google.Apis.Admin.Directory.directory_v1.Data;
    using ZenmeDor;
    using ZenmeDor.IO;
    using ZenmeDor.Notification;

    /// <summary>
    /// Builds member DNs with hard-coded OUs: users are placed in "OU=users" and groups in "OU=groups".
    /// </summary>
    public class GroupHardCodedMembersEntityAdapter : GroupMembersEntityAdapterBase<GroupHardCodedMembersEntityAdapterContext>
    {
        private readonly string _ConnectorName;
        private readonly INotificationMessageService _MessageService;
        /// <summary>
        /// Picks the member property used in the CN; it is set in the constructor, and only the Id
        /// and Email read methods assign it.
        /// </summary>
        private readonly Func<Member, string> _DnComponentFunction;

        public GroupHardCodedMembersEntityAdapter(
            string connectorName,
            INotificationMessageService messageService,
            IEntitySchema schema, 
            GroupMembersReadMethod groupMembersReadMethod,
            bool manageExternalGroupMembers,
            HashSet<string> internalGroupEmailSuffixes)
            : base(schema, manageExternalGroupMembers, internalGroupEmailSuffixes)
        {
            if (connectorName == null) throw new ArgumentNullException("connectorName");
            if (messageService == null) throw new ArgumentNullException("messageService");

            _ConnectorName = connectorName;
            _MessageService = messageService;
            switch (groupMembersReadMethod)
            {
                case GroupMembersReadMethod.Id:
                    _DnComponentFunction = member => member.Id;
                    break;
                case GroupMembersReadMethod.Email:
                    _DnComponentFunction = member => member.Email;
                    break;
            }
        }

        /// <summary>
        /// A fresh context per call keeps one entity's members out of the next entity's fields.
        /// </summary>
        protected override GroupHardCodedMembersEntityAdapterContext CreateContext(IConnectorEntity entity)
        {
            return new GroupHardCodedMembersEntityAdapterContext();
        }

        /// <exception cref="Exception">
        /// Role Type was not supported.
        /// </exception>
        protected override void ProcessMember(GroupHardCodedMembersEntityAdapterContext context, IConnectorEntity entity, Member groupMember)
        {
            string type = groupMember.Type;
            string role = groupMember.Role;

            string dnTemplate;
            
            // Members whose type is neither USER nor GROUP add nothing to any field.
            switch(type)
            {
                case "USER":
                    dnTemplate = "CN={0},OU=users";
                    break;
                case "GROUP":
                    dnTemplate = "CN={0},OU=groups";
                    break;
                default:
                    // Other member types are skipped
                    return;
            }

            // With the Id read method and a user whose id is 123, this gives CN=123,OU=users.
            var memberDn = (DistinguishedName)string.Format(dnTemplate, _DnComponentFunction(groupMember));

            // An unknown role throws out of the base class's member loop, ending the merge for the
            // whole entity before any field is written.
            switch (role)
            {
                case "OWNER":
                    context.OwnerMembersDistinguishedNames.Add(memberDn);
                    break;

                case "MANAGER":
                    context.ManagerMembersDistinguishedNames.Add(memberDn);
                    break;

                case "MEMBER":
                    context.MemberMembersDistinguishedNames.Add(memberDn);
                    break;

                default:
                    var types = string.Join(GoogleCommunicatorResources.SupportedTypesSeparator, "OWNER", "MANAGER", "MEMBER");
                    throw new Exception(string.Format(GoogleCommunicatorResources.GroupMembersRoleTypeNotSupportedTemplate, role, types));
            }
        }

        /// <summary>
        /// Each role field gets an array built from its bag, and a role with no members gives an
        /// empty array. Because the bags are unordered, the arrays need not follow the member
        /// order.
        /// </summary>
        protected override void Finish(GroupHardCodedMembersEntityAdapterContext context, IConnectorEntity entity, IEnumerable<Member> groupMembers)
        {
            entity.SetValue(
                Schema,
                GoogleGroupMembersFields.OwnerMembersField,
                true,
                value => value.Value != null && value.Value.Any(),
                () => new MultiValue<DistinguishedNameValue>
                {
                    Value = context.OwnerMembersDistinguishedNames.ToArray()
                });
            entity.SetValue(
                Schema,
                GoogleGroupMembersFields.ManagerMembersField,
                true,
                value => value.Value != null && value.Value.Any(),
                () => new MultiValue<DistinguishedNameValue>
                {
                    Value = context.ManagerMembersDistinguishedNames.ToArray()
                });
            entity.SetValue(
                Schema,
                GoogleGroupMembersFields.MemberMembersField,
                true,
                value => value.Value != null && value.Value.Any(),
                () => new MultiValue<DistinguishedNameValue>
                {
                    Value = context.MemberMembersDistinguishedNames.ToArray()
                });
        }
    }
}
