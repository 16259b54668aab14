/*
 * Parses an attribute type definition from a schema, keeping the raw text as the octet string
 * value and exposing the parsed parts as read-only properties; each flag is true when its part is
 * non-empty.
 */
namespace Elmerio.Product.IdentityBroker
{
    public class LdapAttributeDefinition : Asn1OctetString
    {
        public LdapAttributeDefinition(string definition)
            : base(definition)
        {
            var parts = SchemaParser.ParseSchemaAttribute(definition);

            // NAME is one quoted name or a list such as ( 'cn' 'commonName' ); Name is the first of them.
            Names = parts["NAME"].Split(new[] { '(', ')', ' ', '\'' }, System.StringSplitOptions.RemoveEmptyEntries);
            // Splitting ( 'cn' 'commonName' ) on parentheses, spaces and quotes leaves cn and
            // commonName; a part holding only those characters, or nothing, leaves Names empty and
            // Name an empty string.
            Name = Names.Length == 0 ? string.Empty : Names[0];
            Description = parts["DESC"];
            // Flag parts are tested only for non-empty text, never for what the text says.
            Obsolete = !string.IsNullOrEmpty(parts["OBSOLETE"]);
            Super = parts["SUP"];
            Equality = parts["EQUALITY"];
            Ordering = parts["ORDERING"];
            Substring = parts["SUBSTR"];
            Syntax = parts["SYNTAX"];
            SingleValued = !string.IsNullOrEmpty(parts["SINGLEVALUE"]);
            Collective = !string.IsNullOrEmpty(parts["COLLECTIVE"]);
            Readonly = !string.IsNullOrEmpty(parts["NOUSERMODIFICATION"]);
            Usage = parts["USAGE"];
        }

        public string Name { get; }
        public string[] Names { get; }
        public string Description { get; }
        public bool Obsolete { get; }
        public string Super { get; }
        public string Equality { get; }
        public string Ordering { get; }
        public string Substring { get; }
        public string Syntax { get; }
        public bool SingleValued { get; }
        public bool Collective { get; }
        public bool Readonly { get; }
        public string Usage { get; }
    }
}
