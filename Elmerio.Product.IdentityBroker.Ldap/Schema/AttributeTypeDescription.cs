/*
 * Holds one attribute type definition and renders it as the text listed under attributeTypes. The
 * constructor turns optional ASN.1 inputs into plain strings and a flag. LDAPEncoding then walks
 * these fields and the attached AttributeTypeInformation in a fixed order, using SchemaEncoding
 * for the NAME and DESC parts.
 */
using System;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// An attribute type (RFC 4512 section 4.1.2).
    /// </summary>
    public class AttributeTypeDescription
    {
        /// <summary>
        /// The index is the Usage number of AttributeTypeInformation, from 0 to 3.
        /// </summary>
        private static readonly string[] Usages = { "userApplications", "directoryOperation", "distributedOperation", "dSAOperation" };

        /// <summary>Creates the attribute type.</summary>
        public AttributeTypeDescription(string oid, Asn1UTF8String name, Asn1UTF8String description, Asn1Boolean obsolete, AttributeTypeInformation information)
        {
            Oid = oid;
            // A null name or description becomes an empty string, which SchemaEncoding later
            // leaves out of the output.
            Name = name == null ? string.Empty : name.StringValue();
            Description = description == null ? string.Empty : description.StringValue();
            // A null flag counts as not obsolete.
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
                // Information must be set, or every later line of this getter throws.
                var info = Information;
                var text = new StringBuilder("( ").Append(Oid);
                text.Append(SchemaEncoding.Names(new[] { Name }));
                text.Append(SchemaEncoding.Description(Description));
                if (Obsolete) text.Append(" OBSOLETE");
                // The superior and the matching rules are written by name and the syntax by OID;
                // each clause is skipped when its part is null.
                if (info.Superior != null) text.Append(" SUP ").Append(info.Superior.Name);
                if (info.Equality != null) text.Append(" EQUALITY ").Append(info.Equality.Name);
                if (info.Ordering != null) text.Append(" ORDERING ").Append(info.Ordering.Name);
                if (info.Substrings != null) text.Append(" SUBSTR ").Append(info.Substrings.Name);
                if (info.Syntax != null) text.Append(" SYNTAX ").Append(info.Syntax.Oid);
                // Flags are written only when they differ from the defaults. For entryUUID,
                // multiValued false and userModifiable false add SINGLE-VALUE and
                // NO-USER-MODIFICATION, and usage 1 adds USAGE directoryOperation.
                if (!info.MultiValued) text.Append(" SINGLE-VALUE");
                if (info.Collective) text.Append(" COLLECTIVE");
                if (!info.UserModifiable) text.Append(" NO-USER-MODIFICATION");
                // Usage is clamped into 0 to 3, so an out-of-range 7 prints dSAOperation and -1
                // prints userApplications.
                text.Append(" USAGE ").Append(Usages[Math.Max(0, Math.Min(3, info.Usage))]);
                return text.Append(" )").ToString();
            }
        }
    }
}
