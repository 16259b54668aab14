namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A matching rule (RFC 4512 section 4.1.3): ( numericoid NAME 'name' SYNTAX oid ).
    /// </summary>
    public abstract class MatchingRuleDescription
    {
        /// <summary>Creates the rule.</summary>
        protected MatchingRuleDescription(string oid, string name, string syntaxOid)
        {
            Oid = oid;
            Name = name;
            SyntaxOid = syntaxOid;
        }

        /// <summary>The rule OID.</summary>
        public string Oid { get; private set; }

        /// <summary>The rule name.</summary>
        public string Name { get; private set; }

        /// <summary>The assertion syntax OID.</summary>
        public string SyntaxOid { get; private set; }

        /// <summary>The value of matchingRules for this rule.</summary>
        public string LDAPEncoding
        {
            get { return string.Format("( {0} NAME '{1}' SYNTAX {2} )", Oid, Name, SyntaxOid); }
        }
    }
}
