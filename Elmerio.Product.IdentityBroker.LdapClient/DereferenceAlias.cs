namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP alias dereferencing behaviour for searches.
    /// </summary>
    public enum DereferenceAlias
    {
        /// <summary>
        /// Aliases are never dereferenced.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Aliases are dereferenced while searching below the base object.
        /// </summary>
        InSearching = 1,

        /// <summary>
        /// Aliases are dereferenced when locating the base object.
        /// </summary>
        FindingBaseObject = 2,

        /// <summary>
        /// Aliases are always dereferenced.
        /// </summary>
        Always = 3
    }
}
