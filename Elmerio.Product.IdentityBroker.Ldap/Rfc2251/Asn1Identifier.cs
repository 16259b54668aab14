using System;
using System.Collections.Generic;
using System.IO;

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
}
