namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Bit String (RFC 4517 3.3.2).</summary>
    public class BitStringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public BitStringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.6", "Bit String")
        {
        }
    }
}
