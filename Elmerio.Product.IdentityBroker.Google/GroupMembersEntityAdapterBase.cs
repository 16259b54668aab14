/*
 * Splits a group's member list into external users and everything else, and writes both into a
 * connector entity. Merge walks the members once. When external management is on, a USER whose
 * email domain is not in the internal suffix set is filed by role as an external email, and every
 * other member goes to the subclass through ProcessMember. After the loop the three external
 * fields are set. Finish then lets the subclass write its own fields from the context it made in
 * CreateContext.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Google.Apis.Admin.Directory.directory_v1.Data;
    using ZenmeDor;

    public abstract partial class GroupMembersEntityAdapterBase<TContext> : IGroupMembersEntityAdapter
    {
        private readonly bool _ManageExternalGroupMembers;
        /// <summary>
        /// Domains counted as internal, compared against the text after the @ using the set's own
        /// comparer.
        /// </summary>
        private readonly HashSet<string> _InternalGroupEmailSuffixes;

        protected IEntitySchema Schema { get; private set; }
   
        protected GroupMembersEntityAdapterBase(
            IEntitySchema schema, 
            bool manageExternalGroupMembers,
            HashSet<string> internalGroupEmailSuffixes)
        {
            if (schema == null) throw new ArgumentNullException("schema");
            if (internalGroupEmailSuffixes == null) throw new ArgumentNullException("internalGroupEmailSuffixes");
                
            Schema = schema;
            _ManageExternalGroupMembers = manageExternalGroupMembers;
            _InternalGroupEmailSuffixes = internalGroupEmailSuffixes;
        }

        /// <inheritdoc />
        public void Merge(IConnectorEntity entity, IEnumerable<Member> groupMembers)
        {
            // An array is used as is, and any other sequence is read into one, so the caller's
            // sequence is enumerated only once.
            var members = groupMembers as Member[] ?? groupMembers.ToArray();

            var ownerMembersEmails = new ConcurrentBag<string>();
            var managerMembersEmails = new ConcurrentBag<string>();
            var memberMembersEmails = new ConcurrentBag<string>();

            TContext context = CreateContext(entity);
            foreach (Member groupMember in members)
            {
                var notApplicableForInternalProcessing = true;
                string groupMemberEmail = groupMember.Email;
                if (_ManageExternalGroupMembers && groupMemberEmail != null)
                {
                    string[] parts = groupMemberEmail.Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2 && groupMember.Type == "USER")
                    {
                        string groupMemberEmailSuffix = parts[1];
                        if (!_InternalGroupEmailSuffixes.Contains(groupMemberEmailSuffix))
                        {
                            // Its an external user
                            switch (groupMember.Role)
                            {
                                case "OWNER":
                                    ownerMembersEmails.Add(groupMemberEmail);
                                    break;

                                case "MANAGER":
                                    managerMembersEmails.Add(groupMemberEmail);
                                    break;

                                case "MEMBER":
                                    memberMembersEmails.Add(groupMemberEmail);
                                    break;

                                // An unknown role on an external user throws before any field is
                                // written, ending the merge for the entity.
                                default:
                                    var foundRoles = string.Join(
                                        GoogleCommunicatorResources.SupportedTypesSeparator, 
                                        "OWNER", 
                                        "MANAGER", 
                                        "MEMBER");
                                    throw new Exception(
                                        string.Format(
                                            GoogleCommunicatorResources.GroupMembersRoleTypeNotSupportedTemplate,
                                            groupMember.Role,
                                            foundRoles));
                            }

                            notApplicableForInternalProcessing = false;
                        }
                    }
                }

                // This also covers every member when external management is off, every GROUP
                // member, and members without an email.
                if (notApplicableForInternalProcessing)
                {
                    ProcessMember(context, entity, groupMember);
                }
            }

            // Sets External Group Members in the Entity we will write over to Google
            entity.SetValue(
                Schema,
                GoogleGroupMembersFields.ExternalOwnerMembersField,
                true,
                () => new MultiValue<StringValue> { Value = ownerMembersEmails.Select(e => (StringValue)e).ToArray() });
            entity.SetValue(
                Schema,
                GoogleGroupMembersFields.ExternalManagerMembersField,
                true,
                () => new MultiValue<StringValue> { Value = managerMembersEmails.Select(e => (StringValue)e).ToArray() });
            entity.SetValue(
                Schema,
                GoogleGroupMembersFields.ExternalMemberMembersField,
                true,
                () => new MultiValue<StringValue> { Value = memberMembersEmails.Select(e => (StringValue)e).ToArray() });

            // Finish receives the full member array, external users included.
            Finish(context, entity, members);
        }

        protected abstract TContext CreateContext(IConnectorEntity entity);
        protected abstract void ProcessMember(TContext context, IConnectorEntity entity, Member groupMember);
        protected abstract void Finish(TContext context, IConnectorEntity entity, IEnumerable<Member> groupMembers);
    }
}
