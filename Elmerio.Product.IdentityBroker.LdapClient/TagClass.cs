namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP V3 TLV tag class.
    /// </summary>
    public enum TagClass
    {
        /// <summary>
        /// Standard definition.
        /// </summary>
        Universal,

        /// <summary>
        /// Application specific definition.
        /// </summary>
        Application,

        /// <summary>
        /// Context-dependent definition.
        /// </summary>
        Context,

        /// <summary>
        /// Private definition.
        /// </summary>
        Private
    }
}
