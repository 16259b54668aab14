using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Models an LDAP attribute change (RFC 4511).
    /// </summary>
    /// <seealso cref="Elmerio.Product.IdentityBroker.Asn1Sequence" />
    /// <remarks>
    /// See: http://tools.ietf.org/html/rfc4511
    /// </remarks>
    public class LdapAttributeChange : Asn1Sequence
    {
        /// <summary>
        /// The change type must come before the attribute, as these indexes assume.
        /// </summary>
        private const int ChangeTypeIndex = 0;
        private const int AttributeIndex = 1;

        private readonly Lazy<LdapAttribute> _Attribute;
        private readonly Lazy<LdapAttributeChangeType> _ChangeType;

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapAttributeChange"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="attributeChange">The attribute change.</param>
        public LdapAttributeChange(LdapAttributeChangeType operation, LdapAttribute attributeChange)
            : base((Asn1Enumerated)operation, attributeChange)
        {
            // The stored enumerated value is cast back to the enum without a range check, so an
            // unknown number decodes to an undefined member.
            _ChangeType = new Lazy<LdapAttributeChangeType>(() =>
            {
                try
                {
                    return (LdapAttributeChangeType)(int)((Asn1Enumerated)this[ChangeTypeIndex]).Value;
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("ChangeType", "LdapAttributeChange", ChangeTypeIndex, oorexc);
                }
            });
            _Attribute = new Lazy<LdapAttribute>(() =>
            {
                try
                {
                    // Conversion to LdapAttribute goes through its implicit operator, which
                    // rebuilds a new attribute from the raw value bytes.
                    return (LdapAttribute)this[AttributeIndex];
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("Attribute", "LdapAttributeChange", AttributeIndex, oorexc);
                }
            });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapAttributeChange"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="name">The name.</param>
        /// <param name="values">The values.</param>
        public LdapAttributeChange(LdapAttributeChangeType operation, string name, IEnumerable<string> values)
            : this(operation, new LdapAttribute(name, values))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapAttributeChange"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="name">The name.</param>
        /// <param name="values">The values.</param>
        public LdapAttributeChange(LdapAttributeChangeType operation, string name, IEnumerable<byte[]> values)
            : this(operation, new LdapAttribute(name, values))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapAttributeChange"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="name">The name.</param>
        /// <param name="values">The values.</param>
        public LdapAttributeChange(LdapAttributeChangeType operation, string name, params string[] values)
            : this(operation, name, values.AsEnumerable())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapAttributeChange"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="name">The name.</param>
        /// <param name="values">The values.</param>
        public LdapAttributeChange(LdapAttributeChangeType operation, string name, params byte[][] values)
            : this(operation, name, values.AsEnumerable())
        {
        }

        /// <summary>
        /// Gets the type of the change.
        /// </summary>
        /// <value>
        /// The type of the change.
        /// </value>
        public LdapAttributeChangeType ChangeType
        {
            // Decoding happens on the first read; the parts are already known when it is built
            // here.
            get { return _ChangeType.Value; }
        }

        /// <summary>
        /// Gets the attribute.
        /// </summary>
        public LdapAttribute Attribute
        {
            get { return _Attribute.Value; }
        }
    }
}
