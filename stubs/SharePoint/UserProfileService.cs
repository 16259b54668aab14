// Stand-in (not SharePoint): the client proxy of the MOSS 2007 user profile web service
// (_vti_bin/UserProfileService.asmx) and of the profile change service
// (_vti_bin/UserProfileChangeService.asmx), working on the in-memory SharePointSite at Url.
namespace Elmerio.Communicators.UserProfileService
{
    using System;
    using System.Linq;
    using System.Net;

    /// <summary>A profile property with its values, as the web service sends it.</summary>
    public class PropertyData
    {
        /// <summary>Gets or sets the property name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the values.</summary>
        public ValueData[] Values { get; set; }

        /// <summary>Gets or sets a value indicating whether the values are to be written.</summary>
        public bool IsValueChanged { get; set; }
    }

    /// <summary>One property value.</summary>
    public class ValueData
    {
        /// <summary>Gets or sets the value.</summary>
        public object Value { get; set; }
    }

    /// <summary>A property definition of the profile schema.</summary>
    public class PropertyInfo
    {
        /// <summary>Gets or sets the property name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the type name (string, integer, datetime, person ...).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets a value indicating whether the property holds several values.</summary>
        public bool IsMultivalued { get; set; }
    }

    /// <summary>A profile read by index and the index of the next one.</summary>
    public class GetUserProfileByIndexResult
    {
        /// <summary>Gets or sets the index to ask for next.</summary>
        public string NextValue { get; set; }

        /// <summary>Gets or sets the profile, or null past the last one.</summary>
        public PropertyData[] UserProfile { get; set; }
    }

    /// <summary>
    /// The user profile web service proxy.
    /// </summary>
    public class UserProfileService : IDisposable
    {
        /// <summary>Gets or sets the service address.</summary>
        public string Url { get; set; }

        /// <summary>Gets or sets the credentials sent with each call.</summary>
        public ICredentials Credentials { get; set; }

        /// <summary>Gets or sets the time-out in milliseconds.</summary>
        public int Timeout { get; set; }

        private SharePointSite Site
        {
            get
            {
                if (string.IsNullOrEmpty(Url)) throw new InvalidOperationException("The Url property has not been set.");
                return SharePointSite.For(Url);
            }
        }

        /// <summary>The properties of the profile with the account name.</summary>
        public PropertyData[] GetUserProfileByName(string accountName)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                return ToPropertyData(site, site.GetProfile(accountName));
            }
        }

        /// <summary>Creates a profile and returns its properties.</summary>
        public PropertyData[] CreateUserProfileByAccountName(string accountName)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                return ToPropertyData(site, site.CreateProfile(accountName));
            }
        }

        /// <summary>Writes the changed properties of a profile.</summary>
        public void ModifyUserPropertyByAccountName(string accountName, PropertyData[] newData)
        {
            if (newData == null) throw new ArgumentNullException("newData");
            var site = Site;
            lock (site.SyncRoot)
            {
                var profile = site.GetProfile(accountName);
                foreach (var property in newData.Where(property => property.IsValueChanged))
                {
                    site.SetProfileValues(profile, property.Name, (property.Values ?? new ValueData[0]).Select(value => value.Value));
                }
            }
        }

        /// <summary>Removes a profile.</summary>
        public void RemoveUserProfileByName(string accountName)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                site.RemoveProfile(accountName);
            }
        }

        /// <summary>The profile schema.</summary>
        public PropertyInfo[] GetUserProfileSchema()
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                return site.ProfileSchema.Select(definition => new PropertyInfo { Name = definition.Name, Type = definition.Type, IsMultivalued = definition.IsMultiValued }).ToArray();
            }
        }

        /// <summary>The profile at or after the index, and the index after it.</summary>
        public GetUserProfileByIndexResult GetUserProfileByIndex(int index)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                if (index < 0 || index >= site.Profiles.Count) return new GetUserProfileByIndexResult { NextValue = "-1" };
                return new GetUserProfileByIndexResult
                {
                    NextValue = (index + 1).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    UserProfile = ToPropertyData(site, site.Profiles[index])
                };
            }
        }

        /// <summary>Releases the proxy.</summary>
        public void Dispose()
        {
        }

        private static PropertyData[] ToPropertyData(SharePointSite site, SharePointProfile profile)
        {
            return site.ProfileSchema.Select(definition => new PropertyData
            {
                Name = definition.Name,
                Values = profile.GetValues(definition.Name).Select(value => new ValueData { Value = value }).ToArray()
            }).ToArray();
        }
    }
}

namespace Elmerio.Communicators.UserProfileChangeService
{
    using System;
    using System.Linq;
    using System.Net;

    /// <summary>Which changes to return.</summary>
    public class UserProfileChangeQuery
    {
        /// <summary>Gets or sets a value indicating whether additions are returned.</summary>
        public bool Add { get; set; }
        /// <summary>Gets or sets a value indicating whether deletions are returned.</summary>
        public bool Delete { get; set; }
        /// <summary>Gets or sets a value indicating whether updates are returned.</summary>
        public bool Update { get; set; }
        /// <summary>Gets or sets a value indicating whether user profile changes are returned.</summary>
        public bool UserProfile { get; set; }
        /// <summary>Gets or sets a value indicating whether anniversary changes are returned.</summary>
        public bool Anniversary { get; set; }
        /// <summary>Gets or sets a value indicating whether colleague changes are returned.</summary>
        public bool Colleague { get; set; }
        /// <summary>Gets or sets a value indicating whether distribution list changes are returned.</summary>
        public bool DistributionListMembership { get; set; }
        /// <summary>Gets or sets a value indicating whether multi-value property changes are returned.</summary>
        public bool MultiValueProperty { get; set; }
        /// <summary>Gets or sets a value indicating whether personal site changes are returned.</summary>
        public bool PersonalizationSite { get; set; }
        /// <summary>Gets or sets a value indicating whether quick link changes are returned.</summary>
        public bool QuickLink { get; set; }
        /// <summary>Gets or sets a value indicating whether single-value property changes are returned.</summary>
        public bool SingleValueProperty { get; set; }
        /// <summary>Gets or sets a value indicating whether site membership changes are returned.</summary>
        public bool SiteMembership { get; set; }
        /// <summary>Gets or sets a value indicating whether metadata updates are returned.</summary>
        public bool UpdateMetadata { get; set; }
        /// <summary>Gets or sets a value indicating whether web log changes are returned.</summary>
        public bool WebLog { get; set; }
    }

    /// <summary>One change of a profile.</summary>
    public class UserProfileChangeData
    {
        /// <summary>Gets or sets the account name of the changed profile.</summary>
        public string UserAccountName { get; set; }

        /// <summary>Gets or sets the kind of change (Add, Update, Delete).</summary>
        public string ChangeType { get; set; }

        /// <summary>Gets or sets when it happened.</summary>
        public DateTime EventTime { get; set; }
    }

    /// <summary>The changes since a token and the token after them.</summary>
    public class UserProfileChangeDataContainer
    {
        /// <summary>Gets or sets the changes.</summary>
        public UserProfileChangeData[] Changes { get; set; }

        /// <summary>Gets or sets the token after the last change.</summary>
        public string ChangeToken { get; set; }
    }

    /// <summary>
    /// The profile change web service proxy.
    /// </summary>
    public class UserProfileChangeService : IDisposable
    {
        /// <summary>Gets or sets the service address.</summary>
        public string Url { get; set; }

        /// <summary>Gets or sets the credentials sent with each call.</summary>
        public ICredentials Credentials { get; set; }

        /// <summary>The current change token.</summary>
        public string GetCurrentChangeToken()
        {
            return SharePointSite.For(Url).CurrentChangeToken;
        }

        /// <summary>The user profile changes after the token that the query asks for.</summary>
        public UserProfileChangeDataContainer GetChanges(string changeToken, UserProfileChangeQuery changeQuery)
        {
            if (changeQuery == null) throw new ArgumentNullException("changeQuery");
            var site = SharePointSite.For(Url);
            lock (site.SyncRoot)
            {
                var changes = site.ChangesSince(changeToken)
                    .Where(change => change.AccountName != null && changeQuery.UserProfile)
                    .Where(change => (change.Kind == SharePointChangeKind.Add && changeQuery.Add) || (change.Kind == SharePointChangeKind.Update && changeQuery.Update) || (change.Kind == SharePointChangeKind.Delete && changeQuery.Delete))
                    .Select(change => new UserProfileChangeData { UserAccountName = change.AccountName, ChangeType = change.Kind.ToString(), EventTime = change.Time })
                    .ToArray();
                return new UserProfileChangeDataContainer { Changes = changes, ChangeToken = site.CurrentChangeToken };
            }
        }

        /// <summary>Releases the proxy.</summary>
        public void Dispose()
        {
        }
    }
}
