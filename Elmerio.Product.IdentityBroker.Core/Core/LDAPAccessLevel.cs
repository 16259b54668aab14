namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The access a request needs.</summary>
    public enum LDAPAccessLevel
    {
        /// <summary>No access needed.</summary>
        None = 0,
        /// <summary>Reading.</summary>
        Read = 1,
        /// <summary>Writing.</summary>
        Modify = 2,
        /// <summary>Administration (passwords, bulk).</summary>
        Administrator = 3
    }
}
