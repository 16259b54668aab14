namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Google.Apis.Admin.Directory.directory_v1;
    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

    public partial class GoogleAgent
    {
        /// <summary>
        /// Makes a group's members in Google those of its entity: by role, the members named in
        /// the entity's member fields are added and the others Google holds are removed.
        /// </summary>
        private class MemberOperation
        {
            /// <summary>
            /// The role of the members in each internal member field.
            /// </summary>
            private static readonly KeyValuePair<GroupedNameValueCollectionKey, string>[] InternalRoleFields =
            {
                new KeyValuePair<GroupedNameValueCollectionKey, string>(GoogleGroupMembersFields.ManagerMembersField, CommunicatorConstants.GroupManagerMembersRoleName),
                new KeyValuePair<GroupedNameValueCollectionKey, string>(GoogleGroupMembersFields.OwnerMembersField, CommunicatorConstants.GroupOwnerMembersRoleName),
                new KeyValuePair<GroupedNameValueCollectionKey, string>(GoogleGroupMembersFields.MemberMembersField, CommunicatorConstants.GroupMemberMembersRoleName),
            };

            /// <summary>
            /// The role of the members in each external member field.
            /// </summary>
            private static readonly KeyValuePair<GroupedNameValueCollectionKey, string>[] ExternalRoleFields =
            {
                new KeyValuePair<GroupedNameValueCollectionKey, string>(GoogleGroupMembersFields.ExternalManagerMembersField, CommunicatorConstants.GroupManagerMembersRoleName),
                new KeyValuePair<GroupedNameValueCollectionKey, string>(GoogleGroupMembersFields.ExternalOwnerMembersField, CommunicatorConstants.GroupOwnerMembersRoleName),
                new KeyValuePair<GroupedNameValueCollectionKey, string>(GoogleGroupMembersFields.ExternalMemberMembersField, CommunicatorConstants.GroupMemberMembersRoleName),
            };

            private readonly GoogleAgent _Agent;
            private readonly string _GroupId;
            private readonly IConnectorEntity _Entity;
            private readonly IAdapterEntityPartitionUpdatableContextFactory _AdapterPartitionContextFactory;
            private readonly bool _ExternalDomainGroup;
            private readonly GroupMembersSaveMethod _MembersSaveMethod;

            public MemberOperation(GoogleAgent agent, string groupId, IConnectorEntity entity, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, bool externalDomainGroup, GroupMembersSaveMethod membersSaveMethod)
            {
                _Agent = agent ?? throw new ArgumentNullException(nameof(agent));
                _GroupId = groupId ?? throw new ArgumentNullException(nameof(groupId));
                _Entity = entity ?? throw new ArgumentNullException(nameof(entity));
                _AdapterPartitionContextFactory = adapterPartitionContextFactory;
                _ExternalDomainGroup = externalDomainGroup;
                _MembersSaveMethod = membersSaveMethod;
            }

            /// <summary>
            /// Reads the group's members from Google and writes the differences. Only the roles
            /// whose field the entity holds are changed.
            /// </summary>
            public void Run()
            {
                using (DirectoryService directoryService = _Agent.GetDirectoryService(DirectoryService.Scope.AdminDirectoryGroupMember))
                {
                    List<Member> held = ReadMembers(directoryService);
                    bool byId = _MembersSaveMethod == GroupMembersSaveMethod.GoogleId;

                    // Every role's removals run before any role's additions, so a member whose
                    // role changed is freed before it is added under its new role.
                    var additions = new List<Action>();

                    foreach (var roleField in InternalRoleFields)
                    {
                        if (!_Entity.Contains(roleField.Key))
                        {
                            continue;
                        }

                        if (_MembersSaveMethod == GroupMembersSaveMethod.SupplierDistinguishedName)
                        {
                            // Looking a name up in the supplier adapters needs the adapters' ids,
                            // which this operation is not given.
                            throw new NotSupportedException("Group " + _GroupId + ": members saved by " + _MembersSaveMethod + " need the supplier adapters, which this operation is not given.");
                        }

                        // The value of the first RDN of each name is the member's id or email.
                        string[] wanted = _Entity.GetValue<MultiValue<DistinguishedNameValue>>(roleField.Key).Value
                            .Select(dn => _Agent._SelectRdnValue(dn))
                            .ToArray();
                        Write(directoryService, held.Where(m => m.Role == roleField.Value && !IsExternal(m)), wanted, roleField.Value, byId, additions);
                    }

                    foreach (var roleField in ExternalRoleFields)
                    {
                        if (_ExternalDomainGroup || !_Entity.Contains(roleField.Key))
                        {
                            continue;
                        }

                        string[] wanted = _Entity.GetValue<MultiValue<StringValue>>(roleField.Key).Value.Select(v => v.Value).ToArray();
                        Write(directoryService, held.Where(m => m.Role == roleField.Value && IsExternal(m)), wanted, roleField.Value, false, additions);
                    }

                    additions.ForEach(add => add());
                }
            }

            /// <summary>
            /// A member outside the agent's domain.
            /// </summary>
            private bool IsExternal(Member member)
            {
                return member.Email != null && !member.Email.EndsWith("@" + _Agent._AgentInformation.Domain, StringComparison.OrdinalIgnoreCase);
            }

            private List<Member> ReadMembers(DirectoryService directoryService)
            {
                var members = new List<Member>();
                string pageToken = null;
                do
                {
                    var listRequest = directoryService.Members.List(_GroupId);
                    listRequest.PageToken = pageToken;
                    _Agent.BackoffRetry(GoogleCommunicatorResources.MembersListExecuteCallName, true, listRequest.Execute, () => { }, out Members page);
                    members.AddRange(page.MembersValue ?? new List<Member>());
                    pageToken = page.NextPageToken;
                }
                while (!string.IsNullOrEmpty(pageToken));

                return members;
            }

            private void Write(DirectoryService directoryService, IEnumerable<Member> held, string[] wanted, string role, bool byId, List<Action> additions)
            {
                Func<Member, string> memberKey = m => byId ? m.Id : m.Email;
                Member[] heldMembers = held.ToArray();

                // The removals run now; the additions are left to the caller, to run after every
                // role's removals.
                foreach (Member member in heldMembers.Where(m => !wanted.Contains(memberKey(m), StringComparer.OrdinalIgnoreCase)))
                {
                    _Agent.BackoffRetry(GoogleCommunicatorResources.MembersDeleteExecuteCallName, true, directoryService.Members.Delete(_GroupId, member.Id).Execute, () => { }, out string deleted);
                }

                foreach (string key in wanted.Where(k => !heldMembers.Any(m => string.Equals(memberKey(m), k, StringComparison.OrdinalIgnoreCase))))
                {
                    var member = new Member { Role = role };
                    if (byId)
                    {
                        member.Id = key;
                    }
                    else
                    {
                        member.Email = key;
                    }

                    additions.Add(() => _Agent.BackoffRetry(GoogleCommunicatorResources.MembersInsertExecuteCallName, true, directoryService.Members.Insert(member, _GroupId).Execute, () => { }, out Member inserted));
                }
            }
        }
    }
}
