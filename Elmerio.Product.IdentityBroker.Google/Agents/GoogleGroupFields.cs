namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a Google group.
    /// </summary>
    public static class GoogleGroupFields
    {
        /// <summary>The field AdminCreated.</summary>
        public static readonly GroupedNameValueCollectionKey AdminCreatedField = new GroupedNameValueCollectionKey("AdminCreated");

        /// <summary>The field Aliases.</summary>
        public static readonly GroupedNameValueCollectionKey AliasesField = new GroupedNameValueCollectionKey("Aliases");

        /// <summary>The field Description.</summary>
        public static readonly GroupedNameValueCollectionKey DescriptionField = new GroupedNameValueCollectionKey("Description");

        /// <summary>The field DirectMembersCount.</summary>
        public static readonly GroupedNameValueCollectionKey DirectMembersCountField = new GroupedNameValueCollectionKey("DirectMembersCount");

        /// <summary>The field Email.</summary>
        public static readonly GroupedNameValueCollectionKey EmailField = new GroupedNameValueCollectionKey("Email");

        /// <summary>The field Name.</summary>
        public static readonly GroupedNameValueCollectionKey NameField = new GroupedNameValueCollectionKey("Name");

        /// <summary>The field NonEditableAliases.</summary>
        public static readonly GroupedNameValueCollectionKey NonEditableAliasesField = new GroupedNameValueCollectionKey("NonEditableAliases");
    }
}
