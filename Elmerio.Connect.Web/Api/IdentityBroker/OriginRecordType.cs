namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Where a value's origin record was made.
    /// </summary>
    public enum OriginRecordType
    {
        /// <summary>An adapter.</summary>
        Adapter,

        /// <summary>A connector.</summary>
        Connector,

        /// <summary>The LDAP gateway.</summary>
        LDAP,

        /// <summary>A plug-in.</summary>
        PlugIn,
    }
}
