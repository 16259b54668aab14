using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Data contract sent over WCF. Properties have private setters, so they are set only by the
    /// constructor here or by the DataContractSerializer when a copy is deserialized.
    /// </summary>
    [DataContract]
    public class EventBrokerLicenseSummary
    {
        #region Public Properties

        [DataMember]
        public LicenseStatus Status { get; private set; }

        [DataMember]
        public string CompanyName { get; private set; }

        [DataMember]
        public string ContactName { get; private set; }

        [DataMember]
        public string ContactEmailAddress { get; private set; }

        [DataMember]
        public string SiteCode { get; private set; }

        /// <summary>
        /// Passed through as given, with no range check, so zero or negative values reach clients
        /// unchanged.
        /// </summary>
        [DataMember]
        public int DaysRemaining { get; private set; }

        [DataMember]
        public Version VersionRestriction { get; private set; }

        /// <summary>
        /// A null value carries its own meaning here, separate from a limit of zero.
        /// </summary>
        [DataMember]
        public int? TotalAgentsLimit { get; private set; }

        /// <summary>
        /// Maps a key to a count. Serializing an IDictionary needs the runtime type to be one the
        /// DataContractSerializer can handle.
        /// </summary>
        [DataMember]
        public IDictionary<string, int> RestrictedAgents { get; private set; }

        [DataMember]
        public IEnumerable<string> PlugInsWhitelist { get; private set; }

        [DataMember]
        public IEnumerable<string> PlugInsBlacklist { get; private set; }

        #endregion

        #region C'Tor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventBrokerLicenseSummary"/> class.
        /// </summary>
        /// <param name="licenseStatus">The license status.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="contactName">Name of the contact.</param>
        /// <param name="contactEmailAddress">The contact email address.</param>
        /// <param name="siteCode">The site code.</param>
        /// <param name="daysRemaining">The days remaining.</param>
        /// <param name="versionRestriction">The version restriction.</param>
        /// <param name="totalAgentsAllowed">The total agents.</param>
        /// <param name="restrictedAgents">The restricted agents.</param>
        /// <param name="pluginsWhitelist">The plugins white list.</param>
        /// <param name="pluginsBlacklist">The plugins black list.</param>
        /// <exception cref="System.ArgumentNullException">
        /// restrictedAgents
        /// or
        /// pluginsWhitelist
        /// or
        /// pluginsBlacklist
        /// </exception>
        public EventBrokerLicenseSummary(LicenseStatus licenseStatus, 
            string companyName, 
            string contactName, 
            string contactEmailAddress, 
            string siteCode, 
            int daysRemaining, 
            Version versionRestriction,
            int? totalAgentsAllowed,
            IDictionary<string, int> restrictedAgents,
            IEnumerable<string> pluginsWhitelist,
            IEnumerable<string> pluginsBlacklist)
        {
            // Only the three collections are checked for null. The strings, the version and the
            // agent limit may legitimately be null.
            if (restrictedAgents == null) throw new ArgumentNullException("restrictedAgents");
            if (pluginsWhitelist == null) throw new ArgumentNullException("pluginsWhitelist");
            if (pluginsBlacklist == null) throw new ArgumentNullException("pluginsBlacklist");

            Status = licenseStatus;
            CompanyName = companyName;
            ContactName = contactName;
            ContactEmailAddress = contactEmailAddress;
            SiteCode = siteCode;
            DaysRemaining = daysRemaining;
            VersionRestriction = versionRestriction;
            TotalAgentsLimit = totalAgentsAllowed;

            // The collections are stored by reference and not copied, so the caller must not
            // change them after passing them in.
            RestrictedAgents = restrictedAgents;
            PlugInsWhitelist = pluginsWhitelist;
            PlugInsBlacklist = pluginsBlacklist;
        }
        #endregion
    }
}
