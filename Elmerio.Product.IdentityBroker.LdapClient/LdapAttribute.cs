/*
 * Models an LDAP attribute as a two-element sequence: a name octet string followed by a set of
 * value octet strings. String, byte and boolean values are each encoded as octet strings, and the
 * parameter-array constructors forward to the enumerable ones. The readers decode from the
 * sequence through Lazy fields built in Init, which every constructor reaches, so each property is
 * worked out once on first read. A sequence received from elsewhere is converted by re-reading its
 * name and the raw bytes of its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Models an LDAP attribute.
    /// </summary>
    /// <seealso cref="Elmerio.Product.IdentityBroker.Asn1SequenceBase{IAsn1Object}" />
    public class LdapAttribute : Asn1SequenceBase<IAsn1Object>
    {
        /// <summary>
        /// Positions of the elements within the sequence: the name first, the value set second.
        /// </summary>
        private const int NameIndex = 0;
        private const int ContentIndex = 1;

        /// <summary>
        /// Not readonly because Init, a method rather than a constructor, assigns them.
        /// </summary>
        private System.Lazy<string> _Name;
        private System.Lazy<IEnumerable<string>> _Values;
        private System.Lazy<IEnumerable<byte[]>> _ByteValues;

        public LdapAttribute(string name, IEnumerable<string> values)
            : base(new Asn1OctetString(name),
                   new Asn1Set(values.Select(value => new Asn1OctetString(value))))
        {
            Init();
        }

        public LdapAttribute(string name, IEnumerable<byte[]> values)
            : base(new Asn1OctetString(name),
                   new Asn1Set(values.Select(value => new Asn1OctetString(value))))
        {
            Init();
        }

        /// <summary>
        /// Booleans are stored as LDAP Boolean text, "TRUE" or "FALSE".
        /// </summary>
        public LdapAttribute(string name, IEnumerable<bool> values)
            : base(new Asn1OctetString(name),
                   new Asn1Set(values.Select(value => new Asn1OctetString(value ? "TRUE" : "FALSE"))))
        {
            Init();
        }

        /// <summary>
        /// AsEnumerable makes the call bind to the enumerable overload; passing the array itself
        /// would select this same constructor again.
        /// </summary>
        public LdapAttribute(string name, params string[] values)
            : this(name, values.AsEnumerable())
        {
        }

        public LdapAttribute(string name, params byte[][] values)
            : this(name, values.AsEnumerable())
        {
        }

        public LdapAttribute(string name, params bool[] values)
            : this(name, values.AsEnumerable())
        {
        }

        /// <summary>
        /// Values are taken as raw content bytes, so the byte constructor rebuilds the attribute
        /// whatever the original values held; a second element that is not a set fails the cast.
        /// </summary>
        public static implicit operator LdapAttribute(Asn1Sequence sequence)
        {
            var name = (Asn1OctetString)sequence[0];
            var values = ((Asn1Set)sequence[1]).Cast<Asn1OctetString>();
            return new LdapAttribute(name, values.Select(value => value.ContentBytes));
        }


        public string Name
        {
            get { return _Name.Value; }
        }

        public IEnumerable<string> Values
        {
            get { return _Values.Value; }
        }

        public string Value
        {
            get { return Values.Single(LdapResources.SingleAttributeErrorMessage); }
        }

        public IEnumerable<byte[]> ByteValues
        {
            get { return _ByteValues.Value; }
        }

        public byte[] ByteValue
        {
            get { return ByteValues.Single(LdapResources.SingleAttributeErrorMessage); }
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.LdapAttributeObjectTypeName; }
        }

        public override string ToString()
        {
            // A name cn with values a and b gives cn=a,b.
            return $"{Name}={string.Join(",", Values)}";
        }

        private void Init()
        {
            _Name = new Lazy<string>(() =>
            {
                // An index past the end of the sequence surfaces as an error naming the property,
                // the type and the position.
                try
                {
                    return (Asn1OctetString)this[NameIndex];
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("Name", "LdapAttribute", NameIndex, oorexc);
                }
            });
            // ToList fixes the decoded strings once, so repeated reads of Values reuse the same
            // list.
            _Values = new Lazy<IEnumerable<string>>(() =>
            {
                try
                {
                    return ((Asn1Set)this[ContentIndex]).Cast<Asn1OctetString>().Select(value => value.Value).ToList();
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("Values", "LdapAttribute", ContentIndex, oorexc);
                }
            });
            // The Select stays deferred, so the set elements are cast and read again on each
            // enumeration, and an element that is not an octet string fails only then.
            _ByteValues = new Lazy<IEnumerable<byte[]>>(() =>
            {
                try
                {
                    return ((Asn1Set)this[ContentIndex]).Cast<Asn1OctetString>().Select(value => value.ContentBytes);
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("ByteValues", "LdapAttribute", ContentIndex, oorexc);
                }
            });
        }
    }
}
