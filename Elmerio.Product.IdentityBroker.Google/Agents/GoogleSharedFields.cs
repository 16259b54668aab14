namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields shared by every Google entity.
    /// </summary>
    public static class GoogleSharedFields
    {
        /// <summary>The field that holds the entity tag Google gave the object; its name is the one the org unit update reads.</summary>
        public static readonly GroupedNameValueCollectionKey EtagField = new GroupedNameValueCollectionKey("Data-ETag");

        /// <summary>The field Id.</summary>
        public static readonly GroupedNameValueCollectionKey IdField = new GroupedNameValueCollectionKey("Id");

        /// <summary>The field Kind.</summary>
        public static readonly GroupedNameValueCollectionKey KindField = new GroupedNameValueCollectionKey("Kind");
    }
}
