namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP result code numbers used where a code is built from its number.
    /// </summary>
    public static class LDAPServices
    {
        /// <summary>insufficientAccessRights (50).</summary>
        public const int InsufficentAccessRights = 50;
        /// <summary>unwillingToPerform (53).</summary>
        public const int UnwillingToPerform = 53;
    }
}
