// Stand-in for Google's servers (Admin SDK, Calendar, Groups Settings, GData feeds): the one
// Google Workspace domain every stand-in service reads and writes, kept in memory for the process.
namespace Google.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;

    /// <summary>
    /// The in-memory domain behind every stand-in service. Services created with any credential
    /// see the same data, as they would see the same Google domain.
    /// </summary>
    public static class GoogleDomainStore
    {
        /// <summary>
        /// One lock for the whole domain; the agent calls the services from parallel workers.
        /// </summary>
        internal static readonly object Sync = new object();

        private static long _NextId = 100000;

        /// <summary>
        /// Removes every object from the domain.
        /// </summary>
        public static void Clear()
        {
            lock (Sync)
            {
                Directory.Clear();
                Calendar.Clear();
                GroupSettings.Clear();
                Contacts.Clear();
                MailSettings.Clear();
            }
        }

        internal static readonly Google.Apis.Admin.Directory.directory_v1.DirectoryStore Directory = new Google.Apis.Admin.Directory.directory_v1.DirectoryStore();

        internal static readonly Google.Apis.Calendar.v3.CalendarStore Calendar = new Google.Apis.Calendar.v3.CalendarStore();

        internal static readonly Google.Apis.Groupssettings.v1.GroupSettingsStore GroupSettings = new Google.Apis.Groupssettings.v1.GroupSettingsStore();

        internal static readonly Google.GData.Contacts.ContactsStore Contacts = new Google.GData.Contacts.ContactsStore();

        internal static readonly Google.GData.Apps.GoogleMailSettings.MailSettingsStore MailSettings = new Google.GData.Apps.GoogleMailSettings.MailSettingsStore();

        /// <summary>
        /// A new numeric identifier, unique in the domain, in the form Google gives its ids.
        /// </summary>
        internal static string NewId()
        {
            return System.Threading.Interlocked.Increment(ref _NextId).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A new entity tag, as Google gives each stored version of an object.
        /// </summary>
        internal static string NewETag()
        {
            return "\"" + Guid.NewGuid().ToString("N") + "\"";
        }

        internal static GoogleApiException NotFound(string serviceName, string what)
        {
            return new GoogleApiException(serviceName, "Google.Apis.Requests.RequestError\nResource Not Found: " + what + " [404]") { HttpStatusCode = HttpStatusCode.NotFound };
        }

        internal static GoogleApiException Conflict(string serviceName, string what)
        {
            return new GoogleApiException(serviceName, "Google.Apis.Requests.RequestError\nEntity already exists: " + what + " [409]") { HttpStatusCode = HttpStatusCode.Conflict };
        }

        internal static GoogleApiException BadRequest(string serviceName, string what)
        {
            return new GoogleApiException(serviceName, "Google.Apis.Requests.RequestError\nInvalid Input: " + what + " [400]") { HttpStatusCode = HttpStatusCode.BadRequest };
        }

        /// <summary>
        /// One page of a list: the page token is the index of the first item of the page.
        /// </summary>
        internal static T[] Page<T>(IList<T> all, string pageToken, int? maxResults, out string nextPageToken)
        {
            int start = string.IsNullOrEmpty(pageToken) ? 0 : int.Parse(pageToken, CultureInfo.InvariantCulture);
            int size = maxResults.HasValue && maxResults.Value > 0 ? maxResults.Value : 100;
            T[] page = all.Skip(start).Take(size).ToArray();
            nextPageToken = start + size < all.Count ? (start + size).ToString(CultureInfo.InvariantCulture) : null;
            return page;
        }

        /// <summary>
        /// A copy of a JSON data object, so callers never hold the stored instance.
        /// </summary>
        internal static T Copy<T>(T item) where T : class
        {
            if (item == null)
            {
                return null;
            }

            string json = Google.Apis.Json.NewtonsoftJsonSerializer.Instance.Serialize(item);
            return Google.Apis.Json.NewtonsoftJsonSerializer.Instance.Deserialize<T>(json);
        }
    }
}
