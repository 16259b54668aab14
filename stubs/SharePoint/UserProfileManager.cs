// Stand-in (not SharePoint): the WCF contract and data contracts of the SharePoint 2010 user profile
// manager service (the client proxy Elmerio.Communicators.UserProfileManager), and an in-memory
// implementation of that service over a SharePointSite, hosted on loopback by SharePointServiceHost.
namespace Elmerio.Communicators.UserProfileManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>A profile property with its values.</summary>
    [DataContract]
    public class PropertyDataContract
    {
        /// <summary>Gets or sets the property name.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>Gets or sets the values.</summary>
        [DataMember]
        public object[] Values { get; set; }
    }

    /// <summary>A property definition of the profile schema.</summary>
    [DataContract]
    public class PropertyInfoContract
    {
        /// <summary>Gets or sets the property name.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>Gets or sets the type name.</summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>Gets or sets a value indicating whether the property holds several values.</summary>
        [DataMember]
        public bool IsMultiValued { get; set; }
    }

    /// <summary>The SharePoint 2010 user profile manager service.</summary>
    [ServiceContract]
    public interface ISharePoint2010UserProfileService
    {
        /// <summary>Creates a profile with the properties; only properties named in <paramref name="schemaValueNames"/> are written.</summary>
        [OperationContract]
        void AddProfile(string accountName, PropertyDataContract[] properties, string[] schemaValueNames);

        /// <summary>Writes the properties of a profile; properties named in <paramref name="schemaValueNames"/> but not given are cleared.</summary>
        [OperationContract]
        void UpdateProfile(string accountName, PropertyDataContract[] properties, string[] schemaValueNames);

        /// <summary>Removes a profile.</summary>
        [OperationContract]
        void RemoveProfileByName(string accountName);

        /// <summary>The profiles with the account names; unknown names are skipped.</summary>
        [OperationContract]
        PropertyDataContract[][] GetProfilesByName(string[] accountNames);

        /// <summary>Up to <paramref name="pageSize"/> profiles from record id <paramref name="startRecordId"/> on.</summary>
        [OperationContract]
        PropertyDataContract[][] GetProfilePage(long startRecordId, int pageSize);

        /// <summary>Moves a profile to a new account name.</summary>
        [OperationContract]
        void MigrateUserProfile(string siteUrl, string oldAccountName, string newAccountName, bool enforceSidHistory);

        /// <summary>The current change token.</summary>
        [OperationContract]
        string GetCurrentChangeToken();

        /// <summary>The account names of the profiles changed after the token.</summary>
        [OperationContract]
        string[] GetChangedProfileNames(string changeToken);

        /// <summary>The profile schema.</summary>
        [OperationContract]
        PropertyInfoContract[] GetSchema();
    }

    /// <summary>The in-memory service over one site.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class UserProfileManagerService : ISharePoint2010UserProfileService
    {
        private readonly SharePointSite _Site;

        /// <summary>Initializes a new instance of the <see cref="UserProfileManagerService"/> class.</summary>
        public UserProfileManagerService(SharePointSite site)
        {
            if (site == null) throw new ArgumentNullException("site");
            _Site = site;
        }

        /// <inheritdoc />
        public void AddProfile(string accountName, PropertyDataContract[] properties, string[] schemaValueNames)
        {
            lock (_Site.SyncRoot)
            {
                var profile = _Site.CreateProfile(accountName);
                Write(profile, properties, schemaValueNames, false);
            }
        }

        /// <inheritdoc />
        public void UpdateProfile(string accountName, PropertyDataContract[] properties, string[] schemaValueNames)
        {
            lock (_Site.SyncRoot)
            {
                Write(_Site.GetProfile(accountName), properties, schemaValueNames, true);
            }
        }

        /// <inheritdoc />
        public void RemoveProfileByName(string accountName)
        {
            lock (_Site.SyncRoot)
            {
                _Site.RemoveProfile(accountName);
            }
        }

        /// <inheritdoc />
        public PropertyDataContract[][] GetProfilesByName(string[] accountNames)
        {
            lock (_Site.SyncRoot)
            {
                return accountNames.Select(_Site.FindProfile).Where(profile => profile != null).Select(ToContracts).ToArray();
            }
        }

        /// <inheritdoc />
        public PropertyDataContract[][] GetProfilePage(long startRecordId, int pageSize)
        {
            lock (_Site.SyncRoot)
            {
                return _Site.Profiles.Where(profile => profile.RecordId >= startRecordId).OrderBy(profile => profile.RecordId).Take(pageSize).Select(ToContracts).ToArray();
            }
        }

        /// <inheritdoc />
        public void MigrateUserProfile(string siteUrl, string oldAccountName, string newAccountName, bool enforceSidHistory)
        {
            lock (_Site.SyncRoot)
            {
                _Site.RenameProfile(oldAccountName, newAccountName);
            }
        }

        /// <inheritdoc />
        public string GetCurrentChangeToken()
        {
            return _Site.CurrentChangeToken;
        }

        /// <inheritdoc />
        public string[] GetChangedProfileNames(string changeToken)
        {
            lock (_Site.SyncRoot)
            {
                return _Site.ChangesSince(changeToken).Where(change => change.AccountName != null).Select(change => change.AccountName).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            }
        }

        /// <inheritdoc />
        public PropertyInfoContract[] GetSchema()
        {
            lock (_Site.SyncRoot)
            {
                return _Site.ProfileSchema.Select(definition => new PropertyInfoContract { Name = definition.Name, Type = definition.Type, IsMultiValued = definition.IsMultiValued }).ToArray();
            }
        }

        private void Write(SharePointProfile profile, PropertyDataContract[] properties, string[] schemaValueNames, bool clearMissing)
        {
            var given = (properties ?? new PropertyDataContract[0]).ToDictionary(property => property.Name, StringComparer.OrdinalIgnoreCase);
            foreach (var name in schemaValueNames ?? given.Keys.ToArray())
            {
                var storeName = name == "UserProfileGUID" ? "UserProfile_GUID" : name;
                PropertyDataContract property;
                if (given.TryGetValue(storeName, out property))
                {
                    _Site.SetProfileValues(profile, storeName, property.Values ?? new object[0]);
                }
                else if (clearMissing && _Site.ProfileSchema.Any(definition => string.Equals(definition.Name, storeName, StringComparison.OrdinalIgnoreCase)))
                {
                    _Site.SetProfileValues(profile, storeName, new object[0]);
                }
            }
        }

        private PropertyDataContract[] ToContracts(SharePointProfile profile)
        {
            return _Site.ProfileSchema.Select(definition => new PropertyDataContract { Name = definition.Name, Values = profile.GetValues(definition.Name).ToArray() }).ToArray();
        }
    }
}

namespace Elmerio.Communicators.OrganizationProfileManager
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>The fixed organization profile properties.</summary>
    public enum OrganizationConstants
    {
        /// <summary>The organization id.</summary>
        OrganizationId,
        /// <summary>The display name.</summary>
        DisplayName,
        /// <summary>The leaders.</summary>
        Leaders,
        /// <summary>The members.</summary>
        Members,
        /// <summary>The parent organization id.</summary>
        ParentOrganizationId
    }

    /// <summary>An organization profile property with its values.</summary>
    [DataContract]
    public class PropertyDataContract
    {
        /// <summary>Gets or sets the property name.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>Gets or sets the values.</summary>
        [DataMember]
        public object[] Values { get; set; }
    }

    /// <summary>A property definition of the organization profile schema.</summary>
    [DataContract]
    public class PropertyInfoContract
    {
        /// <summary>Gets or sets the property name.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>Gets or sets the type name.</summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>Gets or sets a value indicating whether the property holds several values.</summary>
        [DataMember]
        public bool IsMultiValued { get; set; }
    }

    /// <summary>An organization profile.</summary>
    [DataContract]
    public class OrganizationProfileData
    {
        /// <summary>Gets or sets the id.</summary>
        [DataMember]
        public long OrganizationProfileId { get; set; }

        /// <summary>Gets or sets the parent id.</summary>
        [DataMember]
        public long? ParentOrganizationProfileId { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the leaders' account names.</summary>
        [DataMember]
        public string[] Leaders { get; set; }

        /// <summary>Gets or sets the members' account names.</summary>
        [DataMember]
        public string[] Members { get; set; }

        /// <summary>Gets or sets the other properties.</summary>
        [DataMember]
        public PropertyDataContract[] Properties { get; set; }
    }

    /// <summary>The SharePoint 2010 organization profile manager service.</summary>
    [ServiceContract]
    public interface ISharePoint2010OrganisationProfileService
    {
        /// <summary>Creates an organization and returns its id.</summary>
        [OperationContract]
        long AddOrganizationProfile(OrganizationProfileData organizationProfile, string[] schemaValueNames);

        /// <summary>Writes an organization.</summary>
        [OperationContract]
        void UpdateOrganizationProfile(OrganizationProfileData organizationProfile, string[] schemaValueNames);

        /// <summary>Removes an organization.</summary>
        [OperationContract]
        void RemoveOrganizationProfile(long organizationProfileId);

        /// <summary>The organizations with the ids; unknown ids are skipped.</summary>
        [OperationContract]
        OrganizationProfileData[] GetOrganizationProfiles(long[] organizationProfileIds);

        /// <summary>Up to <paramref name="pageSize"/> organizations from id <paramref name="startRecordId"/> on.</summary>
        [OperationContract]
        OrganizationProfileData[] GetOrganizationProfilePage(long startRecordId, int pageSize);

        /// <summary>The organizations whose property has one of the values.</summary>
        [OperationContract]
        OrganizationProfileData[] GetOrganizationProfilesForProperty(string propertyName, string[] values);

        /// <summary>The current change token.</summary>
        [OperationContract]
        string GetCurrentChangeToken();

        /// <summary>The ids of the organizations changed after the token.</summary>
        [OperationContract]
        long[] GetChangedOrganizationProfileIds(string changeToken);

        /// <summary>The organization profile schema.</summary>
        [OperationContract]
        PropertyInfoContract[] GetSchema();
    }

    /// <summary>The in-memory service over one site.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class OrganizationProfileManagerService : ISharePoint2010OrganisationProfileService
    {
        private readonly SharePointSite _Site;

        /// <summary>Initializes a new instance of the <see cref="OrganizationProfileManagerService"/> class.</summary>
        public OrganizationProfileManagerService(SharePointSite site)
        {
            if (site == null) throw new ArgumentNullException("site");
            _Site = site;
        }

        /// <inheritdoc />
        public long AddOrganizationProfile(OrganizationProfileData organizationProfile, string[] schemaValueNames)
        {
            lock (_Site.SyncRoot)
            {
                var organization = _Site.CreateOrganization();
                Write(organization, organizationProfile);
                return organization.Id;
            }
        }

        /// <inheritdoc />
        public void UpdateOrganizationProfile(OrganizationProfileData organizationProfile, string[] schemaValueNames)
        {
            lock (_Site.SyncRoot)
            {
                var organization = _Site.GetOrganization(organizationProfile.OrganizationProfileId);
                Write(organization, organizationProfile);
                _Site.OrganizationChanged(organization);
            }
        }

        /// <inheritdoc />
        public void RemoveOrganizationProfile(long organizationProfileId)
        {
            lock (_Site.SyncRoot)
            {
                _Site.RemoveOrganization(organizationProfileId);
            }
        }

        /// <inheritdoc />
        public OrganizationProfileData[] GetOrganizationProfiles(long[] organizationProfileIds)
        {
            lock (_Site.SyncRoot)
            {
                return _Site.Organizations.Where(item => organizationProfileIds.Contains(item.Id)).Select(ToData).ToArray();
            }
        }

        /// <inheritdoc />
        public OrganizationProfileData[] GetOrganizationProfilePage(long startRecordId, int pageSize)
        {
            lock (_Site.SyncRoot)
            {
                return _Site.Organizations.Where(item => item.Id >= startRecordId).OrderBy(item => item.Id).Take(pageSize).Select(ToData).ToArray();
            }
        }

        /// <inheritdoc />
        public OrganizationProfileData[] GetOrganizationProfilesForProperty(string propertyName, string[] values)
        {
            lock (_Site.SyncRoot)
            {
                return _Site.Organizations.Where(item => item.Values.ContainsKey(propertyName) && item.Values[propertyName].Any(value => values.Contains(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)))).Select(ToData).ToArray();
            }
        }

        /// <inheritdoc />
        public string GetCurrentChangeToken()
        {
            return _Site.CurrentChangeToken;
        }

        /// <inheritdoc />
        public long[] GetChangedOrganizationProfileIds(string changeToken)
        {
            lock (_Site.SyncRoot)
            {
                return _Site.ChangesSince(changeToken).Where(change => change.OrganizationId != 0).Select(change => change.OrganizationId).Distinct().ToArray();
            }
        }

        /// <inheritdoc />
        public PropertyInfoContract[] GetSchema()
        {
            lock (_Site.SyncRoot)
            {
                return _Site.OrganizationSchema.Select(definition => new PropertyInfoContract { Name = definition.Name, Type = definition.Type, IsMultiValued = definition.IsMultiValued }).ToArray();
            }
        }

        private void Write(SharePointOrganization organization, OrganizationProfileData data)
        {
            organization.DisplayName = data.DisplayName;
            organization.ParentId = data.ParentOrganizationProfileId;
            organization.Leaders.Clear();
            organization.Leaders.AddRange(data.Leaders ?? new string[0]);
            organization.Members.Clear();
            organization.Members.AddRange(data.Members ?? new string[0]);
            foreach (var property in data.Properties ?? new PropertyDataContract[0])
            {
                if (_Site.OrganizationSchema.All(definition => !string.Equals(definition.Name, property.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new InvalidOperationException(string.Format("Property Not Found: {0}", property.Name));
                }

                organization.Values[property.Name] = (property.Values ?? new object[0]).ToList();
            }
        }

        private OrganizationProfileData ToData(SharePointOrganization organization)
        {
            return new OrganizationProfileData
            {
                OrganizationProfileId = organization.Id,
                ParentOrganizationProfileId = organization.ParentId,
                DisplayName = organization.DisplayName,
                Leaders = organization.Leaders.ToArray(),
                Members = organization.Members.ToArray(),
                Properties = _Site.OrganizationSchema.Select(definition => new PropertyDataContract { Name = definition.Name, Values = organization.Values.ContainsKey(definition.Name) ? organization.Values[definition.Name].ToArray() : new object[0] }).ToArray()
            };
        }
    }
}

namespace Elmerio.Communicators
{
    using System;
    using System.ServiceModel;
    using Elmerio.Communicators.OrganizationProfileManager;
    using Elmerio.Communicators.UserProfileManager;

    /// <summary>
    /// Hosts the in-memory SharePoint 2010 user profile and organization profile services of a site
    /// on loopback (basic HTTP binding), at BaseAddress/UserProfileManager.svc and
    /// BaseAddress/OrganizationProfileManager.svc.
    /// </summary>
    public sealed class SharePointServiceHost : IDisposable
    {
        private readonly ServiceHost _UserProfileHost;

        private readonly ServiceHost _OrganizationHost;

        /// <summary>Initializes a new instance of the <see cref="SharePointServiceHost"/> class and opens both services.</summary>
        public SharePointServiceHost(string baseAddress)
        {
            if (baseAddress == null) throw new ArgumentNullException("baseAddress");
            BaseAddress = baseAddress.TrimEnd('/');
            Site = SharePointSite.For(BaseAddress);
            _UserProfileHost = Open(new UserProfileManagerService(Site), typeof(ISharePoint2010UserProfileService), UserProfileAddress);
            _OrganizationHost = Open(new OrganizationProfileManagerService(Site), typeof(ISharePoint2010OrganisationProfileService), OrganizationProfileAddress);
        }

        /// <summary>Gets the base address.</summary>
        public string BaseAddress { get; private set; }

        /// <summary>Gets the site behind the services.</summary>
        public SharePointSite Site { get; private set; }

        /// <summary>Gets the address of the user profile service.</summary>
        public string UserProfileAddress
        {
            get { return BaseAddress + "/UserProfileManager.svc"; }
        }

        /// <summary>Gets the address of the organization profile service.</summary>
        public string OrganizationProfileAddress
        {
            get { return BaseAddress + "/OrganizationProfileManager.svc"; }
        }

        /// <summary>Closes both services.</summary>
        public void Dispose()
        {
            _UserProfileHost.Close();
            _OrganizationHost.Close();
        }

        private static ServiceHost Open(object service, Type contract, string address)
        {
            var host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, string.Empty);
            host.Open();
            return host;
        }
    }
}
