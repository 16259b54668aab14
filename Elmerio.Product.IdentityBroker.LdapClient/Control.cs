using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Models an LDAP control (RFC:2251).
    /// </summary>
    public class Control : IControl
    {
        /// <summary>
        /// All state lives in this sequence of control type, criticality and value, which are read
        /// back by position.
        /// </summary>
        private readonly Asn1Sequence _Sequence;

        public Control(byte[] contents)
        {
            _Sequence = new Asn1Sequence(contents);
        }

        private Control(Asn1Sequence sequence)
        {
            _Sequence = sequence;
        }

        public Control(string controlType, bool criticality, IAsn1Object controlValue)
        {
            // The whole encoding of the value, including its own tag and length, is wrapped as
            // octet string content.
            _Sequence = new Asn1Sequence((Asn1OctetString)controlType,
                                         (Asn1Boolean)criticality,
                                         new Asn1OctetString(controlValue.EncodedBytes));
        }

        public static implicit operator Control(Asn1Sequence sequence)
        {
            return new Control(sequence);
        }

        public string ControlType
        {
            // Position 0 is always the control type.
            get { return (Asn1OctetString)_Sequence[0]; }
        }

        public Asn1OctetString Value
        {
            // Criticality and value are both optional, so the value is the octet string after the type, if any.
            get { return _Sequence.Skip(1).OfType<Asn1OctetString>().SingleOrDefault(); }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public Asn1Tag Tag
        {
            get { return _Sequence.Tag; }
            set { _Sequence.Tag = value; }
        }

        /// <summary>
        /// Gets the BER encoded data.
        /// </summary>
        /// <value>The BER encoded data.</value>
        public byte[] EncodedBytes
        {
            get { return _Sequence.EncodedBytes; }
        }

        /// <summary>
        /// Gets the BER encoded content data - contained in this instance.
        /// </summary>
        /// <value>The BER encoded content.</value>
        /// <remarks>
        /// <para>This is the same as the <see cref="Asn1Object.EncodedBytes"/>, which includes the tag, and length prefix.
        /// </para>
        /// </remarks>
        public byte[] ContentBytes
        {
            get { return _Sequence.ContentBytes; }
        }

        /// <summary>
        /// Gets the name of the type of ASN.1 object represented by the derived class.
        /// </summary>
        /// <value>The name of the type of the object.</value>
        public string ObjectTypeName
        {
            get { return LdapResources.ControlObjectTypeName; }
        }

        /// <summary>
        /// Provides a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            return _Sequence.ToString();
        }
    }
}
