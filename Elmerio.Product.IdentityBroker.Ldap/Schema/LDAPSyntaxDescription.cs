namespace Elmerio.Product.IdentityBroker.Rfc4517
{
    /// <summary>
    /// An LDAP syntax (RFC 4512 section 4.1.5): ( numericoid DESC 'text' ).
    /// </summary>
    public abstract class LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        protected LDAPSyntaxDescription(string oid, string description)
        {
            Oid = oid;
            Description = description;
        }

        /// <summary>The syntax OID.</summary>
        public string Oid { get; private set; }

        /// <summary>The description.</summary>
        public string Description { get; private set; }

        /// <summary>The value of ldapSyntaxes for this syntax.</summary>
        public string LDAPEncoding
        {
            get { return string.Format("( {0} DESC '{1}' )", Oid, Description); }
        }
    }
}
