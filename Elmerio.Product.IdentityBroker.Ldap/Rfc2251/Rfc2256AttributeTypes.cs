namespace Elmerio.Product.IdentityBroker.Rfc2256
{
    /// <summary>Attribute types of RFC 2256 that the gateway treats specially.</summary>
    public static class Rfc2256AttributeTypes
    {
        /// <summary>userPassword (2.5.4.35).</summary>
        public const string UserPassword = "userPassword";
    }
}
