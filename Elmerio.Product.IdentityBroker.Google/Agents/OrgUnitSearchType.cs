namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Which organization units under the root path a read returns.
    /// </summary>
    public enum OrgUnitSearchType
    {
        /// <summary>Every organization unit under the root, at any depth.</summary>
        All = 0,

        /// <summary>Only the direct children of the root.</summary>
        Children,
    }
}
