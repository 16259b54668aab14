/*
 * Holds one object class definition and renders it as the text listed under objectClasses. The
 * constructor reduces optional ASN.1 inputs to strings and a flag. LDAPEncoding writes OID, NAME,
 * DESC, OBSOLETE, SUP, kind, MUST and MAY in that order, and SchemaEncoding leaves out the empty
 * parts.
 */
using System.Linq;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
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
                // Information must not be null. Its lists are never null, because
                // ObjectClassInformation replaces a null list with an empty one.
                var info = Information;
                var text = new StringBuilder("( ").Append(Oid);
                text.Append(SchemaEncoding.Names(new[] { Name }));
                text.Append(SchemaEncoding.Description(Description));
                if (Obsolete) text.Append(" OBSOLETE");
                // Superiors and attributes are written by name. A single name stands alone, while
                // several are put in parentheses and joined with $.
                text.Append(SchemaEncoding.List("SUP", info.Superiors.Select(sup => sup.Name)));
                // The kind's name is upper-cased, so Structural prints as STRUCTURAL.
                text.Append(" ").Append(info.Kind.ToString().ToUpperInvariant());
                text.Append(SchemaEncoding.List("MUST", info.Must.Select(at => at.Name)));
                text.Append(SchemaEncoding.List("MAY", info.May.Select(at => at.Name)));
                return text.Append(" )").ToString();
            }
        }
    }
}
