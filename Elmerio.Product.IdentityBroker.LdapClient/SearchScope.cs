namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP search directions.
    /// </summary>
    public enum SearchScope
    {
        /// <summary>
        /// Entry specified by DN.
        /// </summary>
        BaseObject = 0,

        /// <summary>
        /// All entries one level down from the DN.
        /// </summary>
        SingleLevel = 1,

        /// <summary>
        /// All entries found from DN and below.
        /// </summary>
        WholeSubtree = 2
    }
}
