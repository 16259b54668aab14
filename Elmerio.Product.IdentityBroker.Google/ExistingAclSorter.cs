/*
 * Sorts a calendar's existing AclRule list by role into five dictionaries. Each dictionary maps a
 * rule's scope value to its rule Id. The scope-value keys compare case-insensitively, while the
 * role switch matches exact, case-sensitive strings. Rules with no scope, or with scope type
 * "default" or "domain", are skipped. Any other role, including null, throws.
 */
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ExistingAclSorter : IValueAdapter<SortedExistingAcl, IEnumerable<AclRule>>
    {
        public SortedExistingAcl Transform(IEnumerable<AclRule> sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // With InvariantCultureIgnoreCase, "Alice@x" and "alice@x" fall on the same key.
            var none = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            var freeBusyReader = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            var reader = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            var writer = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            var owner = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var rule in sourceValue)
            {
                // ignore rules without scope, and the public and domain-wide audiences
                if (rule.Scope == null || rule.Scope.Type == "default" || rule.Scope.Type == "domain")
                {
                    continue;
                }

                // A null scope value throws ArgumentNullException from the dictionary indexer. Two
                // rules with the same scope value and role keep the later rule's Id, because the
                // indexer overwrites. The same scope value under two roles appears in both
                // dictionaries.
                var dn = rule.Scope.Value;
                var googleId = rule.Id;
                switch (rule.Role)
                {
                    case "none":
                        none[dn] = googleId;
                        break;
                    case "freeBusyReader":
                        freeBusyReader[dn] = googleId;
                        break;
                    case "reader":
                        reader[dn] = googleId;
                        break;
                    case "writer":
                        writer[dn] = googleId;
                        break;
                    case "owner":
                        owner[dn] = googleId;
                        break;
                    default:
                        // A role with different casing, such as "Reader", also lands here, because
                        // switch string matching is ordinal.
                        throw new ArgumentOutOfRangeException("sourceValue", string.Format(GoogleCommunicatorResources.UnknownAclRoleTypeTemplate, rule.Role));
                }
            }

            return new SortedExistingAcl(none, freeBusyReader, reader, writer, owner);
        }
    }
}
