// Stand-in (not SharePoint): one in-memory SharePoint site holding what the SharePoint user profile,
// profile change, organization profile, list and users-and-groups services keep - profiles,
// organizations, list items, web users and the change log. The service proxies in this project all read and write a site found by URL.
namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// An in-memory SharePoint site: user profiles, organization profiles, lists and change log.
    /// </summary>
    public class SharePointSite
    {
        private static readonly ConcurrentDictionary<string, SharePointSite> _Sites = new ConcurrentDictionary<string, SharePointSite>(StringComparer.OrdinalIgnoreCase);

        private readonly object _Lock = new object();

        private long _NextRecordId = 1;

        private long _NextOrganizationId = 1;

        private long _ChangeNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointSite"/> class with the standard
        /// user profile properties AccountName, UserProfile_GUID, RecordId and PreferredName.
        /// </summary>
        public SharePointSite()
        {
            ProfileSchema = new List<SharePointPropertyDefinition>
            {
                new SharePointPropertyDefinition("AccountName", "string", false),
                new SharePointPropertyDefinition("UserProfile_GUID", "unique identifier", false),
                new SharePointPropertyDefinition("RecordId", "big integer", false),
                new SharePointPropertyDefinition("PreferredName", "string", false)
            };
            OrganizationSchema = new List<SharePointPropertyDefinition>();
            Profiles = new List<SharePointProfile>();
            Organizations = new List<SharePointOrganization>();
            Lists = new Dictionary<string, SharePointList>(StringComparer.OrdinalIgnoreCase);
            Changes = new List<SharePointChange>();
            WebUsers = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Gets the user profile property definitions.</summary>
        public List<SharePointPropertyDefinition> ProfileSchema { get; private set; }

        /// <summary>Gets the organization profile property definitions.</summary>
        public List<SharePointPropertyDefinition> OrganizationSchema { get; private set; }

        /// <summary>Gets the user profiles, in record id order.</summary>
        public List<SharePointProfile> Profiles { get; private set; }

        /// <summary>Gets the organization profiles, in id order.</summary>
        public List<SharePointOrganization> Organizations { get; private set; }

        /// <summary>Gets the lists by title.</summary>
        public Dictionary<string, SharePointList> Lists { get; private set; }

        /// <summary>Gets the users of the web by login name: LoginName, Name, Email, Notes and Role.</summary>
        public Dictionary<string, Dictionary<string, string>> WebUsers { get; private set; }

        /// <summary>Gets the change log.</summary>
        public List<SharePointChange> Changes { get; private set; }

        /// <summary>Gets the lock every service takes while it works on the site.</summary>
        public object SyncRoot
        {
            get { return _Lock; }
        }

        /// <summary>Gets the current change token: the number of the last change.</summary>
        public string CurrentChangeToken
        {
            get { lock (_Lock) { return _ChangeNumber.ToString(System.Globalization.CultureInfo.InvariantCulture); } }
        }

        /// <summary>
        /// The site at the address (scheme, host and port of <paramref name="url"/>), made on first use.
        /// </summary>
        public static SharePointSite For(string url)
        {
            if (url == null) throw new ArgumentNullException("url");
            var key = new Uri(url).GetLeftPart(UriPartial.Authority);
            return _Sites.GetOrAdd(key, name => new SharePointSite());
        }

        /// <summary>Drops the site at the address, so the next use starts empty.</summary>
        public static void Reset(string url)
        {
            SharePointSite site;
            _Sites.TryRemove(new Uri(url).GetLeftPart(UriPartial.Authority), out site);
        }

        /// <summary>Finds a user profile by account name, ignoring case; null when there is none.</summary>
        public SharePointProfile FindProfile(string accountName)
        {
            return Profiles.FirstOrDefault(profile => string.Equals(profile.AccountName, accountName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Finds a user profile by account name or throws as SharePoint does.</summary>
        public SharePointProfile GetProfile(string accountName)
        {
            var profile = FindProfile(accountName);
            if (profile == null) throw new InvalidOperationException(string.Format("A user profile with account name {0} does not exist.", accountName));
            return profile;
        }

        /// <summary>Creates a user profile; fails when the account name is taken.</summary>
        public SharePointProfile CreateProfile(string accountName)
        {
            if (string.IsNullOrEmpty(accountName)) throw new ArgumentException("An account name is required.", "accountName");
            if (FindProfile(accountName) != null) throw new InvalidOperationException(string.Format("A user profile with account name {0} already exists.", accountName));
            var profile = new SharePointProfile(_NextRecordId++, accountName, Guid.NewGuid());
            Profiles.Add(profile);
            LogChange(SharePointChangeKind.Add, accountName, 0);
            return profile;
        }

        /// <summary>Sets the values of a profile property; an empty list clears it.</summary>
        public void SetProfileValues(SharePointProfile profile, string propertyName, IEnumerable<object> values)
        {
            if (ProfileSchema.All(definition => !string.Equals(definition.Name, propertyName, StringComparison.OrdinalIgnoreCase)))
            {
                throw new InvalidOperationException(string.Format("Property Not Found: {0}", propertyName));
            }

            if (string.Equals(propertyName, "AccountName", StringComparison.OrdinalIgnoreCase) || string.Equals(propertyName, "UserProfile_GUID", StringComparison.OrdinalIgnoreCase) || string.Equals(propertyName, "RecordId", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            profile.Values[propertyName] = values.Where(value => value != null).ToList();
            LogChange(SharePointChangeKind.Update, profile.AccountName, 0);
        }

        /// <summary>Removes a user profile.</summary>
        public void RemoveProfile(string accountName)
        {
            var profile = GetProfile(accountName);
            Profiles.Remove(profile);
            LogChange(SharePointChangeKind.Delete, profile.AccountName, 0);
        }

        /// <summary>Moves a profile to a new account name.</summary>
        public void RenameProfile(string oldAccountName, string newAccountName)
        {
            var profile = GetProfile(oldAccountName);
            if (FindProfile(newAccountName) != null) throw new InvalidOperationException(string.Format("A user profile with account name {0} already exists.", newAccountName));
            profile.AccountName = newAccountName;
            LogChange(SharePointChangeKind.Update, newAccountName, 0);
        }

        /// <summary>Adds an organization and gives it the next id.</summary>
        public SharePointOrganization CreateOrganization()
        {
            var organization = new SharePointOrganization(_NextOrganizationId++);
            Organizations.Add(organization);
            LogChange(SharePointChangeKind.Add, null, organization.Id);
            return organization;
        }

        /// <summary>Finds an organization by id or throws.</summary>
        public SharePointOrganization GetOrganization(long id)
        {
            var organization = Organizations.FirstOrDefault(item => item.Id == id);
            if (organization == null) throw new InvalidOperationException(string.Format("An organization profile with id {0} does not exist.", id));
            return organization;
        }

        /// <summary>Records that an organization changed.</summary>
        public void OrganizationChanged(SharePointOrganization organization)
        {
            LogChange(SharePointChangeKind.Update, null, organization.Id);
        }

        /// <summary>Removes an organization.</summary>
        public void RemoveOrganization(long id)
        {
            var organization = GetOrganization(id);
            Organizations.Remove(organization);
            LogChange(SharePointChangeKind.Delete, null, id);
        }

        /// <summary>Changes after the token, oldest first.</summary>
        public IEnumerable<SharePointChange> ChangesSince(string changeToken)
        {
            long since;
            if (!long.TryParse(changeToken, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out since))
            {
                throw new ArgumentException(string.Format("The change token {0} is not valid.", changeToken), "changeToken");
            }

            return Changes.Where(change => change.Number > since).ToList();
        }

        /// <summary>Gets a list by title or throws.</summary>
        public SharePointList GetList(string listName)
        {
            SharePointList list;
            if (!Lists.TryGetValue(listName, out list)) throw new InvalidOperationException(string.Format("List does not exist: {0}", listName));
            return list;
        }

        private void LogChange(SharePointChangeKind kind, string accountName, long organizationId)
        {
            _ChangeNumber++;
            Changes.Add(new SharePointChange(_ChangeNumber, kind, accountName, organizationId, DateTime.UtcNow));
        }
    }

    /// <summary>A property definition of the profile store.</summary>
    public class SharePointPropertyDefinition
    {
        /// <summary>Initializes a new instance of the <see cref="SharePointPropertyDefinition"/> class.</summary>
        public SharePointPropertyDefinition(string name, string type, bool isMultiValued)
        {
            Name = name;
            Type = type;
            IsMultiValued = isMultiValued;
        }

        /// <summary>Gets the property name.</summary>
        public string Name { get; private set; }

        /// <summary>Gets the SharePoint type name (string, integer, date, person ...).</summary>
        public string Type { get; private set; }

        /// <summary>Gets a value indicating whether the property holds several values.</summary>
        public bool IsMultiValued { get; private set; }
    }

    /// <summary>A user profile.</summary>
    public class SharePointProfile
    {
        /// <summary>Initializes a new instance of the <see cref="SharePointProfile"/> class.</summary>
        public SharePointProfile(long recordId, string accountName, Guid id)
        {
            RecordId = recordId;
            AccountName = accountName;
            Id = id;
            Values = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Gets the record id.</summary>
        public long RecordId { get; private set; }

        /// <summary>Gets or sets the account name.</summary>
        public string AccountName { get; set; }

        /// <summary>Gets the profile GUID.</summary>
        public Guid Id { get; private set; }

        /// <summary>Gets the property values other than AccountName, UserProfile_GUID and RecordId.</summary>
        public Dictionary<string, List<object>> Values { get; private set; }

        /// <summary>The values of a property, the built-in ones included.</summary>
        public IList<object> GetValues(string propertyName)
        {
            if (string.Equals(propertyName, "AccountName", StringComparison.OrdinalIgnoreCase)) return new object[] { AccountName };
            if (string.Equals(propertyName, "UserProfile_GUID", StringComparison.OrdinalIgnoreCase)) return new object[] { Id };
            if (string.Equals(propertyName, "RecordId", StringComparison.OrdinalIgnoreCase)) return new object[] { RecordId };
            List<object> values;
            return Values.TryGetValue(propertyName, out values) ? values : new List<object>();
        }
    }

    /// <summary>An organization profile.</summary>
    public class SharePointOrganization
    {
        /// <summary>Initializes a new instance of the <see cref="SharePointOrganization"/> class.</summary>
        public SharePointOrganization(long id)
        {
            Id = id;
            Leaders = new List<string>();
            Members = new List<string>();
            Values = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Gets the organization id.</summary>
        public long Id { get; private set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the parent organization id.</summary>
        public long? ParentId { get; set; }

        /// <summary>Gets the account names of the leaders.</summary>
        public List<string> Leaders { get; private set; }

        /// <summary>Gets the account names of the members.</summary>
        public List<string> Members { get; private set; }

        /// <summary>Gets the other property values.</summary>
        public Dictionary<string, List<object>> Values { get; private set; }
    }

    /// <summary>A list with field definitions and items.</summary>
    public class SharePointList
    {
        private int _NextId = 1;

        /// <summary>Initializes a new instance of the <see cref="SharePointList"/> class with the ID and Modified fields.</summary>
        public SharePointList(string title)
        {
            Title = title;
            Fields = new List<XElement>
            {
                new XElement("Field", new XAttribute("Name", "ID"), new XAttribute("Type", "Counter"), new XAttribute("ColName", "tp_ID"), new XAttribute("ReadOnly", "TRUE"), new XAttribute("PrimaryKey", "TRUE")),
                new XElement("Field", new XAttribute("Name", "Modified"), new XAttribute("Type", "DateTime"), new XAttribute("ColName", "tp_Modified"), new XAttribute("ReadOnly", "TRUE"))
            };
            Items = new SortedDictionary<int, Dictionary<string, string>>();
        }

        /// <summary>Gets the list title.</summary>
        public string Title { get; private set; }

        /// <summary>Gets the field definitions (Field elements as the Lists service gives them).</summary>
        public List<XElement> Fields { get; private set; }

        /// <summary>Gets the items by ID: field name to text value.</summary>
        public SortedDictionary<int, Dictionary<string, string>> Items { get; private set; }

        /// <summary>Adds a text field.</summary>
        public SharePointList AddField(string name, string type)
        {
            Fields.Add(new XElement("Field", new XAttribute("Name", name), new XAttribute("Type", type), new XAttribute("ColName", "nvarchar" + Fields.Count)));
            return this;
        }

        /// <summary>Saves an item: a new one when <paramref name="id"/> is null, returning its ID.</summary>
        public int Save(int? id, IDictionary<string, string> values)
        {
            Dictionary<string, string> item;
            if (id.HasValue)
            {
                if (!Items.TryGetValue(id.Value, out item)) throw new InvalidOperationException(string.Format("Item does not exist: {0}", id.Value));
            }
            else
            {
                id = _NextId++;
                item = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                Items.Add(id.Value, item);
            }

            foreach (var value in values)
            {
                if (Fields.All(field => (string)field.Attribute("Name") != value.Key)) throw new InvalidOperationException(string.Format("Field does not exist: {0}", value.Key));
                if (value.Key == "ID" || value.Key == "Modified") continue;
                item[value.Key] = value.Value;
            }

            item["ID"] = id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            item["Modified"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            return id.Value;
        }
    }

    /// <summary>The kind of a logged change.</summary>
    public enum SharePointChangeKind
    {
        /// <summary>Added.</summary>
        Add,
        /// <summary>Changed.</summary>
        Update,
        /// <summary>Removed.</summary>
        Delete
    }

    /// <summary>One entry of the change log.</summary>
    public class SharePointChange
    {
        /// <summary>Initializes a new instance of the <see cref="SharePointChange"/> class.</summary>
        public SharePointChange(long number, SharePointChangeKind kind, string accountName, long organizationId, DateTime time)
        {
            Number = number;
            Kind = kind;
            AccountName = accountName;
            OrganizationId = organizationId;
            Time = time;
        }

        /// <summary>Gets the change number.</summary>
        public long Number { get; private set; }

        /// <summary>Gets the kind of change.</summary>
        public SharePointChangeKind Kind { get; private set; }

        /// <summary>Gets the account name of a user profile change, or null.</summary>
        public string AccountName { get; private set; }

        /// <summary>Gets the id of an organization change, or 0.</summary>
        public long OrganizationId { get; private set; }

        /// <summary>Gets when the change happened.</summary>
        public DateTime Time { get; private set; }
    }
}
