namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>UUID (RFC 4530).</summary>
    public class UUIDLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public UUIDLDAPSyntax()
            : base("1.3.6.1.1.16.1", "UUID")
        {
        }
    }
}
