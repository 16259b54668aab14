// Stand-in for Google.GData.Contacts (the retired GData Contacts library and the domain shared
// contacts feed, not served here): the domain's shared contacts, kept in memory.
namespace Google.GData.Contacts
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Google.GData.Client;
    using Google.GData.Extensions;
    using Google.Stubs;

    /// <summary>A relation of a contact.</summary>
    public class Relation : IExtensionElementFactory
    {
        public string Label { get; set; }
        public string Rel { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A website of a contact.</summary>
    public class Website : IExtensionElementFactory
    {
        public string Href { get; set; }
        public string Label { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A language of a contact.</summary>
    public class Language : IExtensionElementFactory
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }

    /// <summary>An external id of a contact.</summary>
    public class ExternalId : IExtensionElementFactory
    {
        public string Label { get; set; }
        public string Relation { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A note on a contact.</summary>
    public class Jot : IExtensionElementFactory
    {
        public string Relation { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A hobby of a contact.</summary>
    public class Hobby : IExtensionElementFactory
    {
        public Hobby()
        {
        }

        public Hobby(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    /// <summary>A group the contact belongs to.</summary>
    public class GroupMembership : IExtensionElementFactory
    {
        public string HRef { get; set; }
    }

    /// <summary>A shared contact of the domain.</summary>
    public class ContactEntry : AtomEntry
    {
        public ContactEntry()
        {
            Emails = new ExtensionCollection<EMail>();
            ExternalIds = new ExtensionCollection<ExternalId>();
            GroupMembership = new ExtensionCollection<GroupMembership>();
            Hobbies = new ExtensionCollection<Hobby>();
            IMs = new ExtensionCollection<IMAddress>();
            Jots = new ExtensionCollection<Jot>();
            Languages = new ExtensionCollection<Language>();
            Organizations = new ExtensionCollection<Organization>();
            Phonenumbers = new ExtensionCollection<PhoneNumber>();
            PostalAddresses = new ExtensionCollection<StructuredPostalAddress>();
            Relations = new ExtensionCollection<Relation>();
            Websites = new ExtensionCollection<Website>();
        }

        public string BillingInformation { get; set; }
        public string Birthday { get; set; }
        public bool Deleted { get; set; }
        public string DirectoryServer { get; set; }
        public ExtensionCollection<EMail> Emails { get; }
        public ExtensionCollection<ExternalId> ExternalIds { get; }
        public ExtensionCollection<GroupMembership> GroupMembership { get; }
        public ExtensionCollection<Hobby> Hobbies { get; }
        public ExtensionCollection<IMAddress> IMs { get; }
        public string Initials { get; set; }
        public ExtensionCollection<Jot> Jots { get; }
        public ExtensionCollection<Language> Languages { get; }
        public string Location { get; set; }
        public string MaidenName { get; set; }
        public string Mileage { get; set; }
        public Name Name { get; set; }
        public string Nickname { get; set; }
        public string Occupation { get; set; }
        public ExtensionCollection<Organization> Organizations { get; }
        public ExtensionCollection<PhoneNumber> Phonenumbers { get; }
        public string PhotoEtag { get; set; }
        public Uri PhotoUri { get; set; }
        public ExtensionCollection<StructuredPostalAddress> PostalAddresses { get; }
        public string Priority { get; set; }
        public ExtensionCollection<Relation> Relations { get; }
        public string Sensitivity { get; set; }
        public string ShortName { get; set; }
        public string Subject { get; set; }
        public ExtensionCollection<Website> Websites { get; }

        /// <summary>The email marked primary, if any.</summary>
        public EMail PrimaryEmail => Emails.FirstOrDefault(e => e.Primary);

        /// <summary>The IM address marked primary, if any.</summary>
        public IMAddress PrimaryIMAddress => IMs.FirstOrDefault(e => e.Primary);

        /// <summary>The phone number marked primary, if any.</summary>
        public PhoneNumber PrimaryPhonenumber => Phonenumbers.FirstOrDefault(e => e.Primary);

        /// <summary>The postal address marked primary, if any.</summary>
        public StructuredPostalAddress PrimaryPostalAddress => PostalAddresses.FirstOrDefault(e => e.Primary);
    }

    /// <summary>One chunk of the contacts feed.</summary>
    public class ContactsFeed : AtomFeed
    {
    }

    /// <summary>A query of the contacts feed.</summary>
    public class ContactsQuery
    {
        private const string FeedBase = "https://www.google.com/m8/feeds/contacts/";

        /// <summary>
        /// This stub's query is only a URI plus NumberToRetrieve, and NumberToRetrieve is never
        /// written into that URI. The library's query also has properties such as StartIndex and
        /// StartDate, which it writes into the URI as parameters.
        /// </summary>
        public ContactsQuery(string queryUri)
        {
            Uri = queryUri;
        }

        public string Uri { get; }

        /// <summary>How many entries one chunk holds at most.</summary>
        public int NumberToRetrieve { get; set; }

        /// <summary>The full-projection feed of a domain's shared contacts.</summary>
        public static string CreateContactsUri(string domain)
        {
            return CreateContactsUri(domain, "full");
        }

        /// <summary>A URI under a domain's shared contacts feed.</summary>
        public static string CreateContactsUri(string domain, string projection)
        {
            return FeedBase + System.Uri.EscapeDataString(domain ?? "default") + "/" + projection;
        }
    }

    /// <summary>The shared contacts of the in-memory domain, by entry id URI.</summary>
    internal class ContactsStore
    {
        internal readonly List<ContactEntry> Entries = new List<ContactEntry>();

        internal void Clear()
        {
            Entries.Clear();
        }
    }

    /// <summary>The Contacts service of the domain shared contacts feed.</summary>
    public class ContactsService : Service
    {
        /// <summary>A chunk holds at most this many entries, as Google's feed does.</summary>
        private const int ChunkSize = 25;

        public ContactsService(string applicationName)
            : base(applicationName)
        {
        }

        /// <inheritdoc />
        protected override string RequiredScope => "http://www.google.com/m8/feeds/contacts/";

        /// <summary>
        /// Reads one chunk of a feed URI: .../full[?updated-min=...][&amp;start-index=n].
        /// </summary>
        public ContactsFeed Query(ContactsQuery query)
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                string uri = query.Uri;
                int queryStart = uri.IndexOf('?');
                string feed = queryStart < 0 ? uri : uri.Substring(0, queryStart);
                var parameters = (queryStart < 0 ? string.Empty : uri.Substring(queryStart + 1))
                    .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split(new[] { '=' }, 2))
                    .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : string.Empty);
                // The full and base projections name the same entries.
                string entryPrefix = feed.Replace("/full", "/base") + "/";
                IEnumerable<ContactEntry> entries = GoogleDomainStore.Contacts.Entries.Where(e => e.Id.Uri.Content.StartsWith(entryPrefix, StringComparison.Ordinal));
                // Of all the URI parameters, Query acts only on updated-min and start-index. Any
                // other parameter is copied into NextChunk and otherwise ignored. When updated-min
                // is given, deleted entries are returned as full copies, even though
                // showdeleted=true is absent. The real feed lists deleted contacts only when
                // showdeleted=true is set, and then only as an id with a deleted marker.
                if (parameters.TryGetValue("updated-min", out string updatedMin))
                {
                    DateTime minimum = DateTime.Parse(updatedMin, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    entries = entries.Where(e => e.Updated >= minimum);
                }
                else
                {
                    entries = entries.Where(e => !e.Deleted);
                }

                int start = parameters.TryGetValue("start-index", out string startIndex) ? int.Parse(startIndex, CultureInfo.InvariantCulture) : 1;
                // Every chunk here is capped at 25 entries, even when NumberToRetrieve asks for
                // more. The real feed uses 25 only as its default and returns more when
                // max-results is larger. For example, NumberToRetrieve = 100 still yields at most
                // 25 entries here, with NextChunk pointing at start-index 26.
                int size = Math.Min(query.NumberToRetrieve > 0 ? query.NumberToRetrieve : ChunkSize, ChunkSize);
                List<ContactEntry> all = entries.OrderBy(e => e.Updated).ToList();
                var result = new ContactsFeed();
                foreach (ContactEntry entry in all.Skip(start - 1).Take(size))
                {
                    result.Entries.Add(Copy(entry));
                }

                if (start - 1 + size < all.Count)
                {
                    parameters["start-index"] = (start + size).ToString(CultureInfo.InvariantCulture);
                    result.NextChunk = feed + "?" + string.Join("&", parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
                }

                return result;
            }
        }

        /// <summary>Reads one entry by its id URI.</summary>
        public AtomEntry Get(string uri)
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                return Copy(Find(uri));
            }
        }

        /// <summary>Adds an entry to a feed; the server gives it its id.</summary>
        public TEntry Insert<TEntry>(string feedUri, TEntry entry) where TEntry : ContactEntry
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                ContactEntry stored = Copy(entry);
                stored.Id = new AtomId(feedUri.Replace("/full", "/base") + "/" + Guid.NewGuid().ToString("N").Substring(0, 16));
                stored.ETag = GoogleDomainStore.NewETag();
                stored.Updated = DateTime.UtcNow;
                GoogleDomainStore.Contacts.Entries.Add(stored);
                return (TEntry)Copy(stored);
            }
        }

        /// <summary>Replaces an entry, found by its id.</summary>
        public TEntry Update<TEntry>(TEntry entry) where TEntry : ContactEntry
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                ContactEntry stored = Find(entry.Id.Uri.Content);
                if (entry.ETag != null && entry.ETag != "*" && entry.ETag != stored.ETag)
                {
                    throw new GDataRequestException("Execution of request failed", "Version conflict (412)");
                }

                ContactEntry replacement = Copy(entry);
                replacement.Id = stored.Id;
                replacement.ETag = GoogleDomainStore.NewETag();
                replacement.Updated = DateTime.UtcNow;
                var entries = GoogleDomainStore.Contacts.Entries;
                entries[entries.IndexOf(stored)] = replacement;
                return (TEntry)Copy(replacement);
            }
        }

        /// <summary>Deletes an entry; the feed keeps it as a deleted entry for change reads.</summary>
        public void Delete(Uri uri, string etag)
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                ContactEntry stored = Find(uri.ToString());
                if (etag != "*" && etag != stored.ETag)
                {
                    throw new GDataRequestException("Execution of request failed", "Version conflict (412)");
                }

                stored.Deleted = true;
                stored.Updated = DateTime.UtcNow;
                stored.ETag = GoogleDomainStore.NewETag();
            }
        }

        /// <summary>
        /// An entry by id URI; the full and base projections name the same entry.
        /// </summary>
        private static ContactEntry Find(string uri)
        {
            string id = uri.Replace("/full/", "/base/");
            ContactEntry entry = GoogleDomainStore.Contacts.Entries.FirstOrDefault(e => !e.Deleted && string.Equals(e.Id.Uri.Content, id, StringComparison.OrdinalIgnoreCase));
            return entry ?? throw new GDataRequestException("Execution of request failed: " + uri, "Contact not found. (404) 1301");
        }

        private static ContactEntry Copy(ContactEntry source)
        {
            var copy = new ContactEntry
            {
                Id = source.Id == null ? null : new AtomId(source.Id.Uri.Content),
                ETag = source.ETag, Updated = source.Updated, Deleted = source.Deleted,
                BillingInformation = source.BillingInformation, Birthday = source.Birthday, DirectoryServer = source.DirectoryServer,
                Initials = source.Initials, Location = source.Location, MaidenName = source.MaidenName, Mileage = source.Mileage,
                Nickname = source.Nickname, Occupation = source.Occupation, PhotoEtag = source.PhotoEtag, PhotoUri = source.PhotoUri,
                Priority = source.Priority, Sensitivity = source.Sensitivity, ShortName = source.ShortName, Subject = source.Subject,
                Name = GoogleDomainStore.Copy(source.Name),
            };
            copy.Emails.AddRange(source.Emails.Select(GoogleDomainStore.Copy));
            copy.ExternalIds.AddRange(source.ExternalIds.Select(GoogleDomainStore.Copy));
            copy.GroupMembership.AddRange(source.GroupMembership.Select(GoogleDomainStore.Copy));
            copy.Hobbies.AddRange(source.Hobbies.Select(GoogleDomainStore.Copy));
            copy.IMs.AddRange(source.IMs.Select(GoogleDomainStore.Copy));
            copy.Jots.AddRange(source.Jots.Select(GoogleDomainStore.Copy));
            copy.Languages.AddRange(source.Languages.Select(GoogleDomainStore.Copy));
            copy.Organizations.AddRange(source.Organizations.Select(GoogleDomainStore.Copy));
            copy.Phonenumbers.AddRange(source.Phonenumbers.Select(GoogleDomainStore.Copy));
            copy.PostalAddresses.AddRange(source.PostalAddresses.Select(GoogleDomainStore.Copy));
            copy.Relations.AddRange(source.Relations.Select(GoogleDomainStore.Copy));
            copy.Websites.AddRange(source.Websites.Select(GoogleDomainStore.Copy));
            return copy;
        }
    }
}
