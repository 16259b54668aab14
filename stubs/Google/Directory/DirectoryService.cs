// Stand-in for Google.Apis.Admin.Directory.directory_v1.DirectoryService and its resources
// (package Google.Apis.Admin.Directory.directory_v1, not served here). The service is a real
// Google.Apis BaseClientService; its requests run against the in-memory domain.
namespace Google.Apis.Admin.Directory.directory_v1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Google.Apis.Admin.Directory.directory_v1.Data;
    using Google.Apis.Services;
    using Google.Apis.Util;
    using Google.Stubs;

    /// <summary>The Admin SDK Directory service.</summary>
    public class DirectoryService : BaseClientService
    {
        public DirectoryService(Initializer initializer)
            : base(initializer)
        {
            Users = new UsersResource(this);
            Groups = new GroupsResource(this);
            Members = new MembersResource(this);
            Orgunits = new OrgunitsResource(this);
            Resources = new ResourcesResource(this);
        }

        public override IList<string> Features => new string[0];

        public override string Name => DirectoryStore.ServiceName;

        public override string BaseUri => "https://admin.googleapis.com/";

        public override string BasePath => "";

        public UsersResource Users { get; }

        public GroupsResource Groups { get; }

        public MembersResource Members { get; }

        public OrgunitsResource Orgunits { get; }

        public ResourcesResource Resources { get; }

        /// <summary>The OAuth scopes of the Directory API.</summary>
        public class Scope
        {
            public const string AdminDirectoryGroup = "https://www.googleapis.com/auth/admin.directory.group";
            public const string AdminDirectoryGroupMember = "https://www.googleapis.com/auth/admin.directory.group.member";
            public const string AdminDirectoryGroupReadonly = "https://www.googleapis.com/auth/admin.directory.group.readonly";
            public const string AdminDirectoryOrgunit = "https://www.googleapis.com/auth/admin.directory.orgunit";
            public const string AdminDirectoryOrgunitReadonly = "https://www.googleapis.com/auth/admin.directory.orgunit.readonly";
            public const string AdminDirectoryUser = "https://www.googleapis.com/auth/admin.directory.user";
            public const string AdminDirectoryUserAlias = "https://www.googleapis.com/auth/admin.directory.user.alias";
            public const string AdminDirectoryUserReadonly = "https://www.googleapis.com/auth/admin.directory.user.readonly";
        }
    }

    /// <summary>A request whose Execute runs the given work on the directory store.</summary>
    public class DirectoryBaseServiceRequest<TResponse> : StubRequest<TResponse>
    {
        private readonly Func<DirectoryStore, TResponse> _Work;

        internal DirectoryBaseServiceRequest(IClientService service, string[] scopes, Func<DirectoryStore, TResponse> work)
            : base(service, scopes)
        {
            _Work = work;
        }

        protected override TResponse Run()
        {
            // Execute runs the work on the static in-memory directory store instead of sending an
            // HTTP request as the library does, so every DirectoryService instance sees the same
            // users, groups, org units and resources.
            return _Work(GoogleDomainStore.Directory);
        }
    }

    /// <summary>The users collection.</summary>
    public class UsersResource
    {
        private static readonly string[] ReadScopes = { DirectoryService.Scope.AdminDirectoryUser, DirectoryService.Scope.AdminDirectoryUserReadonly };
        private static readonly string[] WriteScopes = { DirectoryService.Scope.AdminDirectoryUser };
        private readonly IClientService _Service;

        internal UsersResource(IClientService service)
        {
            _Service = service;
            Aliases = new AliasesResource(service);
        }

        public AliasesResource Aliases { get; }

        public ListRequest List()
        {
            return new ListRequest(_Service, ReadScopes);
        }

        public DirectoryBaseServiceRequest<User> Get(string userKey)
        {
            return new DirectoryBaseServiceRequest<User>(_Service, ReadScopes, store => store.Present(store.GetUser(userKey)));
        }

        public DirectoryBaseServiceRequest<User> Insert(User body)
        {
            return new DirectoryBaseServiceRequest<User>(_Service, WriteScopes, store =>
            {
                if (body == null || string.IsNullOrEmpty(body.PrimaryEmail) || body.Name == null)
                {
                    throw GoogleDomainStore.BadRequest(DirectoryStore.ServiceName, "primaryEmail and name are required");
                }

                if (store.EmailInUse(body.PrimaryEmail))
                {
                    throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, body.PrimaryEmail);
                }

                User stored = GoogleDomainStore.Copy(body);
                stored.Id = GoogleDomainStore.NewId();
                stored.ETag = GoogleDomainStore.NewETag();
                stored.Kind = "admin#directory#user";
                stored.CreationTime = DateTime.UtcNow;
                stored.IsAdmin = false;
                stored.OrgUnitPath = stored.OrgUnitPath ?? "/";
                stored.Aliases = null;
                store.Users.Add(stored);
                return store.Present(stored);
            });
        }

        public UpdateRequest Update(User body, string userKey)
        {
            return new UpdateRequest(_Service, WriteScopes, store =>
            {
                User stored = store.GetUser(userKey);
                User replacement = GoogleDomainStore.Copy(body);
                replacement.Id = stored.Id;
                replacement.CreationTime = stored.CreationTime;
                replacement.LastLoginTime = stored.LastLoginTime;
                replacement.IsAdmin = stored.IsAdmin;
                replacement.Kind = stored.Kind;
                replacement.Password = replacement.Password ?? stored.Password;
                replacement.PrimaryEmail = replacement.PrimaryEmail ?? stored.PrimaryEmail;
                replacement.Name = replacement.Name ?? stored.Name;
                replacement.ETag = GoogleDomainStore.NewETag();
                if (!string.Equals(replacement.PrimaryEmail, stored.PrimaryEmail, StringComparison.OrdinalIgnoreCase))
                {
                    if (store.EmailInUse(replacement.PrimaryEmail))
                    {
                        throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, replacement.PrimaryEmail);
                    }

                    // A renamed user keeps its old address as an alias, as in Google.
                    if (!store.UserAliases.TryGetValue(stored.Id, out var aliases))
                    {
                        store.UserAliases[stored.Id] = aliases = new List<string>();
                    }

                    aliases.Add(stored.PrimaryEmail);
                }

                store.Users[store.Users.IndexOf(stored)] = replacement;
                return store.Present(replacement);
            });
        }

        public DirectoryBaseServiceRequest<User> Patch(User body, string userKey)
        {
            return new DirectoryBaseServiceRequest<User>(_Service, WriteScopes, store =>
            {
                User stored = store.GetUser(userKey);
                DirectoryStore.Patch(stored, GoogleDomainStore.Copy(body));
                stored.ETag = GoogleDomainStore.NewETag();
                return store.Present(stored);
            });
        }

        public DirectoryBaseServiceRequest<string> Delete(string userKey)
        {
            return new DirectoryBaseServiceRequest<string>(_Service, WriteScopes, store =>
            {
                User stored = store.GetUser(userKey);
                store.Users.Remove(stored);
                store.UserAliases.Remove(stored.Id);
                foreach (var members in store.Members.Values)
                {
                    members.RemoveAll(m => m.Id == stored.Id);
                }

                return string.Empty;
            });
        }

        public MakeAdminRequest MakeAdmin(UserMakeAdmin body, string userKey)
        {
            return new MakeAdminRequest(_Service, WriteScopes, store =>
            {
                User stored = store.GetUser(userKey);
                stored.IsAdmin = body.Status ?? false;
                return string.Empty;
            });
        }

        /// <summary>Lists the users of a customer or domain.</summary>
        public class ListRequest : StubRequest<Users>
        {
            internal ListRequest(IClientService service, string[] scopes)
                : base(service, scopes)
            {
            }

            public string Customer { get; set; }
            public string Domain { get; set; }
            public int? MaxResults { get; set; }
            public string PageToken { get; set; }
            public string Query { get; set; }
            public ViewTypeEnum? ViewType { get; set; }

            /// <summary>Whether the users are listed as an administrator or a domain user sees them.</summary>
            public enum ViewTypeEnum
            {
                AdminView,
                DomainPublic,
            }

            /// <summary>
            /// Customer and ViewType are ignored here: with no Domain every user in the store is
            /// listed, and DomainPublic returns the same fields as AdminView. Google requires a
            /// customer or a domain and returns fewer fields for the public view.
            /// </summary>
            protected override Users Run()
            {
                DirectoryStore store = GoogleDomainStore.Directory;
                IEnumerable<User> users = store.Users;
                if (!string.IsNullOrEmpty(Domain))
                {
                    users = users.Where(u => u.PrimaryEmail.EndsWith("@" + Domain, StringComparison.OrdinalIgnoreCase));
                }

                if (!string.IsNullOrEmpty(Query))
                {
                    users = users.Where(u => MatchesQuery(u, Query));
                }

                var page = GoogleDomainStore.Page(users.OrderBy(u => u.PrimaryEmail, StringComparer.OrdinalIgnoreCase).ToList(), PageToken, MaxResults, out string next);
                // An empty page gives an empty array here, where the library leaves UsersValue
                // null. The group, member and org unit lists below do give null for an empty page.
                return new Users { UsersValue = page.Select(store.Present).ToArray(), NextPageToken = next };
            }

            /// <summary>
            /// The query forms field:value (prefix match with a trailing *, else exact) and a bare
            /// word (prefix of the email or names).
            /// </summary>
            private static bool MatchesQuery(User user, string query)
            {
                // Terms are split on spaces and every term must match, so a quoted value that
                // contains a space becomes two terms. Only ':' separates a field, so a term
                // written with '=' as in Google, such as isAdmin=true, has no colon and is matched
                // as a bare word against the email and names.
                foreach (string term in query.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = term.IndexOf(':');
                    string field = colon > 0 ? term.Substring(0, colon).ToLowerInvariant() : null;
                    string value = (colon > 0 ? term.Substring(colon + 1) : term).Trim('\'', '"');
                    bool prefix = value.EndsWith("*", StringComparison.Ordinal);
                    value = value.TrimEnd('*');
                    IEnumerable<string> candidates;
                    switch (field)
                    {
                        case "email":
                            candidates = new[] { user.PrimaryEmail };
                            break;
                        case "givenname":
                            candidates = new[] { user.Name?.GivenName };
                            break;
                        case "familyname":
                            candidates = new[] { user.Name?.FamilyName };
                            break;
                        case "orgunitpath":
                            candidates = new[] { user.OrgUnitPath };
                            break;
                        case "isadmin":
                            candidates = new[] { (user.IsAdmin ?? false) ? "true" : "false" };
                            break;
                        case "issuspended":
                            candidates = new[] { (user.Suspended ?? false) ? "true" : "false" };
                            break;
                        default:
                            candidates = new[] { user.PrimaryEmail, user.Name?.GivenName, user.Name?.FamilyName };
                            // Example: 'jo' has no field, so it matches any user whose email,
                            // given name or family name starts with jo. 'name:jo' names a field
                            // that is not handled here, and because it has no trailing *, it must
                            // equal one of those three values exactly.
                            prefix = prefix || field == null;
                            break;
                    }

                    if (!candidates.Any(c => c != null && (prefix ? c.StartsWith(value, StringComparison.OrdinalIgnoreCase) : string.Equals(c, value, StringComparison.OrdinalIgnoreCase))))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>Replaces a user.</summary>
        public class UpdateRequest : DirectoryBaseServiceRequest<User>
        {
            internal UpdateRequest(IClientService service, string[] scopes, Func<DirectoryStore, User> work)
                : base(service, scopes, work)
            {
            }
        }

        /// <summary>Makes a user a super administrator or takes that away.</summary>
        public class MakeAdminRequest : DirectoryBaseServiceRequest<string>
        {
            internal MakeAdminRequest(IClientService service, string[] scopes, Func<DirectoryStore, string> work)
                : base(service, scopes, work)
            {
            }
        }

        /// <summary>The aliases of users.</summary>
        public class AliasesResource
        {
            private static readonly string[] Scopes = { DirectoryService.Scope.AdminDirectoryUser, DirectoryService.Scope.AdminDirectoryUserAlias };
            private readonly IClientService _Service;

            internal AliasesResource(IClientService service)
            {
                _Service = service;
            }

            public DirectoryBaseServiceRequest<Alias> Insert(Alias body, string userKey)
            {
                return new DirectoryBaseServiceRequest<Alias>(_Service, Scopes, store =>
                {
                    User user = store.GetUser(userKey);
                    if (store.EmailInUse(body.AliasValue))
                    {
                        throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, body.AliasValue);
                    }

                    if (!store.UserAliases.TryGetValue(user.Id, out var aliases))
                    {
                        store.UserAliases[user.Id] = aliases = new List<string>();
                    }

                    aliases.Add(body.AliasValue);
                    return new Alias { AliasValue = body.AliasValue, Id = user.Id, PrimaryEmail = user.PrimaryEmail, Kind = "admin#directory#alias", ETag = GoogleDomainStore.NewETag() };
                });
            }

            public DirectoryBaseServiceRequest<string> Delete(string userKey, string alias)
            {
                return new DirectoryBaseServiceRequest<string>(_Service, Scopes, store =>
                {
                    User user = store.GetUser(userKey);
                    if (!store.UserAliases.TryGetValue(user.Id, out var aliases) || aliases.RemoveAll(a => string.Equals(a, alias, StringComparison.OrdinalIgnoreCase)) == 0)
                    {
                        throw GoogleDomainStore.NotFound(DirectoryStore.ServiceName, "alias " + alias);
                    }

                    return string.Empty;
                });
            }
        }
    }

    /// <summary>The groups collection.</summary>
    public class GroupsResource
    {
        private static readonly string[] ReadScopes = { DirectoryService.Scope.AdminDirectoryGroup, DirectoryService.Scope.AdminDirectoryGroupReadonly };
        private static readonly string[] WriteScopes = { DirectoryService.Scope.AdminDirectoryGroup };
        private readonly IClientService _Service;

        internal GroupsResource(IClientService service)
        {
            _Service = service;
            Aliases = new AliasesResource(service);
        }

        public AliasesResource Aliases { get; }

        public ListRequest List()
        {
            return new ListRequest(_Service, ReadScopes);
        }

        public DirectoryBaseServiceRequest<Group> Get(string groupKey)
        {
            return new DirectoryBaseServiceRequest<Group>(_Service, ReadScopes, store => store.Present(store.GetGroup(groupKey)));
        }

        public DirectoryBaseServiceRequest<Group> Insert(Group body)
        {
            return new DirectoryBaseServiceRequest<Group>(_Service, WriteScopes, store =>
            {
                if (body == null || string.IsNullOrEmpty(body.Email))
                {
                    throw GoogleDomainStore.BadRequest(DirectoryStore.ServiceName, "email is required");
                }

                if (store.EmailInUse(body.Email))
                {
                    throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, body.Email);
                }

                Group stored = GoogleDomainStore.Copy(body);
                stored.Id = GoogleDomainStore.NewId();
                stored.ETag = GoogleDomainStore.NewETag();
                stored.Kind = "admin#directory#group";
                stored.AdminCreated = true;
                stored.Name = stored.Name ?? stored.Email;
                stored.Aliases = null;
                store.Groups.Add(stored);
                store.Members[stored.Id] = new List<Member>();
                GoogleDomainStore.GroupSettings.Create(stored);
                return store.Present(stored);
            });
        }

        /// <summary>
        /// Creates a group; the second argument is the agent's marker for skipping the group's
        /// profile, which the in-memory domain does not keep.
        /// </summary>
        public DirectoryBaseServiceRequest<Group> Insert(Group body, string skipProfile)
        {
            return Insert(body);
        }

        /// <summary>
        /// Patches a group; the third argument is the agent's marker for skipping the group's
        /// profile, which the in-memory domain does not keep.
        /// </summary>
        public DirectoryBaseServiceRequest<Group> Patch(Group body, string groupKey, string skipProfile)
        {
            return Patch(body, groupKey);
        }

        public DirectoryBaseServiceRequest<Group> Update(Group body, string groupKey)
        {
            return new DirectoryBaseServiceRequest<Group>(_Service, WriteScopes, store =>
            {
                Group stored = store.GetGroup(groupKey);
                Group replacement = GoogleDomainStore.Copy(body);
                replacement.Id = stored.Id;
                replacement.Kind = stored.Kind;
                replacement.AdminCreated = stored.AdminCreated;
                replacement.Email = replacement.Email ?? stored.Email;
                replacement.ETag = GoogleDomainStore.NewETag();
                store.Groups[store.Groups.IndexOf(stored)] = replacement;
                return store.Present(replacement);
            });
        }

        public DirectoryBaseServiceRequest<Group> Patch(Group body, string groupKey)
        {
            return new DirectoryBaseServiceRequest<Group>(_Service, WriteScopes, store =>
            {
                Group stored = store.GetGroup(groupKey);
                DirectoryStore.Patch(stored, GoogleDomainStore.Copy(body));
                stored.ETag = GoogleDomainStore.NewETag();
                return store.Present(stored);
            });
        }

        public DirectoryBaseServiceRequest<string> Delete(string groupKey)
        {
            return new DirectoryBaseServiceRequest<string>(_Service, WriteScopes, store =>
            {
                Group stored = store.GetGroup(groupKey);
                store.Groups.Remove(stored);
                store.GroupAliases.Remove(stored.Id);
                store.Members.Remove(stored.Id);
                foreach (var members in store.Members.Values)
                {
                    members.RemoveAll(m => m.Id == stored.Id);
                }

                GoogleDomainStore.GroupSettings.Remove(stored.Email);
                return string.Empty;
            });
        }

        /// <summary>Lists the groups of a customer or domain.</summary>
        public class ListRequest : StubRequest<Groups>
        {
            internal ListRequest(IClientService service, string[] scopes)
                : base(service, scopes)
            {
            }

            public string Customer { get; set; }
            public string Domain { get; set; }
            public int? MaxResults { get; set; }
            public string PageToken { get; set; }
            public string UserKey { get; set; }

            /// <summary>
            /// Customer is ignored here; with neither Domain nor UserKey set, every group in the
            /// store is listed.
            /// </summary>
            protected override Groups Run()
            {
                DirectoryStore store = GoogleDomainStore.Directory;
                IEnumerable<Group> groups = store.Groups;
                if (!string.IsNullOrEmpty(Domain))
                {
                    groups = groups.Where(g => g.Email.EndsWith("@" + Domain, StringComparison.OrdinalIgnoreCase));
                }

                if (!string.IsNullOrEmpty(UserKey))
                {
                    User user = store.GetUser(UserKey);
                    groups = groups.Where(g => store.Members.TryGetValue(g.Id, out var members) && members.Any(m => m.Id == user.Id));
                }

                var page = GoogleDomainStore.Page(groups.OrderBy(g => g.Email, StringComparer.OrdinalIgnoreCase).ToList(), PageToken, MaxResults, out string next);
                return new Groups { GroupsValue = page.Length == 0 ? null : page.Select(store.Present).ToList(), NextPageToken = next };
            }
        }

        /// <summary>The aliases of groups.</summary>
        public class AliasesResource
        {
            private static readonly string[] Scopes = { DirectoryService.Scope.AdminDirectoryGroup };
            private readonly IClientService _Service;

            internal AliasesResource(IClientService service)
            {
                _Service = service;
            }

            public InsertRequest Insert(Alias body, string groupKey)
            {
                return new InsertRequest(_Service, Scopes, store =>
                {
                    Group group = store.GetGroup(groupKey);
                    if (store.EmailInUse(body.AliasValue))
                    {
                        throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, body.AliasValue);
                    }

                    if (!store.GroupAliases.TryGetValue(group.Id, out var aliases))
                    {
                        store.GroupAliases[group.Id] = aliases = new List<string>();
                    }

                    aliases.Add(body.AliasValue);
                    return new Alias { AliasValue = body.AliasValue, Id = group.Id, PrimaryEmail = group.Email, Kind = "admin#directory#alias", ETag = GoogleDomainStore.NewETag() };
                });
            }

            public DeleteRequest Delete(string groupKey, string alias)
            {
                return new DeleteRequest(_Service, Scopes, store =>
                {
                    Group group = store.GetGroup(groupKey);
                    if (!store.GroupAliases.TryGetValue(group.Id, out var aliases) || aliases.RemoveAll(a => string.Equals(a, alias, StringComparison.OrdinalIgnoreCase)) == 0)
                    {
                        throw GoogleDomainStore.NotFound(DirectoryStore.ServiceName, "alias " + alias);
                    }

                    return string.Empty;
                });
            }

            /// <summary>Adds an alias to a group.</summary>
            public class InsertRequest : DirectoryBaseServiceRequest<Alias>
            {
                internal InsertRequest(IClientService service, string[] scopes, Func<DirectoryStore, Alias> work)
                    : base(service, scopes, work)
                {
                }
            }

            /// <summary>Removes an alias from a group.</summary>
            public class DeleteRequest : DirectoryBaseServiceRequest<string>
            {
                internal DeleteRequest(IClientService service, string[] scopes, Func<DirectoryStore, string> work)
                    : base(service, scopes, work)
                {
                }
            }
        }
    }

    /// <summary>The members of groups.</summary>
    public class MembersResource
    {
        private static readonly string[] ReadScopes = { DirectoryService.Scope.AdminDirectoryGroup, DirectoryService.Scope.AdminDirectoryGroupMember, DirectoryService.Scope.AdminDirectoryGroupReadonly };
        private static readonly string[] WriteScopes = { DirectoryService.Scope.AdminDirectoryGroup, DirectoryService.Scope.AdminDirectoryGroupMember };
        private readonly IClientService _Service;

        internal MembersResource(IClientService service)
        {
            _Service = service;
        }

        public ListRequest List(string groupKey)
        {
            return new ListRequest(_Service, ReadScopes, groupKey);
        }

        public InsertRequest Insert(Member body, string groupKey)
        {
            return new InsertRequest(_Service, WriteScopes, store =>
            {
                Group group = store.GetGroup(groupKey);
                List<Member> members = store.Members[group.Id];
                string key = body.Id ?? body.Email;
                User user = store.FindUser(key);
                Group memberGroup = user == null ? store.FindGroup(key) : null;
                Member member = GoogleDomainStore.Copy(body);
                member.Kind = "admin#directory#member";
                member.Role = member.Role ?? "MEMBER";
                member.ETag = GoogleDomainStore.NewETag();
                if (user != null)
                {
                    member.Id = user.Id;
                    member.Email = user.PrimaryEmail;
                    member.Type = "USER";
                }
                else if (memberGroup != null)
                {
                    member.Id = memberGroup.Id;
                    member.Email = memberGroup.Email;
                    member.Type = "GROUP";
                }
                else if (body.Email != null)
                {
                    // An address outside the domain is an external member.
                    member.Id = GoogleDomainStore.NewId();
                    member.Type = member.Type ?? "USER";
                }
                else
                {
                    throw GoogleDomainStore.NotFound(DirectoryStore.ServiceName, "memberKey " + key);
                }

                if (members.Any(m => m.Id == member.Id || string.Equals(m.Email, member.Email, StringComparison.OrdinalIgnoreCase)))
                {
                    throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, "Member already exists " + member.Email);
                }

                member.Status = "ACTIVE";
                members.Add(member);
                return GoogleDomainStore.Copy(member);
            });
        }

        public DeleteRequest Delete(string groupKey, string memberKey)
        {
            return new DeleteRequest(_Service, WriteScopes, store =>
            {
                Group group = store.GetGroup(groupKey);
                List<Member> members = store.Members[group.Id];
                User user = store.FindUser(memberKey);
                Group memberGroup = store.FindGroup(memberKey);
                int removed = members.RemoveAll(m => m.Id == memberKey || string.Equals(m.Email, memberKey, StringComparison.OrdinalIgnoreCase)
                                                     || (user != null && m.Id == user.Id) || (memberGroup != null && m.Id == memberGroup.Id));
                if (removed == 0)
                {
                    throw GoogleDomainStore.NotFound(DirectoryStore.ServiceName, "memberKey " + memberKey);
                }

                return string.Empty;
            });
        }

        /// <summary>Lists the members of a group.</summary>
        public class ListRequest : StubRequest<Members>
        {
            private readonly string _GroupKey;

            internal ListRequest(IClientService service, string[] scopes, string groupKey)
                : base(service, scopes)
            {
                _GroupKey = groupKey;
            }

            public int? MaxResults { get; set; }
            public string PageToken { get; set; }
            public string Roles { get; set; }

            protected override Members Run()
            {
                DirectoryStore store = GoogleDomainStore.Directory;
                Group group = store.GetGroup(_GroupKey);
                IEnumerable<Member> members = store.Members[group.Id];
                if (!string.IsNullOrEmpty(Roles))
                {
                    var roles = Roles.Split(',');
                    members = members.Where(m => roles.Contains(m.Role, StringComparer.OrdinalIgnoreCase));
                }

                var page = GoogleDomainStore.Page(members.ToList(), PageToken, MaxResults, out string next);
                return new Members { MembersValue = page.Length == 0 ? null : page.Select(GoogleDomainStore.Copy).ToList(), NextPageToken = next };
            }
        }

        /// <summary>Adds a member to a group.</summary>
        public class InsertRequest : DirectoryBaseServiceRequest<Member>
        {
            internal InsertRequest(IClientService service, string[] scopes, Func<DirectoryStore, Member> work)
                : base(service, scopes, work)
            {
            }
        }

        /// <summary>Removes a member from a group.</summary>
        public class DeleteRequest : DirectoryBaseServiceRequest<string>
        {
            internal DeleteRequest(IClientService service, string[] scopes, Func<DirectoryStore, string> work)
                : base(service, scopes, work)
            {
            }
        }
    }

    /// <summary>The organization units of a customer.</summary>
    public class OrgunitsResource
    {
        private static readonly string[] ReadScopes = { DirectoryService.Scope.AdminDirectoryOrgunit, DirectoryService.Scope.AdminDirectoryOrgunitReadonly };
        private static readonly string[] WriteScopes = { DirectoryService.Scope.AdminDirectoryOrgunit };
        private readonly IClientService _Service;

        internal OrgunitsResource(IClientService service)
        {
            _Service = service;
        }

        public ListRequest List(string customerId)
        {
            // customerId is not passed on, because the store keeps a single set of org units, so
            // every customer id reaches the same units.
            return new ListRequest(_Service, ReadScopes);
        }

        public DirectoryBaseServiceRequest<OrgUnit> Get(string customerId, Repeatable<string> orgUnitPath)
        {
            return new DirectoryBaseServiceRequest<OrgUnit>(_Service, ReadScopes, store => GoogleDomainStore.Copy(store.GetOrgUnit(Join(orgUnitPath))));
        }

        public DirectoryBaseServiceRequest<OrgUnit> Insert(OrgUnit body, string customerId)
        {
            return new DirectoryBaseServiceRequest<OrgUnit>(_Service, WriteScopes, store =>
            {
                if (body == null || string.IsNullOrEmpty(body.Name))
                {
                    throw GoogleDomainStore.BadRequest(DirectoryStore.ServiceName, "name is required");
                }

                string parentPath = DirectoryStore.NormalisePath(body.ParentOrgUnitPath);
                // Only ParentOrgUnitPath is read. A ParentOrgUnitId in the body is overwritten
                // from the parent found by path, while Google accepts either one. A unit directly
                // under the root gets a null ParentOrgUnitId here, unlike Google, where the root
                // unit has an id of its own.
                OrgUnit parent = parentPath == "/" ? null : store.GetOrgUnit(parentPath);
                OrgUnit stored = GoogleDomainStore.Copy(body);
                stored.ParentOrgUnitPath = parentPath;
                stored.ParentOrgUnitId = parent?.OrgUnitId;
                stored.OrgUnitPath = (parentPath == "/" ? string.Empty : parentPath) + "/" + stored.Name;
                if (store.OrgUnits.Any(o => string.Equals(o.OrgUnitPath, stored.OrgUnitPath, StringComparison.OrdinalIgnoreCase)))
                {
                    throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, stored.OrgUnitPath);
                }

                stored.OrgUnitId = "id:" + GoogleDomainStore.NewId();
                stored.ETag = GoogleDomainStore.NewETag();
                stored.Kind = "admin#directory#orgUnit";
                store.OrgUnits.Add(stored);
                return GoogleDomainStore.Copy(stored);
            });
        }

        public DirectoryBaseServiceRequest<OrgUnit> Update(OrgUnit body, string customerId, Repeatable<string> orgUnitPath)
        {
            return new DirectoryBaseServiceRequest<OrgUnit>(_Service, WriteScopes, store => Change(store, store.GetOrgUnit(Join(orgUnitPath)), body, true));
        }

        public DirectoryBaseServiceRequest<OrgUnit> Patch(OrgUnit body, string customerId, Repeatable<string> orgUnitPath)
        {
            return new DirectoryBaseServiceRequest<OrgUnit>(_Service, WriteScopes, store => Change(store, store.GetOrgUnit(Join(orgUnitPath)), body, false));
        }

        public DirectoryBaseServiceRequest<string> Delete(string customerId, Repeatable<string> orgUnitPath)
        {
            return new DirectoryBaseServiceRequest<string>(_Service, WriteScopes, store =>
            {
                OrgUnit stored = store.GetOrgUnit(Join(orgUnitPath));
                if (store.OrgUnits.Any(o => string.Equals(o.ParentOrgUnitPath, stored.OrgUnitPath, StringComparison.OrdinalIgnoreCase))
                    || store.Users.Any(u => string.Equals(u.OrgUnitPath, stored.OrgUnitPath, StringComparison.OrdinalIgnoreCase)))
                {
                    throw GoogleDomainStore.BadRequest(DirectoryStore.ServiceName, "OrgUnit " + stored.OrgUnitPath + " has non-deleted users or child org units");
                }

                store.OrgUnits.Remove(stored);
                return string.Empty;
            });
        }

        private static string Join(Repeatable<string> path)
        {
            return string.Join("/", path.ToArray());
        }

        /// <summary>
        /// Renames or moves an org unit: its path, and the paths of everything under it, follow.
        /// </summary>
        private static OrgUnit Change(DirectoryStore store, OrgUnit stored, OrgUnit body, bool replace)
        {
            if (replace && body.ETag != null && body.ETag != stored.ETag)
            {
                throw new GoogleApiException(DirectoryStore.ServiceName, "Precondition Failed [412]") { HttpStatusCode = System.Net.HttpStatusCode.PreconditionFailed };
            }

            string oldPath = stored.OrgUnitPath;
            if (replace)
            {
                stored.Description = body.Description;
                stored.BlockInheritance = body.BlockInheritance;
            }
            else
            {
                stored.Description = body.Description ?? stored.Description;
                stored.BlockInheritance = body.BlockInheritance ?? stored.BlockInheritance;
            }

            stored.Name = body.Name ?? stored.Name;
            stored.ParentOrgUnitPath = body.ParentOrgUnitPath != null ? DirectoryStore.NormalisePath(body.ParentOrgUnitPath) : stored.ParentOrgUnitPath;
            stored.OrgUnitPath = (stored.ParentOrgUnitPath == "/" ? string.Empty : stored.ParentOrgUnitPath) + "/" + stored.Name;
            stored.ETag = GoogleDomainStore.NewETag();
            if (!string.Equals(oldPath, stored.OrgUnitPath, StringComparison.Ordinal))
            {
                foreach (OrgUnit child in store.OrgUnits.Where(o => o.OrgUnitPath.StartsWith(oldPath + "/", StringComparison.OrdinalIgnoreCase)))
                {
                    child.OrgUnitPath = stored.OrgUnitPath + child.OrgUnitPath.Substring(oldPath.Length);
                    child.ParentOrgUnitPath = stored.OrgUnitPath + child.ParentOrgUnitPath.Substring(oldPath.Length);
                }

                foreach (User user in store.Users.Where(u => u.OrgUnitPath != null && (string.Equals(u.OrgUnitPath, oldPath, StringComparison.OrdinalIgnoreCase) || u.OrgUnitPath.StartsWith(oldPath + "/", StringComparison.OrdinalIgnoreCase))))
                {
                    user.OrgUnitPath = stored.OrgUnitPath + user.OrgUnitPath.Substring(oldPath.Length);
                }
            }

            return GoogleDomainStore.Copy(stored);
        }

        /// <summary>Lists the org units under a path.</summary>
        public class ListRequest : StubRequest<OrgUnits>
        {
            internal ListRequest(IClientService service, string[] scopes)
                : base(service, scopes)
            {
            }

            public string OrgUnitPath { get; set; }
            public TypeEnum? Type { get; set; }

            /// <summary>All descendants, or only the direct children.</summary>
            public enum TypeEnum
            {
                All,
                Children,
            }

            protected override OrgUnits Run()
            {
                string root = DirectoryStore.NormalisePath(OrgUnitPath);
                string prefix = root == "/" ? "/" : root + "/";
                // A null Type is treated as All here, whereas Google lists only direct children
                // when no type is given; Google's value for including the parent has no
                // counterpart in TypeEnum. Example: for /Sales the prefix is /Sales/, so All
                // matches /Sales/East and /Sales/East/North but neither /Sales itself nor
                // /SalesOps.
                var units = GoogleDomainStore.Directory.OrgUnits
                    .Where(o => Type == TypeEnum.Children
                        ? string.Equals(o.ParentOrgUnitPath, root, StringComparison.OrdinalIgnoreCase)
                        : o.OrgUnitPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(o => o.OrgUnitPath, StringComparer.OrdinalIgnoreCase)
                    .Select(GoogleDomainStore.Copy)
                    .ToList();
                return new OrgUnits { OrganizationUnits = units.Count == 0 ? null : units, ETag = GoogleDomainStore.NewETag() };
            }
        }
    }

    /// <summary>The resources of a customer.</summary>
    public class ResourcesResource
    {
        internal ResourcesResource(IClientService service)
        {
            Calendars = new CalendarsResource(service);
        }

        public CalendarsResource Calendars { get; }

        /// <summary>The calendar resources (rooms, equipment) of a customer.</summary>
        public class CalendarsResource
        {
            // Besides its own scopes, the Directory API takes the scope of the calendar resource feed it replaced.
            private static readonly string[] WriteScopes = { "https://apps-apis.google.com/a/feeds/calendar/resource/", "https://www.googleapis.com/auth/admin.directory.resource.calendar" };
            private static readonly string[] ReadScopes = WriteScopes.Concat(new[] { "https://www.googleapis.com/auth/admin.directory.resource.calendar.readonly" }).ToArray();
            private readonly IClientService _Service;

            internal CalendarsResource(IClientService service)
            {
                _Service = service;
            }

            public ListRequest List(string customer)
            {
                return new ListRequest(_Service, ReadScopes);
            }

            public DirectoryBaseServiceRequest<CalendarResource> Get(string customer, string calendarResourceId)
            {
                return new DirectoryBaseServiceRequest<CalendarResource>(_Service, ReadScopes, store => GoogleDomainStore.Copy(Find(store, calendarResourceId)));
            }

            public DirectoryBaseServiceRequest<CalendarResource> Insert(CalendarResource body, string customer)
            {
                return new DirectoryBaseServiceRequest<CalendarResource>(_Service, WriteScopes, store =>
                {
                    if (body == null || string.IsNullOrEmpty(body.ResourceId) || string.IsNullOrEmpty(body.ResourceName))
                    {
                        throw GoogleDomainStore.BadRequest(DirectoryStore.ServiceName, "resourceId and resourceName are required");
                    }

                    if (store.CalendarResources.Any(r => r.ResourceId == body.ResourceId))
                    {
                        throw GoogleDomainStore.Conflict(DirectoryStore.ServiceName, body.ResourceId);
                    }

                    CalendarResource stored = GoogleDomainStore.Copy(body);
                    stored.Kind = "admin#directory#resources#calendars#CalendarResource";
                    stored.ETags = GoogleDomainStore.NewETag();
                    stored.ResourceEmail = "c_" + stored.ResourceId + "@resource.calendar.google.com";
                    store.CalendarResources.Add(stored);
                    GoogleDomainStore.Calendar.Create(stored.ResourceEmail);
                    return GoogleDomainStore.Copy(stored);
                });
            }

            public DirectoryBaseServiceRequest<CalendarResource> Update(CalendarResource body, string customer, string calendarResourceId)
            {
                return new DirectoryBaseServiceRequest<CalendarResource>(_Service, WriteScopes, store =>
                {
                    CalendarResource stored = Find(store, calendarResourceId);
                    CalendarResource replacement = GoogleDomainStore.Copy(body);
                    replacement.ResourceId = stored.ResourceId;
                    replacement.ResourceEmail = stored.ResourceEmail;
                    replacement.Kind = stored.Kind;
                    replacement.ETags = GoogleDomainStore.NewETag();
                    store.CalendarResources[store.CalendarResources.IndexOf(stored)] = replacement;
                    return GoogleDomainStore.Copy(replacement);
                });
            }

            public DirectoryBaseServiceRequest<string> Delete(string customer, string calendarResourceId)
            {
                return new DirectoryBaseServiceRequest<string>(_Service, WriteScopes, store =>
                {
                    CalendarResource stored = Find(store, calendarResourceId);
                    store.CalendarResources.Remove(stored);
                    GoogleDomainStore.Calendar.Remove(stored.ResourceEmail);
                    return string.Empty;
                });
            }

            private static CalendarResource Find(DirectoryStore store, string calendarResourceId)
            {
                return store.CalendarResources.FirstOrDefault(r => r.ResourceId == calendarResourceId)
                       ?? throw GoogleDomainStore.NotFound(DirectoryStore.ServiceName, "calendar resource " + calendarResourceId);
            }

            /// <summary>Lists the calendar resources.</summary>
            public class ListRequest : StubRequest<CalendarResources>
            {
                internal ListRequest(IClientService service, string[] scopes)
                    : base(service, scopes)
                {
                }

                public int? MaxResults { get; set; }
                public string PageToken { get; set; }

                protected override CalendarResources Run()
                {
                    var all = GoogleDomainStore.Directory.CalendarResources.OrderBy(r => r.ResourceId, StringComparer.Ordinal).ToList();
                    var page = GoogleDomainStore.Page(all, PageToken, MaxResults, out string next);
                    // The ETag is new on every call, even when no resource has changed, unlike
                    // Google, whose ETag follows the content.
                    return new CalendarResources { Items = page.Length == 0 ? null : page.Select(GoogleDomainStore.Copy).ToList(), NextPageToken = next, ETag = GoogleDomainStore.NewETag() };
                }
            }
        }
    }
}
