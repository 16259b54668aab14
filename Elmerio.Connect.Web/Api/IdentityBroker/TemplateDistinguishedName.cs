namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The distinguished name templates the adapter pages start from. A template names attributes by
    /// <c>[field]</c>; <c>@IdBID</c> is the entity's Identity Broker id and <c>@Key</c> its key.
    /// </summary>
    public static class TemplateDistinguishedName
    {
        /// <summary>The template naming an entity by its key.</summary>
        public const string DefaultTemplate = "cn=@Key";

        /// <summary>The template naming an entity by its Identity Broker id (where the key may be empty).</summary>
        public const string DefaultIdBIDTemplate = "cn=@IdBID";
    }
}
