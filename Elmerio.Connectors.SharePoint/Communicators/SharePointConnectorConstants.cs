namespace Elmerio.Communicators
{
    using System.Xml.Linq;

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
}
