namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields holding a Google group's members.
    /// </summary>
    public static class GoogleGroupMemberFields
    {
        /// <summary>The field GroupMembers.</summary>
        public static readonly GroupedNameValueCollectionKey GroupMembersField = new GroupedNameValueCollectionKey("GroupMembers");
    }
}
