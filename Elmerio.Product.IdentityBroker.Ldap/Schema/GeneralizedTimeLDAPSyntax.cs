namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Generalized Time (RFC 4517 3.3.13).</summary>
    public class GeneralizedTimeLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public GeneralizedTimeLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.24", "Generalized Time")
        {
        }
    }
}
