namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    /// <summary>Base of the standard attribute types the gateway lists.</summary>
    public abstract class StandardAttributeTypeDescription : AttributeTypeDescription
    {
        /// <summary>Creates the attribute type.</summary>
        protected StandardAttributeTypeDescription(string oid, string name, MatchingRuleDescription equality, MatchingRuleDescription ordering, Rfc4517.LDAPSyntaxDescription syntax, bool multiValued, bool userModifiable, int usage)
            : base(oid, new Asn1UTF8String(name), new Asn1UTF8String(string.Empty), Asn1Boolean.False,
                new AttributeTypeInformation(null, equality, ordering, null, syntax, multiValued, Asn1Boolean.False, userModifiable, new Asn1Enumerated(usage)))
        {
        }
    }
}
