namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// How the access rules of calendar resources are read and written.
    /// </summary>
    public enum ManageAclMethod
    {
        /// <summary>Access rules are not managed.</summary>
        Unknown = 0,

        /// <summary>Access rules as one multi-valued field of XML rules.</summary>
        LegacyXml,

        /// <summary>Access rules per role as distinguished names of users and groups held by Identity Broker adapters.</summary>
        LegacyDistinguishedName,

        /// <summary>Access rules per role as distinguished names whose first value is the email address.</summary>
        EmailAddress,
    }
}
