namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Google.Apis.Calendar.v3.Data;

    using ZenmeDor;
    using ZenmeDor.IO;

    /// <summary>
    /// The reading of access-rule names from entities.
    /// </summary>
    public partial class AclDnComparer
    {
        /// <summary>
        /// The names an entity holds in a field; none when it does not hold the field.
        /// </summary>
        private static IEnumerable<DistinguishedNameValue> GetDns(GroupedNameValueCollectionKey field, IEntity entity)
        {
            return entity.Contains(field)
                ? entity.GetValue<MultiValue<DistinguishedNameValue>>(field).Value
                : Enumerable.Empty<DistinguishedNameValue>();
        }
    }

    /// <summary>
    /// The lookup of group members in the supplier adapters.
    /// </summary>
    public partial class GroupMembersEntityAdapter
    {
        /// <summary>
        /// The names of the adapter's entities whose identifier field holds one of the given
        /// identifiers, by identifier.
        /// </summary>
        private static IDictionary<string, DistinguishedName> GetMembersDictionary(Guid adapterId, AdapterEntityValueCollectionKey identifierField, string[] identifiers, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory)
        {
            var wanted = new HashSet<string>(identifiers, StringComparer.OrdinalIgnoreCase);
            using (IAdapterEntityPartitionUpdatableContext context = adapterPartitionContextFactory.CreateComponent(new AdapterEntityPartitionContextFactoryInformation(adapterId)))
            {
                var members = new Dictionary<string, DistinguishedName>(StringComparer.OrdinalIgnoreCase);
                foreach (IAdapterEntity entity in context.Entities)
                {
                    if (!entity.Contains(identifierField))
                    {
                        continue;
                    }

                    string identifier = entity.GetValue<StringValue>(identifierField).Value;
                    if (wanted.Contains(identifier))
                    {
                        members[identifier] = entity.DN;
                    }
                }

                return members;
            }
        }
    }

    /// <summary>
    /// The reading of a calendar's access rules into its entity.
    /// </summary>
    public partial class AclRuleEntityAdapter
    {
        /// <summary>
        /// The role field of each access-rule role.
        /// </summary>
        private static readonly Dictionary<string, GroupedNameValueCollectionKey> RoleFields = new Dictionary<string, GroupedNameValueCollectionKey>(StringComparer.OrdinalIgnoreCase)
        {
            { "none", GoogleCalendarFields.AclsNoneField },
            { "freeBusyReader", GoogleCalendarFields.AclsFreeBusyReaderField },
            { "reader", GoogleCalendarFields.AclsReaderField },
            { "writer", GoogleCalendarFields.AclsWriterField },
            { "owner", GoogleCalendarFields.AclsOwnerField },
        };

        /// <summary>
        /// Puts a calendar's access rules into its entity, in the form of the manage method: the
        /// rules as XML, or per role the names of the users and groups the rules are for.
        /// </summary>
        public void Merge(IConnectorEntity entity, IEnumerable<AclRule> rules)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            AclRule[] ruleArray = (rules ?? Enumerable.Empty<AclRule>()).ToArray();
            switch (_ManageAclMethod)
            {
                case ManageAclMethod.LegacyXml:
                    entity.SetValue(_Schema, GoogleCalendarFields.AclsField, true, () => AclAdapter.Transform(ruleArray));
                    break;

                case ManageAclMethod.LegacyDistinguishedName:
                    MergeNames(entity, ruleArray, LookUpNames(ruleArray));
                    break;

                case ManageAclMethod.EmailAddress:
                    // The name of a user or group is made from its email address, in the form the
                    // email method reads back: the address is the value of the first RDN.
                    MergeNames(entity, ruleArray, ruleArray.Where(IsUserOrGroupRule)
                        .GroupBy(rule => rule.Scope.Value, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(g => g.Key, g => (DistinguishedName)(string.Format(CultureInfo.InvariantCulture,
                            g.First().Scope.Type == "group" ? CommunicatorConstants.GroupGroupsHardcodedDnTemplate : CommunicatorConstants.GroupUsersHardcodedDnTemplate, g.Key)), StringComparer.OrdinalIgnoreCase));
                    break;
            }
        }

        private static bool IsUserOrGroupRule(AclRule rule)
        {
            return rule.Scope != null && (rule.Scope.Type == "user" || rule.Scope.Type == "group") && rule.Scope.Value != null;
        }

        /// <summary>
        /// The names of the users and groups of the supplier adapters whose email is the scope of
        /// a rule, by email.
        /// </summary>
        private IDictionary<string, DistinguishedName> LookUpNames(AclRule[] rules)
        {
            var emails = new HashSet<string>(rules.Where(IsUserOrGroupRule).Select(rule => rule.Scope.Value), StringComparer.OrdinalIgnoreCase);
            var names = new Dictionary<string, DistinguishedName>(StringComparer.OrdinalIgnoreCase);
            LookUpNames(_UserAdapterId, EmailDistinguishedName, emails, names);
            LookUpNames(_GroupAdapterId, EmailGroupDistinguishedName, emails, names);
            return names;
        }

        private void LookUpNames(Guid? adapterId, Func<IAdapterEntity, StringValue> email, HashSet<string> emails, IDictionary<string, DistinguishedName> names)
        {
            if (!adapterId.HasValue)
            {
                return;
            }

            using (IAdapterEntityPartitionUpdatableContext context = _AdapterEntityPartitionContextFactory.CreateComponent(new AdapterEntityPartitionContextFactoryInformation(adapterId.Value)))
            {
                foreach (IAdapterEntity adapterEntity in context.Entities)
                {
                    StringValue value = email(adapterEntity);
                    if (value != null && emails.Contains(value.Value))
                    {
                        names[value.Value] = adapterEntity.DN;
                    }
                }
            }
        }

        private void MergeNames(IConnectorEntity entity, AclRule[] rules, IDictionary<string, DistinguishedName> names)
        {
            foreach (var roleField in RoleFields)
            {
                DistinguishedNameValue[] roleNames = rules
                    .Where(rule => IsUserOrGroupRule(rule) && string.Equals(rule.Role, roleField.Key, StringComparison.OrdinalIgnoreCase) && names.ContainsKey(rule.Scope.Value))
                    .Select(rule => new DistinguishedNameValue(names[rule.Scope.Value].ToString()))
                    .ToArray();
                entity.SetValue(_Schema, roleField.Value, true, () => new MultiValue<DistinguishedNameValue>(roleNames));
            }
        }
    }
}
