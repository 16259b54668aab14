/*
 * Wraps two SOAP proxies, one for the user profile service and one for the profile change service,
 * both addressed relative to a single site and sharing one set of credentials. Profile calls pass
 * through to the service, and their results are copied into the connector's own IPropertyData and
 * IValueData objects. Changes travel the other way, with the interface objects turned back into
 * proxy PropertyData before they are sent. MigrateProfile chains several calls, because the
 * service has no rename. Dispose releases both proxies, so the instance must not be used after
 * that.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using Elmerio.Communicators.UserProfileChangeService;
    using Elmerio.Communicators.UserProfileService;

    /// <summary>
    /// Talks to the MOSS 2007 user profile and profile change web services of a site.
    /// </summary>
    public class Moss2007UserProfileWebServiceCommunicator : ISharePointUserProfileCommunicator
    {
        private const string UserProfileServicePath = "_vti_bin/UserProfileService.asmx";

        private const string UserProfileChangeServicePath = "_vti_bin/UserProfileChangeService.asmx";

        private readonly UserProfileService.UserProfileService _ProfileService;

        private readonly UserProfileChangeService.UserProfileChangeService _ChangeService;

        /// <summary>
        /// Initializes a new instance of the <see cref="Moss2007UserProfileWebServiceCommunicator"/> class.
        /// </summary>
        /// <param name="siteUri">The site address.</param>
        /// <param name="credentials">The credentials sent, or null.</param>
        public Moss2007UserProfileWebServiceCommunicator(Uri siteUri, ICredentials credentials)
        {
            if (siteUri == null) throw new ArgumentNullException("siteUri");

            // Both proxies get the same credentials object; passing null sends no explicit
            // credentials.
            _ProfileService = new UserProfileService.UserProfileService { Url = new Uri(siteUri, UserProfileServicePath).ToString(), Credentials = credentials };
            _ChangeService = new UserProfileChangeService.UserProfileChangeService { Url = new Uri(siteUri, UserProfileChangeServicePath).ToString(), Credentials = credentials };
        }

        /// <inheritdoc />
        public IEnumerable<IPropertyData> AddProfile(string accountName)
        {
            // The result is converted by ToPropertyData into a list, so callers get the new
            // profile's properties without any proxy types.
            return ToPropertyData(_ProfileService.CreateUserProfileByAccountName(accountName));
        }

        /// <inheritdoc />
        public void UpdateProfile(string accountName, IPropertyData[] properties)
        {
            if (properties == null) throw new ArgumentNullException("properties");

            // A property whose ValueData is null is sent with an empty Values array rather than
            // null. Each value keeps only its Value, and the IsValueChanged flag of the property
            // is passed through as given.
            var data = properties.Select(property => new PropertyData
            {
                Name = property.Name,
                IsValueChanged = property.IsValueChanged,
                Values = (property.ValueData ?? new IValueData[0]).Select(value => new ValueData { Value = value.Value }).ToArray()
            }).ToArray();
            _ProfileService.ModifyUserPropertyByAccountName(accountName, data);
        }

        /// <inheritdoc />
        public void DeleteProfile(string accountName)
        {
            _ProfileService.RemoveUserProfileByName(accountName);
        }

        /// <inheritdoc />
        public IEnumerable<IPropertyData> GetUserProfileByUserName(string accountName)
        {
            return ToPropertyData(_ProfileService.GetUserProfileByName(accountName));
        }

        /// <summary>Every profile, read one at a time by index.</summary>
        public virtual IEnumerable<IEnumerable<IPropertyData>> GetAllUserProfiles(IMoss2007UserProfileConnectorInformation connectorInformation)
        {
            // All profiles are collected into a list before returning, so a failure partway
            // through discards those already read.
            var profiles = new List<IEnumerable<IPropertyData>>();
            var index = 0;
            while (index >= 0)
            {
                // The call returns one profile together with NextValue, which holds the index to
                // ask for next: index 0 gives the first profile, and a NextValue of "5" makes the
                // next call use index 5.
                var result = _ProfileService.GetUserProfileByIndex(index);
                // A null profile is the stop signal. A negative NextValue also ends the loop
                // through the while condition.
                if (result.UserProfile == null)
                {
                    break;
                }

                profiles.Add(ToPropertyData(result.UserProfile));
                // Parsed with the invariant culture; a NextValue that is not an integer makes
                // int.Parse throw FormatException.
                index = int.Parse(result.NextValue, CultureInfo.InvariantCulture);
            }

            return profiles;
        }

        /// <summary>
        /// Moves a profile: the web service has no rename, so a profile is made under the new name with
        /// the old profile's values and the old profile is removed.
        /// </summary>
        public void MigrateProfile(string oldAccountName, string newAccountName, IMoss2007UserProfileConnectorInformation connectorInformation)
        {
            // The old profile is read before anything is created, so a missing old account fails
            // before the new one exists.
            var oldProfile = _ProfileService.GetUserProfileByName(oldAccountName);
            _ProfileService.CreateUserProfileByAccountName(newAccountName);
            // AccountName, UserProfile_GUID and RecordId are never copied, so the new profile
            // keeps the values it was created with for these. Every other property is marked
            // IsValueChanged so the modify call writes it, and the old value arrays are reused as
            // they are.
            var values = oldProfile
                .Where(property => property.Name != "AccountName" && property.Name != "UserProfile_GUID" && property.Name != "RecordId")
                .Select(property => new PropertyData { Name = property.Name, Values = property.Values, IsValueChanged = true })
                .ToArray();
            _ProfileService.ModifyUserPropertyByAccountName(newAccountName, values);
            // Removal comes last, so if the create or modify call throws, the old profile is still
            // there.
            _ProfileService.RemoveUserProfileByName(oldAccountName);
        }

        /// <inheritdoc />
        public IEnumerable<PropertyInfo> GetUserProfileSchema()
        {
            return _ProfileService.GetUserProfileSchema();
        }

        /// <inheritdoc />
        public string GetCurrentChangeToken()
        {
            return _ChangeService.GetCurrentChangeToken();
        }

        /// <inheritdoc />
        public UserProfileChangeDataContainer GetChanges(string changeToken, UserProfileChangeQuery changeQuery)
        {
            return _ChangeService.GetChanges(changeToken, changeQuery);
        }

        /// <summary>Releases both service proxies.</summary>
        public void Dispose()
        {
            // The profile proxy is disposed first; if that throws, the change proxy is not
            // disposed.
            _ProfileService.Dispose();
            _ChangeService.Dispose();
        }

        /// <summary>
        /// Copies proxy properties into UserPropertyData, treating null Values as empty.
        /// IsValueChanged is not carried over. ToList runs the conversion once, so later
        /// enumeration does not repeat it.
        /// </summary>
        private static IEnumerable<IPropertyData> ToPropertyData(IEnumerable<PropertyData> properties)
        {
            return properties.Select(property => (IPropertyData)new UserPropertyData
            {
                Name = property.Name,
                ValueData = (property.Values ?? new ValueData[0]).Select(value => (IValueData)new UserValueData { Value = value.Value }).ToArray()
            }).ToList();
        }
    }
}
