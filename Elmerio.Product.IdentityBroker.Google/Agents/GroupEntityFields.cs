namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The information fields of a group entity.
    /// </summary>
    public static class GroupEntityFields
    {
        /// <summary>The name of the group; its adapter information holds the customer query.</summary>
        public static readonly EntityInformationField NameField = new EntityInformationField(new GroupedNameValueCollectionKey("Name"));

        /// <summary>Whether the group is one of the domain's own groups.</summary>
        public static readonly GroupedNameValueCollectionKey InternalGroupField = new GroupedNameValueCollectionKey("InternalGroup");
    }
}
