namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Must match the ASN1 definitions for modification operations.
    /// </summary>
    public enum LdapAttributeChangeType
    {
        /// <summary>
        /// Add attribute value on server.
        /// </summary>
        Add = 0,

        /// <summary>
        /// Remove attribute value from server.
        /// </summary>
        Delete = 1,

        /// <summary>
        /// Replace attribute value on server.
        /// </summary>
        Replace = 2
    }
}
