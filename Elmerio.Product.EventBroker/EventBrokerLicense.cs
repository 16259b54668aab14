using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// An instance of <see cref="ElmerioLicenseBase{EventBrokerLicense}"/> which instantiates
    /// a license for the Event Broker SE application.
    /// </summary>
    public class EventBrokerLicense : ElmerioLicenseBase<EventBrokerLicense>
    {
        /// <summary>
        /// These element names are shared by WriteExtendedAttributes and ReadExtendedAttributes, so
        /// renaming one stops existing licence files from reading back that value.
        /// </summary>
        private const string PreRegistrationSerializationName = "Preregistration";
        private const string VersionRestrictionSerializationName = "VersionRestriction";
        private const string TotalAgentsLimitSerializationName = "TotalAgentsLimit";
        private const string RestrictedAgentsSerializationName = "RestrictedAgents";
        private const string PluginsWhitelistSerializationName = "PluginsWhitelist";
        private const string PluginsBlacklistSerializationName = "PluginsBlacklist";

        /// <summary>
        /// Initializes a new instance of the <see cref="EventBrokerLicense" /> class.
        /// </summary>
        /// <param name="licenseValidator">The license validator.</param>
        /// <param name="keySize">The key size, in bits, of the product encryption key.</param>
        /// <param name="productEncryptKey">The product encryption key.</param>
        /// <param name="productEncryptIV">The product encryption initialization vector.</param>
        /// <param name="companyName">The validated client company name to associate with this product license.</param>
        /// <param name="contactName">The validated client contact name to associate with this product license.</param>
        /// <param name="contactEmailAddress">The validated client contact email address to associate with this product license.</param>
        /// <param name="timeOfIssue">The coordinated universal time of issue for this product license.</param>
        /// <param name="preRegistration">A System.Boolean value indicating whether this license is a preregistration license.</param>
        /// <param name="versionRestriction">The System.Version the application is restricted to with this license, typically used for preregistration license.</param>
        /// <param name="restrictedAgents">A System.Collections.Generic.IDictionary(Of System.String, System.Int32) of restricted agent type names and this license's allowable limit for each agent type.</param>
        /// <param name="totalAgentsLimit">The total number of agents across all agent types that are currently allowed to be registered; a negative value indicates an unlimited number of agents are allowed to be registered.</param>
        /// <param name="pluginsWhitelist">The white list of plug-in identifiers to allow to operate with this license; this field overrides the <paramref name="pluginsBlacklist"/>, if configured, and typically is used for beta license deployments or restricted plug-in deployments.</param>
        /// <param name="pluginsBlacklist">The black list of plug-in identifiers to disallow from operating with this license.</param>
        public EventBrokerLicense(
            ILicenseValidator<EventBrokerLicense> licenseValidator,
            int keySize,
            byte[] productEncryptKey,
            byte[] productEncryptIV,
            string companyName,
            string contactName,
            string contactEmailAddress,
            DateTime timeOfIssue,
            bool preRegistration,
            Version versionRestriction,
            int? totalAgentsLimit,
            IDictionary<string, int> restrictedAgents,
            IEnumerable<string> pluginsWhitelist,
            IEnumerable<string> pluginsBlacklist)
            :
                base(licenseValidator, keySize, productEncryptKey, productEncryptIV, companyName, contactName, contactEmailAddress, timeOfIssue)
        {
            // The collections are copied into new containers, so later changes to the caller's
            // dictionary or lists do not alter this licence.
            this.PreRegistration = preRegistration;
            this.VersionRestriction = versionRestriction;
            this.TotalAgentsLimit = totalAgentsLimit;
            this.RestrictedAgents = new SerializableDictionary<string, int>();
            restrictedAgents.Visit(item => this.RestrictedAgents.Add(item.Key, item.Value));
            this.PluginsWhitelist = new List<string>();
            pluginsWhitelist.Visit(item => this.PluginsWhitelist.Add(item));
            this.PluginsBlacklist = new List<string>();
            pluginsBlacklist.Visit(item => this.PluginsBlacklist.Add(item));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventBrokerLicense" /> class.
        /// </summary>
        public EventBrokerLicense()
        {
            // The collections start empty rather than null because WriteExtendedAttributes reads
            // their Count, and ReadExtendedAttributes keeps these empty instances when an element
            // is absent.
            this.RestrictedAgents = new SerializableDictionary<string, int>();
            this.PluginsWhitelist = new List<string>();
            this.PluginsBlacklist = new List<string>();
        }

        /// <summary>
        /// Gets a System.Boolean value indicating whether this license is a preregistration license.
        /// </summary>
        public bool PreRegistration { get; private set; }

        /// <summary>
        /// Gets the System.Version the application is restricted to with this license, typically used for preregistration license.
        /// </summary>
        public Version VersionRestriction { get; private set; }

        /// <summary>
        /// Gets the total number of agents across all agent types that are currently allowed to be registered; a <see langword="null"/> value indicates an unlimited number of agents are allowed to be registered.
        /// </summary>
        /// <value>The total number of agents across all agent types that are allowed to be registered, or <see langword="null"/> if an unlimited number are allowed.</value>
        public int? TotalAgentsLimit { get; private set; }

        /// <summary>
        /// Gets a System.Collections.Generic.IDictionary(Of System.String, System.Int32) of restricted agent type names and this license's allowable limit for each agent type.
        /// </summary>
        public SerializableDictionary<string, int> RestrictedAgents { get; private set; }

        /// <summary>
        /// Gets the white list of plug-in identifiers to allow to operate with this license; this field overrides the <paramref name="PluginsBlacklist"/>, if configured, and typically is used for beta license deployments or restricted plug-in deployments.
        /// </summary>
        public List<string> PluginsWhitelist { get; private set; }

        /// <summary>
        /// Gets the black list of plug-in identifiers to disallow from operating with this license.
        /// </summary>
        public List<string> PluginsBlacklist { get; private set; }

        /// <summary>
        /// Gets a unique uniform resource locator (URL) string identifying this license within a <see cref="ILicenseProvider"/> instance.
        /// </summary>
        /// <value>The license URL string.</value>
        protected override string LicenseUrl
        {
            get { return "http://unifysolutions.net/Event Broker/1"; }
        }

        /// <summary>
        /// Gets a <see cref="String"/> value representing the unique typed GUID stream name activation code.
        /// </summary>
        /// <value>The <see cref="String"/> value representing the unique typed GUID stream name activation code.</value>
        protected override string ActivationStreamName
        {
            get { return "{B2ED291B-B5BA-4955-8E51-053235579B70}"; }
        }

        /// <summary>
        /// Writes to the XmlWriter zero or more license attribute(s) that may exist.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter" /> to write the license data to.</param>
        protected override void WriteExtendedAttributes(XmlWriter writer)
        {
            // The base attributes are written first. ReadExtendedAttributes reads them first as
            // well, so the order of the elements below must match the order of the reads.
            base.WriteExtendedAttributes(writer);

            // PreRegistration is always written. Every other value is written only when it is set,
            // so readers must treat those elements as optional.
            this.WriteBooleanValue(writer, PreRegistrationSerializationName, this.PreRegistration);
            if (VersionRestriction != null)
            {
                this.WriteStringValue(writer, VersionRestrictionSerializationName, this.VersionRestriction.ToString());
            }

            // A null limit means unlimited and is stored by leaving the element out. A licence
            // read without it keeps TotalAgentsLimit null.
            if (this.TotalAgentsLimit != null)
            {
                this.WriteAttributeInt32(writer, TotalAgentsLimitSerializationName, this.TotalAgentsLimit.Value);
            }

            // Empty collections are omitted. On reading, the constructor's empty containers remain
            // in place.
            if (this.RestrictedAgents.Count > 0)
            {
                writer.WriteStartElement(RestrictedAgentsSerializationName);
                            this.RestrictedAgents.WriteXml(writer);
                            writer.WriteEndElement();
            }

            if (this.PluginsWhitelist.Count > 0)
            {
                // The serializer writes its own list root, so the named element acts as an outer
                // wrapper. The read side has to step into and out of that wrapper.
                XmlSerializer xmlWriter = new XmlSerializer(typeof(List<string>));
                writer.WriteStartElement(PluginsWhitelistSerializationName);
                xmlWriter.Serialize(writer, this.PluginsWhitelist);
                writer.WriteEndElement();
            }

            if (this.PluginsBlacklist.Count > 0)
            {
                XmlSerializer xmlWriter = new XmlSerializer(typeof(List<string>));
                writer.WriteStartElement(PluginsBlacklistSerializationName);
                xmlWriter.Serialize(writer, this.PluginsBlacklist);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads from the XmlReader zero or more license attribute(s) that may exist.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader" /> to read the license data from.</param>
        protected override void ReadExtendedAttributes(XmlReader reader)
        {
            // Each element is read only if it is the reader's current node. This depends on the
            // write order above, and an element that arrives out of that order is not read by any
            // of these checks.
            base.ReadExtendedAttributes(reader);

            if (reader.Name == PreRegistrationSerializationName)
            {
                this.PreRegistration = reader.ReadElementContentAsBoolean(PreRegistrationSerializationName, string.Empty);
            }

            if (reader.Name == VersionRestrictionSerializationName)
            {
                this.VersionRestriction = new Version(reader.ReadElementContentAsString(VersionRestrictionSerializationName, string.Empty));
            }

            if (reader.Name == TotalAgentsLimitSerializationName)
            {
                // When the element is absent, the limit is left as it was, which is null for a
                // freshly constructed licence.
                this.TotalAgentsLimit = reader.ReadElementContentAsInt(TotalAgentsLimitSerializationName, string.Empty);
            }
            
            if (reader.Name == RestrictedAgentsSerializationName)
            {
                this.RestrictedAgents.ReadXml(reader);
            }

            if (reader.Name == PluginsWhitelistSerializationName)
            {
                // The first Read moves inside the wrapper element to the serializer's root. The
                // Read after Deserialize moves past the wrapper's end tag.
                reader.Read();
                XmlSerializer xmlReader = new XmlSerializer(typeof(List<string>));
                // The whole list is replaced by the deserialized one, not appended to.
                this.PluginsWhitelist = (List<string>)xmlReader.Deserialize(reader);
                reader.Read();
            }

            if (reader.Name == PluginsBlacklistSerializationName)
            {
                reader.Read();
                XmlSerializer xmlReader = new XmlSerializer(typeof(List<string>));
                this.PluginsBlacklist = (List<string>)xmlReader.Deserialize(reader);
                reader.Read();
            }
        }
    }
}
