/*
 * Carries the parts of an attribute type definition that come after its name and description:
 * superior, the three matching rules, syntax, value flags and usage. Superior, rules and syntax
 * stay null when absent, and AttributeTypeDescription then leaves that clause out. The ASN.1
 * collective flag and usage enumeration are reduced here to a bool and an int.
 */
namespace Elmerio.Product.IdentityBroker
{
    using Rfc4517;

    /// <summary>The parts of an attribute type definition after its name and description.</summary>
    public class AttributeTypeInformation
    {
        /// <summary>Creates the information.</summary>
        public AttributeTypeInformation(AttributeTypeDescription superior, MatchingRuleDescription equality, MatchingRuleDescription ordering, MatchingRuleDescription substrings, LDAPSyntaxDescription syntax, bool multiValued, Asn1Boolean collective, bool userModifiable, Asn1Enumerated usage)
        {
            Superior = superior;
            Equality = equality;
            Ordering = ordering;
            Substrings = substrings;
            Syntax = syntax;
            // multiValued and userModifiable are plain bools with no null case; false makes
            // LDAPEncoding write SINGLE-VALUE or NO-USER-MODIFICATION.
            MultiValued = multiValued;
            // A null collective flag counts as not collective.
            Collective = collective != null && collective.BooleanValue();
            UserModifiable = userModifiable;
            // A null usage becomes 0, userApplications. Other values are stored unchecked and are
            // clamped into 0 to 3 only when the definition is printed.
            Usage = usage == null ? 0 : usage.IntValue();
        }

        /// <summary>SUP.</summary>
        public AttributeTypeDescription Superior { get; private set; }
        /// <summary>EQUALITY.</summary>
        public MatchingRuleDescription Equality { get; private set; }
        /// <summary>ORDERING.</summary>
        public MatchingRuleDescription Ordering { get; private set; }
        /// <summary>SUBSTR.</summary>
        public MatchingRuleDescription Substrings { get; private set; }
        /// <summary>SYNTAX.</summary>
        public LDAPSyntaxDescription Syntax { get; private set; }
        /// <summary>Not SINGLE-VALUE.</summary>
        public bool MultiValued { get; private set; }
        /// <summary>COLLECTIVE.</summary>
        public bool Collective { get; private set; }
        /// <summary>Not NO-USER-MODIFICATION.</summary>
        public bool UserModifiable { get; private set; }
        /// <summary>USAGE: 0 userApplications, 1 directoryOperation, 2 distributedOperation, 3 dSAOperation.</summary>
        public int Usage { get; private set; }
    }
}
