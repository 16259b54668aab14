namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a Google organization unit.
    /// </summary>
    public static class GoogleOrgUnitFields
    {
        /// <summary>The field BlockInheritance.</summary>
        public static readonly GroupedNameValueCollectionKey BlockInheritanceField = new GroupedNameValueCollectionKey("BlockInheritance");

        /// <summary>The field Description.</summary>
        public static readonly GroupedNameValueCollectionKey DescriptionField = new GroupedNameValueCollectionKey("Description");

        /// <summary>The field Name.</summary>
        public static readonly GroupedNameValueCollectionKey NameField = new GroupedNameValueCollectionKey("Name");

        /// <summary>The field OrgUnitPath.</summary>
        public static readonly GroupedNameValueCollectionKey OrgUnitPathField = new GroupedNameValueCollectionKey("OrgUnitPath");

        /// <summary>The field ParentOrgUnitPath.</summary>
        public static readonly GroupedNameValueCollectionKey ParentOrgUnitPathField = new GroupedNameValueCollectionKey("ParentOrgUnitPath");
    }
}
