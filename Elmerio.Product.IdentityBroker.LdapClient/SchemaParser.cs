/*
 * Builds regular expressions for LDAP schema entries from small pattern strings and uses them to
 * split an attribute type or object class definition into named parts. Each pattern is composed
 * from fields declared above it, and static initializers run top to bottom, so moving a field
 * below one that uses it would leave it null. The two public methods differ only in the full
 * pattern they apply and in their error text.
 */
using System;
using System.Collections.Generic;
using RegExExtensions;
using static RegExExtensions.RegExExtensions;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Regular expression based schema parser.
    /// </summary>
    public static class SchemaParser
    {
        /// <summary>
        /// Parenthesis, period and dollar are backslash-escaped so they match literally in a regex.
        /// </summary>
        private static string OpenParen = $"{@"\("}";
        private static string CloseParen = $"{@"\)"}";
        private static string OpenBrace = $"{"{"}";
        private static string CloseBrace = $"{"}"}";
        private static string Period = $"{@"\."}";
        private static string SingleQuote = $"{"'"}";
        private static string OidSeparator = $"{@"\$"}";
        private static string Alphabetic = $"[A-Za-z]";
        private static string Digit = $"[0-9]";
        /// <summary>
        /// A regex wildcard, so a quoted string accepts any character except a newline between its
        /// quotes.
        /// </summary>
        private static string Utf8Character = $".";
        /// <summary>
        /// Characters allowed after a name's first letter: letters, digits, hyphen and semicolon.
        /// </summary>
        private static readonly string Character = Or(Alphabetic, new[] { Digit, "-", ";" });
        private static readonly string NumericString = OneOrMore(Digit);
        private static readonly string CharacterString = OneOrMore(Character);
        /// <summary>
        /// A name such as cn or userPassword: one letter, then optional allowed characters.
        /// </summary>
        private static readonly string KeyString = string.Format("[A-Za-z]{0}", Optional(CharacterString));
        private static readonly string Space = OneOrMore(" ");
        /// <summary>
        /// Only spaces count as whitespace here; tabs and line breaks do not match.
        /// </summary>
        private static readonly string Whitespace = Optional(Space);
        private static readonly string Utf8String = ZeroOrMore(Utf8Character);
        private static string QuotedString = $"{Whitespace}{SingleQuote}{Utf8String}{SingleQuote}{Whitespace}";
        private static readonly string Description = KeyString;
        /// <summary>
        /// Dotted numbers such as 1.2.3; a single number like 5 also matches.
        /// </summary>
        private static readonly string NumericOid = $"{NumericString}{ZeroOrMore($"{Period}{NumericString}")}";
        private static readonly string Oid = Or(Description, NumericOid);
        private static readonly string WhitespaceOid = $"{Whitespace}{Oid}{Whitespace}";
        private static readonly string OidList = $"{WhitespaceOid}{ZeroOrMore($"{OidSeparator}{WhitespaceOid}")}";
        /// <summary>
        /// One OID, or a parenthesised list joined by dollar signs, e.g. ( top $ person ).
        /// </summary>
        private static readonly string Oids = Or(WhitespaceOid, Noncapture($"{Whitespace}{OpenParen}{OidList}{CloseParen}{Whitespace}"));
        private static string QuotedDescription = $"{Whitespace}{SingleQuote}{Description}{SingleQuote}{Whitespace}";
        private static readonly string QuotedDescriptionList = ZeroOrMore(QuotedDescription);
        /// <summary>
        /// One quoted name, or a parenthesised run such as ( 'cn' 'commonName' ) with no separator.
        /// </summary>
        private static readonly string QuotedDescriptions = Or(QuotedDescription, $@"{Whitespace}\({QuotedDescriptionList}\){Whitespace}");
        private static string Len = NumericString;
        /// <summary>
        /// Syntax OID with an optional length in braces, e.g. 1.2.3{64}.
        /// </summary>
        private static readonly string NumericOidLen = $"{NumericOid}{Optional($@"{{{Len}}}")}";
        private static string AttributeUsage = Or("userApplications", new[] { "directoryOperation", "distributedOperation", "dSAOperation" });
        private static readonly string ObjectClassType = Or("ABSTRACT", new[] { "STRUCTURAL", "AUXILIARY" });
        /// <summary>
        /// Extensions such as "X-ORDERED 'VALUES'" may end any description (RFC 4512 4.1); they are matched and not kept.
        /// </summary>
        private static readonly string Extensions = ZeroOrMore($@"X-[A-Za-z_-]+{Or($"{Whitespace}'[^']*'{Whitespace}", $@"{Whitespace}\((?:{Whitespace}'[^']*'{Whitespace})*\){Whitespace}")}");
        /// <summary>
        /// Keywords must appear in this fixed order and each is optional; the leading OID is
        /// matched but not captured. Captures keep their spaces and quotes: for ( 1.2.3 NAME 'cn'
        /// SUP name ) NAME holds " 'cn' " and SUP " name ", while SYNTAX is captured without its
        /// spaces. Group names drop hyphens because a hyphen in a .NET group name means a balancing
        /// group.
        /// </summary>
        private static readonly string AttributeTypeDescription = $@"\({Whitespace}{NumericOid}{Whitespace}{Optional($"NAME{NamedCapture(QuotedDescriptions, "NAME")}")}{Optional($"DESC{NamedCapture(QuotedString, "DESC")}")}{Optional(NamedCapture($"OBSOLETE{Whitespace}", "OBSOLETE"))}{Optional($"SUP{NamedCapture(WhitespaceOid, "SUP")}")}{Optional($"EQUALITY{NamedCapture(WhitespaceOid, "EQUALITY")}")}{Optional($"ORDERING{NamedCapture(WhitespaceOid, "ORDERING")}")}{Optional($"SUBSTR{NamedCapture(WhitespaceOid, "SUBSTR")}")}{Optional($"SYNTAX{Whitespace}{NamedCapture(NumericOidLen, "SYNTAX")}{Whitespace}")}{Optional(NamedCapture($"SINGLE-VALUE{Whitespace}", "SINGLEVALUE"))}{Optional(NamedCapture($"COLLECTIVE{Whitespace}", "COLLECTIVE"))}{Optional(NamedCapture("NO-USER-MODIFICATION" + Whitespace, "NOUSERMODIFICATION"))}{Optional($"USAGE{Whitespace}{NamedCapture(AttributeUsage, "USAGE")}")}{Whitespace}{Extensions}\)";
        /// <summary>
        /// Same layout for object classes; SUP, MUST and MAY take one OID or a parenthesised dollar
        /// list, and TYPE holds the kind keyword alone.
        /// </summary>
        private static readonly string ObjectClassDescription = $@"\({Whitespace}{NumericOid}{Whitespace}{Optional($"NAME{NamedCapture(QuotedDescriptions, "NAME")}")}{Optional($"DESC{NamedCapture(QuotedString, "DESC")}")}{Optional(NamedCapture($"OBSOLETE{Whitespace}", "OBSOLETE"))}{Optional($"SUP{NamedCapture(Oids, "SUP")}")}{Optional($"{NamedCapture(ObjectClassType, "TYPE")}{Whitespace}")}{Optional($"MUST{NamedCapture(Oids, "MUST")}")}{Optional($"MAY{NamedCapture(Oids, "MAY")}")}{Whitespace}{Extensions}\)";
        /// <summary>
        /// Hyphenated keyword spellings, which the capture group names above leave out.
        /// </summary>
        const string HyphenatedSingleValue = "SINGLE-VALUE";
        const string HyphenatedNoUserModification = "NO-USER-MODIFICATION";
        /// <summary>
        /// Parses the specification for an schema attribute.
        /// </summary>
        /// <param name="schemaEntry"></param>
        /// <returns></returns>
        public static IDictionary<string, string> ParseSchemaAttribute(string schemaEntry)
        {
            // Any failure in Extract is rethrown as a plain Exception whose message includes the
            // input and whose inner exception is the original.
            try
            {
                return schemaEntry.Extract(AttributeTypeDescription);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Invalid schema attribute definition: ${0}", schemaEntry), e);
            }
        }

        /// <summary>
        /// Parses the specification for an object class.
        /// </summary>
        /// <param name="schemaEntry"></param>
        /// <returns></returns>
        public static IDictionary<string, string> ParseObjectClass(string schemaEntry)
        {
            // Same wrapping as for attributes, with object class wording.
            try
            {
                return schemaEntry.Extract(ObjectClassDescription);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Invalid object class definition: ${0}", schemaEntry), e);
            }
        }
    }
}
