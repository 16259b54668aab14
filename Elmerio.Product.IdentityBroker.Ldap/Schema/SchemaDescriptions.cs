using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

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

namespace Elmerio.Product.IdentityBroker
{
    using Rfc4517;

    /// <summary>Whether an object class is abstract, structural or auxiliary.</summary>
    public enum ObjectClassKind
    {
        /// <summary>ABSTRACT.</summary>
        Abstract,
        /// <summary>STRUCTURAL.</summary>
        Structural,
        /// <summary>AUXILIARY.</summary>
        Auxiliary
    }

    /// <summary>Builds the quoted parts of schema definitions.</summary>
    internal static class SchemaEncoding
    {
        public static string Names(IEnumerable<string> names)
        {
            var list = names.Where(name => !string.IsNullOrEmpty(name)).ToList();
            if (list.Count == 0) return string.Empty;
            return list.Count == 1 ? " NAME '" + list[0] + "'" : " NAME ( " + string.Join(" ", list.Select(name => "'" + name + "'")) + " )";
        }

        public static string List(string keyword, IEnumerable<string> items)
        {
            var list = items.Where(item => !string.IsNullOrEmpty(item)).ToList();
            if (list.Count == 0) return string.Empty;
            return list.Count == 1 ? " " + keyword + " " + list[0] : " " + keyword + " ( " + string.Join(" $ ", list) + " )";
        }

        public static string Description(string description)
        {
            return string.IsNullOrEmpty(description) ? string.Empty : " DESC '" + description + "'";
        }
    }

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
            MultiValued = multiValued;
            Collective = collective != null && collective.BooleanValue();
            UserModifiable = userModifiable;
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

    /// <summary>
    /// An attribute type (RFC 4512 section 4.1.2).
    /// </summary>
    public class AttributeTypeDescription
    {
        private static readonly string[] Usages = { "userApplications", "directoryOperation", "distributedOperation", "dSAOperation" };

        /// <summary>Creates the attribute type.</summary>
        public AttributeTypeDescription(string oid, Asn1UTF8String name, Asn1UTF8String description, Asn1Boolean obsolete, AttributeTypeInformation information)
        {
            Oid = oid;
            Name = name == null ? string.Empty : name.StringValue();
            Description = description == null ? string.Empty : description.StringValue();
            Obsolete = obsolete != null && obsolete.BooleanValue();
            Information = information;
        }

        /// <summary>The OID.</summary>
        public string Oid { get; private set; }
        /// <summary>NAME.</summary>
        public string Name { get; private set; }
        /// <summary>DESC.</summary>
        public string Description { get; private set; }
        /// <summary>OBSOLETE.</summary>
        public bool Obsolete { get; private set; }
        /// <summary>The rest of the definition.</summary>
        public AttributeTypeInformation Information { get; private set; }

        /// <summary>The value of attributeTypes for this type.</summary>
        public string LDAPEncoding
        {
            get
            {
                var info = Information;
                var text = new StringBuilder("( ").Append(Oid);
                text.Append(SchemaEncoding.Names(new[] { Name }));
                text.Append(SchemaEncoding.Description(Description));
                if (Obsolete) text.Append(" OBSOLETE");
                if (info.Superior != null) text.Append(" SUP ").Append(info.Superior.Name);
                if (info.Equality != null) text.Append(" EQUALITY ").Append(info.Equality.Name);
                if (info.Ordering != null) text.Append(" ORDERING ").Append(info.Ordering.Name);
                if (info.Substrings != null) text.Append(" SUBSTR ").Append(info.Substrings.Name);
                if (info.Syntax != null) text.Append(" SYNTAX ").Append(info.Syntax.Oid);
                if (!info.MultiValued) text.Append(" SINGLE-VALUE");
                if (info.Collective) text.Append(" COLLECTIVE");
                if (!info.UserModifiable) text.Append(" NO-USER-MODIFICATION");
                text.Append(" USAGE ").Append(Usages[Math.Max(0, Math.Min(3, info.Usage))]);
                return text.Append(" )").ToString();
            }
        }
    }

    /// <summary>The parts of an object class definition after its name and description.</summary>
    public class ObjectClassInformation
    {
        /// <summary>Creates the information.</summary>
        public ObjectClassInformation(IEnumerable<ObjectClassDescription> superiors, ObjectClassKind kind, IEnumerable<AttributeTypeDescription> must, IEnumerable<AttributeTypeDescription> may)
        {
            Superiors = (superiors ?? Enumerable.Empty<ObjectClassDescription>()).ToList();
            Kind = kind;
            Must = (must ?? Enumerable.Empty<AttributeTypeDescription>()).ToList();
            May = (may ?? Enumerable.Empty<AttributeTypeDescription>()).ToList();
        }

        /// <summary>SUP.</summary>
        public IList<ObjectClassDescription> Superiors { get; private set; }
        /// <summary>The kind.</summary>
        public ObjectClassKind Kind { get; private set; }
        /// <summary>MUST.</summary>
        public IList<AttributeTypeDescription> Must { get; private set; }
        /// <summary>MAY.</summary>
        public IList<AttributeTypeDescription> May { get; private set; }
    }

    /// <summary>
    /// An object class (RFC 4512 section 4.1.1).
    /// </summary>
    public class ObjectClassDescription
    {
        /// <summary>Creates the object class.</summary>
        public ObjectClassDescription(string oid, Asn1UTF8String name, Asn1UTF8String description, Asn1Boolean obsolete, ObjectClassInformation information)
        {
            Oid = oid;
            Name = name == null ? string.Empty : name.StringValue();
            Description = description == null ? string.Empty : description.StringValue();
            Obsolete = obsolete != null && obsolete.BooleanValue();
            Information = information;
        }

        /// <summary>The OID.</summary>
        public string Oid { get; private set; }
        /// <summary>NAME.</summary>
        public string Name { get; private set; }
        /// <summary>DESC.</summary>
        public string Description { get; private set; }
        /// <summary>OBSOLETE.</summary>
        public bool Obsolete { get; private set; }
        /// <summary>The rest of the definition.</summary>
        public ObjectClassInformation Information { get; private set; }

        /// <summary>The value of objectClasses for this class.</summary>
        public string LDAPEncoding
        {
            get
            {
                var info = Information;
                var text = new StringBuilder("( ").Append(Oid);
                text.Append(SchemaEncoding.Names(new[] { Name }));
                text.Append(SchemaEncoding.Description(Description));
                if (Obsolete) text.Append(" OBSOLETE");
                text.Append(SchemaEncoding.List("SUP", info.Superiors.Select(sup => sup.Name)));
                text.Append(" ").Append(info.Kind.ToString().ToUpperInvariant());
                text.Append(SchemaEncoding.List("MUST", info.Must.Select(at => at.Name)));
                text.Append(SchemaEncoding.List("MAY", info.May.Select(at => at.Name)));
                return text.Append(" )").ToString();
            }
        }
    }
}

namespace Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions
{
    using Rfc4517;

    /// <summary>Attribute Type Description (RFC 4517 3.3.1).</summary>
    public class AttributeTypeDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public AttributeTypeDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.3", "Attribute Type Description")
        {
        }
    }

    /// <summary>Bit String (RFC 4517 3.3.2).</summary>
    public class BitStringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public BitStringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.6", "Bit String")
        {
        }
    }

    /// <summary>Boolean (RFC 4517 3.3.3).</summary>
    public class BooleanLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public BooleanLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.7", "Boolean")
        {
        }
    }

    /// <summary>Directory String (RFC 4517 3.3.6).</summary>
    public class DirectoryStringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public DirectoryStringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.15", "Directory String")
        {
        }
    }

    /// <summary>DN (RFC 4517 3.3.9).</summary>
    public class DNLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public DNLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.12", "DN")
        {
        }
    }

    /// <summary>Generalized Time (RFC 4517 3.3.13).</summary>
    public class GeneralizedTimeLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public GeneralizedTimeLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.24", "Generalized Time")
        {
        }
    }

    /// <summary>IA5 String (RFC 4517 3.3.15).</summary>
    public class IA5StringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public IA5StringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.26", "IA5 String")
        {
        }
    }

    /// <summary>INTEGER (RFC 4517 3.3.16).</summary>
    public class IntegerLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public IntegerLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.27", "INTEGER")
        {
        }
    }

    /// <summary>JPEG (RFC 4517 3.3.17).</summary>
    public class JpegLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public JpegLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.28", "JPEG")
        {
        }
    }

    /// <summary>LDAP Syntax Description (RFC 4517 3.3.18).</summary>
    public class LDAPSyntaxDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public LDAPSyntaxDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.54", "LDAP Syntax Description")
        {
        }
    }

    /// <summary>Matching Rule Description (RFC 4517 3.3.19).</summary>
    public class MatchingRuleDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public MatchingRuleDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.30", "Matching Rule Description")
        {
        }
    }

    /// <summary>Matching Rule Use Description (RFC 4517 3.3.20).</summary>
    public class MatchingRuleUseDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public MatchingRuleUseDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.31", "Matching Rule Use Description")
        {
        }
    }

    /// <summary>Object Class Description (RFC 4517 3.3.24).</summary>
    public class ObjectClassDescriptionLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public ObjectClassDescriptionLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.37", "Object Class Description")
        {
        }
    }

    /// <summary>Octet String (RFC 4517 3.3.25).</summary>
    public class OctetStringLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public OctetStringLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.40", "Octet String")
        {
        }
    }

    /// <summary>OID (RFC 4517 3.3.26).</summary>
    public class OIDLDAPSyntax : LDAPSyntaxDescription
    {
        /// <summary>Creates the syntax.</summary>
        public OIDLDAPSyntax()
            : base("1.3.6.1.4.1.1466.115.121.1.38", "OID")
        {
        }
    }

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

    /// <summary>The bitStringMatch matching rule (2.5.13.16).</summary>
    public class BitStringMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public BitStringMatchMatchingRule()
            : base("2.5.13.16", "bitStringMatch", 6)
        {
        }
    }

    /// <summary>The booleanMatch matching rule (2.5.13.13).</summary>
    public class BooleanMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public BooleanMatchMatchingRule()
            : base("2.5.13.13", "booleanMatch", 7)
        {
        }
    }

    /// <summary>The caseExactIA5Match matching rule (1.3.6.1.4.1.1466.109.114.1).</summary>
    public class CaseExactIA5MatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactIA5MatchMatchingRule()
            : base("1.3.6.1.4.1.1466.109.114.1", "caseExactIA5Match", 26)
        {
        }
    }

    /// <summary>The caseExactMatch matching rule (2.5.13.5).</summary>
    public class CaseExactMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactMatchMatchingRule()
            : base("2.5.13.5", "caseExactMatch", 15)
        {
        }
    }

    /// <summary>The caseExactOrderingMatch matching rule (2.5.13.6).</summary>
    public class CaseExactOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactOrderingMatchMatchingRule()
            : base("2.5.13.6", "caseExactOrderingMatch", 15)
        {
        }
    }

    /// <summary>The caseExactSubstringsMatch matching rule (2.5.13.7).</summary>
    public class CaseExactSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseExactSubstringsMatchMatchingRule()
            : base("2.5.13.7", "caseExactSubstringsMatch", 58)
        {
        }
    }

    /// <summary>The caseIgnoreIA5Match matching rule (1.3.6.1.4.1.1466.109.114.2).</summary>
    public class CaseIgnoreIA5MatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreIA5MatchMatchingRule()
            : base("1.3.6.1.4.1.1466.109.114.2", "caseIgnoreIA5Match", 26)
        {
        }
    }

    /// <summary>The caseIgnoreIA5SubstringsMatch matching rule (1.3.6.1.4.1.1466.109.114.3).</summary>
    public class CaseIgnoreIA5SubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreIA5SubstringsMatchMatchingRule()
            : base("1.3.6.1.4.1.1466.109.114.3", "caseIgnoreIA5SubstringsMatch", 58)
        {
        }
    }

    /// <summary>The caseIgnoreListMatch matching rule (2.5.13.11).</summary>
    public class CaseIgnoreListMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreListMatchMatchingRule()
            : base("2.5.13.11", "caseIgnoreListMatch", 41)
        {
        }
    }

    /// <summary>The caseIgnoreListSubstringsMatch matching rule (2.5.13.12).</summary>
    public class CaseIgnoreListSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreListSubstringsMatchMatchingRule()
            : base("2.5.13.12", "caseIgnoreListSubstringsMatch", 58)
        {
        }
    }

    /// <summary>The caseIgnoreMatch matching rule (2.5.13.2).</summary>
    public class CaseIgnoreMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreMatchMatchingRule()
            : base("2.5.13.2", "caseIgnoreMatch", 15)
        {
        }
    }

    /// <summary>The caseIgnoreOrderingMatch matching rule (2.5.13.3).</summary>
    public class CaseIgnoreOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreOrderingMatchMatchingRule()
            : base("2.5.13.3", "caseIgnoreOrderingMatch", 15)
        {
        }
    }

    /// <summary>The caseIgnoreSubstringsMatch matching rule (2.5.13.4).</summary>
    public class CaseIgnoreSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public CaseIgnoreSubstringsMatchMatchingRule()
            : base("2.5.13.4", "caseIgnoreSubstringsMatch", 58)
        {
        }
    }

    /// <summary>The directoryStringFirstComponentMatch matching rule (2.5.13.31).</summary>
    public class DirectoryStringFirstComponentMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public DirectoryStringFirstComponentMatchMatchingRule()
            : base("2.5.13.31", "directoryStringFirstComponentMatch", 15)
        {
        }
    }

    /// <summary>The distinguishedNameMatch matching rule (2.5.13.1).</summary>
    public class DistinguishedNameMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public DistinguishedNameMatchMatchingRule()
            : base("2.5.13.1", "distinguishedNameMatch", 12)
        {
        }
    }

    /// <summary>The generalizedTimeMatch matching rule (2.5.13.27).</summary>
    public class GeneralizedTimeMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public GeneralizedTimeMatchMatchingRule()
            : base("2.5.13.27", "generalizedTimeMatch", 24)
        {
        }
    }

    /// <summary>The generalizedTimeOrderingMatch matching rule (2.5.13.28).</summary>
    public class GeneralizedTimeOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public GeneralizedTimeOrderingMatchMatchingRule()
            : base("2.5.13.28", "generalizedTimeOrderingMatch", 24)
        {
        }
    }

    /// <summary>The integerFirstComponentMatch matching rule (2.5.13.29).</summary>
    public class IntegerFirstComponentMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public IntegerFirstComponentMatchMatchingRule()
            : base("2.5.13.29", "integerFirstComponentMatch", 27)
        {
        }
    }

    /// <summary>The integerMatch matching rule (2.5.13.14).</summary>
    public class IntegerMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public IntegerMatchMatchingRule()
            : base("2.5.13.14", "integerMatch", 27)
        {
        }
    }

    /// <summary>The integerOrderingMatch matching rule (2.5.13.15).</summary>
    public class IntegerOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public IntegerOrderingMatchMatchingRule()
            : base("2.5.13.15", "integerOrderingMatch", 27)
        {
        }
    }

    /// <summary>The keywordMatch matching rule (2.5.13.33).</summary>
    public class KeywordMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public KeywordMatchMatchingRule()
            : base("2.5.13.33", "keywordMatch", 15)
        {
        }
    }

    /// <summary>The numericStringMatch matching rule (2.5.13.8).</summary>
    public class NumericStringMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public NumericStringMatchMatchingRule()
            : base("2.5.13.8", "numericStringMatch", 36)
        {
        }
    }

    /// <summary>The numericStringOrderingMatch matching rule (2.5.13.9).</summary>
    public class NumericStringOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public NumericStringOrderingMatchMatchingRule()
            : base("2.5.13.9", "numericStringOrderingMatch", 36)
        {
        }
    }

    /// <summary>The numericStringSubstringsMatch matching rule (2.5.13.10).</summary>
    public class NumericStringSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public NumericStringSubstringsMatchMatchingRule()
            : base("2.5.13.10", "numericStringSubstringsMatch", 58)
        {
        }
    }

    /// <summary>The objectIdentifierFirstComponentMatch matching rule (2.5.13.30).</summary>
    public class ObjectIdentifierFirstComponentMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public ObjectIdentifierFirstComponentMatchMatchingRule()
            : base("2.5.13.30", "objectIdentifierFirstComponentMatch", 38)
        {
        }
    }

    /// <summary>The objectIdentifierMatch matching rule (2.5.13.0).</summary>
    public class ObjectIdentifierMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public ObjectIdentifierMatchMatchingRule()
            : base("2.5.13.0", "objectIdentifierMatch", 38)
        {
        }
    }

    /// <summary>The octetStringMatch matching rule (2.5.13.17).</summary>
    public class OctetStringMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public OctetStringMatchMatchingRule()
            : base("2.5.13.17", "octetStringMatch", 40)
        {
        }
    }

    /// <summary>The octetStringOrderingMatch matching rule (2.5.13.18).</summary>
    public class OctetStringOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public OctetStringOrderingMatchMatchingRule()
            : base("2.5.13.18", "octetStringOrderingMatch", 40)
        {
        }
    }

    /// <summary>The telephoneNumberMatch matching rule (2.5.13.20).</summary>
    public class TelephoneNumberMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public TelephoneNumberMatchMatchingRule()
            : base("2.5.13.20", "telephoneNumberMatch", 50)
        {
        }
    }

    /// <summary>The telephoneNumberSubstringsMatch matching rule (2.5.13.21).</summary>
    public class TelephoneNumberSubstringsMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public TelephoneNumberSubstringsMatchMatchingRule()
            : base("2.5.13.21", "telephoneNumberSubstringsMatch", 58)
        {
        }
    }

    /// <summary>The uniqueMemberMatch matching rule (2.5.13.23).</summary>
    public class UniqueMemberMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public UniqueMemberMatchMatchingRule()
            : base("2.5.13.23", "uniqueMemberMatch", 34)
        {
        }
    }

    /// <summary>The uuidMatch matching rule (1.3.6.1.1.16.2).</summary>
    public class UUIDMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public UUIDMatchMatchingRule()
            : base("1.3.6.1.1.16.2", "uuidMatch", "1.3.6.1.1.16.1")
        {
        }
    }

    /// <summary>The uuidOrderingMatch matching rule (1.3.6.1.1.16.3).</summary>
    public class UUIDOrderingMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public UUIDOrderingMatchMatchingRule()
            : base("1.3.6.1.1.16.3", "uuidOrderingMatch", "1.3.6.1.1.16.1")
        {
        }
    }

    /// <summary>The wordMatch matching rule (2.5.13.32).</summary>
    public class WordMatchMatchingRule : StandardMatchingRule
    {
        /// <summary>Creates the instance.</summary>
        public WordMatchMatchingRule()
            : base("2.5.13.32", "wordMatch", 15)
        {
        }
    }

}

namespace Elmerio.Product.IdentityBroker.AttributeTypeDescriptions
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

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

    /// <summary>The objectClass attribute type (2.5.4.0).</summary>
    public class ObjectClassAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public ObjectClassAttributeTypeDescription()
            : base("2.5.4.0", "objectClass", new ObjectIdentifierMatchMatchingRule(), null, new OIDLDAPSyntax(), true, true, 0)
        {
        }
    }

    /// <summary>The createTimestamp attribute type (2.5.18.1).</summary>
    public class CreateTimestampAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public CreateTimestampAttributeTypeDescription()
            : base("2.5.18.1", "createTimestamp", new GeneralizedTimeMatchMatchingRule(), new GeneralizedTimeOrderingMatchMatchingRule(), new GeneralizedTimeLDAPSyntax(), false, false, 1)
        {
        }
    }

    /// <summary>The entryUUID attribute type (1.3.6.1.1.16.4).</summary>
    public class EntryUUIDAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public EntryUUIDAttributeTypeDescription()
            : base("1.3.6.1.1.16.4", "entryUUID", new UUIDMatchMatchingRule(), new UUIDOrderingMatchMatchingRule(), new UUIDLDAPSyntax(), false, false, 1)
        {
        }
    }

    /// <summary>The subschemaSubentry attribute type (2.5.18.10).</summary>
    public class SubschemaSubentryAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public SubschemaSubentryAttributeTypeDescription()
            : base("2.5.18.10", "subschemaSubentry", new DistinguishedNameMatchMatchingRule(), null, new DNLDAPSyntax(), false, false, 1)
        {
        }
    }

    /// <summary>The supportedControl attribute type (1.3.6.1.4.1.1466.101.120.13).</summary>
    public class SupportedControlAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public SupportedControlAttributeTypeDescription()
            : base("1.3.6.1.4.1.1466.101.120.13", "supportedControl", null, null, new OIDLDAPSyntax(), true, true, 3)
        {
        }
    }

    /// <summary>The supportedLDAPVersion attribute type (1.3.6.1.4.1.1466.101.120.15).</summary>
    public class SupportedLDAPVersionAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public SupportedLDAPVersionAttributeTypeDescription()
            : base("1.3.6.1.4.1.1466.101.120.15", "supportedLDAPVersion", null, null, new IntegerLDAPSyntax(), true, true, 3)
        {
        }
    }

    /// <summary>The vendorName attribute type (1.3.6.1.1.4).</summary>
    public class VendorNameAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public VendorNameAttributeTypeDescription()
            : base("1.3.6.1.1.4", "vendorName", new CaseExactIA5MatchMatchingRule(), null, new DirectoryStringLDAPSyntax(), false, false, 3)
        {
        }
    }

    /// <summary>The vendorVersion attribute type (1.3.6.1.1.5).</summary>
    public class VendorVersionAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public VendorVersionAttributeTypeDescription()
            : base("1.3.6.1.1.5", "vendorVersion", new CaseExactIA5MatchMatchingRule(), null, new DirectoryStringLDAPSyntax(), false, false, 3)
        {
        }
    }

    /// <summary>The namingContexts attribute type (1.3.6.1.4.1.1466.101.120.5).</summary>
    public class NamingContextsAttributeTypeDescription : StandardAttributeTypeDescription
    {
        /// <summary>Creates the instance.</summary>
        public NamingContextsAttributeTypeDescription()
            : base("1.3.6.1.4.1.1466.101.120.5", "namingContexts", null, null, new DNLDAPSyntax(), true, true, 3)
        {
        }
    }

}

namespace Elmerio.Product.IdentityBroker.ObjectClassDescriptions
{
    using AttributeTypeDescriptions;

    /// <summary>top (RFC 4512 2.4.1).</summary>
    public class TopObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public TopObjectClass()
            : base("2.5.6.0", new Asn1UTF8String("top"), null, Asn1Boolean.False,
                new ObjectClassInformation(null, ObjectClassKind.Abstract, new AttributeTypeDescription[] { new ObjectClassAttributeTypeDescription() }, null))
        {
        }
    }

    /// <summary>subschema (RFC 4512 4.2).</summary>
    public class SubschemaObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public SubschemaObjectClass()
            : base("2.5.20.1", new Asn1UTF8String("subschema"), null, Asn1Boolean.False,
                new ObjectClassInformation(null, ObjectClassKind.Auxiliary, null, null))
        {
        }
    }

    /// <summary>The root DSE class (OpenLDAP's arc, 1.3.6.1.4.1.4203.1.4.1).</summary>
    public class LDAPRootDSEObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public LDAPRootDSEObjectClass()
            : base("1.3.6.1.4.1.4203.1.4.1", new Asn1UTF8String("ldapRootDSE"), null, Asn1Boolean.False,
                new ObjectClassInformation(new[] { new TopObjectClass() }, ObjectClassKind.Structural, null,
                    new AttributeTypeDescription[] { new NamingContextsAttributeTypeDescription(), new SubschemaSubentryAttributeTypeDescription(), new SupportedControlAttributeTypeDescription(), new SupportedLDAPVersionAttributeTypeDescription(), new VendorNameAttributeTypeDescription(), new VendorVersionAttributeTypeDescription() }))
        {
        }
    }

    /// <summary>container (1.2.840.113556.1.3.23).</summary>
    public class ContainerObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public ContainerObjectClass()
            : base("1.2.840.113556.1.3.23", new Asn1UTF8String("container"), null, Asn1Boolean.False,
                new ObjectClassInformation(new[] { new TopObjectClass() }, ObjectClassKind.Structural, null, null))
        {
        }
    }
}
