// Stand-in for the Google Admin SDK Directory v1 server: the domain's users, groups, members,
// organization units and calendar resources, kept in memory (see GoogleDomainStore).
namespace Google.Apis.Admin.Directory.directory_v1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Google.Apis.Admin.Directory.directory_v1.Data;
    using Google.Stubs;

    /// <summary>
    /// The directory of the in-memory domain. Every member is called under GoogleDomainStore.Sync.
    /// </summary>
    internal class DirectoryStore
    {
        internal const string ServiceName = "admin";

        internal readonly List<User> Users = new List<User>();
        internal readonly Dictionary<string, List<string>> UserAliases = new Dictionary<string, List<string>>();
        internal readonly List<Group> Groups = new List<Group>();
        internal readonly Dictionary<string, List<string>> GroupAliases = new Dictionary<string, List<string>>();
        internal readonly Dictionary<string, List<Member>> Members = new Dictionary<string, List<Member>>();
        internal readonly List<OrgUnit> OrgUnits = new List<OrgUnit>();
        internal readonly List<CalendarResource> CalendarResources = new List<CalendarResource>();

        internal void Clear()
        {
            Users.Clear();
            UserAliases.Clear();
            Groups.Clear();
            GroupAliases.Clear();
            Members.Clear();
            OrgUnits.Clear();
            CalendarResources.Clear();
        }

        /// <summary>
        /// A user by id, primary email or alias, as the userKey of the API.
        /// </summary>
        internal User FindUser(string userKey)
        {
            User user = Users.FirstOrDefault(u => string.Equals(u.Id, userKey, StringComparison.OrdinalIgnoreCase) || string.Equals(u.PrimaryEmail, userKey, StringComparison.OrdinalIgnoreCase));
            if (user == null)
            {
                user = Users.FirstOrDefault(u => UserAliases.TryGetValue(u.Id, out var aliases) && aliases.Contains(userKey, StringComparer.OrdinalIgnoreCase));
            }

            return user;
        }

        internal User GetUser(string userKey)
        {
            return FindUser(userKey) ?? throw GoogleDomainStore.NotFound(ServiceName, "userKey " + userKey);
        }

        /// <summary>
        /// A group by id, email or alias, as the groupKey of the API.
        /// </summary>
        internal Group FindGroup(string groupKey)
        {
            Group group = Groups.FirstOrDefault(g => string.Equals(g.Id, groupKey, StringComparison.OrdinalIgnoreCase) || string.Equals(g.Email, groupKey, StringComparison.OrdinalIgnoreCase));
            if (group == null)
            {
                group = Groups.FirstOrDefault(g => GroupAliases.TryGetValue(g.Id, out var aliases) && aliases.Contains(groupKey, StringComparer.OrdinalIgnoreCase));
            }

            return group;
        }

        internal Group GetGroup(string groupKey)
        {
            return FindGroup(groupKey) ?? throw GoogleDomainStore.NotFound(ServiceName, "groupKey " + groupKey);
        }

        internal bool EmailInUse(string email)
        {
            return FindUser(email) != null || FindGroup(email) != null;
        }

        /// <summary>
        /// A user as the API returns it: a copy with its aliases and the admin flag filled in.
        /// </summary>
        internal User Present(User stored)
        {
            User user = GoogleDomainStore.Copy(stored);
            user.Password = null;
            user.Aliases = UserAliases.TryGetValue(stored.Id, out var aliases) && aliases.Count > 0 ? aliases.ToList() : null;
            return user;
        }

        internal Group Present(Group stored)
        {
            Group group = GoogleDomainStore.Copy(stored);
            group.Aliases = GroupAliases.TryGetValue(stored.Id, out var aliases) && aliases.Count > 0 ? aliases.ToList() : null;
            group.DirectMembersCount = Members.TryGetValue(stored.Id, out var members) ? members.Count : 0;
            return group;
        }

        /// <summary>
        /// Copies the fields set on a patch body onto the stored object: null fields stay as they are.
        /// </summary>
        internal static void Patch<T>(T stored, T patch)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                object value = property.GetValue(patch, null);
                if (value != null && property.CanWrite)
                {
                    property.SetValue(stored, value, null);
                }
            }
        }

        internal static string NormalisePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "/";
            }

            return path.StartsWith("/", StringComparison.Ordinal) ? path : "/" + path;
        }

        internal OrgUnit GetOrgUnit(string path)
        {
            string fullPath = NormalisePath(path);
            return OrgUnits.FirstOrDefault(o => string.Equals(o.OrgUnitPath, fullPath, StringComparison.OrdinalIgnoreCase) || string.Equals(o.OrgUnitId, path, StringComparison.OrdinalIgnoreCase))
                   ?? throw GoogleDomainStore.NotFound(ServiceName, "Org unit not found " + fullPath);
        }
    }
}
