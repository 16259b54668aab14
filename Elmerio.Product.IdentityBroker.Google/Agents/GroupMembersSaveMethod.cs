namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// How the members of groups are written.
    /// </summary>
    public enum GroupMembersSaveMethod
    {
        /// <summary>Members are not written.</summary>
        Skip = 0,

        /// <summary>Member distinguished names are looked up in the supplier adapters to find their email addresses.</summary>
        SupplierDistinguishedName,

        /// <summary>The value of the first RDN of a member distinguished name is the member's Google id; with any other method it is the member's email address.</summary>
        GoogleId,
    }
}
