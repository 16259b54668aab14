// Stand-in for Google.Apis.Groupssettings.v1 (package Google.Apis.Groupssettings.v1, not served
// here): the settings of the in-memory domain's groups.
namespace Google.Apis.Groupssettings.v1.Data
{
    /// <summary>The settings of one group; every value is a string, as the API sends them.</summary>
    public class Groups
    {
        public string AllowExternalMembers { get; set; }
        public string AllowGoogleCommunication { get; set; }
        public string AllowWebPosting { get; set; }
        public string ArchiveOnly { get; set; }
        public string CustomFooterText { get; set; }
        public string CustomReplyTo { get; set; }
        public string DefaultMessageDenyNotificationText { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string ETag { get; set; }
        public string IncludeCustomFooter { get; set; }
        public string IncludeInGlobalAddressList { get; set; }
        public string IsArchived { get; set; }
        public string Kind { get; set; }
        public string MakeTopicsPublic { get; set; }
        public int? MaxMessageBytes { get; set; }
        public string MembersCanPostAsTheGroup { get; set; }
        public string MessageDisplayFont { get; set; }
        public string MessageModerationLevel { get; set; }
        public string Name { get; set; }
        public string PrimaryLanguage { get; set; }
        public string ReplyTo { get; set; }
        public string SendMessageDenyNotification { get; set; }
        public string ShowInGroupDirectory { get; set; }
        public string SpamModerationLevel { get; set; }
        public string WhoCanAdd { get; set; }
        public string WhoCanContactOwner { get; set; }
        public string WhoCanInvite { get; set; }
        public string WhoCanJoin { get; set; }
        public string WhoCanLeaveGroup { get; set; }
        public string WhoCanModerateMembers { get; set; }
        public string WhoCanPostMessage { get; set; }
        public string WhoCanViewGroup { get; set; }
        public string WhoCanViewMembership { get; set; }
    }
}

namespace Google.Apis.Groupssettings.v1
{
    using System;
    using System.Collections.Generic;
    using Google.Apis.Groupssettings.v1.Data;
    using Google.Apis.Services;
    using Google.Stubs;

    /// <summary>The settings of the in-memory domain's groups, by group email.</summary>
    internal class GroupSettingsStore
    {
        internal const string ServiceName = "groupssettings";

        internal readonly Dictionary<string, Groups> Settings = new Dictionary<string, Groups>(StringComparer.OrdinalIgnoreCase);

        internal void Clear()
        {
            Settings.Clear();
        }

        /// <summary>A new group gets Google's default settings.</summary>
        internal void Create(Google.Apis.Admin.Directory.directory_v1.Data.Group group)
        {
            Settings[group.Email] = new Groups
            {
                Email = group.Email, Name = group.Name, Description = group.Description, Kind = "groupsSettings#groups",
                AllowExternalMembers = "false", AllowGoogleCommunication = "false", AllowWebPosting = "true", ArchiveOnly = "false",
                IncludeCustomFooter = "false", IncludeInGlobalAddressList = "true", IsArchived = "false", MakeTopicsPublic = "false",
                MaxMessageBytes = 26214400, MembersCanPostAsTheGroup = "false", MessageDisplayFont = "DEFAULT_FONT",
                MessageModerationLevel = "MODERATE_NONE", ReplyTo = "REPLY_TO_IGNORE", SendMessageDenyNotification = "false",
                ShowInGroupDirectory = "false", SpamModerationLevel = "MODERATE", WhoCanAdd = "ALL_MANAGERS_CAN_ADD",
                WhoCanContactOwner = "ANYONE_CAN_CONTACT", WhoCanInvite = "ALL_MANAGERS_CAN_INVITE", WhoCanJoin = "CAN_REQUEST_TO_JOIN",
                WhoCanLeaveGroup = "ALL_MEMBERS_CAN_LEAVE", WhoCanModerateMembers = "OWNERS_AND_MANAGERS", WhoCanPostMessage = "ALL_IN_DOMAIN_CAN_POST",
                WhoCanViewGroup = "ALL_MEMBERS_CAN_VIEW", WhoCanViewMembership = "ALL_MEMBERS_CAN_VIEW",
            };
        }

        internal void Remove(string email)
        {
            Settings.Remove(email);
        }

        /// <summary>The settings of a group by email, or by id through the directory.</summary>
        internal Groups Get(string groupUniqueId)
        {
            if (Settings.TryGetValue(groupUniqueId, out var settings))
            {
                return settings;
            }

            var group = GoogleDomainStore.Directory.FindGroup(groupUniqueId);
            if (group != null && Settings.TryGetValue(group.Email, out settings))
            {
                return settings;
            }

            throw GoogleDomainStore.NotFound(ServiceName, "group " + groupUniqueId);
        }
    }

    /// <summary>The Groups Settings service.</summary>
    public class GroupssettingsService : BaseClientService
    {
        public GroupssettingsService(Initializer initializer)
            : base(initializer)
        {
            Groups = new GroupsResource(this);
        }

        public override IList<string> Features => new string[0];

        public override string Name => GroupSettingsStore.ServiceName;

        public override string BaseUri => "https://www.googleapis.com/groups/v1/groups/";

        public override string BasePath => "groups/v1/groups/";

        public GroupsResource Groups { get; }

        /// <summary>The OAuth scopes of the Groups Settings API.</summary>
        public class Scope
        {
            public const string AppsGroupsSettings = "https://www.googleapis.com/auth/apps.groups.settings";
        }
    }

    /// <summary>A Groups Settings request; Alt chooses the response format.</summary>
    public abstract class GroupssettingsBaseServiceRequest<TResponse> : StubRequest<TResponse>
    {
        /// <summary>
        /// A request of the service, which the server accepts with a token granted its scope.
        /// </summary>
        protected GroupssettingsBaseServiceRequest(IClientService service)
            : base(service, new[] { GroupssettingsService.Scope.AppsGroupsSettings })
        {
        }

        /// <summary>The response formats.</summary>
        public enum AltEnum
        {
            Atom,
            Json,
        }

        public AltEnum? Alt { get; set; }
    }

    /// <summary>The settings of groups.</summary>
    public class GroupsResource
    {
        private readonly IClientService _Service;

        internal GroupsResource(IClientService service)
        {
            _Service = service;
        }

        /// <summary>
        /// Get, Patch and Update all return the one GroupsRequest class in this stub, whereas the
        /// generated Google.Apis.Groupssettings.v1 library gives each method its own nested request
        /// class (GetRequest, PatchRequest, UpdateRequest).
        /// </summary>
        public GroupsRequest Get(string groupUniqueId)
        {
            return new GroupsRequest(_Service, store => GoogleDomainStore.Copy(store.Get(groupUniqueId)));
        }

        public GroupsRequest Patch(Groups body, string groupUniqueId)
        {
            return new GroupsRequest(_Service, store =>
            {
                Groups stored = store.Get(groupUniqueId);
                string email = stored.Email;
                Google.Apis.Admin.Directory.directory_v1.DirectoryStore.Patch(stored, GoogleDomainStore.Copy(body));
                stored.Email = email;
                stored.ETag = GoogleDomainStore.NewETag();
                return GoogleDomainStore.Copy(stored);
            });
        }

        public GroupsRequest Update(Groups body, string groupUniqueId)
        {
            // The stand-in keeps unset values on update too: the service fills in defaults for
            // every value the body leaves out, and the defaults are the values it already holds.
            return Patch(body, groupUniqueId);
        }

        /// <summary>A get, patch or update of one group's settings.</summary>
        public class GroupsRequest : GroupssettingsBaseServiceRequest<Groups>
        {
            private readonly Func<GroupSettingsStore, Groups> _Work;

            internal GroupsRequest(IClientService service, Func<GroupSettingsStore, Groups> work)
                : base(service)
            {
                _Work = work;
            }

            /// <summary>
            /// Running the request here reads or changes the shared in-memory GroupSettings store
            /// under no HTTP call, whereas a request of the Google.Apis.Groupssettings.v1 library
            /// is sent to the Groups Settings API over HTTP.
            /// </summary>
            protected override Groups Run()
            {
                return _Work(GoogleDomainStore.GroupSettings);
            }
        }
    }
}
