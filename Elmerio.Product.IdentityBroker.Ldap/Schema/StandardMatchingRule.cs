namespace Elmerio.Product.IdentityBroker.MatchingRuleDefinitions
{
    /// <summary>Base of the RFC 4517 / RFC 4530 matching rules.</summary>
    public abstract class StandardMatchingRule : MatchingRuleDescription
    {
        /// <summary>Creates the rule with a syntax of the 1.3.6.1.4.1.1466.115.121.1 arc.</summary>
        protected StandardMatchingRule(string oid, string name, int syntax)
            : base(oid, name, "1.3.6.1.4.1.1466.115.121.1." + syntax)
        {
        }

        /// <summary>Creates the rule with a full syntax OID.</summary>
        protected StandardMatchingRule(string oid, string name, string syntaxOid)
            : base(oid, name, syntaxOid)
        {
        }
    }
}
