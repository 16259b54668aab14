/*
 * Chooses the LDAP syntax and matching rules that describe attributes of each ZenmeDor.ValueType.
 * Each method first clears the CustomPrefix flag so that a custom variant maps like its base type,
 * then switches on what is left and returns a new instance on every call. Syntax and equality
 * always return a result, falling back to Directory String and case-ignore matching. Ordering and
 * substrings return null for types without such a rule, and AttributeTypeDescription treats null
 * as an absent clause.
 */
namespace Elmerio.Product.IdentityBroker.MatchingRuleMappers
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The syntax and matching rules of each value type.</summary>
    public static class TypeSyntaxMapper
    {
        /// <summary>The syntax of a value type.</summary>
        public static Rfc4517.LDAPSyntaxDescription MapTypeSyntax(ZenmeDor.ValueType valueType)
        {
            // After CustomPrefix is cleared, a value like CustomPrefix combined with DateTime
            // still maps to Generalized Time.
            switch (valueType & ~ZenmeDor.ValueType.CustomPrefix)
            {
                // Integer and Long share the INTEGER syntax, so clients cannot tell the two widths
                // apart.
                case ZenmeDor.ValueType.Integer:
                case ZenmeDor.ValueType.Long: return new IntegerLDAPSyntax();
                case ZenmeDor.ValueType.Boolean: return new BooleanLDAPSyntax();
                case ZenmeDor.ValueType.DateTime: return new GeneralizedTimeLDAPSyntax();
                case ZenmeDor.ValueType.Binary: return new OctetStringLDAPSyntax();
                case ZenmeDor.ValueType.Guid: return new UUIDLDAPSyntax();
                case ZenmeDor.ValueType.DistinguishedName: return new DNLDAPSyntax();
                // Every other value, String and any unknown remainder included, is described as a
                // directory string.
                default: return new DirectoryStringLDAPSyntax();
            }
        }

        /// <summary>The equality rule of a value type.</summary>
        public static MatchingRuleDescription MapEqualityMatchingRule(ZenmeDor.ValueType valueType)
        {
            // The same prefix clearing as in the syntax mapping, so each type gets the equality
            // rule that fits the syntax chosen there.
            switch (valueType & ~ZenmeDor.ValueType.CustomPrefix)
            {
                case ZenmeDor.ValueType.Integer:
                case ZenmeDor.ValueType.Long: return new IntegerMatchMatchingRule();
                case ZenmeDor.ValueType.Boolean: return new BooleanMatchMatchingRule();
                case ZenmeDor.ValueType.DateTime: return new GeneralizedTimeMatchMatchingRule();
                case ZenmeDor.ValueType.Binary: return new OctetStringMatchMatchingRule();
                case ZenmeDor.ValueType.Guid: return new UUIDMatchMatchingRule();
                case ZenmeDor.ValueType.DistinguishedName: return new DistinguishedNameMatchMatchingRule();
                // Unlisted types fall back to case-insensitive matching, in line with the
                // directory string syntax they receive.
                default: return new CaseIgnoreMatchMatchingRule();
            }
        }

        /// <summary>The ordering rule of a value type, or null.</summary>
        public static MatchingRuleDescription MapOrderingMatchingRule(ZenmeDor.ValueType valueType)
        {
            // Boolean and DistinguishedName are not listed here, so they get no ordering rule.
            switch (valueType & ~ZenmeDor.ValueType.CustomPrefix)
            {
                case ZenmeDor.ValueType.Integer:
                case ZenmeDor.ValueType.Long: return new IntegerOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.DateTime: return new GeneralizedTimeOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.Binary: return new OctetStringOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.Guid: return new UUIDOrderingMatchMatchingRule();
                // String is the only text type with an ordering rule. Unknown types reaching the
                // default get none, even though they are described as directory strings.
                case ZenmeDor.ValueType.String: return new CaseIgnoreOrderingMatchMatchingRule();
                default: return null;
            }
        }

        /// <summary>The substrings rule of a value type, or null.</summary>
        public static MatchingRuleDescription MapPartialMatchingRule(ZenmeDor.ValueType valueType)
        {
            // Only String gets a substrings rule; every other type, Guid and DateTime included,
            // gets null.
            return (valueType & ~ZenmeDor.ValueType.CustomPrefix) == ZenmeDor.ValueType.String ? new CaseIgnoreSubstringsMatchMatchingRule() : null;
        }
    }
}
