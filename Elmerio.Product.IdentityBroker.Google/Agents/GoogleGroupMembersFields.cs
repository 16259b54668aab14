namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields holding a Google group's members by role.
    /// </summary>
    public static class GoogleGroupMembersFields
    {
        /// <summary>The field ExternalManagerMembers.</summary>
        public static readonly GroupedNameValueCollectionKey ExternalManagerMembersField = new GroupedNameValueCollectionKey("ExternalManagerMembers");

        /// <summary>The field ExternalMemberMembers.</summary>
        public static readonly GroupedNameValueCollectionKey ExternalMemberMembersField = new GroupedNameValueCollectionKey("ExternalMemberMembers");

        /// <summary>The field ExternalOwnerMembers.</summary>
        public static readonly GroupedNameValueCollectionKey ExternalOwnerMembersField = new GroupedNameValueCollectionKey("ExternalOwnerMembers");

        /// <summary>The field ManagerMembers.</summary>
        public static readonly GroupedNameValueCollectionKey ManagerMembersField = new GroupedNameValueCollectionKey("ManagerMembers");

        /// <summary>The field MemberMembers.</summary>
        public static readonly GroupedNameValueCollectionKey MemberMembersField = new GroupedNameValueCollectionKey("MemberMembers");

        /// <summary>The field OwnerMembers.</summary>
        public static readonly GroupedNameValueCollectionKey OwnerMembersField = new GroupedNameValueCollectionKey("OwnerMembers");
    }
}
