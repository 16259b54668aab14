namespace Elmerio.Communicators
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// How the domain part of an account name is cased when it becomes a distinguished name.
    /// </summary>
    public enum CaseChange
    {
        /// <summary>Kept as given.</summary>
        None,

        /// <summary>Lower case.</summary>
        Lower,

        /// <summary>Upper case.</summary>
        Upper
    }

    /// <summary>
    /// Which MOSS 2007 user profile communicator a connector uses.
    /// </summary>
    public enum Moss2007CommunicatorType
    {
        /// <summary>The user profile web service.</summary>
        Default,

        /// <summary>The bulk transfer communicator.</summary>
        BulkTransfer
    }

    /// <summary>
    /// The settings of a MOSS 2007 user profile connector.
    /// </summary>
    public interface IMoss2007UserProfileConnectorInformation
    {
        /// <summary>Gets which communicator the connector uses.</summary>
        Moss2007CommunicatorType CommunicatorType { get; }
    }

    /// <summary>
    /// The settings of a MOSS 2007 list connector.
    /// </summary>
    public interface IMoss2007ListConnectorInformation
    {
        /// <summary>Gets the title of the list.</summary>
        string ListName { get; }

        /// <summary>Gets the shift applied to the stored change time when polling.</summary>
        TimeSpan PollingChangeTokenOffset { get; }
    }

    /// <summary>
    /// The settings of a SharePoint 2010 user profile connector.
    /// </summary>
    public interface ISharePoint2010UserProfileConnectorInformation
    {
        /// <summary>Gets how domain names are cased in distinguished names.</summary>
        CaseChange DomainNameCaseChange { get; }

        /// <summary>Gets the most objects a service message may hold.</summary>
        int MaxItemsInObjectGraph { get; }

        /// <summary>Gets the number of profiles read per page.</summary>
        int PageSize { get; }

        /// <summary>Gets a value indicating whether profile migration enforces SID history.</summary>
        bool EnforceSIDHistory { get; }

        /// <summary>Gets a value indicating whether full-width ampersands are read as "&amp;".</summary>
        bool ReplaceWideAmpersands { get; }
    }

    /// <summary>
    /// The settings of a SharePoint 2010 organization profile connector.
    /// </summary>
    public interface ISharePoint2010OrganizationProfileConnectorInformation
    {
        /// <summary>Gets how domain names are cased in distinguished names.</summary>
        CaseChange DomainNameCaseChange { get; }

        /// <summary>Gets the most objects a service message may hold.</summary>
        int MaxItemsInObjectGraph { get; }

        /// <summary>Gets the number of organizations read per page.</summary>
        int PageSize { get; }

        /// <summary>Gets a value indicating whether full-width ampersands are read as "&amp;".</summary>
        bool ReplaceWideAmpersands { get; }

        /// <summary>Gets the organization property that holds the Identity Broker reference of the organization.</summary>
        string IdMReferenceField { get; }

        /// <summary>Gets the Identity Broker field that holds the parent organization's reference.</summary>
        string IdMParentProfileReferenceField { get; }
    }

    /// <summary>
    /// The attribute names and defaults of the SharePoint connector configuration.
    /// </summary>
    public struct SharePointConnectorConstants
    {
        /// <summary>The communicator type attribute.</summary>
        public static readonly XName CommunicatorTypeAttributeName = "communicatorType";

        /// <summary>The list title attribute.</summary>
        public static readonly XName ListNameAttributeName = "listName";

        /// <summary>The polling offset attribute.</summary>
        public static readonly XName PollingChangeTokenOffsetAttributeName = "pollingChangeTokenOffset";

        /// <summary>The domain name case attribute.</summary>
        public static readonly XName DomainNameCaseChangeAttributeName = "domainNameCaseChange";

        /// <summary>The message size attribute.</summary>
        public static readonly XName MaxItemsInObjectGraphAttributeName = "maxItemsInObjectGraph";

        /// <summary>The page size attribute.</summary>
        public static readonly XName PageSizeAttributeName = "pageSize";

        /// <summary>The SID history attribute.</summary>
        public static readonly XName EnforceSIDHistoryAttributeName = "enforceSIDHistory";

        /// <summary>The wide ampersand attribute.</summary>
        public static readonly XName ReplaceWideAmpersandsAttributeName = "replaceWideAmpersands";

        /// <summary>The reference field attribute.</summary>
        public static readonly XName IdMReferenceFieldAttributeName = "idmReferenceField";

        /// <summary>The parent reference field attribute.</summary>
        public static readonly XName IdMParentProfileReferenceFieldAttributeName = "idmParentProfileReferenceField";

        /// <summary>The default message size, WCF's own default.</summary>
        public const int MaxItemsInObjectGraphDefault = 65536;

        /// <summary>The default page size.</summary>
        public const int PageSizeDefault = 100;
    }

    /// <summary>The settings of a MOSS 2007 user profile connector.</summary>
    public class Moss2007UserProfileConnectorInformation : IMoss2007UserProfileConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="Moss2007UserProfileConnectorInformation"/> class.</summary>
        public Moss2007UserProfileConnectorInformation(Moss2007CommunicatorType communicatorType)
        {
            CommunicatorType = communicatorType;
        }

        /// <inheritdoc />
        public Moss2007CommunicatorType CommunicatorType { get; private set; }
    }

    /// <summary>Reads the settings of a MOSS 2007 user profile connector.</summary>
    public class Moss2007UserProfileConnectorInformationFactory : IPlugInFactory<IMoss2007UserProfileConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public IMoss2007UserProfileConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new Moss2007UserProfileConnectorInformation(factoryInformation.ParseAttributeValueAsEnum(SharePointConnectorConstants.CommunicatorTypeAttributeName, Moss2007CommunicatorType.Default));
        }
    }

    /// <summary>The settings of a MOSS 2007 list connector.</summary>
    public class Moss2007ListConnectorInformation : IMoss2007ListConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="Moss2007ListConnectorInformation"/> class.</summary>
        public Moss2007ListConnectorInformation(string listName, TimeSpan pollingChangeTokenOffset)
        {
            if (listName == null) throw new ArgumentNullException("listName");
            ListName = listName;
            PollingChangeTokenOffset = pollingChangeTokenOffset;
        }

        /// <inheritdoc />
        public string ListName { get; private set; }

        /// <inheritdoc />
        public TimeSpan PollingChangeTokenOffset { get; private set; }
    }

    /// <summary>Reads the settings of a MOSS 2007 list connector; the list name is required.</summary>
    public class Moss2007ListConnectorInformationFactory : IPlugInFactory<IMoss2007ListConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public IMoss2007ListConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            var listName = factoryInformation.AttributeValue(SharePointConnectorConstants.ListNameAttributeName, null);
            if (string.IsNullOrEmpty(listName))
            {
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", factoryInformation.Name, SharePointConnectorConstants.ListNameAttributeName), "factoryInformation");
            }

            return new Moss2007ListConnectorInformation(listName, factoryInformation.AttributeTimeSpanValue(SharePointConnectorConstants.PollingChangeTokenOffsetAttributeName, TimeSpan.Zero));
        }
    }

    /// <summary>Writes the settings of a MOSS 2007 list connector as a communicator element.</summary>
    public class Moss2007ListConnectorInformationAdapter : IValueAdapter<XElement, IMoss2007ListConnectorInformation>
    {
        /// <inheritdoc />
        public XElement Transform(IMoss2007ListConnectorInformation sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");
            return new XElement(
                "communicator",
                new XAttribute(SharePointConnectorConstants.ListNameAttributeName, sourceValue.ListName),
                new XAttribute(SharePointConnectorConstants.PollingChangeTokenOffsetAttributeName, sourceValue.PollingChangeTokenOffset.ToString("c", CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>The settings of a SharePoint 2010 user profile connector.</summary>
    public class SharePoint2010UserProfileConnectorInformation : ISharePoint2010UserProfileConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2010UserProfileConnectorInformation"/> class.</summary>
        public SharePoint2010UserProfileConnectorInformation(CaseChange domainNameCaseChange, int maxItemsInObjectGraph, int pageSize, bool enforceSIDHistory, bool replaceWideAmpersands)
        {
            DomainNameCaseChange = domainNameCaseChange;
            MaxItemsInObjectGraph = maxItemsInObjectGraph;
            PageSize = pageSize;
            EnforceSIDHistory = enforceSIDHistory;
            ReplaceWideAmpersands = replaceWideAmpersands;
        }

        /// <inheritdoc />
        public CaseChange DomainNameCaseChange { get; private set; }

        /// <inheritdoc />
        public int MaxItemsInObjectGraph { get; private set; }

        /// <inheritdoc />
        public int PageSize { get; private set; }

        /// <inheritdoc />
        public bool EnforceSIDHistory { get; private set; }

        /// <inheritdoc />
        public bool ReplaceWideAmpersands { get; private set; }
    }

    /// <summary>Reads the settings of a SharePoint 2010 user profile connector.</summary>
    public class SharePoint2010UserProfileConnectorInformationFactory : IPlugInFactory<ISharePoint2010UserProfileConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public ISharePoint2010UserProfileConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new SharePoint2010UserProfileConnectorInformation(
                factoryInformation.ParseAttributeValueAsEnum(SharePointConnectorConstants.DomainNameCaseChangeAttributeName, CaseChange.None),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.MaxItemsInObjectGraphAttributeName, SharePointConnectorConstants.MaxItemsInObjectGraphDefault),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.PageSizeAttributeName, SharePointConnectorConstants.PageSizeDefault),
                factoryInformation.AttributeBooleanValue(SharePointConnectorConstants.EnforceSIDHistoryAttributeName, false),
                factoryInformation.AttributeBooleanValue(SharePointConnectorConstants.ReplaceWideAmpersandsAttributeName, false));
        }
    }

    /// <summary>The settings of a SharePoint 2010 organization profile connector.</summary>
    public class SharePoint2010OrganizationProfileConnectorInformation : ISharePoint2010OrganizationProfileConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2010OrganizationProfileConnectorInformation"/> class.</summary>
        public SharePoint2010OrganizationProfileConnectorInformation(CaseChange domainNameCaseChange, int maxItemsInObjectGraph, int pageSize, bool replaceWideAmpersands, string idMReferenceField, string idMParentProfileReferenceField)
        {
            if (idMReferenceField == null) throw new ArgumentNullException("idMReferenceField");
            if (idMParentProfileReferenceField == null) throw new ArgumentNullException("idMParentProfileReferenceField");
            DomainNameCaseChange = domainNameCaseChange;
            MaxItemsInObjectGraph = maxItemsInObjectGraph;
            PageSize = pageSize;
            ReplaceWideAmpersands = replaceWideAmpersands;
            IdMReferenceField = idMReferenceField;
            IdMParentProfileReferenceField = idMParentProfileReferenceField;
        }

        /// <inheritdoc />
        public CaseChange DomainNameCaseChange { get; private set; }

        /// <inheritdoc />
        public int MaxItemsInObjectGraph { get; private set; }

        /// <inheritdoc />
        public int PageSize { get; private set; }

        /// <inheritdoc />
        public bool ReplaceWideAmpersands { get; private set; }

        /// <inheritdoc />
        public string IdMReferenceField { get; private set; }

        /// <inheritdoc />
        public string IdMParentProfileReferenceField { get; private set; }
    }

    /// <summary>Reads the settings of a SharePoint 2010 organization profile connector; both reference fields are required.</summary>
    public class SharePoint2010OrganizationProfileConnectorInformationFactory : IPlugInFactory<ISharePoint2010OrganizationProfileConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public ISharePoint2010OrganizationProfileConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new SharePoint2010OrganizationProfileConnectorInformation(
                factoryInformation.ParseAttributeValueAsEnum(SharePointConnectorConstants.DomainNameCaseChangeAttributeName, CaseChange.None),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.MaxItemsInObjectGraphAttributeName, SharePointConnectorConstants.MaxItemsInObjectGraphDefault),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.PageSizeAttributeName, SharePointConnectorConstants.PageSizeDefault),
                factoryInformation.AttributeBooleanValue(SharePointConnectorConstants.ReplaceWideAmpersandsAttributeName, false),
                SharePointConfigurationReader.RequiredValue(factoryInformation, SharePointConnectorConstants.IdMReferenceFieldAttributeName),
                SharePointConfigurationReader.RequiredValue(factoryInformation, SharePointConnectorConstants.IdMParentProfileReferenceFieldAttributeName));
        }
    }

    /// <summary>Attribute reading shared by the connector information factories.</summary>
    internal static class SharePointConfigurationReader
    {
        /// <summary>An integer attribute, or the default when it is absent.</summary>
        public static int IntegerValue(XElement element, XName name, int defaultValue)
        {
            var value = element.AttributeValue(name, null);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A required attribute.</summary>
        public static string RequiredValue(XElement element, XName name)
        {
            var value = element.AttributeValue(name, null);
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", element.Name, name), "element");
            }

            return value;
        }
    }
}
