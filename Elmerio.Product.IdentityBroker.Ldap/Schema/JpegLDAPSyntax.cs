namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>JPEG (RFC 4517 3.3.17).</summary>
    public class JpegLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public JpegLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.28", "JPEG")
        {
        }
    }
}
