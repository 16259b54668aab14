namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Object Class Description (RFC 4517 3.3.24).</summary>
    public class ObjectClassDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public ObjectClassDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.37", "Object Class Description")
        {
        }
    }
}
