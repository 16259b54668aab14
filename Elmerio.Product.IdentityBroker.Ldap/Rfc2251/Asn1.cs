using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The identifier octets of a BER element: class, constructed flag and tag number.
    /// </summary>
    public class Asn1Identifier
    {
        /// <summary>Universal class.</summary>
        public const int Universal = 0;
        /// <summary>Application class.</summary>
        public const int Application = 1;
        /// <summary>Context-specific class.</summary>
        public const int Context = 2;
        /// <summary>Private class.</summary>
        public const int Private = 3;

        /// <summary>
        /// Creates an identifier from its parts.
        /// </summary>
        public Asn1Identifier(int tagClass, bool constructed, int tag)
        {
            TagClass = tagClass;
            Constructed = constructed;
            Tag = tag;
        }

        /// <summary>
        /// Reads an identifier from the stream.
        /// </summary>
        public Asn1Identifier(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            var first = stream.ReadByte();
            if (first < 0) throw new EndOfStreamException();
            EncodedLength = 1;
            TagClass = first >> 6;
            Constructed = (first & 0x20) != 0;
            var tag = first & 0x1F;
            if (tag == 0x1F)
            {
                tag = 0;
                int next;
                do
                {
                    next = stream.ReadByte();
                    if (next < 0) throw new EndOfStreamException();
                    EncodedLength++;
                    tag = (tag << 7) | (next & 0x7F);
                }
                while ((next & 0x80) != 0);
            }
            Tag = tag;
        }

        /// <summary>The class of the tag.</summary>
        public int TagClass { get; private set; }

        /// <summary>Whether the element is constructed.</summary>
        public bool Constructed { get; private set; }

        /// <summary>The tag number.</summary>
        public int Tag { get; private set; }

        /// <summary>The number of octets read for this identifier.</summary>
        public int EncodedLength { get; private set; }

        /// <summary>Whether this identifier has the given class and tag.</summary>
        public bool Is(int tagClass, int tag)
        {
            return TagClass == tagClass && Tag == tag;
        }

        /// <summary>
        /// Writes the identifier octets.
        /// </summary>
        public void Encode(Stream stream)
        {
            var first = (TagClass << 6) | (Constructed ? 0x20 : 0);
            if (Tag < 0x1F)
            {
                stream.WriteByte((byte)(first | Tag));
                return;
            }
            stream.WriteByte((byte)(first | 0x1F));
            var parts = new Stack<byte>();
            var value = Tag;
            parts.Push((byte)(value & 0x7F));
            value >>= 7;
            while (value > 0)
            {
                parts.Push((byte)(0x80 | (value & 0x7F)));
                value >>= 7;
            }
            foreach (var part in parts) stream.WriteByte(part);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("[{0} {1}{2}]", TagClass, Tag, Constructed ? " constructed" : string.Empty);
        }
    }

    /// <summary>
    /// The length octets of a BER element (definite form).
    /// </summary>
    public class Asn1Length
    {
        /// <summary>
        /// Reads a length from the stream.
        /// </summary>
        public Asn1Length(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            var first = stream.ReadByte();
            if (first < 0) throw new EndOfStreamException();
            EncodedLength = 1;
            if (first < 0x80)
            {
                Length = first;
                return;
            }
            var count = first & 0x7F;
            if (count == 0 || count > 4) throw new InvalidDataException("Unsupported BER length form.");
            var length = 0;
            for (var i = 0; i < count; i++)
            {
                var next = stream.ReadByte();
                if (next < 0) throw new EndOfStreamException();
                length = (length << 8) | next;
            }
            EncodedLength += count;
            Length = length;
        }

        /// <summary>The content length.</summary>
        public int Length { get; private set; }

        /// <summary>The number of octets read for this length.</summary>
        public int EncodedLength { get; private set; }

        /// <summary>
        /// Writes a definite length.
        /// </summary>
        public static void Encode(Stream stream, int length)
        {
            if (length < 0x80)
            {
                stream.WriteByte((byte)length);
                return;
            }
            var bytes = new List<byte>();
            var value = length;
            while (value > 0)
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            stream.WriteByte((byte)(0x80 | bytes.Count));
            foreach (var b in bytes) stream.WriteByte(b);
        }
    }

    /// <summary>
    /// Base of every ASN.1 value that the gateway encodes.
    /// </summary>
    public abstract class Asn1Object
    {
        /// <summary>
        /// Creates the value with its identifier.
        /// </summary>
        protected Asn1Object(Asn1Identifier identifier)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// The identifier written when the value is encoded; replacing it gives implicit tagging.
        /// </summary>
        public Asn1Identifier Identifier { get; set; }

        /// <summary>
        /// The content octets.
        /// </summary>
        public abstract byte[] GetContent(LBEREncoder encoder);

        /// <summary>
        /// The whole BER encoding as signed bytes.
        /// </summary>
        public sbyte[] GetEncoding(LBEREncoder encoder)
        {
            if (encoder == null) throw new ArgumentNullException("encoder");
            return SupportClass.ToSByteArray(encoder.Encode(this));
        }
    }

    /// <summary>
    /// Base of the numeric values INTEGER and ENUMERATED.
    /// </summary>
    public abstract class Asn1Numeric : Asn1Object
    {
        private readonly long _Value;

        /// <summary>Creates the value.</summary>
        protected Asn1Numeric(Asn1Identifier identifier, long value)
            : base(identifier)
        {
            _Value = value;
        }

        /// <summary>The value as an int.</summary>
        public int IntValue()
        {
            return (int)_Value;
        }

        /// <summary>The value as a long.</summary>
        public long LongValue()
        {
            return _Value;
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            var bytes = new List<byte>();
            var value = _Value;
            do
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            while (!(value == 0 && (bytes[0] & 0x80) == 0) && !(value == -1 && (bytes[0] & 0x80) != 0));
            return bytes.ToArray();
        }

        /// <summary>Decodes two's-complement content octets.</summary>
        public static long DecodeContent(byte[] content)
        {
            if (content == null || content.Length == 0) return 0;
            long value = (sbyte)content[0];
            for (var i = 1; i < content.Length; i++) value = (value << 8) | content[i];
            return value;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>ASN.1 INTEGER.</summary>
    public class Asn1Integer : Asn1Numeric
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 2;

        /// <summary>Creates the value.</summary>
        public Asn1Integer(long value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG), value)
        {
        }
    }

    /// <summary>The members of an ENUMERATED value that callers read.</summary>
    public interface IAsn1Enumerated
    {
        /// <summary>The value as an int.</summary>
        int IntValue();
    }

    /// <summary>ASN.1 ENUMERATED.</summary>
    public class Asn1Enumerated : Asn1Numeric, IAsn1Enumerated
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 10;

        /// <summary>Creates the value.</summary>
        public Asn1Enumerated(int value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG), value)
        {
        }
    }

    /// <summary>ASN.1 BOOLEAN.</summary>
    public class Asn1Boolean : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 1;

        /// <summary>FALSE.</summary>
        public static readonly Asn1Boolean False = new Asn1Boolean(false);

        /// <summary>TRUE.</summary>
        public static readonly Asn1Boolean True = new Asn1Boolean(true);

        private readonly bool _Value;

        /// <summary>Creates the value.</summary>
        public Asn1Boolean(bool value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG))
        {
            _Value = value;
        }

        /// <summary>The value.</summary>
        public bool BooleanValue()
        {
            return _Value;
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return new[] { _Value ? (byte)0xFF : (byte)0x00 };
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _Value ? "TRUE" : "FALSE";
        }
    }

    /// <summary>ASN.1 NULL.</summary>
    public class Asn1Null : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 5;

        /// <summary>Creates the value.</summary>
        public Asn1Null()
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG))
        {
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return new byte[0];
        }
    }

    /// <summary>ASN.1 OCTET STRING; text is held as UTF-8.</summary>
    public class Asn1OctetString : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 4;

        private readonly byte[] _Content;

        /// <summary>Creates the value from text (UTF-8).</summary>
        public Asn1OctetString(string value)
            : this(Encoding.UTF8.GetBytes(value ?? string.Empty))
        {
        }

        /// <summary>Creates the value from octets.</summary>
        public Asn1OctetString(byte[] value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG))
        {
            _Content = value ?? new byte[0];
        }

        /// <summary>Creates the value from signed octets.</summary>
        public Asn1OctetString(sbyte[] value)
            : this(SupportClass.ToByteArray(value))
        {
        }

        /// <summary>Creates the value from octets under another identifier.</summary>
        public Asn1OctetString(Asn1Identifier identifier, byte[] value)
            : base(identifier)
        {
            _Content = value ?? new byte[0];
        }

        /// <summary>The octets.</summary>
        public byte[] GetOctets()
        {
            return _Content;
        }

        /// <summary>The octets as signed bytes.</summary>
        public sbyte[] ByteValue()
        {
            return SupportClass.ToSByteArray(_Content);
        }

        /// <summary>The octets read as UTF-8 text.</summary>
        public string StringValue()
        {
            return Encoding.UTF8.GetString(_Content);
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return _Content;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return StringValue();
        }

        /// <summary>Text to octet string.</summary>
        public static implicit operator Asn1OctetString(string value)
        {
            return new Asn1OctetString(value);
        }

        /// <summary>Octet string to text.</summary>
        public static explicit operator string(Asn1OctetString value)
        {
            return value == null ? null : value.StringValue();
        }
    }

    /// <summary>ASN.1 UTF8String.</summary>
    public class Asn1UTF8String : Asn1OctetString
    {
        /// <summary>The universal tag number.</summary>
        public new const int TAG = 12;

        /// <summary>Creates the value.</summary>
        public Asn1UTF8String(string value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG), Encoding.UTF8.GetBytes(value ?? string.Empty))
        {
        }
    }

    /// <summary>ASN.1 SEQUENCE (and, with another identifier, any constructed value).</summary>
    public class Asn1Sequence : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 16;

        private readonly List<Asn1Object> _Content = new List<Asn1Object>();

        /// <summary>Creates an empty sequence.</summary>
        public Asn1Sequence()
            : base(new Asn1Identifier(Asn1Identifier.Universal, true, TAG))
        {
        }

        /// <summary>Creates an empty constructed value under the given identifier.</summary>
        public Asn1Sequence(Asn1Identifier identifier)
            : base(identifier)
        {
        }

        /// <summary>Creates a sequence of the given values.</summary>
        public Asn1Sequence(IEnumerable<Asn1Object> content)
            : this()
        {
            if (content != null) _Content.AddRange(content.Where(item => item != null));
        }

        /// <summary>Adds a value; null is skipped.</summary>
        public void Add(Asn1Object value)
        {
            if (value != null) _Content.Add(value);
        }

        /// <summary>The number of values.</summary>
        public int Count
        {
            get { return _Content.Count; }
        }

        /// <summary>The value at the index.</summary>
        public Asn1Object Get(int index)
        {
            return _Content[index];
        }

        /// <summary>Replaces the value at the index.</summary>
        protected void Set(int index, Asn1Object value)
        {
            _Content[index] = value;
        }

        /// <summary>The values.</summary>
        public Asn1Object[] ToArray()
        {
            return _Content.ToArray();
        }

        /// <summary>
        /// Wraps this protocol operation in an LDAPMessage with the message id.
        /// </summary>
        public Rfc2251.RfcLdapMessage WrapResult(int messageId)
        {
            return new Rfc2251.RfcLdapMessage(this, messageId, null);
        }

        /// <summary>
        /// Wraps this protocol operation in an LDAPMessage with the message id and controls.
        /// </summary>
        public Rfc2251.RfcLdapMessage WrapResult(int messageId, Rfc2251.RfcControls controls)
        {
            return new Rfc2251.RfcLdapMessage(this, messageId, controls);
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            using (var stream = new MemoryStream())
            {
                foreach (var item in _Content)
                {
                    var bytes = encoder.Encode(item);
                    stream.Write(bytes, 0, bytes.Length);
                }
                return stream.ToArray();
            }
        }
    }

    /// <summary>ASN.1 SET.</summary>
    public class Asn1Set : Asn1Sequence
    {
        /// <summary>The universal tag number.</summary>
        public new const int TAG = 17;

        /// <summary>Creates a set of the given values.</summary>
        public Asn1Set(IEnumerable<Asn1Object> content)
            : base(new Asn1Identifier(Asn1Identifier.Universal, true, TAG))
        {
            foreach (var item in content) Add(item);
        }
    }

    /// <summary>
    /// A value already held as a decoded BER element; used when decoding requests.
    /// </summary>
    public class Asn1Element : Asn1Object
    {
        private readonly byte[] _Content;
        private List<Asn1Element> _Children;

        /// <summary>Creates the element.</summary>
        public Asn1Element(Asn1Identifier identifier, byte[] content)
            : base(identifier)
        {
            _Content = content;
        }

        /// <summary>The content octets.</summary>
        public byte[] Content
        {
            get { return _Content; }
        }

        /// <summary>The elements inside a constructed element.</summary>
        public IList<Asn1Element> Children
        {
            get
            {
                if (_Children == null)
                {
                    _Children = new List<Asn1Element>();
                    using (var stream = new MemoryStream(_Content))
                    {
                        var decoder = new LBERDecoder();
                        while (stream.Position < stream.Length) _Children.Add(decoder.Decode(stream));
                    }
                }
                return _Children;
            }
        }

        /// <summary>The content as UTF-8 text.</summary>
        public string AsString()
        {
            return Encoding.UTF8.GetString(_Content);
        }

        /// <summary>The content as an integer.</summary>
        public long AsLong()
        {
            return Asn1Numeric.DecodeContent(_Content);
        }

        /// <summary>The content as an int.</summary>
        public int AsInt()
        {
            return (int)AsLong();
        }

        /// <summary>The content as a boolean.</summary>
        public bool AsBoolean()
        {
            return _Content.Length > 0 && _Content[0] != 0;
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return _Content;
        }
    }

    /// <summary>
    /// Basic Encoding Rules encoder (definite lengths, as LDAP requires).
    /// </summary>
    public class LBEREncoder
    {
        /// <summary>Encodes a value.</summary>
        public byte[] Encode(Asn1Object value)
        {
            if (value == null) throw new ArgumentNullException("value");
            var content = value.GetContent(this);
            using (var stream = new MemoryStream())
            {
                value.Identifier.Encode(stream);
                Asn1Length.Encode(stream, content.Length);
                stream.Write(content, 0, content.Length);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Basic Encoding Rules decoder.
    /// </summary>
    public class LBERDecoder
    {
        /// <summary>Reads one element from the stream.</summary>
        public Asn1Element Decode(Stream stream)
        {
            var identifier = new Asn1Identifier(stream);
            var length = new Asn1Length(stream);
            return new Asn1Element(identifier, ReadContent(stream, length.Length));
        }

        /// <summary>The largest element the decoder reads (16 MiB); a longer one is refused before it is read.</summary>
        public const int MaxContentLength = 16 * 1024 * 1024;

        /// <summary>Reads the content octets of an element whose identifier and length are already read.</summary>
        public byte[] ReadContent(Stream stream, int length)
        {
            if (length > MaxContentLength) throw new InvalidDataException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "BER element of {0} octets exceeds {1}.", length, MaxContentLength));
            var content = new byte[length];
            var read = 0;
            while (read < length)
            {
                var count = stream.Read(content, read, length - read);
                if (count <= 0) throw new EndOfStreamException();
                read += count;
            }
            return content;
        }

        /// <summary>Reads every element of the given content.</summary>
        public IList<Asn1Element> DecodeAll(byte[] content)
        {
            return new Asn1Element(new Asn1Identifier(Asn1Identifier.Universal, true, Asn1Sequence.TAG), content).Children;
        }
    }

    /// <summary>
    /// Conversions between signed and unsigned octet arrays.
    /// </summary>
    public static class SupportClass
    {
        /// <summary>Signed to unsigned octets.</summary>
        public static byte[] ToByteArray(sbyte[] value)
        {
            if (value == null) return null;
            var result = new byte[value.Length];
            Buffer.BlockCopy(value, 0, result, 0, value.Length);
            return result;
        }

        /// <summary>Unsigned to signed octets.</summary>
        public static sbyte[] ToSByteArray(byte[] value)
        {
            if (value == null) return null;
            var result = new sbyte[value.Length];
            Buffer.BlockCopy(value, 0, result, 0, value.Length);
            return result;
        }
    }

    /// <summary>
    /// An object identifier held in its dotted form.
    /// </summary>
    public class ObjectIdentifier : IEquatable<ObjectIdentifier>
    {
        private readonly string _Value;

        /// <summary>Creates the identifier.</summary>
        public ObjectIdentifier(string value)
        {
            if (value == null) throw new ArgumentNullException("value");
            _Value = value.Trim();
        }

        /// <summary>Dotted form to identifier.</summary>
        public static explicit operator ObjectIdentifier(string value)
        {
            return new ObjectIdentifier(value);
        }

        /// <inheritdoc />
        public bool Equals(ObjectIdentifier other)
        {
            return other != null && string.Equals(_Value, other._Value, StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ObjectIdentifier);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _Value.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _Value;
        }
    }
}
