namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a Google calendar resource.
    /// </summary>
    public static class GoogleCalendarFields
    {
        /// <summary>The field Acls.</summary>
        public static readonly GroupedNameValueCollectionKey AclsField = new GroupedNameValueCollectionKey("Acls");

        /// <summary>The field AclsFreeBusyReader.</summary>
        public static readonly GroupedNameValueCollectionKey AclsFreeBusyReaderField = new GroupedNameValueCollectionKey("AclsFreeBusyReader");

        /// <summary>The field AclsNone.</summary>
        public static readonly GroupedNameValueCollectionKey AclsNoneField = new GroupedNameValueCollectionKey("AclsNone");

        /// <summary>The field AclsOwner.</summary>
        public static readonly GroupedNameValueCollectionKey AclsOwnerField = new GroupedNameValueCollectionKey("AclsOwner");

        /// <summary>The field AclsReader.</summary>
        public static readonly GroupedNameValueCollectionKey AclsReaderField = new GroupedNameValueCollectionKey("AclsReader");

        /// <summary>The field AclsWriter.</summary>
        public static readonly GroupedNameValueCollectionKey AclsWriterField = new GroupedNameValueCollectionKey("AclsWriter");

        /// <summary>The field CommonName.</summary>
        public static readonly GroupedNameValueCollectionKey CommonNameField = new GroupedNameValueCollectionKey("CommonName");

        /// <summary>The field Description.</summary>
        public static readonly GroupedNameValueCollectionKey DescriptionField = new GroupedNameValueCollectionKey("Description");

        /// <summary>The field Email.</summary>
        public static readonly GroupedNameValueCollectionKey EmailField = new GroupedNameValueCollectionKey("Email");

        /// <summary>The field Type.</summary>
        public static readonly GroupedNameValueCollectionKey TypeField = new GroupedNameValueCollectionKey("Type");
    }
}
