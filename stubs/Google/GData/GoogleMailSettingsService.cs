// Stand-in for Google.GData.Apps and Google.GData.Apps.GoogleMailSettings (the retired GData Apps
// library and Email Settings feed, not served here): each user's mail settings, kept in memory.
namespace Google.GData.Apps
{
    using System.Collections.Generic;

    /// <summary>An Email Settings entry: a set of named properties.</summary>
    public class AppsExtendedEntry : Google.GData.Client.AtomEntry
    {
        public AppsExtendedEntry(IDictionary<string, string> properties)
        {
            Properties = new Dictionary<string, string>(properties);
        }

        public Dictionary<string, string> Properties { get; }

        /// <summary>The value of a property, or null when the entry has none of that name.</summary>
        public string getPropertyValueByName(string name)
        {
            return Properties.TryGetValue(name, out string value) ? value : null;
        }
    }

    /// <summary>A feed of Email Settings entries.</summary>
    public class AppsExtendedFeed
    {
        public AppsExtendedFeed(IEnumerable<AppsExtendedEntry> entries)
        {
            Entries = new List<AppsExtendedEntry>(entries);
        }

        public IEnumerable<AppsExtendedEntry> Entries { get; }
    }

    /// <summary>A query of an Email Settings feed.</summary>
    public class AppsQuery
    {
    }
}

namespace Google.GData.Apps.GoogleMailSettings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Google.GData.Client;
    using Google.Stubs;

    /// <summary>The mail settings of the in-memory domain's users.</summary>
    internal class MailSettingsStore
    {
        internal readonly Dictionary<string, UserMailSettings> Users = new Dictionary<string, UserMailSettings>(StringComparer.OrdinalIgnoreCase);

        internal void Clear()
        {
            Users.Clear();
        }

        /// <summary>
        /// The settings of a user of the domain; a user not in the directory is not found, as
        /// in Google.
        /// </summary>
        internal UserMailSettings Get(string domain, string username)
        {
            string email = username.Contains("@") ? username : username + "@" + domain;
            if (GoogleDomainStore.Directory.FindUser(email) == null)
            {
                throw new GDataRequestException("Execution of request failed", "EntityDoesNotExist: " + email + " (1301)");
            }

            if (!Users.TryGetValue(email, out var settings))
            {
                Users[email] = settings = new UserMailSettings();
            }

            return settings;
        }
    }

    /// <summary>One user's settings: a property set per kind, and the list-valued settings.</summary>
    internal class UserMailSettings
    {
        internal readonly Dictionary<string, Dictionary<string, string>> Kinds = new Dictionary<string, Dictionary<string, string>>();
        internal readonly List<string> Labels = new List<string>();
        internal readonly List<Dictionary<string, string>> SendAs = new List<Dictionary<string, string>>();
        internal readonly List<string> Delegates = new List<string>();

        internal Dictionary<string, string> Kind(string kind)
        {
            if (!Kinds.TryGetValue(kind, out var properties))
            {
                Kinds[kind] = properties = new Dictionary<string, string>();
            }

            return properties;
        }
    }

    /// <summary>The Email Settings service of a domain.</summary>
    public class GoogleMailSettingsService : Service
    {
        /// <summary>A feed page holds at most this many entries.</summary>
        private const int PageSize = 100;

        private readonly string _Domain;

        public GoogleMailSettingsService(string domain, string applicationName)
            : base(applicationName)
        {
            _Domain = domain;
        }

        /// <inheritdoc />
        protected override string RequiredScope => "https://apps-apis.google.com/a/feeds/emailsettings/2.0/";

        /// <summary>The index of the first entry of the next feed page read.</summary>
        public int CurrentOffset { get; set; }

        public AppsExtendedFeed RetrieveLabels(string userName, Google.GData.Apps.AppsQuery query)
        {
            return Feed(userName, s => s.Labels.Select(l => Properties("label", l)));
        }

        public AppsExtendedFeed RetrieveSendAs(string userName, Google.GData.Apps.AppsQuery query)
        {
            return Feed(userName, s => s.SendAs);
        }

        public AppsExtendedFeed RetrieveDelegates(string userName)
        {
            return Feed(userName, s => s.Delegates.Select(d => Properties("delegate", d)));
        }

        public Google.GData.Apps.AppsExtendedEntry RetrieveForwarding(string userName)
        {
            return Entry(userName, "forwarding");
        }

        public Google.GData.Apps.AppsExtendedEntry RetrievePop(string userName)
        {
            return Entry(userName, "pop");
        }

        public Google.GData.Apps.AppsExtendedEntry RetrieveImap(string userName)
        {
            return Entry(userName, "imap");
        }

        public Google.GData.Apps.AppsExtendedEntry RetrieveVacation(string userName)
        {
            return Entry(userName, "vacation");
        }

        public Google.GData.Apps.AppsExtendedEntry RetrieveSignature(string userName)
        {
            return Entry(userName, "signature");
        }

        public Google.GData.Apps.AppsExtendedEntry CreateLabel(string userName, string label)
        {
            return Change(userName, s =>
            {
                if (s.Labels.Contains(label, StringComparer.OrdinalIgnoreCase))
                {
                    throw new GDataRequestException("Execution of request failed", "EntityExists: label " + label);
                }

                s.Labels.Add(label);
                return Properties("label", label);
            });
        }

        public void DeleteLabel(string userName, string label)
        {
            Change(userName, s =>
            {
                if (s.Labels.RemoveAll(l => string.Equals(l, label, StringComparison.OrdinalIgnoreCase)) == 0)
                {
                    throw new GDataRequestException("Execution of request failed", "EntityDoesNotExist: label " + label + " (1301)");
                }

                return Properties("label", label);
            });
        }

        public Google.GData.Apps.AppsExtendedEntry CreateSendAs(string userName, string name, string address, string replyTo, string makeDefault)
        {
            return Change(userName, s =>
            {
                bool isDefault = string.Equals(makeDefault, "true", StringComparison.OrdinalIgnoreCase);
                if (isDefault)
                {
                    s.SendAs.ForEach(a => a["isDefault"] = "false");
                }

                s.SendAs.RemoveAll(a => string.Equals(a["address"], address, StringComparison.OrdinalIgnoreCase));
                var sendAs = Properties("name", name);
                sendAs["address"] = address;
                sendAs["isDefault"] = isDefault ? "true" : "false";
                if (replyTo != null)
                {
                    sendAs["replyTo"] = replyTo;
                }

                s.SendAs.Add(sendAs);
                return sendAs;
            });
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateWebclip(string userName, string enable)
        {
            return Set(userName, "webclip", "enable", enable);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateForwarding(string userName, string enable, string forwardTo, string action)
        {
            return Set(userName, "forwarding", "enable", enable, "forwardTo", forwardTo, "action", action);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdatePop(string userName, string enable, string enableFor, string action)
        {
            return Set(userName, "pop", "enable", enable, "enableFor", enableFor, "action", action);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateImap(string userName, string enable)
        {
            return Set(userName, "imap", "enable", enable);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateVacation(string userName, string enable, string subject, string message, string contactsOnly, string domainOnly, string startDate, string endDate)
        {
            return Set(userName, "vacation", "enable", enable, "subject", subject, "message", message, "contactsOnly", contactsOnly, "domainOnly", domainOnly, "startDate", startDate, "endDate", endDate);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateSignature(string userName, string signature)
        {
            return Set(userName, "signature", "signature", signature ?? string.Empty);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateLanguage(string userName, string language)
        {
            return Set(userName, "language", "language", language);
        }

        public Google.GData.Apps.AppsExtendedEntry UpdateGeneralSettings(string userName, string pageSize, string shortcuts, string arrows, string snippets, string unicode)
        {
            return Set(userName, "general", "pageSize", pageSize, "shortcuts", shortcuts, "arrows", arrows, "snippets", snippets, "unicode", unicode);
        }

        public Google.GData.Apps.AppsExtendedEntry CreateDelegate(string userName, string delegateUserName)
        {
            return Change(userName, s =>
            {
                if (GoogleDomainStore.Directory.FindUser(delegateUserName.Contains("@") ? delegateUserName : delegateUserName + "@" + _Domain) == null)
                {
                    throw new GDataRequestException("Execution of request failed", "EntityDoesNotExist: " + delegateUserName + " (1301)");
                }

                if (!s.Delegates.Contains(delegateUserName, StringComparer.OrdinalIgnoreCase))
                {
                    s.Delegates.Add(delegateUserName);
                }

                return Properties("delegate", delegateUserName);
            });
        }

        public void DeleteDelegate(string userName, string delegateUserName)
        {
            Change(userName, s =>
            {
                if (s.Delegates.RemoveAll(d => string.Equals(d, delegateUserName, StringComparison.OrdinalIgnoreCase)) == 0)
                {
                    throw new GDataRequestException("Execution of request failed", "EntityDoesNotExist: delegate " + delegateUserName + " (1301)");
                }

                return Properties("delegate", delegateUserName);
            });
        }

        private static Dictionary<string, string> Properties(string name, string value)
        {
            return new Dictionary<string, string> { { name, value } };
        }

        private Google.GData.Apps.AppsExtendedEntry Set(string userName, string kind, params string[] namesAndValues)
        {
            return Change(userName, s =>
            {
                var properties = s.Kind(kind);
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    if (namesAndValues[i + 1] == null)
                    {
                        properties.Remove(namesAndValues[i]);
                    }
                    else
                    {
                        properties[namesAndValues[i]] = namesAndValues[i + 1];
                    }
                }

                return properties;
            });
        }

        private Google.GData.Apps.AppsExtendedEntry Change(string userName, Func<UserMailSettings, IDictionary<string, string>> change)
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                // Entries made here have no Id, ETag or Updated set, so Id is null and Updated is
                // the default DateTime, unlike entries the real library reads from the server's
                // Atom response, which carry an id.
                return new Google.GData.Apps.AppsExtendedEntry(change(GoogleDomainStore.MailSettings.Get(_Domain, userName)));
            }
        }

        private Google.GData.Apps.AppsExtendedEntry Entry(string userName, string kind)
        {
            // A kind that was never updated gives an entry with no properties in this stub, so
            // getPropertyValueByName returns null for each name, whereas the real Email Settings
            // service answers with the user's current settings even when they were never changed.
            return Change(userName, s => s.Kind(kind));
        }

        private Google.GData.Apps.AppsExtendedFeed Feed(string userName, Func<UserMailSettings, IEnumerable<IDictionary<string, string>>> read)
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                var entries = read(GoogleDomainStore.MailSettings.Get(_Domain, userName)).Skip(CurrentOffset).Take(PageSize)
                    .Select(p => new Google.GData.Apps.AppsExtendedEntry(p)).ToList();
                return new Google.GData.Apps.AppsExtendedFeed(entries);
            }
        }
    }
}
