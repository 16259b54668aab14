// Stand-in for Google.Apis.Calendar.v3 (package Google.Apis.Calendar.v3, not served here): the
// calendar ACL calls the Google agent makes, run against the in-memory domain's calendars.
namespace Google.Apis.Calendar.v3.Data
{
    using System.Collections.Generic;

    /// <summary>One access rule of a calendar.</summary>
    public class AclRule
    {
        public string ETag { get; set; }
        public string Id { get; set; }
        public string Kind { get; set; }
        public string Role { get; set; }
        public ScopeData Scope { get; set; }

        /// <summary>Who the rule is for.</summary>
        public class ScopeData
        {
            public string Type { get; set; }
            public string Value { get; set; }
        }
    }

    /// <summary>One page of a calendar's access rules.</summary>
    public class Acl
    {
        public string ETag { get; set; }
        public IList<AclRule> Items { get; set; }
        public string Kind { get; set; }
        public string NextPageToken { get; set; }
    }

    /// <summary>A calendar event (named by the agent's usings only).</summary>
    public class Event
    {
        /// <summary>
        /// Holds only an Id, unlike the library's Event, which has many more fields.
        /// </summary>
        public string Id { get; set; }
    }
}

namespace Google.Apis.Calendar.v3
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Google.Apis.Calendar.v3.Data;
    using Google.Apis.Services;
    using Google.Stubs;

    /// <summary>The calendars of the in-memory domain and their access rules.</summary>
    internal class CalendarStore
    {
        internal const string ServiceName = "calendar";

        internal readonly Dictionary<string, List<AclRule>> Acls = new Dictionary<string, List<AclRule>>(StringComparer.OrdinalIgnoreCase);

        internal void Clear()
        {
            Acls.Clear();
        }

        internal void Create(string calendarId)
        {
            Acls[calendarId] = new List<AclRule>();
        }

        internal void Remove(string calendarId)
        {
            Acls.Remove(calendarId);
        }

        internal List<AclRule> Get(string calendarId)
        {
            return Acls.TryGetValue(calendarId, out var rules) ? rules : throw GoogleDomainStore.NotFound(ServiceName, "calendar " + calendarId);
        }
    }

    /// <summary>The Calendar service.</summary>
    public class CalendarService : BaseClientService
    {
        public CalendarService(Initializer initializer)
            : base(initializer)
        {
            Acl = new AclResource(this);
        }

        public override IList<string> Features => new string[0];

        public override string Name => CalendarStore.ServiceName;

        public override string BaseUri => "https://www.googleapis.com/calendar/v3/";

        public override string BasePath => "calendar/v3/";

        public AclResource Acl { get; }

        /// <summary>The OAuth scopes of the Calendar API.</summary>
        public class Scope
        {
            public const string Calendar = "https://www.googleapis.com/auth/calendar";
        }
    }

    /// <summary>A request whose Execute runs the given work on the calendar store.</summary>
    public class CalendarBaseServiceRequest<TResponse> : StubRequest<TResponse>
    {
        private readonly Func<CalendarStore, TResponse> _Work;

        internal CalendarBaseServiceRequest(IClientService service, Func<CalendarStore, TResponse> work)
            : base(service, AclResource.Scopes)
        {
            _Work = work;
        }

        protected override TResponse Run()
        {
            // Execute runs the work on the static in-memory calendar store instead of sending an
            // HTTP request as the library does, so every CalendarService instance reads and
            // changes the same calendars.
            return _Work(GoogleDomainStore.Calendar);
        }
    }

    /// <summary>The access rules of calendars.</summary>
    public class AclResource
    {
        internal static readonly string[] Scopes = { CalendarService.Scope.Calendar };
        private readonly IClientService _Service;

        internal AclResource(IClientService service)
        {
            _Service = service;
        }

        public ListRequest List(string calendarId)
        {
            return new ListRequest(_Service, calendarId);
        }

        public CalendarBaseServiceRequest<AclRule> Insert(AclRule body, string calendarId)
        {
            return new CalendarBaseServiceRequest<AclRule>(_Service, store =>
            {
                List<AclRule> rules = store.Get(calendarId);
                if (body?.Scope == null || string.IsNullOrEmpty(body.Role))
                {
                    throw GoogleDomainStore.BadRequest(CalendarStore.ServiceName, "role and scope are required");
                }

                // A rule id is the scope type and value; inserting for a scope that has a rule
                // replaces its role, as in Google.
                string id = body.Scope.Type + ":" + body.Scope.Value;
                rules.RemoveAll(r => string.Equals(r.Id, id, StringComparison.OrdinalIgnoreCase));
                AclRule stored = GoogleDomainStore.Copy(body);
                stored.Id = id;
                stored.Kind = "calendar#aclRule";
                stored.ETag = GoogleDomainStore.NewETag();
                rules.Add(stored);
                return GoogleDomainStore.Copy(stored);
            });
        }

        public CalendarBaseServiceRequest<AclRule> Update(AclRule body, string calendarId, string ruleId)
        {
            return new CalendarBaseServiceRequest<AclRule>(_Service, store =>
            {
                List<AclRule> rules = store.Get(calendarId);
                AclRule stored = rules.FirstOrDefault(r => string.Equals(r.Id, ruleId, StringComparison.OrdinalIgnoreCase))
                                 ?? throw GoogleDomainStore.NotFound(CalendarStore.ServiceName, "rule " + ruleId);
                // Only the role is taken from the body, and a null role keeps the stored one; the
                // body's scope and other fields are ignored here, while the library's Update sends
                // the whole rule.
                stored.Role = body.Role ?? stored.Role;
                stored.ETag = GoogleDomainStore.NewETag();
                return GoogleDomainStore.Copy(stored);
            });
        }

        public CalendarBaseServiceRequest<string> Delete(string calendarId, string ruleId)
        {
            return new CalendarBaseServiceRequest<string>(_Service, store =>
            {
                if (store.Get(calendarId).RemoveAll(r => string.Equals(r.Id, ruleId, StringComparison.OrdinalIgnoreCase)) == 0)
                {
                    throw GoogleDomainStore.NotFound(CalendarStore.ServiceName, "rule " + ruleId);
                }

                return string.Empty;
            });
        }

        /// <summary>Lists the access rules of a calendar.</summary>
        public class ListRequest : StubRequest<Acl>
        {
            private readonly string _CalendarId;

            internal ListRequest(IClientService service, string calendarId)
                : base(service, Scopes)
            {
                _CalendarId = calendarId;
            }

            public int? MaxResults { get; set; }
            public string PageToken { get; set; }

            protected override Acl Run()
            {
                var page = GoogleDomainStore.Page(GoogleDomainStore.Calendar.Get(_CalendarId), PageToken, MaxResults, out string next);
                // The ETag is new on every call, even when no rule has changed, unlike Google,
                // whose ETag stays the same while the content does.
                return new Acl { Items = page.Select(GoogleDomainStore.Copy).ToList(), NextPageToken = next, Kind = "calendar#acl", ETag = GoogleDomainStore.NewETag() };
            }
        }
    }
}
